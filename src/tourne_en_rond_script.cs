/*
 * Moves the object around a circle of radius rayon centred on its start position. The circle lies
 * in the plane of the starting rotation, and the object turns to follow the path. Once isAlive is
 * false, gravity is switched on so the object falls.
 */
using UnityEngine;

public class tourne_en_rond_script : MonoBehaviour {
	
	private Vector3 origineP;
    private Quaternion origineR;
    public float rayon = 1.0f;
    public float vitesse = 1.0f;
	public bool isAlive = false;


    // Use this for initialization
    void Start()
    {
        origineP = transform.position;
        origineR = transform.rotation;
    }

	// Update is called once per frame
	void Update () {
		if (isAlive)
		{
		    Vector3 position = new Vector3(rayon * Mathf.Cos(Time.time * vitesse), 0.0f, rayon * Mathf.Sin(Time.time * vitesse));
    		position = origineR * position;
			// Time.time * vitesse / (2π) counts completed laps, so the yaw drops by 360 degrees on
			// each lap.
			Vector3 vec = new Vector3( 0 + origineR.eulerAngles.x, -360 * (Time.time * vitesse / (2f * Mathf.PI) ) + origineR.eulerAngles.y, 0 + origineR.eulerAngles.z );
        
        	transform.position = position + origineP;
        	transform.rotation = Quaternion.Euler( vec );
		}
		else
		{
			rigidbody.useGravity = true;
		}
	}
}
