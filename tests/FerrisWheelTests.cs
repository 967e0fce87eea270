/*
 * Loads the FerrisWheel scene before each test and drives its parts by taps and waits. The tests
 * read the wheel joint's motor speed, sprite names, animator clips, rigidbody states and the heard
 * sound lines. Each test checks the reaction right after the tap and then the resting state it
 * settles back into.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FerrisWheelTests : Play {
	public FerrisWheelTests () {
		Load("FerrisWheel");
	}

	static float Motor () { return Get<WheelJoint2D>("Wheel").motor.motorSpeed; }
	static string Sprite (string path) { return Get<tk2dSprite>(path).spriteName; }

	[Fact]
	public void A_tap_lights_the_wheel_and_speeds_it_up_for_a_while () {
		Program.Tap("Wheel");
		Assert.Contains(Sprite("Wheel/Lights"), new[] { "Lights_On_Blue", "Lights_On_Pink", "Lights_On_Yellow" });
		// Three seconds after a tap the motor runs at 30; by 10 seconds in all it is back at 5.
		Program.Wait(3);
		Assert.Equal(30, Motor());
		Program.Wait(7);
		Assert.Equal(5, Motor());
	}

	[Theory]
	[InlineData(4, 30)]
	[InlineData(5, 130)]
	public void The_fifth_tap_in_a_cycle_starts_the_centrifuge (int taps, float top) {
		// Four taps leave the top speed at 30; the fifth in a row also plays audioCentrifuge and
		// lifts it to 130.
		for (int i = 0; i < taps; i++) Program.Tap("Wheel");
		Assert.Equal(taps == 5, Heard().Contains("sound audioCentrifuge"));
		Program.Wait(3);
		Assert.Equal(top, Motor());
	}

	[Fact]
	public void The_pair_screams_in_the_shaken_cabin_and_calms_down () {
		Program.Tap("Pair");
		// Velocity is checked on the same frame as the tap, before any wait.
		Assert.Equal(new Vector2(-0.6f, 0), Get<Rigidbody2D>("Pair/Cabin").velocity);
		Program.Wait(0.4f);
		Assert.Equal(new[] { "sound AudioCabin", "sound AudioCry", "sound AudioLaugh" }, Heard());
		Assert.Equal("Pair_Boy_Head_2", Sprite("Pair/Boy/Head"));
		Assert.Equal("Pair_Girl_Head_2", Sprite("Pair/Girl/Head"));
		Assert.NotEqual(0, Angle("Pair/Boy/Arm 1"));
		Assert.NotEqual(0, Angle("Pair/Girl/Arm 1"));
		// At 5.1 seconds in all, both heads show their _1 sprites again and the arms are back
		// within 0.005 degrees of zero.
		Program.Wait(4.7f);
		Assert.Equal("Pair_Boy_Head_1", Sprite("Pair/Boy/Head"));
		Assert.Equal("Pair_Girl_Head_1", Sprite("Pair/Girl/Head"));
		Assert.Equal(0, Angle("Pair/Boy/Arm 1"), 2);
		Assert.Equal(0, Angle("Pair/Girl/Arm 1"), 2);
	}

	[Fact]
	public void Balloons_fly_off_in_turn_pop_and_grow_back () {
		Rigidbody2D blue = Get<Rigidbody2D>("Tickets/Balloons/Balloon Blue"), red = Get<Rigidbody2D>("Tickets/Balloons/Balloon Red");
		Vector3 start = blue.transform.position;
		Program.Tap("Tickets/Balloons");
		Assert.False(blue.isKinematic);
		Assert.True(red.isKinematic);
		Program.Wait(0.5f);
		Assert.True(blue.transform.position.y > start.y);
		// Steps single frames until the blue balloon is kinematic again, at most 90, so the test
		// cannot hang if it never pops.
		for (int i = 0; i < 90 && !blue.isKinematic; i++) Engine.Frame();
		Assert.Equal("Ballon_Pop", Sprite("Tickets/Balloons/Balloon Blue"));
		// Assert.Single with a filter needs exactly one of the two pop sounds among the heard
		// lines.
		Assert.Single(Heard(), line => line == "sound AudioBalloon1" || line == "sound AudioBalloon2");
		Program.Wait(0.3f);
		Assert.Equal("Transparent", Sprite("Tickets/Balloons/Balloon Blue"));
		Program.Wait(3.6f);
		Assert.Equal("Ballon_Blue", Sprite("Tickets/Balloons/Balloon Blue"));
		Assert.Equal(new Vector2(1, 1), (Vector2)blue.transform.localScale);
		Near(start, blue.transform.position);
		Assert.True(blue.isKinematic);
		// A second tap leaves blue held and frees red, so the balloons take turns.
		Program.Tap("Tickets/Balloons");
		Assert.True(blue.isKinematic);
		Assert.False(red.isKinematic);
	}

	[Fact]
	public void The_speaker_plays_with_its_waves () {
		string[] parts = { "Tickets/Speaker/Body", "Tickets/Speaker/Wave 1", "Tickets/Speaker/Wave 2" };
		Program.Tap("Tickets/Speaker");
		Assert.All(parts, part => Assert.Equal("Play", Clip(part)));
		Program.Wait(2.3f);
		Assert.Equal(new[] { "sound AudioSpeaker" }, Heard());
		Assert.All(parts, part => Assert.Equal("Idle", Clip(part)));
	}

	[Fact]
	public void The_salesman_waves () {
		Program.Tap("Tickets/Salesman");
		Assert.Equal("Wave", Clip("Tickets/Salesman"));
		Assert.Equal(new[] { "sound AudioSalesman" }, Heard());
		Program.Wait(3.1f);
		Assert.Equal("Idle", Clip("Tickets/Salesman"));
	}

	[Fact]
	public void The_ice_cream_falls_with_a_cry_and_comes_back () {
		Transform cone = At("IceCream/Ice Cream");
		Vector3 start = cone.position;
		Program.Tap("IceCream");
		Assert.Equal(new[] { "sound AudioFall" }, Heard());
		Assert.Equal("Fall", Clip("IceCream/Body"));
		Program.Wait(0.5f);
		// The position at 0.5 seconds is kept to check that a second fall lands in the same place.
		Vector3 fell = cone.position;
		Program.Wait(0.3f);
		Assert.Equal(new[] { "sound AudioCry" }, Heard());
		Assert.False(cone.GetComponent<Rigidbody2D>().isKinematic);
		Assert.True(cone.position.y < start.y);
		Assert.NotEqual(0, Angle("IceCream/Arm"));
		Program.Wait(3);
		Near(start, cone.position);
		Assert.True(cone.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(26, cone.GetComponent<tk2dSprite>().SortingOrder);
		Assert.Equal("Idle", Clip("IceCream/Body"));
		Assert.Equal(0, Angle("IceCream/Arm"), 2);
		Program.Tap("IceCream");
		Program.Wait(0.5f);
		Near(fell, cone.position);
	}

	[Fact]
	public void The_girl_waves_and_lowers_her_arm () {
		Program.Tap("Waving Girl");
		Assert.Equal("Wave", Clip("Waving Girl/Body"));
		Program.Wait(0.4f);
		Assert.Equal(new[] { "sound AudioWaving" }, Heard());
		Assert.NotEqual(0, Angle("Waving Girl/Arm"));
		// At 2.2 seconds in all the girl is idle and her arm is at zero to two decimals.
		Program.Wait(1.8f);
		Assert.Equal("Idle", Clip("Waving Girl/Body"));
		Assert.Equal(0, Angle("Waving Girl/Arm"), 2);
	}
}
