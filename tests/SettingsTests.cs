/*
 * Loads the settings level in each test and taps its buttons, checking the "url" line printed for
 * each link, the support mail, and what the Play button does. Each InlineData row of the link
 * theory runs as a separate test with its own engine.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : Play {
	[Theory]
	[InlineData("Apps/Android/AT", "https://play.google.com/store/apps/details?id=cz.evretec.animaltrain")]
	[InlineData("Apps/Android/ST", "https://play.google.com/store/apps/details?id=cz.evretec.safaritrain")]
	[InlineData("Apps/Android/TtT", "https://play.google.com/store/apps/details?id=cz.evretec.tonythetruck")]
	[InlineData("Apps/Android/Vroom", "https://play.google.com/store/apps/details?id=cz.evretec.vroom")]
	[InlineData("Facebook", "https://www.facebook.com/YOUR_PAGE")]
	[InlineData("Rate", "https://play.google.com/store/apps/details?id=cz.evretec.playground")]
	public void A_link_opens_its_page (string button, string url) {
		Load("Settings");
		Program.Tap(button);
		Assert.Equal(new[] { "url " + url }, Heard());
	}

	[Fact]
	public void The_hidden_iOS_links_open_the_store_when_the_app_is_missing () {
		Load("Settings");
		// Transform.Find is used because it also reaches inactive children, and the iOS group
		// starts hidden.
		GameObject ios = At("Apps").Find("iOS").gameObject;
		Assert.False(ios.activeSelf);
		ios.SetActive(true);
		Program.Tap("Apps/iOS/AT");
		Assert.Equal(new[] { "url https://ad.apps.fm/YOUR_AT_LINK_ID" }, Heard());
	}

	[Fact]
	public void The_support_mail_carries_the_device_details_with_spaces_as_percent_20 () {
		Load("Settings");
		Program.Tap("Support");
		// Assert.Single fails unless exactly one line was printed, and returns that line.
		string mail = Assert.Single(Heard());
		Assert.StartsWith("url mailto:app@studio.example?body=", mail);
		foreach (string part in new[] { "Device%3A%20", "System%20Version%3A%20", "Language%3A%20English", "Version%3A%20Playground%20(Unity)" })
			Assert.Contains(part, mail);
		// Spaces must be encoded as %20; a '+' anywhere in the line fails.
		Assert.DoesNotContain("+", mail);
	}

	[Fact]
	public void Play_asks_for_the_game_level () {
		Load("Settings");
		Program.Tap("Play");
		// The Game level is not in the build, so the tap must print an error and leave Settings
		// loaded.
		Assert.Contains("error Level 'Game' is not in the build", Heard());
		Assert.Equal("Settings", Application.loadedLevelName);
	}
}
