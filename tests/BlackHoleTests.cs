/*
 * Plays scripted runs and checks three outcomes. A black hole freezes time behind its how-to-play
 * panel, carries the kinematic player at glide speed while spawning is paused, and then pays out
 * XP and gems. Signed-in achievements and scores reach Social, while signed-out ones stay only in
 * PlayerPrefs. An ad is counted on every third run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BlackHoleTests : GameTest
{
	public BlackHoleTests() : base(true, "BlackHoleHowToPlay", 0) { }

	[Fact]
	public void ABlackHoleCarriesThePlayerPausesSpawningAndPaysOut()
	{
		Launch();
		GameObject hole = Hit("Black Hole");
		Assert.True(Find("Black Hole How To Play"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Player.rigidbody.isKinematic);
		// Apart from the hole, no environment object is active, which is how paused spawning
		// shows.
		Assert.DoesNotContain(Engine.Objects, o => o.activeSelf && o.GetComponent<EnvironmentObject>() && o != hole);

		Do("wait 1");
		Assert.Equal(0.5f, Find<AudioSource>("Music").pitch, 2);
		Do("click Black Hole How To Play OK");
		Assert.Equal(1f, Time.timeScale);
		float x = Player.transform.position.x, speed = Player.GlideSpeed;
		Do("wait 1");
		// Precision 0 rounds both values to whole units, so after one second the carried player
		// must have moved one second's worth of GlideSpeed.
		Assert.Equal(x + speed, Player.transform.position.x, 0);

		// About three seconds after OK the hole lets go: the body is dynamic again and keeps
		// GlideSpeed as its x velocity, to one decimal.
		Do("wait 2.05");
		Assert.False(Player.rigidbody.isKinematic);
		Assert.Equal(speed, Player.rigidbody.velocity.x, 1);
		Assert.True(Find("Earned"));
		Assert.Equal("60", Text("Earned XP"));
		Assert.Equal("15", Text("Earned Gems"));
		Assert.Equal(60, XPManager.XPEarned);
		Assert.Equal(15, CurrencyManager.NewCurrency);
		Do("wait 2");
		// Spawning has resumed once an environment object other than the hole lies ahead of the
		// player.
		Assert.Contains(Engine.Objects, o => o.activeSelf && o.GetComponent<EnvironmentObject>() && o != hole && o.transform.position.x > Player.transform.position.x);
		Do("wait 1.1");
		// Find gives null once the Earned panel has closed, 3.1 s after it was last seen.
		Assert.Null(Find("Earned"));
	}
}

public class SocialTests : GameTest
{
	public SocialTests() : base(true, "LoggedIn", 1) { }

	[Fact]
	public void SignedInAchievementsAndScoresReachSocial()
	{
		// Achievements are kept as a comma-separated ID string (the signed-out test reads
		// "116,143"), so 117 is already unlocked when sign-in happens.
		PlayerPrefs.SetString("Achievements", "117");
		PlayerPrefs.SetInt("LoggedIn", 1);
		Engine.Start("MainMenu");
		Do("wait 0.1");
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(100.0, Social.achievements["117"]);
		// Sign-in pushes what is stored: 117 at full progress and a best run of 0 before any run.
		Assert.Equal(0, Social.scores["best-run"]);

		Launch(0.02f, 0.1f);
		RunToEnd();
		Assert.Equal(100.0, Social.achievements["116"]);
		// Distances are sent rounded to whole units; gems are sent as they are.
		Assert.Equal(Mathf.RoundToInt(Player.Distance), Social.scores["best-run"]);
		Assert.Equal(Mathf.RoundToInt(RandomStats.LifetimeDistance), Social.scores["total-distance"]);
		Assert.Equal(CurrencyManager.LifetimeGems, Social.scores["total-gems"]);
	}
}

public class SignedOutTests : GameTest
{
	[Fact]
	public void NothingReachesSocialWhileSignedOutAndAnAchievementUnlocksOnce()
	{
		Launch(0.02f, 0.1f);
		RunToEnd();
		Do("click Retry");
		Fire(0.02f, 0.1f);
		RunToEnd();
		Assert.False(Social.localUser.authenticated);
		Assert.Empty(Social.achievements);
		Assert.Empty(Social.scores);
		// After two runs each ID is stored once, so an achievement met again on the second run is
		// not appended twice.
		Assert.Equal("116,143", PlayerPrefs.GetString("Achievements"));
	}

	[Fact]
	public void AnAdShowsEveryThirdRun()
	{
		int shown = UnityEngine.Advertisements.Advertisement.shown;
		Launch(0.02f, 0.1f);
		for (int run = 1; run <= 3; run++)
		{
			RunToEnd();
			// The ad counter is read right after each run ends and rises by one only on the third.
			Assert.Equal(shown + (run == 3 ? 1 : 0), UnityEngine.Advertisements.Advertisement.shown);
			Do("click Retry");
			Fire(0.02f, 0.1f);
		}
	}
}
