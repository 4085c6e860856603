/*
 * Checks how equipped items change a flight. Space presses spend glide points, which carry the
 * player kinematically at 20 units a second and remove icons; once the points are gone, space
 * boosts. A set of items changes elasticity, gravity and launch power.
 */
using UnityEngine;
using Xunit;

public class EquipmentTests : GameTest
{
	[Fact]
	public void GlideAndBoostPointsAreSpentInFlightAndTheIconsFollow()
	{
		Equip(1, 2);
		Do("play", "wait 0.1");
		PlayerEquipment equipment = Player.GetComponent<PlayerEquipment>();
		Assert.Equal(2, equipment.GlideAmount);
		Assert.Equal(1, Find("Glide Icons").transform.childCount);
		Assert.True(Find("Glide Icon"));

		Fire();
		Do("space", "wait 0.1");
		Assert.Equal(1, equipment.GlideAmount);
		// Spending a point removes an icon: one child at two points, none at one.
		Assert.Equal(0, Find("Glide Icons").transform.childCount);
		Assert.True(Player.rigidbody.isKinematic);
		float x = Player.transform.position.x;
		Do("wait 1");
		Assert.Equal(x + 20f, Player.transform.position.x, 0);

		Do("space");
		Assert.False(Player.rigidbody.isKinematic);
		// The second press ends the glide early and hands its 20 units a second on as x velocity.
		Assert.Equal(20f, Player.rigidbody.velocity.x, 1);

		Do("space", "wait 2.1");
		// The third press spends the last point, and that glide ends by itself within 2.1 s.
		Assert.Equal(0, equipment.GlideAmount);
		Assert.Null(Find("Glide Icon"));
		Assert.False(Player.rigidbody.isKinematic);

		float vx = Player.rigidbody.velocity.x;
		Do("space");
		Assert.Equal(1, equipment.BoostAmount);
		// With no glides left, space boosts: x velocity rises by 10 and y becomes at least 9.
		Assert.Equal(vx + 10f, Player.rigidbody.velocity.x, 0);
		Assert.True(Player.rigidbody.velocity.y >= 9f);
	}

	[Fact]
	public void BounceGravityAndLaunchPowerItemsChangeTheFlight()
	{
		Equip(0, 3, 4);
		float power = 0f;
		GameEventManager.LaunchEvent record = (a, p) => power = p;
		GameEventManager.Launched += record;
		try
		{
			// Steps until the launcher lets go of the player, so the recorded power belongs to
			// this launch.
			Do("play", "wait 1.8", "space", "wait 0.95", "space");
			while (Player.transform.parent) Engine.Step();
		}
		finally
		{
			GameEventManager.Launched -= record;
		}

		Assert.Equal(0.6f, Player.Elasticity, 3);
		Assert.Equal(-9.81f + 1.5f, Physics.gravity.y, 3);
		Assert.Equal(1.331f, Player.powerMultiplier, 3);
		Vector3 v = Player.rigidbody.velocity;
		// Speed is the recorded power times the multiplier, allowing up to 0.2 lost since release.
		Assert.InRange(v.magnitude, power * 1.331f - 0.2f, power * 1.331f);
	}
}
