/*
 * Runs a harpoon purchase dialog while a collider stays in this object's trigger. OnGUI draws the
 * window while Display is set. On each pass showGUI reads the shared PlayerSave from
 * GlobalVarScript.save and offers a purchase while the player holds fewer than 4 harpoons. Success
 * deducts the price and adds one harpoon; too few coins switches to a shortage message.
 */
using UnityEngine;

public class TriggerHarpoon : MonoBehaviour {
    private bool Display;
    /// <summary>
    /// Once set by a failed purchase, achat stays true for this object's lifetime, so only the
    /// shortage message is shown afterwards.
    /// </summary>
    private bool achat = false;
    /// <summary>
    /// This is the amount checked and deducted; the label states 50 separately.
    /// </summary>
    public uint money = 50;
    private PlayerSave save;
    private string title = "Achat des harpons";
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
            // Every shop trigger uses window ID 0 and the same centred rectangle.
            GUI.Window(0, new Rect(Screen.width / 2 - 150, Screen.height / 2 - 75, 300, 250), showGUI, title);
        }
    }
    void showGUI(int i)
    {
        if (Display)
        {
            save = GlobalVarScript.save;
            if (save.player.harpoon < 4)
            {
                if (!achat)
                {
                    GUI.Label(new Rect(65, 40, 210, 70), "acheter le harpon pour 50 pieces ?\nPermet de lancer des harpons pour tuer des poissons\nClic gauche pour utiliser");

                    if (GUI.Button(new Rect(50, 150, 75, 30), "Oui"))
                    {

                        // The check comes first because money is unsigned: with 30 coins, 30 - 50
                        // would wrap to a huge value instead of going negative.
                        if (save.player.money >= money)
                        {
                            save.player.money = save.player.money - money;
                            // MoveScaScript reads this count as its harpoon stock when its scene
                            // starts.
                            save.player.harpoon++;
                            Display = false;
                            // Plays the AudioSource on this object as purchase feedback.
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
                GUI.Label(new Rect(65, 40, 210, 70), "Vous etes dÃ©jÃ\u00A0 au maximum");
                if (GUI.Button(new Rect(50, 150, 75, 30), "Ok"))
                {
                    Display = false;
                }
            }
        }
    }

}
