using UnityEngine;

public class MineScript : MonoBehaviour {

    /*
     Fait exploser la mine : son, particules, puis la mine disparait
     */
    public ParticleSystem _particule;

    /// <summary>
    /// Only the mesh and the collider are turned off, and the object is kept. This lets the sound
    /// and particles on it play to the end.
    /// </summary>
    public void explose()
    {
        audio.Play();
		_particule.enableEmission = true;
        _particule.Play();
        gameObject.GetComponentInChildren<Renderer>().enabled=false;
        gameObject.GetComponentInChildren<SphereCollider>().enabled = false;
    }

    // Use this for initialization
    void Start()
    {
		// A positive mip bias makes the texture sample blurrier mip levels.
		this.gameObject.GetComponentInChildren<Renderer>().material.mainTexture.mipMapBias = 3.0f;
    }

}
