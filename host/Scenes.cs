// The scenes, laid out in code in place of Unity's scene files: each object with the game's own
// scripts on it, in the order their Start must run.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene by creating objects, since every new GameObject joins the engine's scene list
/// as it is made. Host hands Build to the engine as its scene builder. The engine calls it when a
/// pending load runs and stores the returned name as the loaded level. The engine calls Start in
/// the order objects were made and, within one object, in the order its components were added, so
/// the creation order here sets the order of Start. Objects that the level scripts are handed,
/// rather than found, are built and then taken out of the scene with Engine.Prefab. An unknown name
/// gives null, which the engine reports as a scene that couldn't be loaded.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The niv names have no case of their own and reach the default branch, which reads the level
	/// number from their fourth character.
	/// </summary>
	static readonly string[] names = { "Menu", "saveMenu", "selectLevel", "niv1", "niv2", "niv3", "niv4", "niv5", "niv6", "shop2", "shop", "test" };
	static readonly int[] coins = { 13, 11, 16, 10, 11, 20 };

	/// <summary>Lays out the scene of that name, in any case, and gives its own name; null if there is none.</summary>
	public static string Build(string name)
	{
		// The match ignores case but returns the spelling from the table, so "menu" builds Menu
		// and reports "Menu". No match gives null, which the null case returns.
		string scene = names.FirstOrDefault(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
		switch (scene)
		{
			case "Menu":
				MainCamera(null);
				Button("Play", new Vector3(-1.5f, 0, 5)).AddComponent<PlayMenuScript>();
				Button("Quit", new Vector3(1.5f, 0, 5)).AddComponent<QuitMenuScript>();
				break;
			case "saveMenu":
				MainCamera(null);
				// Save buttons sit at x = i * 3 - 6, that is -3, 0 and 3. Instead of a label, each
				// carries two texts named Coins and Name that start empty.
				for (int i = 1; i <= 3; i++)
					Button("Save" + i, new Vector3(i * 3 - 6, 1, 6), "Coins", "Name").AddComponent<MenuSaveScript>()._saveNum = i;
				for (int i = 1; i <= 3; i++)
					Button("Reset" + i, new Vector3(i * 3 - 6, -1, 6)).AddComponent<MenuSaveResetScript>()._saveNum = i;
				Back("Menu", "Menu");
				break;
			case "selectLevel":
				MainCamera(null);
				// A three-by-two grid: i % 3 * 3 - 3 gives x -3, 0 and 3, and 1 - i / 3 * 2 gives
				// y 1 for i 0 to 2 and -1 for i 3 to 5. _lvlNum counts from 0 while the button
				// name counts from 1, so Level1 carries 0.
				for (int i = 0; i < 6; i++)
					Button("Level" + (i + 1), new Vector3(i % 3 * 3 - 3, 1 - i / 3 * 2, 6)).AddComponent<MenuSelectLevelScript>()._lvlNum = i;
				Back("saveMenu", "Menu");
				break;
			case "shop2":
				Shop();
				break;
			case "shop":
				MainCamera(null);
				new GameObject("Boutique").AddComponent<shop>();
				break;
			case "test":
				MainCamera(null);
				var plane = new GameObject("Plane");
				plane.AddComponent<testAlpha>()._material = plane.AddComponent<MeshRenderer>().material;
				plane.AddComponent<testEndLevel>();
				break;
			case null:
				return null;
			default:
				// Only the six niv names get here, so the id is 1 to 6; for example "niv4" gives
				// '4' - '0' = 4.
				Level(scene[3] - '0');
				break;
		}
		return scene;
	}

	static GameObject Make(string name, Transform parent, Vector3 localPosition, string tag = "Untagged")
	{
		var go = new GameObject(name);
		go.tag = tag;
		go.transform.SetParent(parent);
		go.transform.localPosition = localPosition;
		return go;
	}

	static Camera MainCamera(Transform parent)
	{
		return Make("Main Camera", parent, Vector3.zero, "MainCamera").AddComponent<Camera>();
	}

	/// <summary>An object with a collider and a child text for each name given, or one child Text that shows the button's name.</summary>
	static GameObject Button(string name, Vector3 position, params string[] texts)
	{
		GameObject button = Make(name, null, position);
		button.AddComponent<Collider>();
		// With no names given, one child called Text shows the button's name. Otherwise each named
		// child starts with empty text. Host starts from an empty text for a mesh it hasn't seen
		// and prints only texts that differ, so these print nothing until a script fills them.
		foreach (string text in texts.Length == 0 ? new[] { "Text" } : texts)
		{
			GameObject child = Make(text, button.transform, Vector3.zero);
			child.AddComponent<TextMesh>().text = texts.Length == 0 ? name : "";
			child.AddComponent<MeshRenderer>();
		}
		return button;
	}

	static void Back(string nameLevel, string nameLevelAlt)
	{
		var back = Button("Back", new Vector3(0, -3, 6)).AddComponent<BackMenuScript>();
		back.nameLevel = nameLevel;
		back.nameLevelAlt = nameLevelAlt;
	}

	static void Level(int id)
	{
		GameObject harpoon = Make("Harpoon", null, Vector3.zero);
		harpoon.AddComponent<HarpoonScript>();
		harpoon.AddComponent<Rigidbody>();
		harpoon.AddComponent<Collider>();
		// Pulled out of the scene together with its children, so its scripts never run and
		// GameObject.Find can't see it. Scripts reach it only through the _harpoon fields set
		// below.
		Engine.Prefab(harpoon);
		GameObject pauseMenu = Make("PauseMenu", null, Vector3.zero);
		// Host clicks through this camera once a copy of the pause menu is in the scene; a copy
		// keeps the child name MenuCam, and only its root gets (Clone).
		Make("MenuCam", pauseMenu.transform, Vector3.zero).AddComponent<Camera>();
		Button("MainMenu", new Vector3(-1.5f, 0.75f, 3)).AddComponent<MenuMenuScript>().transform.SetParent(pauseMenu.transform);
		Button("Retry", new Vector3(1.5f, 0.75f, 3)).AddComponent<RetryMenuScript>().transform.SetParent(pauseMenu.transform);
		Button("SelectLevel", new Vector3(-1.5f, -0.75f, 3)).AddComponent<SelectLevelMenuScript>().transform.SetParent(pauseMenu.transform);
		Button("Shop", new Vector3(1.5f, -0.75f, 3)).AddComponent<ShopMenuScript>().transform.SetParent(pauseMenu.transform);
		Engine.Prefab(pauseMenu);

		// Made before the diver, so its Start runs before any of the diver's scripts.
		var global = Make("AaaaGlobal", null, Vector3.zero).AddComponent<InitialLevelScript>();
		global._IDLevel = id;
		global.editor = true;
		GameObject endCam = Make("EndCam", null, new Vector3(0, 10, 0));
		endCam.AddComponent<Camera>().enabled = false;
		foreach (string text in new[] { "tot", "nbPM", "treM", "tre" })
			Make(text, endCam.transform, Vector3.zero).AddComponent<TextMesh>();
		global._endCam = endCam;

		// Only level 6 uses the suited diver: it is named Scaphandre, is under gravity, gets
		// MoveScaScript and has a Floor at y -6, one unit under the diver at y -5. Other levels
		// get a Plongeur without gravity.
		bool sca = id == 6;
		GameObject diver = Make(sca ? "Scaphandre" : "Plongeur", null, new Vector3(0, -5, 0));
		diver.AddComponent<Rigidbody>().useGravity = sca;
		diver.AddComponent<Collider>();
		Camera camera = MainCamera(diver.transform);
		Make("hitPlane", camera.transform, new Vector3(0, 0, 0.5f)).AddComponent<MeshRenderer>();
		Make("lamp", diver.transform, Vector3.zero).AddComponent<Light>().enabled = false;
		var nbHarpoon = Make("NbHarpoon", null, Vector3.zero).AddComponent<TextMesh>();
		if (sca)
		{
			var move = diver.AddComponent<MoveScaScript>();
			move._speed = 2;
			move._height = 300;
			move._nbHarpoon = nbHarpoon;
			move._harpoon = harpoon;
			camera.gameObject.AddComponent<ScaphandreScript>()._speedCursor = 2;
			Make("Floor", null, new Vector3(0, -6, 0)).AddComponent<Collider>();
		}
		else
		{
			var swim = diver.AddComponent<plongeur_script>();
			swim._speed = 2;
			swim._speedCursor = 2;
			swim._nbHarpoon = nbHarpoon;
			swim._harpoon = harpoon;
			swim.barreMoto = new Texture2D(100, 10);
		}
		// Added after the movement script, so on the same object its Start runs later; only level
		// 5 needs the lamp.
		var interaction = diver.AddComponent<InteractionScript>();
		interaction.barreVie = new Texture2D(100, 10);
		interaction.barreOxy = new Texture2D(100, 10);
		interaction.apnea = true;
		interaction.needLamp = id == 5;
		interaction.sca = sca;
		var menu = camera.gameObject.AddComponent<CallMenuScript>();
		menu._prefab = pauseMenu;
		menu._camera = camera.gameObject;

		// The count comes from coins[id - 1]. For niv3 that is coins[2] = 16, so Piece1 to Piece16
		// stand at x = 2 to 32, y -5, z 10, and each hands its own particle system to its
		// PieceScript.
		for (int i = 1; i <= coins[id - 1]; i++)
		{
			GameObject piece = Make("Piece" + i, null, new Vector3(i * 2, -5, 10), "Piece");
			piece.AddComponent<PieceScript>()._particule = piece.AddComponent<ParticleSystem>();
			piece.AddComponent<MeshRenderer>();
			piece.AddComponent<MeshCollider>();
			Make("Area Light", piece.transform, Vector3.zero).AddComponent<Light>();
		}
		foreach (string fish in new[] { "FishP", "RedFishP" })
		{
			// z = name length * 3, so FishP stands at 15 and RedFishP at 24. Each fish is tagged
			// with its own name and gets a start point at its own place and an end point 10 units
			// along x.
			GameObject go = Make(fish, null, new Vector3(-5, -8, fish.Length * 3), fish);
			var path = go.AddComponent<AllerRetourScript>();
			path.point_depart = Make(fish + " depart", null, go.transform.position);
			path.point_arrive = Make(fish + " arrive", null, go.transform.position + new Vector3(10, 0, 0));
			path._vitesse = 1;
			path.isAlive = true;
			go.AddComponent<Rigidbody>().isKinematic = true;
		}
		foreach (string fish in new[] { "FishT", "RedFishT" })
		{
			GameObject go = Make(fish, null, new Vector3(5, -10, fish.Length * 3), fish);
			var circle = go.AddComponent<tourne_en_rond_script>();
			circle.rayon = 2;
			circle.vitesse = 1;
			circle.isAlive = true;
			go.AddComponent<Rigidbody>().useGravity = false;
		}
		Make("Shark", null, new Vector3(0, -15, 30), "Shark");
		Mine("Mine", "Mine");
		Mine("mineMur", "Untagged");
		Make("interrupteur", null, new Vector3(-10, -5, 40), "interrupteur");
		Make("destroyable", null, new Vector3(-10, -5, 45));
		Make("Treasure", null, new Vector3(0, -20, 50), "Treasure");
	}

	static void Mine(string name, string tag)
	{
		GameObject mine = Make(name, null, new Vector3(10, -5, 20 + name.Length), tag);
		mine.AddComponent<MineScript>()._particule = mine.AddComponent<ParticleSystem>();
		mine.AddComponent<AudioSource>();
		mine.AddComponent<SphereCollider>();
		Make("Mesh", mine.transform, Vector3.zero).AddComponent<MeshRenderer>().material.mainTexture = new Texture2D(64, 64);
	}

	static void Shop()
	{
		GameObject buyer = Make("Acheteur", null, Vector3.zero);
		buyer.AddComponent<Rigidbody>().useGravity = false;
		buyer.AddComponent<Collider>();
		var move = buyer.AddComponent<ShopMovementScript>();
		move._speed = 2;
		move._speedCursor = 2;
		MainCamera(buyer.transform);
		Stand<triggersuit>("Combinaison", 0);
		Stand<triggerfin>("Palmes", 1);
		Stand<trigermoto>("Moto", 2);
		Stand<TriggerHarpoon>("Harpons", 3);
		Stand<Triggerscaphandre>("Profondimetre", 4);
		Stand<Triggerscript>("Lampe", 5);
		Stand<Triggershopbouteille>("Bouteille", 6);
		Stand<ExitScript>("Sortie", 7);
	}

	static void Stand<T>(string name, int place) where T : MonoBehaviour
	{
		// Stands are spaced 4 units apart: place 0 is at x -14 and place 7, the exit, at x 14, all
		// at z 8.
		GameObject stand = Make(name, null, new Vector3(place * 4 - 14, 0, 8));
		stand.AddComponent<Collider>();
		stand.AddComponent<AudioSource>();
		stand.AddComponent<T>();
	}
}
