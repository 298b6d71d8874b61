using UnityEngine;

/// <summary>
/// Moves the object back and forth between two points, turning to face the next point at each end.
/// </summary>
public class AllerRetourScript : MonoBehaviour {
	
	public float _vitesse = 1f;//la vitesse en m/s
	bool sens;//le sens ou le poisson va !!! ou .. pardon, le poisson le savait deja, c est vous qui ne saviez pas. ok,ça se tire ..
	float timer;//le temps ecoule entre le debut du trajet et le temp actuel
	public GameObject point_depart, point_arrive;//les deux GameObject entre lesquel le royal crotale va se deplacer
	Transform positionDepart, positionArrive;//les positions des deux GameObject
	Vector3 rotationDepart, rotationArrive;//les angles de rota
	float distance;//la distance entre les point
	public bool	isAlive;//le poisson est-il en vie ?
	
	float errorAngleAutorised = 2f;
	// Use this for initialization
	void Start () {
		positionDepart = point_depart.transform;//on recupere la position du GameObject Depart
		positionArrive = point_arrive.transform;//on recupere la position du GameObject Arrive
		// Each rotation faces back toward the other point, so reaching a point means turning
		// toward the opposite one.
		rotationArrive = Quaternion.LookRotation(positionDepart.position - positionArrive.position).eulerAngles;//on recupere les angles necessaires pour se retourner vers positionDepart
		rotationDepart = Quaternion.LookRotation(positionArrive.position- positionDepart.position).eulerAngles;//on recupere les angles necessaires pour se retourner vers positionArrive
		sens = true;//on commence à aller vers positionArrive
		timer = 0;//le trajet commence
		distance = Vector3.Distance (positionDepart.position, positionArrive.position);//on calcul la distance entre les deux positions
		// With t = 1 the Lerp returns the target directly, so the object starts facing the arrival
		// point.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(rotationDepart), 1);//on met le poisson dans l'angle de rota positionDepart
	}
	
	// Update is called once per frame
	void Update () {
			if (isAlive)
			{
			// Dividing by distance keeps the speed in metres per second: with distance 10 and
			// _vitesse 1, timer gains 0.1 per second and a leg takes 10 seconds.
			timer += Time.deltaTime/distance * _vitesse;
		
			if (Quaternion.Angle (transform.rotation, Quaternion.Euler (rotationArrive)) < errorAngleAutorised && Quaternion.Angle(transform.rotation, Quaternion.Euler(rotationArrive)) > -errorAngleAutorised)
			{
				// The reset happens only once timer has passed 1, when the Lerp has clamped the
				// position exactly onto the end point.
				if (transform.position == positionArrive.position && timer > 1)
				{
					timer = 0;
				}
				sens = false;
			}
			
			if (Quaternion.Angle (transform.rotation, Quaternion.Euler (rotationDepart)) < errorAngleAutorised && Quaternion.Angle(transform.rotation, Quaternion.Euler(rotationDepart)) > -errorAngleAutorised)
			{
				if (transform.position == positionDepart.position && timer > 1)
				{
					timer = 0;
				}
				sens = true;
			}
			
			// Exact position equality works here because Lerp returns B exactly once timer is at
			// least 1.
			if (transform.position == positionArrive.position)
			{
				turn(rotationArrive);
			}
			
			if (transform.position == positionDepart.position)
			{
				turn(rotationDepart);
			}
			if (sens)
			{
				moveOn(positionDepart.position, positionArrive.position);
			}
			else
			{
				moveOn(positionArrive.position,positionDepart.position);
			}
		}	
		else {
			// Once dead, the object gets gravity and leaves kinematic mode so physics takes over.
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
		}
	}
	
	void turn(Vector3 A)
	{
		// Scaling by deltaTime * 3 makes the turn ease toward the target over several frames
		// instead of snapping.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(A), Time.deltaTime * 3);
	}
	
	void moveOn(Vector3 A, Vector3 B)
	{
		// Lerp clamps timer to 0..1, so values above 1 hold the object on B.
		transform.position = Vector3.Lerp(A,B, timer);
	}
}
