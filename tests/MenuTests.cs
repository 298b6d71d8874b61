/*
 * Drives the menu scenes by clicks and checks which scene loads, which save becomes current and
 * what the slot files hold. Menu leads to the save menu, a slot to level select, and a level's
 * pause menu to the other scenes. The web player path skips the save menu and keeps its save in
 * memory.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayOpensTheSaveMenu()
	{
		Start("Menu");
		Run("click Play");
		Assert.Equal("saveMenu", Scene);
	}

	[Fact]
	public void WebPlayerPlaysOnATemporarySaveAndWritesNoFile()
	{
		// The bytes are read first so the end of the test can show that the web run never wrote
		// save0.
		byte[] before = File("save0");
		Start("Menu", web: true);
		Run("click Play");
		Assert.Equal("selectLevel", Scene);
		Assert.Equal("WebPlayer", GlobalVarScript.save.player.name);
		Assert.Equal(new[] { 13, 11, 16, 10, 11, 20 }, GlobalVarScript.save.levels.Select(l => l.NPiece));
		// One coin on a first clear pays 0 + 10 + 100 = 110, and leaving the shop through Sortie
		// returns to level select.
		Run("click Level1", "touch Plongeur Piece1", "touch Plongeur Treasure", "wait 6", "enter Acheteur Sortie", "gui Oui");
		Assert.Equal("selectLevel", Scene);
		Assert.Equal(110u, GlobalVarScript.save.player.money);
		Assert.DoesNotContain("Writing Information", screen.ToString());
		Assert.Equal(before, File("save0"));
	}

	[Fact]
	public void QuitEndsTheGame()
	{
		Start("Menu");
		Assert.False(Run("click Quit"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BackGoesToItsSceneOrToTheWebPlayersOne()
	{
		Start("saveMenu");
		Run("click Save1", "click Back");
		Assert.Equal("saveMenu", Scene);
		Start("Menu", web: true);
		Run("click Play", "click Back");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void SaveSlotShowsItsCoinsAndBecomesTheCurrentSave()
	{
		// An unused slot shows "- /81", and a used one shows its coins out of the game's 81 =
		// 13+11+16+10+11+20.
		Edit("save3", s => { s.isUse = true; s.levels[1].Rpiece = 4; });
		Start("saveMenu");
		Assert.Equal("- /81", Text("Coins"));
		Assert.Equal("Partie 1", Text("Name"));
		Assert.Equal("4/81", Get<Transform>("Save3").FindChild("Coins").GetComponent<TextMesh>().text);
		Run("click Save2");
		Assert.Equal("selectLevel", Scene);
		Assert.Equal("save2", GlobalVarScript.saveName);
		Assert.Equal("Partie 2", GlobalVarScript.save.player.name);
		Assert.True(Load("save2").isUse);
	}

	[Fact]
	public void ResetSlotCopiesSave0UnderTheSlotsName()
	{
		Edit("save2", s => { s.isUse = true; s.player.money = 90; });
		byte[] used = File("save2");
		Start("saveMenu");
		// Reset asks first. Non closes the window and leaves the file as it was. Oui rewrites the
		// slot from save0, keeps the slot's name and loads the scene again.
		Run("click Reset2");
		Assert.Contains("window Suppression", Gui);
		Run("gui Non");
		Assert.Empty(Gui);
		Assert.Equal(used, File("save2"));
		Run("click Reset2", "gui Oui");
		Assert.Equal(2, Engine.loads);
		PlayerSave reset = Load("save2");
		Assert.Equal("Partie 2", reset.player.name);
		Assert.False(reset.isUse);
		Assert.Equal(0u, reset.player.money);
		Assert.Equal(6, reset.levels.Length);
	}

	[Fact]
	public void LevelSelectShowsTheCoinsAndLoadsTheLevel()
	{
		Edit("save1", s => s.levels[2].Rpiece = 5);
		Start("saveMenu");
		Run("click Save1");
		Assert.Equal("5/16", Get<Transform>("Level3").GetComponentInChildren<TextMesh>().text);
		Run("click Level3");
		Assert.Equal("niv3", Scene);
	}

	[Fact]
	public void PauseMenuStopsTimeUntilClosed()
	{
		Level(1);
		// The pause menu hangs under the main camera, stops time and shows the cursor; the same
		// key undoes all three.
		Run("key Menu");
		Assert.Equal(1, Count("PauseMenu(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Screen.showCursor);
		Assert.Equal(Get<Transform>("Main Camera"), GameObject.Find("PauseMenu(Clone)").transform.parent);
		Run("key Menu");
		Assert.Equal(0, Count("PauseMenu(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Screen.showCursor);
	}

	[Theory]
	[InlineData("MainMenu", "Menu")]
	[InlineData("Retry", "niv2")]
	[InlineData("SelectLevel", "selectLevel")]
	[InlineData("Shop", "shop2")]
	public void InLevelMenuButtonsLoadTheirSceneAndRestartTime(string button, string scene)
	{
		// Each button makes the second load after the level and puts time back to 1 from the pause
		// menu's 0.
		Level(2);
		Run("key Menu", "click " + button);
		Assert.Equal(scene, Scene);
		Assert.Equal(2, Engine.loads);
		Assert.Equal(1, Time.timeScale);
	}
}
