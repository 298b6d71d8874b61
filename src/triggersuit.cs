/*
 * Shows a purchase window for the diver's wetsuit while anything is inside the trigger, and closes
 * it on exit. showGUI reads the shared save. On Oui, if the player has at least 150 coins, it
 * deducts them, raises wetsuit by one and plays the attached sound.
 */
using UnityEngine;

public class triggersuit : MonoBehaviour {

	void OnTriggerEnter()
	{
		Display = true;
	}
	void OnTriggerExit()
	{
		Display = false;
	}	
	private bool Display = false;
	private bool achat = false;
	private PlayerSave save;
	private string message ="acheter la combinaison pour 150 pieces ?\nProtege le plongeur d'une blessure (ne fonctionne pas pour les mines)";
	private uint money = 150;
	void OnGUI ()
	{
		if (Display)
		{
			GUI.Window(0, new Rect (Screen.width /2 -150, Screen.height/2-75, 300, 250), showGUI, "Achat de la combinaison" );}

}
	void showGUI (int i )
	{  if (Display)
		{
		save = GlobalVarScript.save;
		// Only wetsuit values below 2 allow a purchase. From 2 upward, the window only reports
		// that the item is already owned.
		if (save.player.wetsuit<2){
		if (!achat)
			{
			GUI.Label (new Rect (65, 40, 210, 70), message);
			if (GUI.Button (new Rect (50, 150, 75, 30), "Oui"))
				{
					if (save.player.money >= money)
					{
						save.player.money -= money;
						save.player.wetsuit++;
						GetComponent<AudioSource>().Play ();

						Display = false;}
						else{
						// achat switches this window to the not-enough-coins message and its Ok
						// button.
						achat = true;
						}
				}
			if (GUI.Button (new Rect (150, 150, 75, 30), "Non"))
				{Display = false;}
				}
				else{
				message = "Pas assez de piece";
				GUI.Label (new Rect (65, 40, 210, 70), message);
				if (GUI.Button (new Rect (50, 150, 75, 30), "Ok"))
					{Display = false;}
				
				}}
		else
		{
		GUI.Label (new Rect (65, 40, 210, 70), "Vous avez déjà l'objet");
			if (GUI.Button (new Rect (50, 150, 75, 30), "Ok"))
				{Display = false;}
		}}
	}	
}
