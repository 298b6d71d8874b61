/*
 * Sets up a level from the player's save and settles the rewards when the level ends. Start picks
 * the save by platform, copies each piece's saved visibility onto the tagged piece objects, and
 * clears the finished flag. EndLevel runs when the player touches the treasure: it counts the
 * pieces taken this run, credits money, marks the level finished and stores the save globally. It
 * then shows the end camera for five seconds before loading the shop scene.
 */
using UnityEngine;
using System.Collections;

public class InitialLevelScript : MonoBehaviour {
	public int _IDLevel;
	PlayerSave save;
	public bool editor;
	public GameObject _endCam;
	bool isEnd = false;

		void OnGUI () {
				}
		
		// Use this for initialization
		void Start () {
			Screen.showCursor = false;
			Screen.lockCursor = true;			
		// In the editor with the editor flag set, save0 is loaded and also published to
		// GlobalVarScript, so the level can be run without going through the menus.
		if (Application.isEditor && editor) {
						GlobalVarScript.save = new PlayerSave ();
						GlobalVarScript.saveName = "save0";
						GlobalVarScript.save = GlobalVarScript.save.Load ("save0");
						save = GlobalVarScript.save;
						
				} else if(!Application.isWebPlayer){
					save = new PlayerSave();
					save = save.Load(GlobalVarScript.saveName);}
				else{
					save = GlobalVarScript.save;
				}
			
			
			// Level IDs start at 1 while the levels array starts at 0, so _IDLevel 1 reads
			// levels[0].
			LevelInfo levelSave = save.levels [_IDLevel - 1];
			
			GameObject[] pieces = GameObject.FindGameObjectsWithTag ("Piece");
			
			// Saved flags are matched to pieces by index, so the scene needs at least NPiece
			// objects tagged Piece.
			for (int i =0;i<save.levels [_IDLevel - 1].NPiece; i++) {
				pieces [i].GetComponent<PieceScript> ()._isVisible = levelSave.Piece [i];
				pieces [i].GetComponent<PieceScript> ().init ();
			}
		
		GlobalVarScript.levelName = Application.loadedLevelName;
		GlobalVarScript.levelIsFinish = false;
	}
	
	public void EndLevel(){
		
		GameObject[] pieces = GameObject.FindGameObjectsWithTag ("Piece");
		
		TextMesh textFinTotal = GameObject.Find("tot").GetComponent<TextMesh> ();
		TextMesh textFinpieceM = GameObject.Find("nbPM").GetComponent<TextMesh> ();
		TextMesh textFintresorM = GameObject.Find("treM").GetComponent<TextMesh> ();
		TextMesh textFintresor = GameObject.Find("tre").GetComponent<TextMesh> ();
		
		uint nbPieceMap = 0;
		
		// A piece counts as taken this run only if the save still shows it visible and it is
		// hidden now. The saved flag is then overwritten with the current state, so a replay never
		// counts the same piece twice.
		for (int i =0;i<save.levels [_IDLevel - 1].NPiece; i++) {
			if (save.levels [_IDLevel - 1].Piece[i] && !pieces [i].GetComponent<PieceScript> ()._isVisible){
				nbPieceMap++;
				save.levels [_IDLevel - 1].Rpiece++;
			}
			
			save.levels [_IDLevel - 1].Piece[i] = pieces [i].GetComponent<PieceScript> ()._isVisible;
		}
		textFinpieceM.text = ""+nbPieceMap + " ("+ save.levels [_IDLevel - 1].Rpiece +"/"+ save.levels [_IDLevel - 1].NPiece +")";
		
		
		// Example: with money 50 and 3 pieces, a first finish shows and credits 50 + 3*10 + 100 =
		// 180, while a replay drops the 100 bonus and gives 80.
		if (save.levels [_IDLevel - 1].finish) {
			textFintresor.text = "";
			textFintresorM.text = "";
			textFinTotal.text = "Total : "+ save.player.money + " + " + nbPieceMap + "*10 = "+ (save.player.money + nbPieceMap*10);
		}else{
			textFinTotal.text = "Total : "+ save.player.money + " + " + nbPieceMap + "*10 + 100 = "+ (save.player.money + nbPieceMap*10+100);
		}
		if (!save.levels [_IDLevel - 1].finish) {
			save.player.money += nbPieceMap * 10 + 100;
		} else {
			save.player.money += nbPieceMap * 10;
		}
		

		
		save.levels [_IDLevel - 1].finish = true;
		GlobalVarScript.levelIsFinish =true;
		
		GlobalVarScript.save = save;
		StartCoroutine (Wait());
	}
	
		/// <summary>
		/// WaitForSeconds follows scaled time, so this delay relies on the game not being paused
		/// when the treasure is reached.
		/// </summary>
		IEnumerator Wait() {
				_endCam.camera.enabled = true;
				yield return new WaitForSeconds (5);
				_endCam.camera.enabled = false;
				Application.LoadLevel ("shop2");
				
		}
		
		// Update is called once per frame
		void Update () {
	
		}
}
