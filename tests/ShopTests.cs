/*
 * Reaches the shop from slot 1 and buys gear by entering a stand and answering its window. Each
 * stand's price and limit are checked through the PlayerInfo property it raises, read by
 * reflection from the current save. Leaving through Sortie writes the slot.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Reads the gear level by property name, so each theory can give the item as data.
	/// </summary>
	static int Item(string item) { return (int)typeof(PlayerInfo).GetProperty(item).GetValue(GlobalVarScript.save.player); }

	[Fact]
	public void WalkingStopsLookingInsideAStand()
	{
		Shop(30);
		Assert.Equal("shop2", Scene);
		// Inside a stand the buyer still walks at 4 but Mouse X no longer turns it; after leaving,
		// the same tenth of a second turns it 10 degrees.
		Run("hold 1 Forward", "enter Acheteur Palmes", "hold 0.1 Mouse X");
		Transform buyer = Get<Transform>("Acheteur");
		Assert.Equal(4, buyer.rigidbody.velocity.z, 3);
		Assert.Equal(0, buyer.rotation.eulerAngles.y, 3);
		Assert.Contains("box 30pieces", Gui);
		Run("leave Acheteur Palmes", "hold 0.1 Mouse X");
		Assert.Equal(10, buyer.rotation.eulerAngles.y, 3);
	}

	[Theory]
	[InlineData("Combinaison", 150u, "wetsuit")]
	[InlineData("Palmes", 200u, "fin")]
	[InlineData("Moto", 150u, "moto")]
	[InlineData("Harpons", 50u, "harpoon")]
	[InlineData("Profondimetre", 50u, "depthmeter")]
	[InlineData("Lampe", 70u, "lamp")]
	[InlineData("Bouteille", 300u, "O2tank")]
	public void StandSellsAtItsPriceOnly(string stand, uint price, string item)
	{
		// At one coin short the window says there are not enough coins and nothing changes. Shop
		// then restarts from the menus, and exactly the price raises the gear to 1, empties the
		// money and plays the stand's sound.
		Shop(price - 1);
		Run("enter Acheteur " + stand, "gui Oui");
		Assert.Contains(Gui, l => l.EndsWith("as assez de piece"));
		Assert.Equal(price - 1, GlobalVarScript.save.player.money);
		Assert.Equal(0, Item(item));
		Shop(price);
		Run("enter Acheteur " + stand, "gui Oui");
		Assert.Equal(0u, GlobalVarScript.save.player.money);
		Assert.Equal(1, Item(item));
		Assert.True(Get<AudioSource>(stand).isPlaying);
		Assert.Equal(new[] { "box 0pieces" }, Gui);
	}

	[Theory]
	[InlineData("Combinaison", "wetsuit", 2)]
	[InlineData("Palmes", "fin", 1)]
	[InlineData("Moto", "moto", 1)]
	[InlineData("Harpons", "harpoon", 4)]
	[InlineData("Profondimetre", "depthmeter", 1)]
	[InlineData("Lampe", "lamp", 1)]
	[InlineData("Bouteille", "O2tank", 1)]
	public void StandDoesNotSellPastTheMaximum(string stand, string item, int max)
	{
		// When the gear is already at its maximum, the window offers only Ok, and neither money
		// nor gear changes.
		Edit("save1", s => typeof(PlayerInfo).GetProperty(item).SetValue(s.player, max));
		Shop(1000);
		Run("enter Acheteur " + stand, "gui Oui");
		Assert.Equal(new[] { "button Ok" }, Gui.Where(l => l.StartsWith("button")));
		Assert.Equal(1000u, GlobalVarScript.save.player.money);
		Assert.Equal(max, Item(item));
	}

	[Fact]
	public void LeavingSavesTheSlotAndOpensLevelSelect()
	{
		Shop(60);
		// Harpoons cost 50, leaving 10; Non keeps the shop open, and Oui writes the slot and opens
		// level select.
		Run("enter Acheteur Harpons", "gui Oui", "enter Acheteur Sortie", "gui Non");
		Assert.Equal("shop2", Scene);
		Assert.Equal(new[] { "box 10pieces" }, Gui);
		Run("enter Acheteur Sortie", "gui Oui");
		Assert.Equal("selectLevel", Scene);
		PlayerSave saved = Load("save1");
		Assert.Equal(10u, saved.player.money);
		Assert.Equal(1, saved.player.harpoon);
	}

	[Fact]
	public void ShopPanelShowsItsButtonsAndQuits()
	{
		// The plain shop scene lists its offers; a purchase keeps the game running, and Quitter
		// ends it, so Run returns false.
		Start("shop");
		Assert.Equal(new[] { "box Bienvenue a la boutique", "button Palme pour 50 or", "button bouteille pour 100 or", "button scaphandre pour 1000 or", "button bouteille pour 400 or", "button Quitter" }, Gui);
		Assert.True(Run("gui Palme pour 50 or"));
		Assert.False(Run("gui Quitter"));
	}
}
