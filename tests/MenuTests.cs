/*
 * Drives the game through its menus to check that music and sound effects follow their settings,
 * that the Everyplay record button starts and stops recording, and that XP and power-up counters
 * advance as runs end. Each test starts from the state GameTest builds, optionally seeded through
 * the base constructor. The tests then act through Launch, Fire, Do and RunToEnd. They check the
 * scene through Find and Text and the stored values through PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MusicFollowsItsSettingAndTheRunAndSoundEffectsTheirs()
	{
		Assert.True(Find<AudioSource>("Menu Music").isPlaying);
		Launch(1.8f, 0.5f);
		Assert.True(Find<AudioSource>("Music").isPlaying);
		RunToEnd();
		Assert.False(Find<AudioSource>("Music").isPlaying);
		// A clip was played during the run while sound effects were still on; the same check at
		// the end of the method expects null once they are off.
		Assert.NotNull(Player.audio.lastClip);
		Do("click Retry");
		Assert.True(Find<AudioSource>("Music").isPlaying);

		// Turning music off writes 0 to the "Music" pref at once, before any scene change.
		SettingsManager.MusicOn = false;
		SettingsManager.SoundFXOn = false;
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		// Retry left the game at the launcher, so the next run needs only Fire rather than a full
		// Launch.
		Fire(1.8f, 0.5f);
		RunToEnd();
		// The short wait lets the main menu load before its music source is checked.
		Do("click Main Menu", "wait 0.1");
		Assert.False(Find<AudioSource>("Menu Music").isPlaying);
		Launch(1.8f, 0.5f);
		Assert.False(Find<AudioSource>("Music").isPlaying);
		RunToEnd();
		Assert.Null(Player.audio.lastClip);
	}

	[Fact]
	public void EveryplayButtonsRecordAndOfferTheRecording()
	{
		Do("play", "click Everyplay Record", "click Record", "wait 0.1");
		Assert.True(Everyplay.IsRecording());
		// The record sprite turns red while recording and back to white once it stops.
		Assert.Equal(Color.red, Find<UISprite>("Record").color);

		Do("click Record", "wait 0.1");
		Assert.False(Everyplay.IsRecording());
		Assert.Equal(Color.white, Find<UISprite>("Record").color);
		Do("click Share", "click Replay", "click Everyplay", "click Everyplay Record");
		Assert.Null(Find("Record"));
	}
}

public class ProgressTests : GameTest
{
	/// <summary>
	/// The assertions below start from 95 of 100 XP at level 1, as given here.
	/// </summary>
	public ProgressTests() : base(true, "PlayerXP", 95) { }

	[Fact]
	public void TheEndScreenBarCrossesLevelsWithTheBanner()
	{
		Launch();
		RunToEnd();
		Assert.Equal("1", Text("Current Level"));
		Assert.Equal("95/100", Text("XP Progress"));
		// The level has already risen, while the end screen still shows the old values until the
		// banner plays.
		Assert.True(XPManager.Level >= 2);
		Do("wait 2.1");
		Assert.True(Find("Level Up"));
		Do("wait 3");
		Assert.Null(Find("Level Up"));
		// Once the banner has gone, the labels and the saved "PlayerLevel" show the new level.
		Assert.Equal(XPManager.Level.ToString(), Text("Current Level"));
		Assert.Equal(XPManager.XPCurrent + "/" + XPManager.XPMax, Text("XP Progress"));
		Assert.Equal(XPManager.Level, PlayerPrefs.GetInt("PlayerLevel"));
	}

	[Fact]
	public void XPLevelsUpSeveralTimesInOneRunAndStopsAtTheMaxLevel()
	{
		XPManager.StartExperience();
		XPManager.EndExperience(3050f);
		Assert.Equal(3, XPManager.Level);
		// A distance of 3050 earns 305 XP: 95 + 305 = 400, minus 100 to reach level 2, minus 150
		// to reach level 3, leaves 150 of the new maximum of 200.
		Assert.Equal(95 + 305 - 100 - 150, XPManager.XPCurrent);
		Assert.Equal(200, XPManager.XPMax);
		Assert.Equal(1, XPManager.LevelStart);

		Toolbox.DPU.doubleXP.currentRuns = 1;
		XPManager.StartExperience();
		XPManager.EndExperience(100f);
		// With one run of double XP active, distance 100 earns 10 XP doubled to 20.
		Assert.Equal(20, XPManager.XPEarned);

		XPManager.EndExperience(1000000f);
		Assert.True(XPManager.LevelMaxed);
		Assert.Equal(XPManager.MaxLevel, XPManager.Level);
		// At the maximum level, leftover XP is dropped to 0 instead of carried over.
		Assert.Equal(0, XPManager.XPCurrent);
		Toolbox.DPU.doubleXP.currentRuns = 0;
	}

	[Fact]
	public void APowerUpRunsThenCoolsDownThenIsReady()
	{
		PowerUp powerUp = Toolbox.DPU.doubleGems;
		powerUp.LevelUp();
		powerUp.Activate();
		// Level 1 grants three runs, so the first Run leaves 2. The cooldown of 2 starts on the
		// run that uses the last one and counts down to 0, when the power-up is ready again.
		int[] runs = { 2, 1, 0, 0, 0, 0 }, cooldown = { 0, 0, 2, 1, 0, 0 };
		for (int i = 0; i < runs.Length; i++)
		{
			powerUp.Run();
			Assert.Equal(runs[i], powerUp.currentRuns);
			Assert.Equal(cooldown[i], powerUp.currentCooldown);
		}
		powerUp.LevelUp();
		powerUp.Activate();
		// At level 2 an activation grants five runs.
		Assert.Equal(5, powerUp.currentRuns);
	}
}
