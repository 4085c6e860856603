/*
 * Runs full flights to check the physics, the spawning and the end-of-run screen, what the run
 * saves, and how Retry resets the scene. One test fixes the random seed so its flight repeats.
 * Others use a weak launch so the distance stays small and predictable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void PlayerFliesBouncesAndDropsThroughTheFloorIntoTheAbyss()
	{
		// A fixed seed makes the spawns, and so the bounce count, the same on every run.
		Random.seed = 7;
		Launch(1.8f, 0.5f);
		GamePlayer player = Player;
		Vector3 before = player.rigidbody.velocity;
		float skylineStart = Engine.Objects.Where(o => o.name == "Building(Clone)").Max(o => o.transform.position.x);
		int bounces = 0;
		bool spawnedAhead = false;
		// The loop is capped at 3000 steps, so a run that never ends fails the assertions instead
		// of hanging.
		for (int i = 0; i < 3000 && !Find("End Menu"); i++)
		{
			Engine.Step();
			Vector3 v = player.rigidbody.velocity;
			// A bounce is a change from falling to rising while the player is near the floor
			// height, below y = 1.
			if (before.y < 0f && v.y > 0f && player.transform.position.y < 1f)
			{
				bounces++;
				// Each floor bounce halves the horizontal speed, checked to whole units.
				Assert.Equal(before.x * 0.5f, v.x, 0);
			}
			spawnedAhead |= Engine.Objects.Any(o => o.GetComponent<EnvironmentObject>() && o.activeSelf && o.transform.position.x > player.transform.position.x + 20f);
			before = v;
		}
		Assert.True(bounces > 1);
		Assert.True(spawnedAhead);
		Assert.True(player.transform.position.y < -5f);
		Assert.Equal(player.Distance.ToString("F0"), Text("Distance"));
		// The floor is kept at or ahead of the player's x position.
		Assert.True(Find("Floor").transform.position.x >= player.transform.position.x);
		Assert.True(Engine.Objects.Where(o => o.name == "Building(Clone)").Max(o => o.transform.position.x) > skylineStart);
	}

	[Fact]
	public void RunEndShowsTheRunAndRecordsIt()
	{
		Toolbox.DPU.doubleXP.currentPULevel = 1;
		Toolbox.DPU.doubleXP.currentRuns = 2;
		float lifetime = RandomStats.LifetimeDistance;
		// A weak launch keeps the distance within 10, so this run is also the best run.
		Launch(0.02f, 0.1f);
		RunToEnd();
		float distance = Player.Distance;
		Assert.True(distance <= 10f);
		Assert.Equal("[000000]Distance: [ffffff]" + distance.ToString("F0"), Text("End Distance"));
		Assert.Equal("[000000]XP Earned: [ffffff]" + XPManager.XPEarned, Text("XP Earned"));
		Assert.Equal("[000000]Total Gems: [ffffff]" + CurrencyManager.Gems, Text("Total Gems"));
		Assert.Equal("[000000]Best Run: [ffffff]" + distance.ToString("F0"), Text("Best Run"));
		Assert.Equal(lifetime + distance, RandomStats.LifetimeDistance, 2);
		Assert.Equal(distance, PlayerPrefs.GetFloat("BestDistance"), 2);
		Assert.Contains("116", PlayerPrefs.GetString("Achievements"));
		Assert.Equal(1, PlayerPrefs.GetInt("AdRuns"));
		// The run used one of the two double-XP runs. Of the three that level 1 grants, one
		// remains, so the bar shows 1/3.
		Assert.Equal(1, Toolbox.DPU.doubleXP.currentRuns);
		Assert.Equal(1f / 3f, Find<UIProgressBar>("XP Active").value);
		Assert.Null(Find("Gems Buy"));
	}

	[Fact]
	public void RetryPutsEverythingBackForANewRun()
	{
		Launch();
		RunToEnd();
		Do("click Retry");
		Assert.Null(Find("End Menu"));
		Assert.True(Find("Launch Button") && Find("Power") && Find("Angle"));
		Assert.Equal(Find("Launcher Socket").transform, Player.transform.parent);
		Assert.Equal(-0.5f, Find("Floor").transform.position.y);
		Assert.Equal(0f, Find("Floor").transform.position.x);
		// Retry deactivates environment objects spawned far ahead (beyond x = 200).
		Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<EnvironmentObject>() && o.activeSelf && o.transform.position.x > 200f);
		Assert.Contains("143", PlayerPrefs.GetString("Achievements"));

		Fire();
		Assert.Null(Player.transform.parent);
		Assert.True(Player.rigidbody.velocity.x > 0f);
	}

	[Fact]
	public void TheBalloonFliesOnItsStringFromThePlayerAndIsBackOnItAfterRetry()
	{
		Launch();
		GameObject balloon = Find("Balloon");
		Assert.Null(Player.transform.parent);
		Assert.Equal(180f, balloon.transform.rotation.eulerAngles.y, 1);
		// The string's far end is the player's position expressed in the balloon's local space.
		Assert.Equal(balloon.transform.InverseTransformPoint(Player.transform.position), balloon.GetComponent<LineRenderer>().positions[1]);
		Assert.Equal(Player.rigidbody, balloon.GetComponent<Joint>().connectedBody);
		RunToEnd();
		Do("click Retry");
		Assert.Equal(Player.transform.position, balloon.transform.position);
	}

	[Fact]
	public void BestRunIsKeptWhenALaterRunIsShorter()
	{
		Launch();
		RunToEnd();
		float best = RandomStats.BestRun;
		Do("click Retry");
		// A weaker launch than the default one keeps this run shorter than the stored best.
		Fire(0.02f, 0.02f);
		RunToEnd();
		Assert.True(Player.Distance < best);
		Assert.Equal(best, RandomStats.BestRun);
	}
}
