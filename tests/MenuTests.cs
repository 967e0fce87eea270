/*
 * Sets screen size, density and the Android maker before loading the Menu, then checks the frame
 * rate, the chosen art size, launch-only objects and locks. Further tests cover menu buttons under
 * locks, the bought state, touch areas with a bad method name and swipe detection. Dispose puts
 * the screen and maker back because they are static and shared across tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	public override void Dispose () {
		Screen.width = 1024;
		Screen.height = 768;
		Screen.dpi = 132;
		new AndroidJavaClass("android.os.Build").SetStatic("MANUFACTURER", "Stand-in");
		base.Dispose();
	}

	[Theory]
	[InlineData(1024, 768, 132, "Stand-in", "2x")]
	[InlineData(480, 320, 163, "Stand-in", "1x")]
	[InlineData(960, 640, 326, "Stand-in", "2x")]
	[InlineData(2048, 1536, 264, "Stand-in", "4x")]
	[InlineData(2048, 1536, 264, "Amazon", "2x")]
	public void The_menu_starts_at_30_frames_with_the_art_for_the_screen_and_drops_the_launch_objects (int width, int height, float dpi, string maker, string platform) {
		Screen.width = width;
		Screen.height = height;
		Screen.dpi = dpi;
		new AndroidJavaClass("android.os.Build").SetStatic("MANUFACTURER", maker);
		// Clearing both values first shows that loading the menu is what sets them.
		Application.targetFrameRate = 0;
		tk2dSystem.CurrentPlatform = null;
		Load("Menu");
		Engine.Frame();
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(platform, tk2dSystem.CurrentPlatform);
		Assert.Null(GameObject.Find("#Destroy on Launch"));
		// On an Amazon device the locks are gone, and a 2048×1536 screen at 264 dpi gets 2x art
		// instead of 4x.
		Assert.Equal(maker == "Amazon", GameObject.Find("#Locks") == null);
	}

	[Theory]
	[InlineData("Blackboard", true)]
	[InlineData("Castle", true)]
	[InlineData("FerrisWheel", false)]
	public void A_menu_button_opens_its_level_unless_a_lock_covers_it (string level, bool opens) {
		Load("Menu");
		Program.Tap(level);
		Engine.Frame();
		Assert.Equal(opens, Heard().Contains("level " + level));
		Assert.Equal(opens ? null : "Slide Down", Get<Animator>("Parental Control").trigger);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void The_locks_go_once_the_game_is_bought (bool bought) {
		if (bought) IAPStorage.SetPurchased(true);
		Load("Menu");
		Engine.Frame();
		Assert.Equal(bought, GameObject.Find("#Locks") == null);
		Assert.Equal(bought, GameObject.Find("Unlock") == null);
	}

	[Fact]
	public void A_tap_with_no_or_an_unknown_method_warns_and_opens_nothing () {
		Load("Menu");
		Get<TouchArea>("Blackboard").MethodName = "";
		Get<TouchArea>("Castle").MethodName = "Nope";
		Program.Tap("Blackboard");
		Program.Tap("Castle");
		Engine.Frame();
		// An empty method name and an unknown one each give their own warning, in tap order.
		Assert.Equal(new[] { "warning You need to provide method name for touch event!", "warning Menu has no method 'Nope'!" }, Heard());
	}

	[Fact]
	public void A_long_sideways_drag_is_a_swipe_and_a_short_one_is_none () {
		Load("Menu");
		Program.Drag("Castle", -12, 2);
		Assert.Equal(Swipe.Left, SwipeManager.swipeDirection);
		Engine.Frame();
		// The direction holds only until the next frame, which resets it to None.
		Assert.Equal(Swipe.None, SwipeManager.swipeDirection);
		Program.Drag("Castle", 12, 4);
		Assert.Equal(Swipe.Right, SwipeManager.swipeDirection);
		Program.Drag("Castle", -4, 3);
		// A 4-unit sideways drag is too short to count as a swipe, while 12 counts.
		Assert.Equal(Swipe.None, SwipeManager.swipeDirection);
	}
}
