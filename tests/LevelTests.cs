/*
 * Checks that each level keeps its own saved progress. Switching to level 1 gives keys with a
 * level suffix and a fresh player level, gems and items. Loads pass through the loading screen,
 * and returning to level 0 restores everything. Also checks that one Toolbox survives loads and
 * that a locked level cannot be chosen.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	public LevelTests() : base(true, "PlayerLevel", 5) { }

	[Fact]
	public void EachLevelKeepsItsOwnProgressAndLoadsThroughTheLoadingScreen()
	{
		CurrencyManager.Gems = 40;
		Equip(0);
		// Level 0 keys carry no suffix; in level 1 the same key gets the level ID appended in four
		// digits.
		Assert.Equal("ItemPurchased0000", ItemDatabase.IdToKey(0));
		Assert.Equal(5, XPManager.Level);

		Toolbox.Levels.SetLevel(1);
		Assert.Equal(1, Toolbox.Levels.CurrentLevelID);
		Assert.Equal("ItemPurchased00000001", ItemDatabase.IdToKey(0));
		Assert.Equal("ItemEquipped030001", EquipmentSystem.IndexToKey(3));
		Assert.Equal(0, CurrencyManager.Gems);
		Assert.Equal(1, XPManager.Level);
		Assert.False(Toolbox.Items.GetItemByID(0).purchased);
		Assert.Null(EquipmentSystem.GetEquip(ItemSlot.Feet));

		Do("play");
		string text = output.ToString();
		// The captured output must show the loading screen before the level's banner.
		Assert.True(text.IndexOf("== Loading Screen ==") < text.IndexOf("== Level 2 =="));
		Assert.Contains("Loading Message: ", text);
		Assert.True(Toolbox.Levels);

		Do("play 0");
		// Back in level 0, its gems, equipped feet item and that item's elasticity return.
		Assert.Equal(40, CurrencyManager.Gems);
		Assert.Equal(0, EquipmentSystem.GetEquip(ItemSlot.Feet).id);
		Assert.Equal(0.6f, Player.Elasticity, 3);
	}

	[Fact]
	public void TheToolboxIsKeptAcrossLoadsAndASecondCopyRemoved()
	{
		Toolbox toolbox = Toolbox.Instance;
		Do("play", "click Launch Button", "store", "click Main Menu", "wait 0.1");
		Assert.Same(toolbox, Toolbox.Instance);
		// The copy brought in by the reload is removed, leaving one Toolbox.
		Assert.Single(Engine.Objects, o => o.GetComponent<Toolbox>());
	}
}

public class LockedLevelTests : GameTest
{
	[Fact]
	public void ALevelStaysLockedUntilThePlayerLevelInAnotherReachesItsMark()
	{
		Toolbox.Levels.SetLevel(1);
		// SetLevel refuses a locked level, so the current ID stays 0.
		Assert.Equal(0, Toolbox.Levels.CurrentLevelID);
		Assert.False(Toolbox.Levels.FindLevelByID(1).Unlocked);
		Assert.True(Toolbox.Levels.FindLevelByID(0).Unlocked);
	}
}
