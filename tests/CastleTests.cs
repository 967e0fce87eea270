/*
 * Taps each child in the Castle scene and checks its round trip: away from its start after 2
 * seconds and back on it after 6. It also checks four bounce sounds, the child's own shout count,
 * the castle's Impact trigger and the arm angle back to zero at two decimals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CastleTests : Play {
	[Theory]
	[InlineData("Child 1", "audioShout1", 3, "Arm - Right")]
	[InlineData("Child 2", "audioShout2", 1, "All/Arm")]
	[InlineData("Child 3", "audioShout2", 1, "All/Arm")]
	public void A_child_hops_to_the_castle_bounces_three_times_and_hops_back (string child, string shout, int shouts, string arm) {
		Load("Castle");
		Vector3 start = At(child).position;
		Program.Tap(child);
		Program.Wait(2);
		Assert.NotEqual(start, At(child).position);
		Program.Wait(4);
		Assert.Equal(start, At(child).position);
		string[] heard = Heard();
		Assert.Equal(4, heard.Count(line => line == "sound audioBounce"));
		Assert.Equal(shouts, heard.Count(line => line == "sound " + shout));
		Assert.Equal("Impact", Get<Animator>("Castle").trigger);
		Assert.Equal(0, Angle(child + "/" + arm), 2);
	}
}
