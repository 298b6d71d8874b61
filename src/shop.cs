/*
 * Draws a fixed shop screen with immediate-mode GUI on every OnGUI pass: a welcome box near the
 * top centre, four price buttons in a two-by-two grid around the screen centre, and a Quitter
 * button in the bottom-right corner that calls Application.Quit.
 */
using UnityEngine;

public class shop : MonoBehaviour {

    void OnStart()
    {

    }
    void OnGUI()
    {
        GUI.Box(new Rect(Screen.width / 2-(120), 0, 300, 50), "Bienvenue a la boutique ");
        // On an 800-pixel-wide screen the columns start at 400 - 150 = 250 and 400 + 50 = 450, so
        // the 160-wide buttons leave a 40-pixel gap.
        if (GUI.Button(new Rect(Screen.width / 2 - (150), Screen.height / 2-50, 160, 50), "Palme pour 50 or"))
        {
        }
        if (GUI.Button(new Rect(Screen.width / 2 + (50), Screen.height / 2-50, 160, 50), "bouteille pour 100 or"))
        {
        }
        if (GUI.Button(new Rect(Screen.width / 2 - (150), Screen.height / 2 + 50, 160, 50), "scaphandre pour 1000 or"))
        {
        }
        if (GUI.Button(new Rect(Screen.width / 2 + (50), Screen.height / 2 + 50, 160, 50), "bouteille pour 400 or"))
        {
        }
        // Anchored to the bottom-right corner, the 100 by 50 button fills the last 100 by 50
        // pixels.
        if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 50, 100, 50), "Quitter"))
        {
            Application.Quit();
        }
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
