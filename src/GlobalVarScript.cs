/*
 * Holds static state shared across scene loads: the current save, its file name, the current level
 * and whether that level has ended. createTmpSave builds an in-memory save for the web player and
 * then opens level selection.
 */
using UnityEngine;

public class GlobalVarScript : MonoBehaviour {

	public static PlayerSave save;
	public static string saveName;
	public static string levelName;
	public static bool levelIsFinish;
	

	void Start () {
	
	}
	
	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static void createTmpSave(){
		save = new PlayerSave ("WebPlayer");
		save.moreLevel(2, 13);
			save.moreLevel(3, 11);
			save.moreLevel(4, 16);
			save.moreLevel(5, 10);
			save.moreLevel(6, 11);
			save.moreLevel(7, 20);		
		
		Application.LoadLevel ("selectLevel");
	} 
}
