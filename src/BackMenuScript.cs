/*
 * Acts as a clickable 3D menu button. Each frame it casts a ray from the main camera through the
 * mouse, loads a scene when its own collider is clicked, and tints the child text while the cursor
 * hovers over it.
 */
using UnityEngine;

public class BackMenuScript: MonoBehaviour {
	public string nameLevel;
	public string nameLevelAlt;
	MeshRenderer texte;
	Color startColor;
	void Start () {
		texte = GetComponentInChildren<MeshRenderer> ();
		startColor = texte.material.color;
	}
	// Update is called once per frame
	void Update (){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo;
		
		if(Input.GetMouseButtonDown(0) && collider.Raycast(ray,out hitInfo, 100.0f)){
			// The web player build loads nameLevelAlt instead of nameLevel.
			if (!Application.isWebPlayer){Application.LoadLevel(nameLevel);}
			else{Application.LoadLevel (nameLevelAlt);}
		}


		//change couleur
		if(collider.Raycast(ray,out hitInfo, 100.0f)){
			Debug.DrawLine(ray.origin,hitInfo.point,Color.green,1.0f);
			texte.material.color = new Color (0,0,49);
		}else{
			texte.material.color = startColor;
		}
	}
}
