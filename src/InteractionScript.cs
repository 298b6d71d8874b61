using UnityEngine;

/// <summary>
/// Tracks life, oxygen and armour, applies damage from collisions, and opens the death menu.
/// </summary>
public class InteractionScript : MonoBehaviour {
	public Texture2D barreVie;
	public Texture2D barreOxy;
	
	private float O2lost=0;
	
	public int lifeLeft = 100; //vie restante
	public int O2Left = 80; //taux d'oxygene restant
	public bool apnea; //le joueur est-il en apnée ?
	public bool needLamp; //Le lvl est-il sombre ?
	public bool sca; //le joueur a-t-il un scaphan ?
	
	float time1;
	public int saveTime = 2; //temp necessaire pour que l'armure s'abime
	float time2;
	CallMenuScript death;
	int armor;
	int startLife;
	
	Material mat;
	float alpha;
	GameObject cubes;
	GameObject mine;
	
		void OnGUI () {
		//barre de vie
				GUI.DrawTexture( new Rect(10 , 20, barreVie.width * lifeLeft/startLife, barreVie.height), barreVie); 
		//barre d'Oxygene
				GUI.DrawTexture(new Rect(10, 40, barreOxy.width * (O2Left - (int)O2lost)/O2Left, barreOxy.height), barreOxy);
		//quantite de money
				GUI.Box(new Rect(Screen.width - 100, 40,80,40) ,GlobalVarScript.save.player.money + "pieces");
		//profondeur
		if (GlobalVarScript.save.player.depthmeter == 1)
		{
			Rect rect = new Rect(Screen.width - 100,Screen.height - 50,80,40);
			string content = "Profondeur\n";
			GUI.Box (rect, content +transform.position.y + "m");
		}
	}
	
	void LoseO2(int lose)
	{
		O2Left -= lose;
		// Both fields change, so lost oxygen counts twice against what is left.
		O2lost += lose;
	}
	void LoseLife(int lose)
	{
		lifeLeft -= lose;
	}
	
	void OnCollisionEnter (Collision reference){
		var OtherObject = reference.gameObject;
		
		//detect si le joueur rentre en collision avec qpq chose
		if (OtherObject.tag == "Piece"){//piece de la map
			var pieceScript = OtherObject.GetComponent<PieceScript>();
			pieceScript.isCatch();
			OtherObject.renderer.enabled = false;
			OtherObject.GetComponent<MeshCollider>().enabled = false;
			OtherObject.transform.FindChild("Area Light").GetComponent<Light>().enabled = false;
			pieceScript._isVisible = false;
		}
		if (OtherObject.tag == "FishT" || OtherObject.tag == "FishP"){//poisson bleu
			time1 = Time.time;
			// Fish damage is limited to one hit every saveTime seconds; time2 holds the last hit.
			if (time1-time2 >= saveTime)// si il reste assez de temps avant de reprendre des degats
			{
				// Each armour point soaks a whole hit before life is touched.
				if (armor <= 0)//si il n'y a plus d'armure
				{
					LoseLife(25);
				}
				else //si il reste de l'armure
				{
					armor--;
				}
				time2 = Time.time;
			}
			// Sets the red hit-overlay opacity, which Update then fades out.
			alpha = 200f;
		}
		if (OtherObject.tag == "RedFishT" || OtherObject.tag == "RedFishP"){//poisson rouge
			time1 = Time.time;
			if (time1-time2 >= saveTime)// si il reste assez de temps avant de reprendre des degats
			{
				if (armor <= 0)//si il n'y a plus d'armure
				{
					LoseLife(50);
				}
				else //si il reste de l'armure
				{
					armor--;
				}
				time2 = Time.time;
			}
			alpha = 200f;
		}
		if (OtherObject.tag == "Shark"){//requin
			if (armor <= 0)// si il n'y a plus d'armure
			{
				// 9000 exceeds any starting life, so without armour a shark kills in one hit.
				LoseLife(9000); 
			}
			else //s'il reste de l'armure
			{
				armor--;
			}
		}
		if (OtherObject.tag == "Treasure"){//Tresor final
			// EndLevel runs before Save so the rewarded save is the one written to disk.
			GameObject.Find("AaaaGlobal").GetComponent<InitialLevelScript>().EndLevel();
			if (!Application.isWebPlayer) {
				GlobalVarScript.save.Save (GlobalVarScript.saveName);
			}
			Screen.showCursor = true;
			Screen.lockCursor = false;
		}
		if (OtherObject.tag == "Mine"){//Mine
			MineScript script = OtherObject.GetComponent<MineScript>();
			script.explose();
			// A mine ignores armour and the hit cooldown.
			LoseLife(500);
						
		}
		if (OtherObject.tag == "interrupteur"){//Interupteur de l'explosif
			mine = GameObject.Find("mineMur");
			MineScript script = mine.GetComponent<MineScript>();
			script.explose();
			cubes = GameObject.Find("destroyable");
			Destroy(cubes);
			Destroy(OtherObject);
		}
		
	}
	
	void Start () {
		// The full-life value for the health bar's ratio.
		startLife = lifeLeft;
		time2 = Time.time;
		mat = GameObject.Find ("hitPlane").renderer.material;

		
		death = GameObject.Find ("Main Camera").GetComponent<CallMenuScript>();
		
		armor = GlobalVarScript.save.player.wetsuit;//on donne autant d'armure au joueur que la save l'indique
		Debug.Log (GlobalVarScript.save.player.wetsuit);
		Light lamp = GameObject.Find("lamp").GetComponent<Light>();
		float tmpO2 = O2Left;
				
		if (GlobalVarScript.save.player.O2tank == 1)//si on a acheté l'O2tank
		{
			// The oxygen tank raises oxygen by half, e.g. 80 becomes 120.
			tmpO2 *= 1.5f;
		}
		O2Left = (int)tmpO2;
		
		if (GlobalVarScript.save.player.lamp == 1 && needLamp)//on donne la lampe
		{
			lamp.enabled = true;
		}
		
	} 

	
	// Update is called once per frame
	void Update () {
	
		// Oxygen drains at one unit per second unless the player is at or above the surface in
		// apnea or wears the scaphander.
		if (!(transform.position.y >=0 && apnea) && !sca)//si il a besoin d'0xygene et qu'il est sous l'eau ou sans scaphan
		{
			O2lost += 1*Time.deltaTime;//il perd de l'O2
		}
		else
		{
			O2lost = 0;//sinon il recupere de l'O2;
		}
		if (alpha>0)//si il y a un plan de sang autour de la route on décrémente son opacité
		{
			// The overlay fades 100 alpha units per second, so 200 takes two seconds.
			alpha-=Time.deltaTime * 100;
		}
		mat.SetColor ("_Color",new Color(255,0,0,alpha/255));//on définis la nouvelle valleur d'opacité
		
		
		if(lifeLeft < 0)//la vie ne peut pas etre negative
		{
			lifeLeft = 0;
		}
		if (O2Left < O2lost)//l'Oxygene perdu ne peut pas être superieur à l'Oxy total
		{
			O2lost = O2Left;
		}
		// menuIs prevents a second death menu, and levelIsFinish stops death after the treasure is
		// reached.
		if ((lifeLeft <= 0 || O2lost >= O2Left) && !death.menuIs && !GlobalVarScript.levelIsFinish)
		{
			death.callDeathMenu();//si il est mort
		}
	}
}
