/*
 * Represents one save slot button. Start loads the slot's save from disk, or takes the global
 * in-memory save on the web player. It sums collected and total pieces over all levels and shows
 * them next to the player name. A click marks the save as used, publishes it and its name to
 * GlobalVarScript, writes it back off the web player, and opens level selection.
 */
using UnityEngine;

public class MenuSaveScript : MonoBehaviour {
	MeshRenderer[] texteCol;
	TextMesh[] texte;
	public int _saveNum;
	PlayerSave save;
	int Npiece;
	int Rpiece;
	
	// Use this for initialization
	void Start () {
		texteCol = GetComponentsInChildren<MeshRenderer> ();
		// Child order matters: the first renderer stays yellow and the second takes the hover
		// tint, while texte[0] shows the piece counts and texte[1] the name.
		texteCol [0].material.color = Color.yellow;
		texte = GetComponentsInChildren<TextMesh> ();
		save = new PlayerSave ();
		
		if (!Application.isWebPlayer){
			save = save.Load ("save"+_saveNum);
		}else{
			save = GlobalVarScript.save;
		}
		Npiece = 0;
		Rpiece = 0;
		for (int i =0;i<save.levels.Length;i++){
			Npiece += save.levels [i].NPiece;
			Rpiece += save.levels [i].Rpiece;
		}
		
		texte [1].text = save.player.name;
		if (save.isUse) {
			texte [0].text = ""+Rpiece+"/"+Npiece;
		} else {
			// An unused slot hides its progress and shows only the total, as "- /N".
			texte[0].text = "- /"+Npiece;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo;
		
		//clic
		if(Input.GetMouseButtonDown(0) && collider.Raycast(ray,out hitInfo, 100.0f)){
			if (!save.isUse) {
				save.isUse = true;
			}
			GlobalVarScript.save = save;
			Debug.Log (GlobalVarScript.save.isUse);
			GlobalVarScript.saveName = "save"+_saveNum+"";
			if (!Application.isWebPlayer) {
				GlobalVarScript.save.Save (GlobalVarScript.saveName);
			}
			Application.LoadLevel("selectLevel");
		}
		
		
		//change color
		if(collider.Raycast(ray,out hitInfo, 100.0f)){
			Debug.DrawLine(ray.origin,hitInfo.point,Color.green,1.0f);
			texteCol[1].material.color = new Color (0,0,49);
		}else{
			texteCol[1].material.color = Color.white;
		}
	}
}
