/*
 * Kills fish that the harpoon touches. On collision it reads the other object's tag and clears
 * isAlive on the matching movement script; AllerRetourScript then turns gravity on and hands the
 * fish to physics.
 */
using UnityEngine;

public class HarpoonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter (Collision reference){
		var OtherObject = reference.gameObject;
		// Blue and red fish are handled alike here; only InteractionScript gives them different
		// damage.
		if (OtherObject.tag == "FishT"){
			tourne_en_rond_script script = OtherObject.GetComponent<tourne_en_rond_script>();
			script.isAlive = false;
		}if (OtherObject.tag == "FishP"){
			AllerRetourScript script = OtherObject.GetComponent<AllerRetourScript>();
			script.isAlive = false;
		}if (OtherObject.tag == "RedFishT"){
			tourne_en_rond_script script = OtherObject.GetComponent<tourne_en_rond_script>();
			script.isAlive = false;
		}if (OtherObject.tag == "RedFishP"){
			AllerRetourScript script = OtherObject.GetComponent<AllerRetourScript>();
			script.isAlive = false;
		}
	}
}
