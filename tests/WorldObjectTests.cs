/*
 * Checks the effects of individual world objects on the player, and where the spawner places
 * items. The spawner is disabled, and each effect is triggered through Hit. Speed is compared
 * before and after with small tolerances, and the effect counters are counted in RandomStats. A
 * sweep test moves the player in 20-unit steps to check the spawn window and the spacing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldObjectTests : GameTest
{
	[Fact]
	public void SpeedAndPauseEffectsChangeTheFlightAsNamedOncePerSpawn()
	{
		Do("play");
		// With the spawner off, only the objects placed by Hit can touch the player.
		Find("Spawner").SetActive(false);
		int birds = RandomStats.BirdsKilled, bounces = RandomStats.TrampolineBounces, antimatter = RandomStats.AntimatterHit,
			magnetized = RandomStats.TimesMagnetized, electrocuted = RandomStats.TimesElectrocuted, barrels = RandomStats.BarrelsExploded;
		Fire(1.8f, 0.5f);
		GamePlayer player = Player;
		Vector3 v = player.rigidbody.velocity;
		GameObject bird = Hit("Bird");
		Assert.Equal(v.x + 5f, player.rigidbody.velocity.x, 1);
		// The bird's collider is turned off, so one spawn gives its boost only once.
		Assert.False(bird.collider.enabled);

		v = player.rigidbody.velocity;
		Hit("Trampoline");
		// The trampoline sends the player up at 1.5 times the falling speed, within ±0.5.
		Assert.InRange(player.rigidbody.velocity.y, Mathf.Abs(v.y) * 1.5f - 0.5f, Mathf.Abs(v.y) * 1.5f + 0.5f);

		v = player.rigidbody.velocity;
		Hit("Antimatter");
		Assert.True(player.rigidbody.isKinematic);
		// The antimatter holds the player for about half a second, then adds about 20 to x speed.
		Do("wait 0.55");
		Assert.False(player.rigidbody.isKinematic);
		Assert.InRange(player.rigidbody.velocity.x, v.x + 19f, v.x + 21f);

		v = player.rigidbody.velocity;
		Hit("Magnet");
		Do("wait 1.05");
		// After about a second the magnet has halved the x speed and leaves the player not rising.
		Assert.Equal(v.x * 0.5f, player.rigidbody.velocity.x, 0);
		Assert.True(player.rigidbody.velocity.y <= 0f);

		Hit("Power Line");
		Hit("Nuclear Barrel");
		Hit("Bird");
		// Birds count twice because a second bird was hit.
		Assert.Equal(new[] { birds + 2, bounces + 1, antimatter + 1, magnetized + 1, electrocuted + 1, barrels + 1 }, new[] { RandomStats.BirdsKilled,
			RandomStats.TrampolineBounces, RandomStats.AntimatterHit, RandomStats.TimesMagnetized, RandomStats.TimesElectrocuted, RandomStats.BarrelsExploded });

		bird.Recycle();
		// Recycling and resetting the item turns its collider back on for its next spawn.
		bird.GetComponent<EnvironmentObject>().ResetItem();
		Assert.True(bird.collider.enabled);
	}

	[Fact]
	public void AStopObjectHoldsThePlayerInItsAnimationAndTheRunEnds()
	{
		int baths = RandomStats.AcidBaths;
		Launch();
		Hit("Acid");
		Assert.True(Player.GetComponent<Animator>().GetBool("Acid"));
		Assert.Equal(baths + 1, RandomStats.AcidBaths);
		Assert.True(Player.rigidbody.isKinematic);
		// The acid animation flag clears after about a second, and the end menu follows about a
		// second later.
		Do("wait 1.1");
		Assert.False(Player.GetComponent<Animator>().GetBool("Acid"));
		Do("wait 1.1");
		Assert.True(Find("End Menu"));
	}

	[Fact]
	public void ALaunchPadStopsThePlayerAndTheNextLaunchFiresItFromThere()
	{
		int kicked = RandomStats.TimesKicked;
		Launch();
		Hit("Das Boot");
		Assert.Equal(kicked + 1, RandomStats.TimesKicked);
		// The launch pad stops the player and brings the launch button back.
		Assert.True(Find("Launch Button"));
		Assert.True(Player.rigidbody.isKinematic);
		float x = Player.transform.position.x;

		// Two space presses with waits between them perform a launch from where the player
		// stopped.
		Do("wait 1", "space", "wait 0.5", "space", "wait 0.1");
		Assert.False(Player.rigidbody.isKinematic);
		Assert.True(Player.rigidbody.velocity.x > 0f);
		Do("wait 0.5");
		Assert.True(Player.transform.position.x > x);
	}

	[Fact]
	public void SpawnedItemsKeepTheirSpacingAndAreRecycledBehind()
	{
		Do("play");
		GamePlayer player = Player;
		player.transform.parent = null;
		// The player is moved by hand with its collider off, so no object is hit during the sweep.
		player.collider.enabled = false;
		var seen = new System.Collections.Generic.HashSet<System.Tuple<string, float>>();
		for (float x = 0f; x < 3000f; x += 20f)
		{
			player.transform.position = new Vector3(x, 5f, 0f);
			Engine.Step();
			foreach (GameObject o in Engine.Objects.Where(o => o.activeSelf && o.GetComponent<EnvironmentObject>()))
			{
				// The set keeps one entry per item name and x position, however many frames saw
				// it.
				seen.Add(System.Tuple.Create(o.name, o.transform.position.x));
				// Every active item lies from 50 behind the player to 550 ahead; items further
				// behind have been recycled.
				Assert.True(o.transform.position.x + 50f >= x && o.transform.position.x < x + 50f + 500f);
			}
		}
		var ground = seen.Where(s => s.Item1 == "Trampoline(Clone)" || s.Item1 == "Acid(Clone)" || s.Item1 == "Das Boot(Clone)" || s.Item1 == "Nuclear Barrel(Clone)").Select(s => s.Item2).OrderBy(v => v).ToList();
		// Ground items of every kind keep at least 10 units apart.
		for (int i = 1; i < ground.Count; i++) Assert.True(ground[i] - ground[i - 1] >= 10f);
		var birds = seen.Where(s => s.Item1 == "Bird(Clone)").Select(s => s.Item2).OrderBy(v => v).ToList();
		Assert.True(birds.Count > 30);
		// More than 30 birds were seen, spaced 40 to 80 units apart.
		for (int i = 1; i < birds.Count; i++) Assert.InRange(birds[i] - birds[i - 1], 40f, 80f);
	}
}
