/*
 * Starts play from the main menu. Off the web player it opens the save menu; on the web player it
 * builds a temporary save and goes straight to level selection. Either way time scale is reset to
 * normal, and hovering tints the text.
 */
using UnityEngine;

public class PlayMenuScript :  MonoBehaviour{
	MeshRenderer texte;
	Color startColor;
	
	void Start (){
		texte = GetComponentInChildren<MeshRenderer> ();
		startColor = texte.material.color;
	}
	// Update is called once per frame
	void Update (){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo;
		
		if(Input.GetMouseButtonDown(0) && collider.Raycast(ray,out hitInfo, 100.0f)){
			if (!Application.isWebPlayer) {
				Application.LoadLevel ("saveMenu");
			} else{
				GlobalVarScript.createTmpSave();
			}
			Time.timeScale = 1;
		}
		//change color
		if(collider.Raycast(ray,out hitInfo, 100.0f)){
			Debug.DrawLine(ray.origin,hitInfo.point,Color.green,1.0f);
			texte.material.color = new Color (0,0,49);
		}else{
			texte.material.color = startColor;
		}
	}
}
