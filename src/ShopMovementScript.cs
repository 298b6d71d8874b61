using UnityEngine;

public class ShopMovementScript : MonoBehaviour {

    public float _speed;
    public int _speedCursor;

    private Quaternion init_rotate;
    private float rotationX = 0.0F;
    private float rotationY = 0.0F;
    bool activation;
    Vector3 vDirection = Vector3.zero; // Pour dire à la bille de changer rapidement de direction + ou - vers un objectif 


    void OnGUI()
    {
        // Shows coins from the global save, so a purchase appears on the next GUI pass.
        GUI.Box(new Rect(Screen.width - 100, 40, 80, 40), GlobalVarScript.save.player.money + "pieces");
    }
	// Use this for initialization
	void Start () 
    {
        activation = true;
        init_rotate = this.transform.rotation;
        // _speed is scaled by 100 once at Start, so the inspector value is in hundredths.
        _speed = _speed*100;
    }

    void LateUpdate()
    {
        // Inside a trigger, where a shop window is open, mouse look stops so using the cursor on
        // the window does not turn the view. Movement still works there.
        if (activation)
        {
            //Vérifier le temps en cours et prendre le mouvement du curseur en compte
            rotationX += Input.GetAxis("Mouse X") * _speedCursor * Time.timeScale;
            rotationY += Input.GetAxis("Mouse Y") * _speedCursor * Time.timeScale;
            rotationY = Mathf.Clamp(rotationY, -90, 90);
            //Calcul de la rotation en fonction du mouvement de souris
            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);

            // Yaw and pitch are on one transform, so forward tilts with pitch and pushes follow
            // the look direction up and down.
            this.transform.localRotation = init_rotate * xQuaternion * yQuaternion;
        }
        // Unlike the diver, movement force is the same on the ground and in the air.
        vDirection = transform.forward * Time.deltaTime * _speed;

        if (Input.GetAxis("Forward") == 1)
        {
            rigidbody.AddForce(vDirection);
        }
        if (Input.GetAxis("Back") == 1)
        {
            rigidbody.AddForce(-vDirection);
        }
        if (Input.GetAxis("Right") == 1)
        {
            vDirection = transform.right * Time.deltaTime * _speed;
            rigidbody.AddForce(vDirection);
        }
        if (Input.GetAxis("Left") == 1)
        {
            vDirection = transform.right * Time.deltaTime * _speed;
            rigidbody.AddForce(-vDirection);
        }
       
    }

    void OnTriggerEnter()
    {
        activation = false;
    }
    void OnTriggerExit()
    {
        activation = true;
    }

}
