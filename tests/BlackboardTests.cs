/*
 * Loads the Blackboard scene before each test and checks its chalks and sponge. A tapped chalk
 * sets the brush colour, shows only its own shadow, plays its sound and hops, and a later drag
 * paints in that colour. The sponge clears the painted cells within about 0.3 seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BlackboardTests : Play {
	public BlackboardTests () {
		Load("Blackboard");
	}

	/// <summary>
	/// Painted cells are those with alpha above zero, so an untouched board gives an empty array.
	/// </summary>
	static Color[] Painted () { return Get<CPKPicture>("Blackboard").cells.Where(cell => cell.a > 0).ToArray(); }

	[Theory]
	[InlineData("Blue", 5, 196, 235)]
	[InlineData("Green", 44, 221, 53)]
	[InlineData("Pink", 221, 59, 136)]
	[InlineData("White", 255, 255, 255)]
	[InlineData("Yellow", 226, 178, 54)]
	public void A_chalk_jumps_shows_its_shadow_and_paints_in_its_colour (string chalk, int r, int g, int b) {
		// The three-argument Color has alpha 1; for Blue, 5/255 ≈ 0.0196, 196/255 ≈ 0.769 and
		// 235/255 ≈ 0.922.
		Color colour = new Color(r / 255f, g / 255f, b / 255f);
		Vector3 start = At("Colors/" + chalk).position;
		Program.Tap("Colors/" + chalk);
		Assert.Equal(colour, Get<CPKPicture>("Blackboard").brushColor);
		foreach (string other in new[] { "Blue", "Green", "Pink", "White", "Yellow" }) {
			Assert.Equal(other == chalk, At("Colors").Find(other + " Shadow").gameObject.activeSelf);
		}
		Assert.Equal(new[] { "sound AudioChalk" }, Heard());
		Program.Wait(0.1f);
		Assert.True(At("Colors/" + chalk).position.y > start.y);
		Program.Wait(0.4f);
		Near(start, At("Colors/" + chalk).position);
		Program.Drag("Blackboard", 5, 3);
		Assert.NotEmpty(Painted());
		Assert.All(Painted(), cell => Assert.Equal(colour, cell));
	}

	[Fact]
	public void The_sponge_wipes_the_board_clean () {
		Program.Tap("Colors/Pink");
		Program.Drag("Blackboard", 5, 3);
		Heard();
		Program.Tap("Sponge");
		Assert.Equal(new[] { "sound AudioSponge" }, Heard());
		Assert.NotEmpty(Painted());
		Program.Wait(0.3f);
		Assert.Empty(Painted());
	}
}
