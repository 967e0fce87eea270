/*
 * Drives the pirate ship level the way a child would: each test taps one prop through Program,
 * lets game time pass with Program.Wait, then checks transforms, sprite alpha, animation clips and
 * the sound lines the game printed. Play gives each test a fresh engine, and the constructor loads
 * the level. Heard drains the printed lines, so each sound assertion sees only what happened since
 * the previous call. The waits within a test add up: the anchor is checked at 1, 1.2 and then 6.6
 * seconds after the tap.
 */
using System;
using UnityEngine;
using Xunit;

public class PirateShipTests : Play {
	public PirateShipTests () {
		// Load also runs the level's first frame and throws away what it printed, so a test's
		// first Heard sees only what its taps cause.
		Load("PirateShip");
	}

	[Fact]
	public void The_anchor_drops_swings_and_comes_back () {
		Vector3 start = At("Anchor/Rope/Anchor").localPosition;
		Program.Tap("Anchor");
		Assert.Equal(new[] { "sound AudioMove" }, Heard());
		Program.Wait(1);
		// After one second the anchor should hang more than 3 units below its starting local
		// height.
		Assert.True(At("Anchor/Rope/Anchor").localPosition.y < start.y - 3);
		Program.Wait(0.2f);
		Assert.Equal(new[] { "sound AudioSwing" }, Heard());
		Program.Wait(5.4f);
		// These are exact equalities, so by 6.6 seconds the anchor must be back at its recorded
		// position and the rope must be at zero angle, not merely close.
		Assert.Equal(start, At("Anchor/Rope/Anchor").localPosition);
		Assert.Equal(0, Angle("Anchor/Rope"));
	}

	[Fact]
	public void The_skull_fades_out_and_back_in () {
		Program.Tap("Flag");
		Program.Wait(0.6f);
		Assert.Equal(0, Alpha("Flag/Flag/Skull"));
		Program.Tap("Flag");
		Program.Wait(0.6f);
		Assert.Equal(1, Alpha("Flag/Flag/Skull"));
		// Heard is not called between the two taps, so both sounds build up and must come out in
		// tap order.
		Assert.Equal(new[] { "sound AudioHide", "sound AudioShow" }, Heard());
	}

	[Fact]
	public void The_helm_turns_and_is_reset () {
		Program.Tap("Helm");
		Assert.Equal(new[] { "sound AudioHelm" }, Heard());
		Program.Wait(1.3f);
		// Abs is used because Angle returns values from -180 to 180, so the wheel may have turned
		// either way.
		Assert.True(Math.Abs(Angle("Helm/Wheel")) > 5);
		Program.Wait(3.2f);
		Assert.Equal(0, Angle("Helm/Wheel"));
	}

	[Fact]
	public void The_sail_opens_on_a_crab_an_octopus_and_a_whale_in_turn () {
		// The array order is the order in which the sail is expected to reveal the animals, one
		// per open and close.
		foreach (string animal in new[] { "Sail/Crab", "Sail/Octopus", "Sail/Whale" }) {
			Program.Tap("Sail");
			Assert.Equal("Open", Clip("Sail/Sail"));
			Program.Wait(1.6f);
			Assert.Equal(1, Alpha(animal));
			Program.Tap("Sail");
			Program.Wait(1.6f);
			Assert.Equal(0, Alpha(animal));
			Assert.Equal("Close", Clip("Sail/Sail"));
			// Each pass drains Heard, so a pass sees only its own two sounds.
			Assert.Equal(new[] { "sound AudioDown", "sound AudioUp" }, Heard());
		}
	}

	[Fact]
	public void The_hat_boy_throws_his_hat_and_puts_on_the_next () {
		Vector3 start = At("Hat Boy/Hat 1").localPosition;
		// The hat's body is taken before the tap so the same Rigidbody2D can still be checked
		// after it flies off.
		Rigidbody2D hat = Get<Rigidbody2D>("Hat Boy/Hat 1");
		Program.Tap("Hat Boy");
		Assert.Equal(new[] { "sound AudioFlewAway" }, Heard());
		Program.Wait(1);
		Assert.False(hat.isKinematic);
		Assert.True(hat.velocity.y < 0);
		Assert.Equal(new[] { "sound AudioPutOn" }, Heard());
		Program.Wait(3);
		// The third argument makes xunit round both values to two decimals.
		Assert.Equal(170, Angle("Hat Boy/Hat 2"), 2);
		Assert.True(hat.isKinematic);
		Assert.Equal(start, hat.transform.localPosition);
	}

	[Fact]
	public void The_pirate_boy_rises_sings_and_sinks_back () {
		Vector3 start = At("Pirate Boy").position;
		Program.Tap("Pirate Boy");
		Program.Wait(0.3f);
		Assert.Equal(start.y + 2, At("Pirate Boy").position.y, 3);
		Assert.Equal(new[] { "sound AudioSing" }, Heard());
		Program.Wait(2.6f);
		Assert.Equal(start.y, At("Pirate Boy").position.y, 3);
		// At 2.9 s only y is checked to three decimals; the extra 0.1 s lets the whole position
		// match exactly.
		Program.Wait(0.1f);
		Assert.Equal(start, At("Pirate Boy").position);
	}

	[Fact]
	public void The_parrot_waves_and_squawks () {
		Program.Tap("Parrot");
		Assert.Equal("Wave", Clip("Parrot/Body"));
		Program.Wait(2.3f);
		Assert.Equal("Idle", Clip("Parrot/Body"));
		Assert.Equal(new[] { "sound AudioParrot" }, Heard());
	}

	[Fact]
	public void The_telescope_boy_alternates_his_two_sounds () {
		// The sequence 1, 2, 1 checks that the sound alternates and then wraps back to the first.
		foreach (int sound in new[] { 1, 2, 1 }) {
			Program.Tap("Telescope Boy");
			Program.Wait(3.6f);
			Assert.Equal(new[] { "sound AudioTelescope" + sound }, Heard());
		}
	}

	[Fact]
	public void The_front_swimmer_slides_and_the_fifth_slide_brings_the_first_back () {
		Program.Tap("Swimmers");
		Program.Wait(0.4f);
		Assert.Equal("Swimmer_1_2", Get<tk2dSprite>("Swimmers/Swimmer 1/Body").spriteName);
		Program.Wait(1);
		Assert.Equal(new[] { "sound AudioDown", "sound AudioSplash" }, Heard());
		Assert.True(Get<ParticlePlayground.PlaygroundParticlesC>("Swimmers/Splash").emit);
		Program.Wait(1.1f);
		Assert.False(Get<ParticlePlayground.PlaygroundParticlesC>("Swimmers/Splash").emit);
		Assert.Equal(1, Alpha("Swimmers/Swimmer 2/Body"));
		// After the first slide, the next swimmer is expected fully visible and drawn at sorting
		// order -1.
		Assert.Equal(-1, Get<tk2dSprite>("Swimmers/Swimmer 2/Body").SortingOrder);
		// Four more slides at 2.6 s each make five in all; the fifth should return swimmer 1 to
		// its starting sprite, alpha, order and x.
		for (int slide = 2; slide <= 5; slide++) {
			Program.Tap("Swimmers");
			Program.Wait(2.6f);
		}
		tk2dSprite first = Get<tk2dSprite>("Swimmers/Swimmer 1/Body");
		Assert.Equal(("Swimmer_1_1", 1f, -1, 0f), (first.spriteName, first.color.a, first.SortingOrder, At("Swimmers/Swimmer 1").localPosition.x));
		// The four later slides together must print eight lines, because Heard was last drained
		// after the first slide's sounds.
		Assert.Equal(8, Heard().Length);
	}
}
