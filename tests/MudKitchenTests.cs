/*
 * Loads the MudKitchen scene before each test and taps its grounds, plants, cup, bottles, pot,
 * kitchen things and weight. The tests read scales, sprite alphas, angles, particle emission,
 * audio state and heard sounds. A ground must go in before a plant: the Ground helper taps one and
 * waits the 2 seconds its growth takes, and a plant without ground only shakes. Most tests check a
 * motion part-way and then that everything ends where it began.
 */
using System.Linq;
using ParticlePlayground;
using UnityEngine;
using Xunit;

public class MudKitchenTests : Play {
	/// <summary>
	/// none keeps z at 1 while x and y are zero, the hidden scale; one is full size.
	/// </summary>
	static readonly Vector3 none = new Vector3(0, 0, 1), one = new Vector3(1, 1, 1);
	/// <summary>
	/// Builds the six piece paths under the pot, for example "Pot/Cherries/Flowers/Flowers 3".
	/// </summary>
	static string[] Pieces (string plant) { return Enumerable.Range(1, 6).Select(i => "Pot/Cherries/" + plant + "/" + plant + " " + i).ToArray(); }
	static float[] Alphas (string plant) { return Pieces(plant).Select(p => Alpha(p + "/Sprite")).ToArray(); }

	public MudKitchenTests () {
		Load("MudKitchen");
	}

	static void Ground (string ground) {
		Program.Tap("Ground " + ground);
		Program.Wait(2);
	}

	[Fact]
	public void A_ground_grows_in_the_pot_and_the_next_replaces_it () {
		Vector3 head = At("Ground Rock/Head").position;
		Program.Tap("Ground Rock");
		Program.Wait(0.3f);
		Assert.NotEqual(head, At("Ground Rock/Head").position);
		Program.Wait(1.7f);
		Assert.Equal(new[] { "sound audioGround" }, Heard());
		Near(one, At("Pot/Ground/Rock").localScale);
		// nextGround reads 1 after the first ground and 0 after the second.
		Assert.Equal(1, Get<Cups>("Cups").nextGround);
		Near(head, At("Ground Rock/Head").position);
		Assert.Equal(0, Angle("Ground Rock/Head/Sprite"), 3);
		Program.Tap("Ground Mud");
		Program.Wait(0.3f);
		// 0.3 seconds into the second ground, both the old ground and the new one are at the
		// hidden scale.
		Near(none, At("Pot/Ground/Rock").localScale);
		Near(none, At("Pot/Ground/Mud").localScale);
		Program.Wait(0.5f);
		Near(one, At("Pot/Ground/Mud").localScale);
		Assert.Equal(0, Get<Cups>("Cups").nextGround);
	}

	[Fact]
	public void A_plant_pops_its_children_and_drops_six_pieces_into_the_pot () {
		Ground("Rock");
		Heard();
		Vector3[] from = Pieces("Flowers").Select(p => At(p).position).ToArray();
		string[] children = Enumerable.Range(1, 4).Select(i => "Plant Flowers/Children/Child " + i).ToArray();
		Program.Tap("Plant Flowers");
		Program.Wait(0.5f);
		Assert.Contains(children, c => At(c).localScale.x == 0);
		Program.Wait(1.5f);
		Assert.Equal(new[] { "sound audioPlant", "sound audioPlant" }, Heard());
		Assert.All(children, c => Near(one, At(c).localScale));
		Assert.All(Alphas("Flowers"), a => Assert.Equal(1, a));
		// Each of the six pieces ends three units below where it started.
		for (int i = 0; i < 6; i++) Near(from[i] + new Vector3(0, -3), At(Pieces("Flowers")[i]).position);
	}

	[Fact]
	public void A_plant_needs_ground_shows_once_and_goes_with_a_new_ground () {
		Program.Tap("Plant Leaves");
		Program.Wait(2);
		// Without ground a plant still plays audioPlant, then audioShake, and stays invisible.
		Assert.Equal(new[] { "sound audioPlant", "sound audioShake" }, Heard());
		Assert.All(Alphas("Leaves"), a => Assert.Equal(0, a));
		Ground("Sand");
		Program.Tap("Plant Leaves");
		Program.Wait(2);
		Heard();
		Program.Tap("Plant Leaves");
		Program.Wait(1);
		// Tapped again once shown, the plant plays a single audioPlant.
		Assert.Equal(new[] { "sound audioPlant" }, Heard());
		Assert.All(Alphas("Leaves"), a => Assert.Equal(1, a));
		Ground("Mud");
		Assert.All(Alphas("Leaves"), a => Assert.Equal(0, a));
		// A new ground hides the plant and sets nextCherry to -1.
		Assert.Equal(-1, Get<Cups>("Cups").nextCherry);
	}

	[Fact]
	public void The_cup_fills_with_the_chosen_ground_and_plant_and_empties () {
		Program.Tap("Cup");
		Program.Wait(1);
		Assert.Equal(new[] { "sound audioShake" }, Heard());
		// Tapping the empty cup only shakes and fills nothing.
		Assert.Equal(0, At("Cup/Ground/Rock").localScale.y);
		Ground("Rock");
		Program.Tap("Plant Flowers");
		Program.Wait(2);
		Heard();
		Program.Tap("Cup");
		Program.Wait(1);
		Assert.Equal(new[] { "sound audioCreate" }, Heard());
		Assert.Equal(1, At("Cup/Ground/Rock").localScale.y);
		Assert.Equal(1, Alpha("Cup/Cherries/Flowers/Flower Pink"));
		Program.Tap("Cup");
		Program.Wait(1);
		// The next tap on a filled cup empties it.
		Assert.Equal(new[] { "sound audioDestroy" }, Heard());
		Assert.Equal(0, At("Cup/Ground/Rock").localScale.y);
		Assert.Equal(0, Alpha("Cup/Cherries/Flowers/Flower Pink"));
	}

	static string[] bottles = { "Bottles/Mud", "Bottles/Rock", "Bottles/Sand" };

	[Fact]
	public void The_bottles_shake_and_end_upright () {
		Program.Tap("Bottles");
		Program.Wait(0.1f);
		// NotEqual with precision 1 needs each bottle's angle, rounded to one decimal, to differ
		// from zero.
		Assert.All(bottles, b => Assert.NotEqual(0, Angle(b), 1));
		Program.Wait(1);
		Assert.Equal(new[] { "sound audioShake" }, Heard());
		Assert.All(bottles, b => Assert.Equal(0, Angle(b), 3));
	}

	[Fact]
	public void The_pot_shakes_the_bottles_only_before_any_ground () {
		Program.Tap("Pot");
		Program.Wait(1);
		Assert.Equal(new[] { "sound audioShake" }, Heard());
		Ground("Rock");
		Heard();
		Program.Tap("Pot");
		Program.Wait(1);
		Assert.Empty(Heard());
	}

	[Theory]
	[InlineData("audioMug", "Mug", "Mug/Head", "Mug/Head/Sprite")]
	[InlineData("audioGlass", "Glass", "Glass/Body")]
	[InlineData("audioPlate", "Plate", "Plate/Body")]
	[InlineData("audioTool", "Kitchen Tool")]
	public void A_kitchen_thing_shakes_and_ends_where_it_began (string sound, params string[] parts) {
		// parts[0] is the object tapped; the remaining paths are children that may move or turn
		// instead.
		Vector3[] at = parts.Select(p => At(p).position).ToArray();
		float[] angles = parts.Select(Angle).ToArray();
		Program.Tap(parts[0]);
		Program.Wait(0.2f);
		// Passes if any part has moved or turned 0.2 seconds in.
		Assert.Contains(Enumerable.Range(0, parts.Length), i => At(parts[i]).position != at[i] || Angle(parts[i]) != angles[i]);
		Program.Wait(0.8f);
		Assert.Equal(new[] { "sound " + sound }, Heard());
		for (int i = 0; i < parts.Length; i++) {
			Near(at[i], At(parts[i]).position);
			Assert.Equal(angles[i], Angle(parts[i]), 3);
		}
	}

	[Theory]
	[InlineData("Left", 1)]
	[InlineData("Right", -1)]
	public void The_weight_tips_to_the_tapped_side_and_back (string side, int sign) {
		Program.Tap("Weight/Arms/" + side);
		Program.Wait(0.2f);
		// Tapping Left tilts the arms to +15 and both bowls to -15; Right mirrors the signs,
		// checked to one decimal.
		Assert.Equal(15 * sign, Angle("Weight/Arms"), 1);
		Assert.Equal(-15 * sign, Angle("Weight/Arms/Left/Bowl"), 1);
		Assert.Equal(-15 * sign, Angle("Weight/Arms/Right/Bowl"), 1);
		Program.Wait(0.5f);
		Assert.Equal(new[] { "sound audio" + side }, Heard());
		Assert.Equal(0, Angle("Weight/Arms"), 3);
	}

	[Fact]
	public void The_drop_bottle_pours_with_its_sound_a_second_later_until_tapped_again () {
		AudioSource sound = Get<AudioSource>("Drop Bottle");
		Program.Tap("Drop Bottle");
		Assert.True(Get<PlaygroundParticlesC>("Drop Bottle/Drop").emit);
		Program.Wait(0.9f);
		// 0.9 seconds after the first tap the lever is at -90 but the pour sound has not started;
		// by 1.1 seconds it plays.
		Assert.Equal(-90, Angle("Drop Bottle/Lever"), 3);
		Assert.False(sound.isPlaying);
		Program.Wait(0.2f);
		Assert.True(sound.isPlaying);
		Program.Tap("Drop Bottle");
		Assert.False(Get<PlaygroundParticlesC>("Drop Bottle/Drop").emit);
		// After the second tap the lever returns to 0 within 0.9 seconds, while the sound keeps
		// playing a little longer.
		Program.Wait(0.9f);
		Assert.Equal(0, Angle("Drop Bottle/Lever"), 3);
		Assert.True(sound.isPlaying);
		Program.Wait(0.2f);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void The_fume_bottle_fumes_for_a_second () {
		Program.Tap("Fume Bottle");
		Assert.Equal(new[] { "sound audioBottle" }, Heard());
		Assert.True(Get<PlaygroundParticlesC>("Fume Bottle/Fume").emit);
		Program.Wait(1);
		// One second after the tap the fume emission is off.
		Assert.False(Get<PlaygroundParticlesC>("Fume Bottle/Fume").emit);
	}
}
