/*
 * Checks the save file format and a fading material: a PlayerSave round-trips through disk, other
 * types and missing files are refused, and the test scene's alpha rises then falls.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class OtherTests : GameTest
{
	[Fact]
	public void SaveThenLoadGivesBackPlayerLevelsAndUse()
	{
		var save = new PlayerSave("Test");
		save.moreLevel(1, 3);
		save.moreLevel(2, 5);
		save.player.money = 7;
		save.isUse = true;
		save.Save("test");
		PlayerSave back = Load("test");
		Assert.Equal("Test", back.player.name);
		Assert.Equal(7u, back.player.money);
		Assert.True(back.isUse);
		Assert.Equal(new[] { 1, 2 }, System.Array.ConvertAll(back.levels, l => l.LevelID));
		// The second level was made with five coins, and each flag is still true, that is
		// uncollected.
		Assert.Equal(new[] { true, true, true, true, true }, back.levels[1].Piece);
	}

	[Fact]
	public void LoadRefusesOtherTypesAndMissingFiles()
	{
		// The file holds a valid serialized object of another type, so only the load's type check
		// can refuse it.
		using (Stream file = System.IO.File.Create(Path.Combine(Application.dataPath, "other.game")))
			new BinaryFormatter().Serialize(file, new List<int> { 1 });
		Assert.StartsWith("Type non autorise", Assert.Throws<SerializationException>(() => Load("other")).Message);
		Assert.Throws<FileNotFoundException>(() => Load("missing"));
	}

	[Fact]
	public void AlphaRisesOneStepAFrameThenFalls()
	{
		Start("test");
		Material material = Get<MeshRenderer>("Plane").material;
		Assert.Equal(1 / 255f, material.color.a);
		// The alpha takes 254 one-step frames of 0.02 s, that is 5.08 s, to go from 1/255 to 1.
		Run("wait 5.08");
		Assert.Equal(1, material.color.a);
		Run("wait 0.06");
		Assert.Equal(253 / 255f, material.color.a);
	}
}
