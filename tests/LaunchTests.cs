/*
 * Checks the two ways to launch. Tapping space locks an angle that ping-pongs between 0 and 90,
 * then a power that ping-pongs between 0 and 50, and the launcher arm swings to the angle and
 * releases the player. A swipe longer than a fifth of the screen launches along its direction with
 * power from its speed. Record collects Launched events into launches.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	private readonly List<Vector2> launches = new List<Vector2>();

	private void Record(float angle, float power) { launches.Add(new Vector2(angle, power)); }

	[Fact]
	public void TapLocksAngleThenPowerAndTheLauncherFiresThePlayer()
	{
		Do("play", "wait 1.8", "space");
		PlayerLaunch launch = Player.GetComponent<PlayerLaunch>();
		float angle = launch.LaunchAngle;
		Do("wait 0.5");
		// Half a second later the angle is unchanged, so the space press locked it.
		Assert.Equal(angle, launch.LaunchAngle);
		Assert.Equal("Angle: " + angle.ToString("F0"), Text("Angle"));

		Do("click Launch Button");
		Assert.Null(Find("Power"));
		Assert.Null(Find("Launch Button"));
		// Clicking launch hides the power controls and seats the player on the launcher. After 1.5
		// s the arm stands at the angle and the player leaves moving up and forward.
		Assert.NotNull(Player.transform.parent);
		Do("wait 1.5");
		Assert.Equal(angle, Find("Launcher Arm").transform.localEulerAngles.z, 1);
		Assert.Null(Player.transform.parent);
		Vector3 v = Player.rigidbody.velocity;
		Assert.True(v.x > 0f && v.y > 0f);
	}

	[Fact]
	public void SwipeOverAFifthOfTheScreenLaunchesAtItsDirectionWithPowerFromItsSpeed()
	{
		GameEventManager.Launched += Record;
		try
		{
			Do("play", "swipe 0 150 0.1");
			// 150 px is under a fifth of the 800 px screen height (160 px), so nothing launches.
			Assert.Empty(launches);

			Do("swipe 300 300 0.48");
			Assert.Single(launches);
			// Equal horizontal and vertical travel of 300 px gives 45 degrees.
			Assert.Equal(45f, launches[0].x, 1);
			// 424 px at 160 dpi over 0.46 s is 5.8 in/s, 53% of the way from 1 to 10 in/s.
			Assert.InRange(launches[0].y, 26f, 27.5f);
			Assert.Null(Find("Launch Button"));
		}
		finally
		{
			GameEventManager.Launched -= Record;
		}
	}

	[Fact]
	public void AngleAndPowerPingPongWithinTheirBounds()
	{
		Do("play");
		PlayerLaunch launch = Player.GetComponent<PlayerLaunch>();
		float highest = 0f;
		for (int i = 0; i < 300; i++)
		{
			Engine.Step();
			Assert.InRange(launch.LaunchAngle, 0f, 90f);
			highest = Mathf.Max(highest, launch.LaunchAngle);
		}
		Assert.Equal(90f, highest);
		// The angle touched 90 and has already turned back down.
		Assert.True(launch.LaunchAngle < 90f);

		Do("space");
		float angle = launch.LaunchAngle;
		highest = 0f;
		for (int i = 0; i < 150; i++)
		{
			Engine.Step();
			Assert.InRange(launch.LaunchPower, 0f, 50f);
			highest = Mathf.Max(highest, launch.LaunchPower);
		}
		Assert.Equal(50f, highest);
		// Power reached its cap of 50 while the locked angle stayed put.
		Assert.Equal(angle, launch.LaunchAngle);
	}

	[Fact]
	public void TheLaunchButtonPressedWhileTheLauncherSetsFiresThePlayerOnce()
	{
		Do("play", "wait 1.8", "space", "wait 0.95", "space", "wait 0.1");
		Find<Launcher>("Launcher").ButtonLaunch();
		int impulses = 0;
		float speed = 0f;
		for (int i = 0; i < 250; i++)
		{
			Engine.Step();
			float now = Player.rigidbody.velocity.magnitude;
			// A rise of more than 5 in speed within one step counts as an impulse; exactly one
			// means a button press while the launcher sets fires only once.
			if (now > speed + 5f) impulses++;
			speed = now;
		}
		Assert.Equal(1, impulses);
	}
}
