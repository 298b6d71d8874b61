/*
 * Retry button on the in-level menus. It raycasts from MenuCam, and a click restarts time and
 * reloads GlobalVarScript.levelName, which InitialLevelScript sets each time a level starts.
 */
using UnityEngine;

public class RetryMenuScript :  MonoBehaviour{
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
					// The menu was opened with timeScale at 0, so time must be restarted before
					// the reload.
					Time.timeScale = 1;
					Application.LoadLevel(GlobalVarScript.levelName);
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
