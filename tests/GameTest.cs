using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays from its own scene load, on a fresh copy of the save files.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter screen = new StringWriter();
	readonly Host host;
	readonly string data = Path.Combine(Path.GetTempPath(), "saves" + Guid.NewGuid());

	protected GameTest()
	{
		Directory.CreateDirectory(data);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
			System.IO.File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
		Application.dataPath = data;
		GlobalVarScript.save = null;
		GlobalVarScript.saveName = GlobalVarScript.levelName = null;
		GlobalVarScript.levelIsFinish = false;
		host = new Host(screen);
	}

	public void Dispose() { Directory.Delete(data, true); }

	protected void Start(string scene, bool web = false, bool editor = false) { host.Start(scene, web, editor); }

	/// <summary>Runs the commands; false once the game has quit.</summary>
	protected bool Run(params string[] lines) { return lines.All(host.Run); }

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Text(string name) { return Get<TextMesh>(name).text; }

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static PlayerSave Load(string slot) { return new PlayerSave().Load(slot); }

	protected byte[] File(string slot) { return System.IO.File.ReadAllBytes(Path.Combine(data, slot + ".game")); }

	/// <summary>Changes a save file as an earlier game would have left it.</summary>
	protected static void Edit(string slot, Action<PlayerSave> change)
	{
		PlayerSave save = Load(slot);
		change(save);
		save.Save(slot);
	}

	/// <summary>A level started in the editor, on save0.</summary>
	protected void Level(int n, Action<PlayerInfo> gear = null)
	{
		if (gear != null)
			Edit("save0", s => gear(s.player));
		Start("niv" + n, editor: true);
	}

	/// <summary>Slot 1 picked in the menus, then the shop reached from level 1's pause menu.</summary>
	protected void Shop(uint money)
	{
		Edit("save1", s => s.player.money = money);
		Start("saveMenu");
		Run("click Save1", "click Level1", "key Menu", "click Shop");
	}

	protected static string[] Gui { get { return GUI.drawn.Select(l => l.Trim()).ToArray(); } }

	protected static int Count(string name) { return Engine.sceneObjects.Count(o => o.name == name); }
}
