using System;
using System.IO;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine anew, acts through the host as a child does and hears what the game
/// prints.
/// </summary>
public abstract class Play : IDisposable {
	readonly StringWriter printed = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play () {
		Engine.Reset();
		Console.SetOut(printed);
	}

	public virtual void Dispose () {
		Console.SetOut(console);
		IAP.paidProductId = null;
		IAP.catalogue.Clear();
	}

	/// <summary>
	/// Loads the level and runs its first frame, where its scripts start; what that printed is
	/// passed over.
	/// </summary>
	protected void Load (string level) {
		Program.Load(level);
		Engine.Frame();
		Heard();
	}

	/// <summary>
	/// The lines printed since the last call.
	/// </summary>
	protected string[] Heard () {
		string[] lines = printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		printed.GetStringBuilder().Clear();
		return lines;
	}

	protected static T Get<T> (string path) where T : class { return Program.Find(path).GetComponent<T>(); }
	protected static Transform At (string path) { return Program.Find(path).transform; }
	protected static float Alpha (string path) { return Get<tk2dSprite>(path).color.a; }
	protected static string Clip (string path) { return Get<tk2dSpriteAnimator>(path).clip; }

	/// <summary>
	/// The z angle between -180 and 180.
	/// </summary>
	protected static float Angle (string path) {
		float z = At(path).localEulerAngles.z;
		return z > 180 ? z - 360 : z;
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		Vector3 d = expected - actual;
		Assert.True(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z) < 1e-3f, "expected " + expected + ", was " + actual);
	}

	/// <summary>
	/// Reads the open gate's question and taps its sum's digits.
	/// </summary>
	protected static void AnswerGate (int change = 0) {
		Match sum = Regex.Match(Get<ParentalGate>("Parental Control").questionLabel.text, @"(\d+) \+ (\d+)");
		int answer = int.Parse(sum.Groups[1].Value) + int.Parse(sum.Groups[2].Value) + change;
		foreach (char digit in answer.ToString()) Program.Tap("Parental Control/" + digit);
	}
}
