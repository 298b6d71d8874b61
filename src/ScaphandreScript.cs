using UnityEngine;

public class ScaphandreScript : MonoBehaviour {
    public int _speedCursor;

    public bool canJump = true;

    Quaternion init_rotate;
    private float rotationX = 0.0F;
    private float rotationY = 0.0F;
    void Start()
    {
        init_rotate = this.transform.rotation;
    }
    /// <summary>
    /// Yaw turns the parent (the body) and pitch turns this object. Body movement therefore follows
    /// yaw only. Multiplying by timeScale stops looking around while the game is paused.
    /// </summary>
    void LateUpdate()
    {
        //Vérifier le temps en cours et prendre le mouvement du curseur en compte
        rotationX += Input.GetAxis("Mouse X") * _speedCursor * Time.timeScale;
        rotationY += Input.GetAxis("Mouse Y") * _speedCursor * Time.timeScale;
        // Pitch is limited to straight up or straight down.
        rotationY = Mathf.Clamp(rotationY, -90, 90);
        //Calcul de la rotation en fonction du mouvement de souris
        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
        Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);
        this.transform.parent.localRotation = init_rotate * xQuaternion;
        this.transform.localRotation = init_rotate * yQuaternion;
    }
}
