using UnityEngine;

/// <summary>
/// Toggles the pause menu and pauses time; after death only the death menu stays.
/// </summary>
public class CallMenuScript : MonoBehaviour {

	public GameObject _prefab;
	public GameObject _camera;
	GameObject menu;
	public bool menuIs;
	bool dead;
	// Use this for initialization
	void Start () {
		dead = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The dead flag keeps the pause key from closing the death menu.
		if (Input.GetButtonDown("Menu") && !dead)//key associated ^ Edit->Project Settings->Input
		{
			Screen.showCursor = (Screen.showCursor)? false : true;
			Screen.lockCursor = (Screen.lockCursor)? false : true;
			// Time toggles between stopped and normal speed together with the menu.
			Time.timeScale = (Time.timeScale == 0.0f ? 1.0f : 0.0f);//inverse la valeur de timeScale
			if (!menuIs)//si le menu n'est pas affiché
			{
				// The menu is parented to the camera with zero local offset so it follows the
				// view.
				menu = Instantiate(_prefab) as GameObject;//on affiche le menu comme element enfant
				menu.transform.parent = _camera.transform;
				menu.transform.localPosition = new Vector3();
				menu.transform.localRotation = new Quaternion();
				menuIs = true;
			}
			else //si le menu est affiché
			{
				Destroy (menu);
				menuIs = false;
			}	
		}
	}
	//utilisé seulement quand le joueur meurt
	public void callDeathMenu()
	{
		// Unlike the pause toggle, this always pauses and shows the cursor, whatever state they
		// were in.
		dead = true;
		
		//gestion de la souris
		Screen.showCursor = true;
		Screen.lockCursor = false;
		
		//on dit que le menu est affiché
		menuIs = true;
		//pause
		Time.timeScale = 0;
		//on affiche le menu mort
		menu = Instantiate(_prefab) as GameObject;
		menu.transform.parent = _camera.transform;
		menu.transform.localPosition = new Vector3();
		menu.transform.localRotation = new Quaternion();
	}
}
