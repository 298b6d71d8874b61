/*
 * Plays levels from a scene load and checks what the game scripts leave behind: coins, the
 * end-of-level payout, hits from fish, sharks and mines, oxygen, shop gear, harpoons and how fish
 * swim. Most tests use Level, which edits save0 and starts the level as the editor would. The
 * others pick slot 1 through the menus, so save1 is the slot that is read and written. Assertions
 * read scene components, TextMesh texts, save files on disk and the GUI lines of the last frame.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// The swimming levels name the diver Plongeur; level 6 tests use the object Scaphandre
	/// instead.
	/// </summary>
	static InteractionScript Diver(string name = "Plongeur") { return Get<InteractionScript>(name); }

	[Fact]
	public void LevelStartHidesTheSlotsCollectedCoins()
	{
		// False marks a coin as collected, and only slot 1 gets this change, so save0 still has
		// the coin.
		Edit("save1", s => s.levels[0].Piece[0] = false);
		Start("saveMenu");
		Run("click Save1", "click Level1");
		Assert.False(Get<MeshRenderer>("Piece1").enabled);
		Assert.False(Get<MeshCollider>("Piece1").enabled);
		Assert.False(Get<Transform>("Piece1").FindChild("Area Light").GetComponent<Light>().enabled);
		Assert.True(Get<MeshRenderer>("Piece2").enabled);
		// Starting in the editor makes save0 current, and its first coin is uncollected, so the
		// same coin shows again.
		Level(1);
		Assert.Equal("save0", GlobalVarScript.saveName);
		Assert.True(Get<MeshRenderer>("Piece1").enabled);
	}

	[Fact]
	public void CoinPickupPlaysParticlesAndHidesTheCoin()
	{
		Level(1);
		// The pickup disables the renderer, the collider and the child light but keeps the object,
		// so its particle system can still play.
		Run("touch Plongeur Piece1");
		Assert.True(Get<ParticleSystem>("Piece1").isPlaying);
		Assert.False(Get<MeshRenderer>("Piece1").enabled);
		Assert.False(Get<MeshCollider>("Piece1").enabled);
		Assert.False(Get<Transform>("Piece1").FindChild("Area Light").GetComponent<Light>().enabled);
		Assert.False(Get<PieceScript>("Piece1")._isVisible);
	}

	[Fact]
	public void LevelEndPaysTheCoinsAndTheFirstClearThenOpensTheShop()
	{
		Start("saveMenu");
		// Touching the treasure ends the level. Slot 1 had not cleared level 1, so the first-clear
		// bonus is added: 0 money + 2 coins × 10 + 100 = 120, with 2 of the level's 13 coins
		// collected.
		Run("click Save1", "click Level1", "touch Plongeur Piece1", "touch Plongeur Piece2", "touch Plongeur Treasure");
		Assert.Equal("Total : 0 + 2*10 + 100 = 120", Text("tot"));
		Assert.Equal("2 (2/13)", Text("nbPM"));
		Assert.True(Get<Camera>("EndCam").enabled);
		// The payout is written to the slot before the scene changes: money, the finish flag,
		// Rpiece and the second coin's flag.
		PlayerSave saved = Load("save1");
		Assert.Equal(120u, saved.player.money);
		Assert.True(saved.levels[0].finish);
		Assert.Equal(2, saved.levels[0].Rpiece);
		Assert.False(saved.levels[0].Piece[1]);
		// The shop loads about five seconds after the end: the scene is still niv1 at 4.9 s and is
		// shop2 by 5.1 s.
		Run("wait 4.9");
		Assert.Equal("niv1", Scene);
		Run("wait 0.2");
		Assert.Equal("shop2", Scene);
		Assert.Contains("box 120pieces", Gui);
	}

	[Fact]
	public void ReplayPaysOnlyNewCoinsWithoutTheBonus()
	{
		// Level 1 is already finished, with its first coin collected and counted, and 50 in money.
		Edit("save0", s => { s.levels[0].finish = true; s.levels[0].Piece[0] = false; s.levels[0].Rpiece = 1; s.player.money = 50; });
		Start("niv1", editor: true);
		Run("touch Plongeur Piece1", "touch Plongeur Piece2", "touch Plongeur Treasure");
		// Only the second coin is new, so money grows by 1 × 10 with no +100, and Rpiece goes from
		// 1 to 2.
		Assert.Equal("Total : 50 + 1*10 = 60", Text("tot"));
		Assert.Equal("1 (2/13)", Text("nbPM"));
		PlayerSave saved = Load("save0");
		Assert.Equal(60u, saved.player.money);
		Assert.Equal(2, saved.levels[0].Rpiece);
	}

	[Fact]
	public void FishTakesLifeAndTheScreenShowsBarsCoinsAndDepth()
	{
		// The fish hit leaves life at 75, and the first bar's width matches it; the depthmeter
		// adds the depth box.
		Level(1, p => { p.depthmeter = 1; p.money = 30; });
		Run("wait 2", "touch Plongeur FishP");
		Assert.Equal(75, Diver().lifeLeft);
		Assert.Equal(new[] { "bar at 10,20 width 75", "bar at 10,40 width 97", "box 30pieces", "box Profondeur\\n-5m" }, Gui);
	}

	[Fact]
	public void LampLightsOnlyInADarkLevel()
	{
		// The second start keeps the lamp, because Edit saved it into save0, yet level 1 leaves
		// the light off.
		Level(5, p => p.lamp = 1);
		Assert.True(Get<Light>("lamp").enabled);
		Level(1);
		Assert.False(Get<Light>("lamp").enabled);
	}

	[Fact]
	public void FishHitsWaitForSaveTimeAndArmourSoaksThem()
	{
		// One wetsuit level soaks the fish hit, and a hit right after it is ignored. Two seconds
		// later the red fish takes 50, and the shark's 9000 gets through.
		Level(1, p => p.wetsuit = 1);
		Run("wait 2", "touch Plongeur FishP");
		Assert.Equal(100, Diver().lifeLeft);
		Run("touch Plongeur RedFishP");
		Assert.Equal(100, Diver().lifeLeft);
		Run("wait 2", "touch Plongeur RedFishP");
		Assert.Equal(50, Diver().lifeLeft);
		Run("touch Plongeur Shark");
		Assert.Equal(50 - 9000, Diver().lifeLeft);
	}

	[Fact]
	public void ArmourSoaksASharkButNotAMine()
	{
		// Wetsuit level 2 stops the shark, but the mine takes 500 (100 → -400); one frame later
		// life reads 0 and a single death menu is open.
		Level(1, p => p.wetsuit = 2);
		Run("touch Plongeur Shark");
		Assert.Equal(100, Diver().lifeLeft);
		Run("touch Plongeur Mine");
		Assert.Equal(-400, Diver().lifeLeft);
		Run("wait 0.02");
		Assert.Equal(0, Diver().lifeLeft);
		Assert.Equal(1, Count("PauseMenu(Clone)"));
	}

	[Fact]
	public void NoOxygenDrainInTheSuitAndTheTankGivesHalfMore()
	{
		// Level 6 is the suit level: after five seconds its bar at 10,40 is still full. Oxygen
		// runs out between 79.9 and 80.1 s, and the tank gives 120 = 80 × 1.5.
		Level(6);
		Run("wait 5");
		Assert.Contains("bar at 10,40 width 100", Gui);
		Level(1, p => p.O2tank = 1);
		Assert.Equal(120, Diver().O2Left);
	}

	[Fact]
	public void WithoutOxygenTheDeathMenuStaysOpen()
	{
		Level(1);
		Run("wait 79.9");
		Assert.Equal(0, Count("PauseMenu(Clone)"));
		Run("wait 0.2");
		Assert.Equal(1, Count("PauseMenu(Clone)"));
		Assert.Equal(0, Time.timeScale);
		// Unlike the pause menu, the death menu is not closed by the Menu key, and time stays at
		// 0.
		Run("key Menu");
		Assert.Equal(1, Count("PauseMenu(Clone)"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void WallSwitchBlowsTheWallMine()
	{
		Level(1);
		// The switch plays the wall mine's sound and removes both the destroyable wall and the
		// switch itself.
		Run("touch Plongeur interrupteur");
		Assert.True(Get<AudioSource>("mineMur").isPlaying);
		Assert.Equal(0, Count("destroyable"));
		Assert.Equal(0, Count("interrupteur"));
	}

	[Fact]
	public void SwimmingWithFinsAndScooter()
	{
		Level(1, p => { p.fin = 1; p.moto = 1; });
		Run("hold 1 Forward");
		Rigidbody body = Get<Rigidbody>("Plongeur");
		Assert.Equal(6.4f, body.velocity.z, 3);
		// An axis keeps its value until set again, so Fire2 is reset to 0 after the hold to keep
		// the scooter off later steps.
		Input.SetAxis("Fire2", 1);
		Run("hold 1 Forward");
		Input.SetAxis("Fire2", 0);
		Assert.Equal(18.4f, body.velocity.z, 3);
		Assert.Contains("bar at 10,60 width 80", Gui);
		Run("hold 0.1 Mouse X");
		Assert.Equal(10, body.transform.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void HarpoonsWaitASecondAndRunOut()
	{
		Level(1, p => p.harpoon = 2);
		// With shots a second apart, 1.5 s of fire gives one harpoon; two more seconds use the
		// second and last, and the counter text reads 0.
		Run("hold 1.5 Fire1");
		Assert.Equal(1, Count("Harpoon(Clone)"));
		Assert.Equal("1", Text("NbHarpoon"));
		Run("hold 2 Fire1");
		Assert.Equal(2, Count("Harpoon(Clone)"));
		Assert.Equal("0", Text("NbHarpoon"));
	}

	[Fact]
	public void SuitDiverPushesLooksWithinNinetyDegreesAndThrows()
	{
		// Mouse X turns the whole body, but Mouse Y held a full second only tilts the camera,
		// which stops at 270, that is -90.
		Level(6, p => p.harpoon = 1);
		Run("hold 1 Forward", "hold 0.1 Mouse X", "hold 1 Mouse Y", "hold 0.1 Fire1");
		Assert.True(Get<Rigidbody>("Scaphandre").velocity.z > 0);
		Assert.Equal(10, Get<Transform>("Scaphandre").rotation.eulerAngles.y, 3);
		Assert.Equal(270, Get<Transform>("Main Camera").localRotation.eulerAngles.x, 3);
		Assert.Equal(1, Count("Harpoon(Clone)"));
		Assert.Equal("0", Text("NbHarpoon"));
	}

	[Fact]
	public void SuitDiverJumpsOnlyWhenGrounded()
	{
		Level(6);
		Rigidbody body = Get<Rigidbody>("Scaphandre");
		// Apart from the floor, Jump does nothing and gravity makes the vertical speed negative;
		// after touching the floor, Jump gives more than 5 upward.
		Run("part Scaphandre Floor", "key Jump");
		Assert.True(body.velocity.y < 0);
		Run("touch Scaphandre Floor", "key Jump");
		Assert.True(body.velocity.y > 5);
	}

	[Fact]
	public void HarpoonStopsTheFishItHits()
	{
		Level(1, p => p.harpoon = 1);
		// One harpoon hits both fish; a second later both are no longer alive and have sunk.
		Run("hold 1.1 Fire1", "touch Harpoon(Clone) FishP", "touch Harpoon(Clone) FishT", "wait 1");
		Assert.False(Get<AllerRetourScript>("FishP").isAlive);
		Assert.False(Get<tourne_en_rond_script>("FishT").isAlive);
		Assert.True(Get<Transform>("FishP").position.y < -12);
		Assert.True(Get<Transform>("FishT").position.y < -14);
	}

	[Fact]
	public void FishGoesToItsEndAndTurnsBack()
	{
		// At 5 s the back-and-forth fish is near x 0 heading 90 degrees; 12 s later it has turned
		// back to about 270.
		Level(1);
		Run("wait 5");
		Assert.InRange(Get<Transform>("FishP").position.x, -0.5f, 0.5f);
		Assert.Equal(90, Get<Transform>("FishP").rotation.eulerAngles.y, 1);
		// A fish that starts mid-game, away from its depart point, still swims its first leg.
		var late = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("FishP"));
		Run("wait 0.02");
		Assert.InRange(late.transform.position.x, -5, -4.9f);
		Run("wait 12");
		Assert.True(Get<Transform>("FishP").position.x < 4);
		Assert.InRange(Get<Transform>("FishP").rotation.eulerAngles.y, 268, 272);
	}

	[Fact]
	public void FishCirclesItsStartPoint()
	{
		// A quarter turn in π/2 s puts the circling fish 2.83 (2√2) from its start and half a turn
		// puts it 4 away, which gives radius 2 at one radian a second.
		Level(1);
		Vector3 first = Get<Transform>("FishT").position;
		Run("wait 1.5708");
		Assert.Equal(2.83f, Vector3.Distance(first, Get<Transform>("FishT").position), 1);
		Run("wait 1.5708");
		Assert.Equal(4, Vector3.Distance(first, Get<Transform>("FishT").position), 1);
	}

	[Fact]
	public void MineExplodes()
	{
		Level(1);
		// The mine's texture has its mipMapBias set at start; on contact the mine plays sound and
		// particles, hides its mesh and disables its sphere collider.
		Assert.Equal(3, Get<Transform>("Mine").GetComponentInChildren<Renderer>().material.mainTexture.mipMapBias);
		Run("touch Plongeur Mine");
		Assert.True(Get<AudioSource>("Mine").isPlaying);
		Assert.True(Get<ParticleSystem>("Mine").isPlaying);
		Assert.False(Get<Transform>("Mine").GetComponentInChildren<Renderer>().enabled);
		Assert.False(Get<SphereCollider>("Mine").enabled);
	}
}
