/*
 * Buys store items and power-ups through the store buttons and checks the gem costs, the saved
 * ownership, the equipped slots and the effects in later runs.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void StoreButtonBuysAndEquipsAnItemThatTheNextRunWears()
	{
		CurrencyManager.Gems = 100;
		Do("store", "click Item 0");
		// Item 0 costs 20 gems and is equipped in the feet slot at once.
		Assert.Equal(80, CurrencyManager.Gems);
		Assert.Equal(1, PlayerPrefs.GetInt(ItemDatabase.IdToKey(0)));
		Assert.Equal(0, EquipmentSystem.GetEquip(ItemSlot.Feet).id);

		Do("click Info");
		Assert.Equal("Spring Boots", Text("Item Name"));
		Assert.Equal("This will make Spencer bounce " + 0.2f.ToString("P1") + " higher upon hitting the floor.", Text("Item Effect Text"));

		// Reset leaves no item for the Info button to show.
		Do("click Reset", "click Info");
		Assert.Null(EquipButton.currentItem);

		Do("click Main Menu", "play");
		Assert.Contains("== MainMenu ==", output.ToString());
		// The boots bought above raise the new run's player elasticity to 0.6.
		Assert.Equal(0.6f, Player.Elasticity, 3);
	}

	[Fact]
	public void AnItemIsBoughtOnlyWhenGemsAndPlayerLevelAllowAndOnlyOnce()
	{
		CurrencyManager.Gems = 45;
		Do("store", "click Item 3");
		// At 45 gems, items 3 and 4 are refused and neither slot is filled.
		Assert.Equal(45, CurrencyManager.Gems);
		Assert.Null(EquipmentSystem.GetEquip(ItemSlot.Head));

		Do("click Item 4");
		Assert.Equal(45, CurrencyManager.Gems);
		Assert.Null(EquipmentSystem.GetEquip(ItemSlot.Hands));

		Do("click Item 1", "click Item 1");
		// Item 1 costs 30 and is charged once, since the second click finds it already owned.
		Assert.Equal(15, CurrencyManager.Gems);
		Assert.Equal(1, EquipmentSystem.GetEquip(ItemSlot.Body).id);
	}

	[Fact]
	public void DoublePowerUpIsBoughtUpgradedActivatedAndDoublesGems()
	{
		CurrencyManager.Gems = 400;
		Do("store", "click Double Gems", "click Info");
		Assert.Equal("Buy", Text("Buy Label"));
		Assert.Equal("50", Text("Next Cost"));

		Do("click Buy");
		Assert.Equal(350, CurrencyManager.Gems);
		Assert.Equal(1, Toolbox.DPU.doubleGems.currentPULevel);
		Assert.Equal("Upgrade", Text("Buy Label"));
		Do("click Activate");
		// Activation at level 1 grants three runs and saves the count.
		Assert.Equal(3, Toolbox.DPU.doubleGems.currentRuns);
		Assert.Equal(3, PlayerPrefs.GetInt("NumRunsLeftDoubleGem"));

		Do("click Buy", "click Buy");
		// Two upgrades cost 300 in total. At level 3 the Buy button is removed.
		Assert.Equal(50, CurrencyManager.Gems);
		Assert.Equal(3, Toolbox.DPU.doubleGems.currentPULevel);
		Assert.Null(Find("Buy"));

		Do("click Main Menu");
		Launch();
		RunToEnd();
		// Distance gems, one per 25 units rounded, are doubled, while black-hole gems are added
		// undoubled. Example: distance 300 gives 2 × 12 plus the black-hole gems.
		Assert.Equal(2 * Mathf.RoundToInt(Player.Distance / 25f) + CurrencyManager.BlackHoleGems, CurrencyManager.NewCurrency);
		Assert.Equal(2, Toolbox.DPU.doubleGems.currentRuns);
	}

	[Fact]
	public void DoubleXPIsActivatedFromTheEndScreenWhenReady()
	{
		Toolbox.DPU.doubleXP.currentPULevel = 1;
		Toolbox.DPU.doubleXP.currentCooldown = 2;
		Launch(0.02f, 0.1f);
		RunToEnd();
		// The cooldown of 2 counted down by one run, so the bar is at 1/2. Activation is refused
		// while it lasts.
		Assert.Equal(0.5f, Find<UIProgressBar>("XP Cooldown").value);
		Do("click XP Buy");
		Assert.Equal(0, Toolbox.DPU.doubleXP.currentRuns);

		Do("click Retry");
		Fire(0.02f, 0.1f);
		RunToEnd();
		Assert.Null(Find("XP Cooldown"));
		Do("click XP Buy");
		// With the cooldown over, the end-screen button grants three runs and the bar is full.
		Assert.Equal(3, Toolbox.DPU.doubleXP.currentRuns);
		Assert.Equal(1f, Find<UIProgressBar>("XP Active").value);
	}
}
