/*
 * Checks the how-to-play prompts shown when play starts: they appear one at a time in a fixed
 * order. A prompt about an item or power-up appears only when the player has it. A launch input is
 * ignored while any prompt is up.
 */
using UnityEngine;
using Xunit;

public class PromptTests : GameTest
{
	public PromptTests() : base(false) { }

	[Fact]
	public void PromptsShowOneAtATimeInTheirOrder()
	{
		// The equipped items and the double-gems level make the glide, boost and double prompts
		// show as well.
		Equip(1, 2);
		Toolbox.DPU.doubleGems.currentPULevel = 1;
		Do("play");
		string[] prompts = { "How To Play", "Everyplay How To Play", "Glide How To Play", "Boost How To Play", "Double How To Play" };
		foreach (string prompt in prompts)
		{
			Assert.True(Find(prompt));
			Assert.True(SettingsManager.howToPlayShowing);
			foreach (string other in prompts)
				if (other != prompt) Assert.Null(Find(other));
			Do("click " + prompt + " OK", "wait 0.1");
		}
		Assert.False(SettingsManager.howToPlayShowing);
		// Dismissing the double prompt stores a flag.
		Assert.Equal(1, PlayerPrefs.GetInt("DoubleHowToPlay"));
	}

	[Fact]
	public void LaunchIsBlockedWhileAPromptShows()
	{
		Do("play", "space", "wait 1", "space");
		Assert.True(Find("How To Play"));
		// The space presses were taken by the prompt, so the angle stays at 0 and the launcher
		// stays up.
		Assert.Equal(0f, Player.GetComponent<PlayerLaunch>().LaunchAngle);
		Assert.True(Find("Launch Button"));
	}

	[Fact]
	public void PromptsForItemsAndPowerUpsAreSkippedWithoutThem()
	{
		Do("play", "click How To Play OK", "wait 0.1", "click Everyplay How To Play OK", "wait 0.1");
		Assert.False(SettingsManager.howToPlayShowing);
		Assert.Null(Find("Glide How To Play"));
		Assert.Null(Find("Double How To Play"));
	}
}
