/*
 * Runs a purchase dialog for the moto while a collider stays in this object's trigger. OnGUI draws
 * the window while Display is set. showGUI reads the shared PlayerSave on each pass; while moto is
 * 0, an affordable Oui deducts 150 coins and sets moto to 1. Too few coins switches to a shortage
 * message, and once owned only a notice with Ok appears.
 */
using UnityEngine;

public class trigermoto : MonoBehaviour {

    private bool Display;
    /// <summary>
    /// Set after a failed purchase and never reset, so later passes show only the shortage branch.
    /// </summary>
    private bool achat = false;
    /// <summary>
    /// This is the price checked and deducted; the label text states 150 separately.
    /// </summary>
    public uint money = 150;
    private PlayerSave save;
    private string title = "Achat de la Moto";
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
            GUI.Window(0, new Rect(Screen.width / 2 - 150, Screen.height / 2 - 75, 300, 250), showGUI, title);
        }
    }
    void showGUI(int i)
    {
        if (Display)
        {
            save = GlobalVarScript.save;
            // Any value of 1 or more counts as owned, so a single purchase is the limit.
            if (save.player.moto < 1)
            {
                if (!achat)
                {
                    GUI.Label(new Rect(65, 40, 210, 70), "acheter la moto pour 150 pieces ?\nBooste la vitesse du plongeur, ne fonctionne pas en scaphandre\nClic droit pour l'utiliser, 5 secondes d'utilisation");

                    if (GUI.Button(new Rect(50, 150, 75, 30), "Oui"))
                    {

                        // Checked before subtracting because money is unsigned: 100 coins against
                        // 150 would wrap rather than go negative.
                        if (save.player.money >= money)
                        {
                            save.player.money = save.player.money - money;
                            save.player.moto++;
                            Display = false;
                            // Plays this object's AudioSource once the purchase is recorded.
                            audio.Play();
                        }
                        else
                        {
                            achat = true;
                        }
                    }
                    if (GUI.Button(new Rect(150, 150, 75, 30), "Non"))
                    {
                        Display = false;
                    }
                }
                else
                {
                    GUI.Label(new Rect(65, 40, 210, 70), "pas assez de piece");
                    if (GUI.Button(new Rect(50, 150, 75, 30), "Ok"))
                    {
                        Display = false;
                    }
                }
            }
            else
            {
                GUI.Label(new Rect(65, 40, 210, 70), "Vous avez deja l'objet");
                if (GUI.Button(new Rect(50, 150, 75, 30), "Ok"))
                {
                    Display = false;
                }
            }
        }
    }


}
