/*
 * Makes this object's collider a clickable menu entry seen through the camera named "MenuCam".
 * Each frame a ray from the mouse is tested against the collider up to 100 units away. Hovering
 * recolours the child text, and a left click resets time and the cursor before loading the Shop2
 * scene.
 */
using UnityEngine;

public class ShopMenuScript : MonoBehaviour {
	
    private MeshRenderer texte;
    private Color startColor;
    private Camera menuCam;
    
	// Use this for initialization
	void Start () 
    {
        texte = GetComponentInChildren<MeshRenderer>();
        startColor = texte.material.color;

        // The camera is looked up once, so an object named MenuCam must exist when Start runs.
        menuCam = GameObject.Find("MenuCam").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        Ray menuRay = menuCam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if(Input.GetMouseButtonDown(0) && collider.Raycast(menuRay,out hit, 100.0F))
        {
            // Time.timeScale is global and carries into the loaded scene, so it is set back to
            // normal first.
            Time.timeScale = 1.0f;
            Screen.lockCursor = false;
            Screen.showCursor = true;
            Application.LoadLevel("Shop2");
        }

        if(collider.Raycast(menuRay, out hit, 100.0F))
        {
            Debug.DrawLine(menuRay.origin, hit.point, Color.green, 1.0F);
            texte.material.color = new Color(0,0,49);
        }
        else
        {
            // The colour saved in Start is restored as soon as the ray stops hitting.
            texte.material.color = startColor;
        }
	
	}
}
