/*
 * Shows or hides a collectible according to _isVisible when init is called, switching its
 * renderer, mesh collider and the light on its "Area Light" child together. isCatch plays the
 * particle effect.
 */
using UnityEngine;

public class PieceScript : MonoBehaviour {

    public bool _isVisible;
    public ParticleSystem _particule;
	// Use this for initialization
	void Start () {
    
	}

    /// <summary>
    /// Nothing in this class calls init, so the object keeps its scene state until another script
    /// does.
    /// </summary>
    public void init(){
        if (_isVisible)
        {
            gameObject.GetComponent<Renderer>().enabled = true;
            gameObject.GetComponent<MeshCollider>().enabled = true;
            gameObject.transform.FindChild("Area Light").GetComponent<Light>().enabled=true;

        }
        else
        {
            gameObject.GetComponent<Renderer>().enabled = false;
            gameObject.GetComponent<MeshCollider>().enabled = false;
            gameObject.transform.FindChild("Area Light").GetComponent<Light>().enabled = false;
		}
	}

    public void isCatch()
    {
        _particule.Play();
    }
	// Update is called once per frame
	void Update () {
	
	}
}
