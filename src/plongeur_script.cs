/*
 * Drives the diver from player input. Mouse movement adds to yaw and pitch totals, which are
 * applied on top of the starting rotation. Direction buttons push the rigidbody, and Fire1 spawns
 * harpoons from a count loaded from the save. Start scales speed by 100 and, when the saved fin
 * flag is 1, multiplies it by _finBoost and divides _speedMoto by the same factor. While Fire2 is
 * held and the saved moto flag is 1, a five-unit gauge drains at one unit per second and thrust is
 * multiplied by _speedMoto.
 */
using UnityEngine;

public class plongeur_script : MonoBehaviour {
	
	// Sensit. de la souris
	public float _speed;
	public int _speedCursor;
	
	// Vector de la vitesse du sous marin
	private Vector3 vDirection;
	
	// Vector de la vitesse d'un harpon
	private Vector3 harpDirection;
	
	private int nbHarpoon =0;
	public TextMesh _nbHarpoon;
	
	private Vector3 vecteurDiff;
	
	private float motoLost = 0;
	public Texture2D barreMoto;
	public float _speedMoto =3;
	public float _finBoost =1.6f;
	private float moto =5;
	 
	// Start is called once before the first execution of Update after the MonoBehaviour is created
	void Start () {
		init_rotate = transform.rotation;
		time2 = Time.time;
		_speed *=100;
		if (GlobalVarScript.save.player.fin ==1)
		{
			_speed *= _finBoost;
			_speedMoto /=_finBoost; 
		}
		nbHarpoon = GlobalVarScript.save.player.harpoon;
	}
	void OnGUI ()
	{
		if (GlobalVarScript.save.player.moto == 1)
		{
			// The bar shrinks with the remaining gauge. For example, with motoLost at 2.5 of 5, it
			// is drawn at half the texture width.
			GUI.DrawTexture(new Rect(10, 60,barreMoto.width *(moto-motoLost)/moto, barreMoto.height), barreMoto);
		}
	}
	
	private Quaternion init_rotate;
	
	private float rotationX = 0F;
	private float rotationY = 0F;
	private GameObject harpoon;
	
	public GameObject _harpoon;
	void LateUpdate () {
		// Once the level is finished, all input is skipped, but the harpoon counter text below is
		// still refreshed.
		if (!GlobalVarScript.levelIsFinish)
		{
			rotationX += Input.GetAxis("Mouse X") * _speedCursor * Time.timeScale;
			rotationY += Input.GetAxis("Mouse Y") * _speedCursor * Time.timeScale;
			
			Quaternion displacementX = Quaternion.AngleAxis(rotationX, Vector3.up);
			Quaternion displacementY = Quaternion.AngleAxis(rotationY, Vector3.left);
			// The angles are running totals, so the rotation is rebuilt from init_rotate every
			// frame. Because they are scaled by Time.timeScale, looking around freezes while the
			// game is paused.
			transform.localRotation = init_rotate * displacementX * displacementY;
			
		
			// Déplacement gauche droit haut bas ------
			if (Input.GetAxis ("Fire2") > 0 && moto-motoLost >0 && GlobalVarScript.save.player.moto==1)
			{
				motoLost += 1* Time.deltaTime;
				vDirection = transform.forward * Time.deltaTime * _speed*_speedMoto;
				if(Input.GetAxis ("Forward") == 1)
				{
					rigidbody.AddForce(vDirection);
				}
				if(Input.GetAxis ("Back") == 1)
				{
					rigidbody.AddForce(-vDirection);
				}
				if(Input.GetAxis ("Right") == 1)
				{
					vDirection = transform.right * Time.deltaTime * _speed*_speedMoto;
					rigidbody.AddForce(vDirection);
				}
				if(Input.GetAxis ("Left") == 1)
				{
					vDirection = transform.right * Time.deltaTime * _speed*_speedMoto;
					rigidbody.AddForce(-vDirection);
				}	
			}
			else
			{
				vDirection = transform.forward * Time.deltaTime * _speed;
				if(Input.GetAxis ("Forward") == 1)
				{
					rigidbody.AddForce(vDirection);
				}
				if(Input.GetAxis ("Back") == 1)
				{
					rigidbody.AddForce(-vDirection);
				}
				if(Input.GetAxis ("Right") == 1)
				{
					vDirection = transform.right * Time.deltaTime * _speed;
					rigidbody.AddForce(vDirection);
				}
				if(Input.GetAxis ("Left") == 1)
				{
					vDirection = transform.right * Time.deltaTime * _speed;
					rigidbody.AddForce(-vDirection);
				}	
			}
			
			if (Input.GetAxis ("Fire1") >0)
			{
				time1 = Time.time;
				// time2 is reset whenever this one-second gate opens, even when no harpoon is
				// left, so at most one throw happens per second.
				if (time1-time2 >=1)
				{
					if (nbHarpoon> 0)
					{
						throwThing();
						nbHarpoon--;
					}
					time2 = Time.time;
				}
			}
		}
		_nbHarpoon.text = ""+nbHarpoon;
	}
	
	public void throwThing()
	{
		// The spawn offset (_x, _y, _z) is given in the diver's local space. It is rotated into
		// world space and then added to the diver's position.
		Vector3 vec = new Vector3(_x, _y, _z);
		vec = transform.rotation * vec;
		vec = transform.position + vec;
		
		// on vectorise l'orientation du joueur
		Quaternion rot = _harpoon.transform.rotation;
		// The prefab's own rotation is combined with the diver's rotation, so the harpoon points
		// the way the diver faces.
		rot *= transform.rotation;
		
		harpoon = Instantiate ( _harpoon,
		                    vec,
		                    rot ) as GameObject ;
		                   
		// on fait avancer l'objet
		harpDirection = transform.forward * 200;
		harpoon.rigidbody.AddForce(harpDirection);
		                   
	}
	   
	private float time1;
	private float time2;
	
	public float _y;
	public float _z;
	public float _x =1;
}
