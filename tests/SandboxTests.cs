/*
 * Exercises the sandbox level: dragging forms into the play area and tapping them, the ball and
 * toy that bounce in on their own, the ground tiling, the theatre and the peeking boy. It also
 * calls two helpers, a List Move extension and TheGameBehaviour.FadeTo, directly. Bounce sounds
 * keep arriving in the background, so Sounds filters them out when a test needs an exact list.
 * Pixel turns world units into the screen coordinates that raw Engine input takes.
 */
using System.Collections.Generic;
using System.Linq;
using ParticlePlayground;
using UnityEngine;
using Xunit;

public class SandboxTests : Play {
	public SandboxTests () {
		Load("Sandbox");
	}

	/// <summary>
	/// Drains Heard just as it does, but drops the bounce lines, so a test that uses Sounds loses
	/// those lines as well.
	/// </summary>
	string[] Sounds () { return Heard().Where(line => line != "sound audioBounce").ToArray(); }
	/// <summary>
	/// 38.4 pixels per unit around the point (512, 384); for example, world (-11, 4) becomes (89.6,
	/// 537.6).
	/// </summary>
	static Vector2 Pixel (float x, float y) { return new Vector2(512 + 38.4f * x, 384 + 38.4f * y); }

	[Fact]
	public void A_form_dragged_in_and_tapped_leaves_a_copy_that_changes_and_goes () {
		Program.Drag("Forms/Square", -3, -1);
		// Near sums the absolute differences of x, y and z and requires the total to be under
		// 0.001, so the small z offset matters.
		Near(new Vector3(-3, -1, -0.01f), At("Forms/Square").position);
		Assert.Null(GameObject.Find("/Square(Clone)"));
		// Drains what the drag printed so that Sounds after the tap sees only the tap.
		Heard();
		Program.Tap("Forms/Square");
		Assert.Equal(new[] { "sound audioCreate" }, Sounds());
		Program.Wait(0.6f);
		// The tapped form jumps back to (-11, 4), and the copy stays slightly in front of the drop
		// point.
		Near(new Vector3(-11, 4), At("Forms/Square").position);
		Near(new Vector3(-3, -0.99f, -0.0099f), At("Square(Clone)").position);
		// Each tap on the copy should advance its sprite, and the third tap should remove it,
		// giving three destroy sounds.
		foreach (string sprite in new[] { "Square-2", "Square-3", "Square-4" }) {
			Assert.Equal(sprite, Get<tk2dSprite>("Square(Clone)/Body").spriteName);
			Program.Tap("Square(Clone)");
		}
		Assert.Null(GameObject.Find("/Square(Clone)"));
		Assert.Equal(Enumerable.Repeat("sound audioDestroy", 3), Sounds());
	}

	[Fact]
	public void A_form_dims_outside_the_area_and_makes_no_copy_there () {
		// Raw press, move and release with a frame after each one let the test stop partway
		// through a drag and read the dimmed alpha while the form is outside the area.
		Engine.Press(Pixel(-11, 4));
		Engine.Frame();
		Engine.Move(Pixel(-11, -4));
		Engine.Frame();
		Assert.Equal(0.5f, Alpha("Forms/Square/Body"));
		Engine.Release();
		Engine.Frame();
		Assert.Equal(1, Alpha("Forms/Square/Body"));
		Program.Tap("Forms/Square");
		Program.Wait(0.6f);
		// Dropped outside the area, the form stays where it was released and makes no copy.
		Near(new Vector3(-11, -4, -0.04f), At("Forms/Square").position);
		Assert.Null(GameObject.Find("/Square(Clone)"));
	}

	[Fact]
	public void The_ball_and_toy_bounce_in_and_the_trampoline_kicks_the_ball_up () {
		Program.Wait(1.2f);
		Assert.Equal(new[] { "sound audioBounce" }, Heard());
		Program.Wait(0.3f);
		Assert.Equal(new[] { "sound audioBounce" }, Heard());
		while (At("Ball").position.y > -6) Engine.Frame();
		Engine.Frame();
		Assert.True(Get<Rigidbody2D>("Ball").velocity.y > 0);
		Program.Wait(2.3f);
		Assert.Equal(Enumerable.Repeat("sound audioBounce", 4), Heard());
	}

	[Fact]
	public void Only_a_ball_below_5_is_kicked () {
		Rigidbody2D ball = Get<Rigidbody2D>("Ball");
		// With no gravity and no velocity, the ball stays wherever it is put, so any movement can
		// only come from a kick.
		ball.gravityScale = 0;
		ball.velocity = new Vector2(0, 0);
		ball.transform.position = new Vector3(5, 0);
		Program.Wait(2);
		Assert.True(At("Toy").position.y < -8);
		Assert.Equal(new Vector2(0, 0), ball.velocity);
		ball.transform.position = new Vector3(5, 6);
		// Calling Kick directly with the ball at y 6 must leave it still.
		Get<Ball>("Ball").Kick();
		Engine.Frame();
		Assert.Equal(new Vector2(0, 0), ball.velocity);
	}

	[Fact]
	public void The_ground_row_is_tiled_by_the_sprite_width () {
		Transform[] tiles = At("Ground Row").Cast<Transform>().ToArray();
		// The first child keeps the name Tile, and nine clones named _Tile(Clone) follow in child
		// order.
		Assert.Equal(new[] { "Tile" }.Concat(Enumerable.Repeat("_Tile(Clone)", 9)), tiles.Select(t => t.name));
		// The ten tiles sit 3 units apart starting at x -13, so the last is at x 14.
		for (int i = 0; i < 10; i++) Near(new Vector3(-13 + 3 * i, -9.5f), tiles[i].position);
	}

	[Fact]
	public void The_theatre_shows_the_princess_the_wizard_and_the_clown_in_turn () {
		// Each pair gives the character and the total seconds its show lasts; the loop waits 1
		// second, checks, then waits the rest.
		foreach ((string who, float show) in new[] { ("Princess", 4.1f), ("Wizard", 5.5f), ("Claun", 5.5f) }) {
			Program.Tap("Theatre");
			Program.Wait(1);
			Assert.True(Program.Find("Theatre/" + who).activeSelf);
			Assert.Equal("Open", Clip("Theatre/Curtains/Curtain - Left"));
			if (who == "Princess") Assert.Equal("Bow", Clip("Theatre/Princess/Body"));
			if (who == "Wizard") Assert.True(Get<PlaygroundParticlesC>("Theatre/Wizard/Arm - Right/Magic").emit);
			Program.Wait(show - 1);
			Assert.False(Program.Find("Theatre/" + who).activeSelf);
			Assert.Equal("Idle", Clip("Theatre/Curtains/Curtain - Right"));
		}
		Assert.Equal(new[] { "sound AudioPrincess", "sound AudioWizard", "sound AudioClaun" }, Sounds());
		Assert.Equal(0, Angle("Theatre/Claun/Balls/Blue"));
	}

	[Fact]
	public void The_peeking_boy_rises_and_hides_again () {
		float y = At("Peek/Body").position.y;
		Program.Tap("Peek");
		Program.Wait(0.3f);
		Assert.Equal(y + 2, At("Peek/Body").position.y, 3);
		Assert.Equal(new[] { "sound AudioPeek" }, Sounds());
		Program.Wait(3.2f);
		Assert.Equal(y, At("Peek/Body").position.y, 3);
	}

	[Fact]
	public void Move_counts_the_new_index_after_the_removal () {
		var list = new List<int> { 0, 1, 2, 3, 4 };
		// Removing index 1 leaves {0,2,3,4}, and inserting at 3 gives {0,2,3,1,4}, so the target
		// index counts positions after the removal.
		list.Move(1, 3);
		Assert.Equal(new[] { 0, 2, 3, 1, 4 }, list);
	}

	[Fact]
	public void FadeTo_eases_a_sprite_to_its_alpha () {
		GameObject body = Program.Find("Forms/Square/Body");
		body.AddComponent<TheGameBehaviour>().FadeTo(body, 0.5f, 1, 0.25f);
		Program.Wait(0.2f);
		Assert.InRange(Alpha("Forms/Square/Body"), 0.3f, 0.9f);
		Program.Wait(0.3f);
		// By 0.5 s the fade must have landed exactly on 0.25.
		Assert.Equal(0.25f, Alpha("Forms/Square/Body"));
	}
}
