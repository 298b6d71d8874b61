/*
 * Shows a quit-the-shop confirmation window while a collider is inside this object's trigger. The
 * trigger callbacks toggle Display, OnGUI draws the window from it, and Oui saves the shared save
 * under GlobalVarScript.saveName (skipped in the web player) before loading the selectLevel scene.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {
    private bool Display;
    public GameObject myobj;
    void OnTriggerEnter()
    {
        Display = true;
    }

    void OnTriggerExit()
    {
        Display = false;
    }


    void OnGUI()
    {
        if (Display)
        {
            // The window is 300 by 250, offset by 150 and 75 from the screen centre; on a 1024 by
            // 768 screen its corner sits at (362, 309).
            GUI.Window(0, new Rect(Screen.width / 2 - 150, Screen.height / 2 - 75, 300, 250), showGUI, "Exit");
        }
    }
    void showGUI(int i)
    {
        if (Display)
        {
            GUI.Label(new Rect(65, 40, 210, 70), "Quitter la boutique ?");

            if (GUI.Button(new Rect(50, 150, 75, 30), "Oui"))
            {
                if (!Application.isWebPlayer)
                {
                    GlobalVarScript.save.Save(GlobalVarScript.saveName);
                }
                Application.LoadLevel("selectLevel");

                Display = false;
            }
            if (GUI.Button(new Rect(150, 150, 75, 30), "Non"))
            {
                Display = false;
            }
        }
    }


}
