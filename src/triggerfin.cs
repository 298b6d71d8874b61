/*
 * Runs a purchase dialog for fins while a collider stays in this object's trigger. The trigger
 * callbacks set Display, OnGUI draws the window, and showGUI reads the shared save from
 * GlobalVarScript.save on each pass. While fin is 0, an affordable Oui deducts 200 coins and sets
 * fin to 1. A shortfall sets achat and shows a shortage message; an owned item shows a notice.
 */
using UnityEngine;

public class triggerfin : MonoBehaviour {

    private bool Display;
    /// <summary>
    /// Becomes true after a failed purchase and nothing here resets it, so the shortage branch runs
    /// on every later pass.
    /// </summary>
    private bool achat = false;
    /// <summary>
    /// The price 200 also appears in message, so both must change together.
    /// </summary>
    public uint money = 200;
    private PlayerSave save;
    private string message = "acheter les palmes pour 200 pieces ? \nAugmente la vitesse";
    private float time = 60;
    void Update()
    {
        time -= Time.deltaTime;
    }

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
            // The window title is a literal here, and message is used as the body text instead.
            GUI.Window(0, new Rect(Screen.width / 2 - 150, Screen.height / 2 - 75, 300, 250), showGUI, "Achat des palmes");
        }
    }
    void showGUI(int i)
    {
        if (Display)
        {
            save = GlobalVarScript.save;
            // Any value of 1 or more counts as owned, so the fins can be bought once.
            if (save.player.fin < 1)
            {
                if (!achat)
                {
                    GUI.Label(new Rect(65, 40, 210, 70), message);

                    if (GUI.Button(new Rect(50, 150, 75, 30), "Oui"))
                    {
                        // The balance is compared before subtracting because money is unsigned:
                        // 150 coins minus 200 would wrap instead of going negative.
                        if (save.player.money >= money)
                        {
                            save.player.money = save.player.money - money;
                            save.player.fin++;
                            // Clearing Display hides the window on the next OnGUI pass, and the
                            // sound comes from this object's AudioSource.
                            Display = false;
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
                    // This overwrites message for good, so the offer text cannot come back while
                    // this object exists.
                    message = "Pas assez de piece";
                    GUI.Label(new Rect(65, 40, 210, 70), message);
                    if (GUI.Button(new Rect(50, 150, 75, 30), "Ok"))
                    {
                        // Ok only hides the window; achat stays set, so the next entry reopens the
                        // shortage message.
                        Display = false;
                    }
                }
            }
            else
            {
                GUI.Label(new Rect(65, 40, 210, 70), "Vous avez dÃ©jÃ\u00A0 l'objet");
                if (GUI.Button(new Rect(50, 150, 75, 30), "Ok"))
                {
                    Display = false;
                }
            }
        }
    }
}
