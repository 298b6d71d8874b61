/*
 * Resets one save slot after the player confirms. Clicking the collider sets a flag that makes
 * OnGUI draw a confirmation window. On yes, the slot's file in the data folder is replaced by a
 * copy of save0.game. The copy is then renamed after the slot, saved again, and the scene is
 * reloaded.
 */
using System.IO;
using UnityEngine;

public class MenuSaveResetScript : MonoBehaviour {

	MeshRenderer texteCol;
	public int _saveNum;
	string save;
	bool Display=false;
	
	// Use this for initialization
	void Start () {
		texteCol = GetComponentInChildren<MeshRenderer> ();
		
		// Slot 2 gives save2.game; Load and Save below take the name without the extension.
		save = "save" + _saveNum + ".game";
	}
	void OnGUI (){
		if (Display) {
						GUI.Window (0,new Rect(Screen.width/2-150,Screen.height/2-75,300, 250),showGUI, "Suppression");        
				}
	}
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo;
		
		//clic
		if(Input.GetMouseButtonDown(0) && collider.Raycast(ray,out hitInfo, 100.0f)){
			Display = true;
		}
		
		
		//change color
		if(collider.Raycast(ray,out hitInfo, 100.0f)){
			Debug.DrawLine(ray.origin,hitInfo.point,Color.green,1.0f);
			texteCol.material.color = new Color (0,0,49);
		}else{
			texteCol.material.color = Color.white;
		}
	}
	void showGUI (int i){
		if (Display) {
						GUI.Label (new Rect(65,40,210, 70),"Supprimer la progression ?"+Path.Combine(Application.dataPath, save) + "//" + Path.Combine(Application.dataPath, "save0.game"));
						if (GUI.Button(new Rect (50, 150, 75, 30),"Oui")){
							File.Delete(Path.Combine(Application.dataPath, save));
							// The old file is deleted first because File.Copy without an overwrite
							// flag fails when the target already exists.
							File.Copy(Path.Combine(Application.dataPath, "save0.game"), Path.Combine(Application.dataPath, save));
								PlayerSave tmp = new PlayerSave();
							tmp = tmp.Load ("save"+_saveNum);
							tmp.player.name = "Partie "+_saveNum;
							tmp.Save ("save"+_saveNum);
							Display = false;
							// Reloading the scene lets every slot button re-read its save and show
							// the reset name and counts.
							Application.LoadLevel (Application.loadedLevelName);
						}
						if (GUI.Button(new Rect (150, 150, 75, 30),"Non")){
							Display = false;
						}
				}
	}
}
