using UnityEngine;
using Xunit;

// One class, so that xunit runs these one at a time: the engine stand-in's state is static.
public class Tests
{
	static void AssertNear (Vector3 expected, Vector3 actual)
	{
		Assert.Equal (expected.x, actual.x, 3);
		Assert.Equal (expected.y, actual.y, 3);
		Assert.Equal (expected.z, actual.z, 3);
	}

	[Fact]
	public void SpinTurnsAboutUpBySpeedTimesDeltaTime ()
	{
		var spin = new GameObject ("Spin").AddComponent<Spin> ();
		Time.deltaTime = 0.5f;
		spin.Update ();
		var degrees = 5 * MathF.PI / 180;
		AssertNear (new Vector3 (MathF.Sin (degrees), 0, MathF.Cos (degrees)), spin.transform.rotation * new Vector3 (0, 0, 1));
	}

	[Fact]
	public void RotateAroundObjectFacesTheTargetAndMovesThreeToItsRight ()
	{
		var orbiter = new GameObject ("Orbiter").AddComponent<RotateAroundObject> ();
		orbiter.transform.position = new Vector3 (10, 0, 0);
		orbiter.target = new GameObject ("Centre").transform;
		orbiter.Update ();
		// Facing -x, the object's right is +z.
		AssertNear (new Vector3 (10, 0, 3), orbiter.transform.position);
	}

	[Fact]
	public void PedalsHoldThePressUntilItIsReleased ()
	{
		var pedal = new PedaButton ();
		var racePedal = new PedaRaceButton ();
		pedal.OnPress (true);
		racePedal.OnPress (true);
		Assert.True (pedal.PedalPressed && racePedal.PedalRacePressed);
		pedal.OnPress (false);
		racePedal.OnPress (false);
		Assert.False (pedal.PedalPressed || racePedal.PedalRacePressed);
	}

	[Fact]
	public void NewWheelHasNoSkidmarkAndCountsEmitsFromNow ()
	{
		Time.time = 7;
		var wheel = new AIWheel ();
		Assert.Equal (-1, wheel.lastSkidmark);
		Assert.Equal (7, wheel.lastEmitTime);
	}
}
