/*
 * Returns to the main menu from an in-level menu. Rays come from the camera named MenuCam, and
 * hovering tints the child text.
 */
using UnityEngine;

public class MenuMenuScript :  MonoBehaviour{
	MeshRenderer texte;
	Camera menuCam;
	void Start (){
		texte = GetComponentInChildren<MeshRenderer> ();
		menuCam = GameObject.Find("MenuCam").GetComponent<Camera>();
	}
	// Update is called once per frame
	void Update (){
		Ray ray = menuCam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo;
		
		if(Input.GetMouseButtonDown(0) && collider.Raycast(ray,out hitInfo, 100.0f)){
			// The pause menu sets timeScale to 0, so it is reset here before loading; otherwise
			// the next scene would stay frozen.
			Time.timeScale = 1;
			Application.LoadLevel("Menu"); 
		}
		//change color
		if(collider.Raycast(ray,out hitInfo, 100.0f)){
			Debug.DrawLine(ray.origin,hitInfo.point,Color.green,1.0f);
			texte.material.color = new Color (0,0,49);
		}else{
			texte.material.color = Color.white;
		}
	}
}
