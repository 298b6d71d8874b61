/*
 * Leaves a level for the selection screen. A click on its collider, as seen from MenuCam, resets
 * time scale to 1 and loads selectLevel; otherwise it only swaps the text tint on hover.
 */
using UnityEngine;

public class SelectLevelMenuScript :  MonoBehaviour{
			MeshRenderer texte;
			Color startColor;
			Camera menuCam;
			void Start () {
				texte = GetComponentInChildren<MeshRenderer> ();
				startColor = texte.material.color;
				menuCam = GameObject.Find("MenuCam").GetComponent<Camera>();
			}
			// Update is called once per frame
			void Update () {
				Ray ray = menuCam.ScreenPointToRay(Input.mousePosition);
				RaycastHit hitInfo;
				
				if(Input.GetMouseButtonDown(0) && collider.Raycast(ray,out hitInfo, 100.0f)){
					Time.timeScale = 1;
					Application.LoadLevel("selectLevel"); 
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
