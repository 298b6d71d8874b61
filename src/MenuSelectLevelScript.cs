/*
 * Acts as one level button on the selection screen. It shows the level's collected and total piece
 * counts from the global save. On click it records and loads the scene named niv followed by the
 * level number.
 */
using UnityEngine;

public class MenuSelectLevelScript :  MonoBehaviour{
	MeshRenderer texteCol;
	TextMesh texte;
	public int _lvlNum;
	PlayerSave save;
	int Npiece;
	int Rpiece;
	
	// Use this for initialization
	void Start () {
		texteCol = GetComponentInChildren<MeshRenderer> ();
		texteCol.material.color = Color.yellow;
		
		texte = GetComponentInChildren<TextMesh> ();
		
		save = GlobalVarScript.save;
		
		// _lvlNum starts at 0: _lvlNum 0 reads levels[0] and loads niv1, which InitialLevelScript
		// maps back with _IDLevel 1.
		texte.text =""+ save.levels [_lvlNum].Rpiece + "/" + save.levels [_lvlNum].NPiece;
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo;
		
		//clic
		if(Input.GetMouseButtonDown(0) && collider.Raycast(ray,out hitInfo, 100.0f)){
			GlobalVarScript.levelName = "niv"+(_lvlNum+1);
			Application.LoadLevel ("niv"+(_lvlNum+1));
		}
		
		
		//change color
		if(collider.Raycast(ray,out hitInfo, 100.0f)){
			Debug.DrawLine(ray.origin,hitInfo.point,Color.green,1.0f);
			texteCol.material.color = new Color (0,0,49);
		}else{
			texteCol.material.color = Color.yellow;
		}
	}
}
