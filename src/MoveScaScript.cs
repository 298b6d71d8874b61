/*
 * Moves the diver's rigidbody with forces built from the Forward, Back, Right and Left axes, lets
 * it jump only when grounded, and throws harpoons from a count read once from the shared save.
 * Update reads the grounded flag that OnCollisionStay and OnCollisionExit keep, and it calls
 * throwThing, which spawns a clone of _harpoon and pushes it forward.
 */
using UnityEngine;

public class MoveScaScript : MonoBehaviour {


    public float _speed;
    public float _height;

    bool canJump;
    public float _y;
    public float _z;

    private int nbHarpoon;
    public TextMesh _nbHarpoon;
    public GameObject _harpoon;
    GameObject harpoon;
    Vector3 harpDirection;
    private float time1, time2;
    public float _x = 1.0F;
	float maxSlope = 60.0f; 
	Vector3 vDirection = Vector3.zero; // Pour dire à la bille de changer rapidement de direction + ou - vers un objectif 


	// Use this for initialization

	void Start () {
        time2 = Time.time;
		// The count is read only here, so throws in this scene lower nbHarpoon without writing
		// back to the save.
		nbHarpoon = GlobalVarScript.save.player.harpoon;
	}
	bool grounded = true; // pour le sol physique 
	
	// Update is called once per frame
	void Update () {


        // Force is scaled by frame time, and in the air only a tenth of _speed is used: with
        // _speed 500 at 0.02 s per frame the push drops from 10 to 1.
        if (grounded){

			vDirection = transform.forward * Time.deltaTime * _speed;
		}else{
			vDirection = transform.forward * Time.deltaTime * (_speed/10);
		}
		
		// Each direction pushes only while its axis reads exactly 1, so partial axis values add no
		// force.
		if (Input.GetAxis ("Forward") == 1) {
			rigidbody.AddForce (vDirection);
		}
		if (Input.GetAxis ("Back") == 1) {
			rigidbody.AddForce (-vDirection);
		} 
		if (Input.GetAxis ("Right") == 1) {
			vDirection=transform.right*Time.deltaTime*_speed;
			rigidbody.AddForce (vDirection);
		}
		if (Input.GetAxis ("Left") == 1) {
			vDirection = transform.right*Time.deltaTime*_speed;
			rigidbody.AddForce (-vDirection);
		}
		if (Input.GetButtonDown("Jump") && grounded) {
			vDirection = transform.up * _height;
			rigidbody.AddForce (vDirection);
		}

        if (Input.GetAxis("Fire1") > 0)
        {
            time1=Time.time;
            // Throws are limited to one per second; time2 is reset on every attempt that passes
            // the gap, even with no harpoons left.
            if((time1-time2)>=1)
            {
                if (nbHarpoon > 0)
                {
                    throwThing();
                    nbHarpoon--;
                }
                time2=Time.time;
            }
        }

        _nbHarpoon.text = "" + nbHarpoon;
	}
  
    
    // Lance un harpon embarqué 
    public void throwThing()
    {
         // The spawn point is the (_x, _y, _z) offset turned by the player's rotation, so it
         // follows the player's facing.
         Vector3 d = new Vector3(_x,_y,_z);
         d = transform.rotation * d;
         Vector3 pos = transform.position + d;
        
        Quaternion rot = _harpoon.transform.rotation;
        rot *= transform.rotation;

        harpoon = Instantiate(_harpoon, pos, rot) as GameObject;

        harpDirection = transform.forward * 200;

        // A single force of 200 along the player's forward direction is applied at spawn.
        harpoon.rigidbody.AddForce(harpDirection);
        
    }
	
	// Check si le plongeur se trouve sur le sol 
	void OnCollisionStay(Collision reference)
	{
		foreach (ContactPoint contact in reference.contacts)
		{
			// A contact counts as ground when its normal is within 60 degrees of straight up; a
			// wall, at 90 degrees, does not.
			if (Vector3.Angle(contact.normal, Vector3.up) < maxSlope){
				grounded = true;
			}
		}
	}

	void OnCollisionExit()
	{
		// Leaving any collision clears grounded until a later OnCollisionStay contact sets it
		// again.
		grounded = false;
	}
}
