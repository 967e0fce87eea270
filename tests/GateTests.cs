/*
 * Covers the parental gate, settings navigation and the store. The gate opens from a menu lock or
 * the settings button, and its question is read as text. The right sum opens the IAP level, while
 * a wrong sum, the cross or the overlay only slide the gate away. The German check drives a
 * separate host process with line commands.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

public class GateTests : Play {
	[Fact]
	public void A_lock_asks_a_sum_and_the_right_answer_opens_the_store () {
		Load("Menu");
		Program.Tap("#Locks/FerrisWheel");
		Animator gate = Get<Animator>("Parental Control");
		Assert.Equal("Slide Down", gate.trigger);
		// The question must read like "12 + 30 = ?"; that example sums to 42, inside the expected
		// 10 to 49.
		Match sum = Regex.Match(Get<tk2dTextMesh>("Parental Control/Question").text, @"^(\d+) \+ (\d+) = \?$");
		Assert.InRange(int.Parse(sum.Groups[1].Value) + int.Parse(sum.Groups[2].Value), 10, 49);
		Heard();
		AnswerGate();
		Engine.Frame();
		// Only the first two heard lines are compared, success analytics before the IAP level
		// load; any later lines are ignored.
		Assert.Equal(new[] { "analytics Parental-Success", "level IAP" }, Heard().Take(2));
		Assert.Equal("Slide Away", gate.trigger);
		Assert.Equal("Menu", PlayerPrefs.GetString("LastLevel"));
	}

	[Theory]
	[InlineData("wrong")]
	[InlineData("X")]
	[InlineData("Overlay")]
	public void A_wrong_answer_the_cross_or_the_overlay_slides_the_gate_away_and_opens_nothing (string way) {
		Load("Menu");
		Program.Tap("#Locks/FerrisWheel");
		Heard();
		// The wrong case passes 1 to AnswerGate; the others tap the named child of the gate.
		if (way == "wrong") AnswerGate(1);
		else Program.Tap("Parental Control/" + way);
		Engine.Frame();
		// Only the overlay logs an analytics line; a wrong answer or the cross logs nothing.
		Assert.Equal(way == "Overlay" ? new[] { "analytics Parental-CloseOnOverlay" } : new string[0], Heard());
		Assert.Equal("Slide Away", Get<Animator>("Parental Control").trigger);
	}

	[Fact]
	public void The_settings_button_sits_by_the_edge_and_opens_settings_behind_the_gate () {
		Load("Castle");
		// Precision 3 compares to three decimals: the button sits at -7.3 in a level and at -11.3
		// on the menu.
		Assert.Equal(-7.3f, At("Settings Button").localPosition.x, 3);
		Program.Tap("Settings Button");
		AnswerGate();
		Assert.Equal("Castle", PlayerPrefs.GetString("LastLevel"));
		Assert.Contains("level Settings", Heard());
		Load("Menu");
		Assert.Equal(-11.3f, At("Settings Button").localPosition.x, 3);
		Get<SettingsButton>("Settings Button").OpenSettings();
		Engine.Frame();
		Assert.Contains("level Settings", Heard());
	}

	[Fact]
	public void Back_returns_from_settings_to_the_last_level_and_from_elsewhere_to_the_menu () {
		PlayerPrefs.SetString("LastLevel", "Castle");
		Load("Settings");
		Assert.Equal(-11.3f, At("Back Button").localPosition.x, 3);
		Assert.Null(Program.Find("Settings Button"));
		Program.Tap("Back Button");
		Assert.Contains("level Castle", Heard());
		Program.Tap("Back Button");
		Assert.Contains("level Menu", Heard());
	}

	[Fact]
	public void The_store_shows_its_texts_in_english_and_the_price () {
		IAP.catalogue.Add(new IAPProduct { productId = "unlock_all", price = "0.99", currencyCode = "USD" });
		Load("IAP");
		Program.Wait(2);
		Assert.Equal("Restore now!", Get<TextMesh>("Restore").text);
		Assert.Equal("Unlock all", Get<TextMesh>("Store/Purchase UI/Buy/Text").text);
		Assert.Equal("Already purchased?", Get<TextMesh>("Restore/Label").text);
		Assert.Equal("0.99", Get<TextMesh>("Price").text);
		Assert.Equal("Hello", Translator.Instance.Translate("Hello"));
		Assert.Equal("Pay 0.99", Translator.Instance.Translate("Pay %price%", "%price%", "0.99"));
	}

	[Fact]
	public void The_store_speaks_german_on_a_german_device () {
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		// Setting LANG on the start info changes only the child's environment, not the test
		// runner's.
		start.Environment["LANG"] = "de_DE.UTF-8";
		using Process host = Process.Start(start);
		host.StandardInput.WriteLine("tap #Locks/FerrisWheel");
		host.StandardInput.WriteLine("show Parental Control/Question");
		Match sum;
		// Reads output lines until one holds the sum; if the host exits first, ReadLine returns
		// null and Regex.Match throws.
		do sum = Regex.Match(host.StandardOutput.ReadLine(), @"text (\d+) \+ (\d+)"); while (!sum.Success);
		// Each digit of the sum is its own tap, so a sum of 27 taps 2 then 7.
		foreach (char digit in (int.Parse(sum.Groups[1].Value) + int.Parse(sum.Groups[2].Value)).ToString()) host.StandardInput.WriteLine("tap Parental Control/" + digit);
		host.StandardInput.WriteLine("wait 1");
		host.StandardInput.WriteLine("show Restore");
		// Closing input marks the end of the commands; ReadToEnd then reads until the host closes
		// its output.
		host.StandardInput.Close();
		Assert.Contains("text Jetzt wiederherstellen!", host.StandardOutput.ReadToEnd());
		host.WaitForExit();
	}
}
