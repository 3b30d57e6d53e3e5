/*
 * Runs the game headless from standard input and prints what its screen would show. The scene is
 * built once and printed before any input. Each line may start with a frame count, followed by
 * `Name=value` words that set axes, buttons or Kinect joint positions. The line's frames then run,
 * and a new text snapshot is printed. A word that can't be read prints an error instead, and no
 * frames run for that line.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Kinect = Windows.Kinect;

/// <summary>
/// Does the engine's part: builds the scene, then for each line `N Name=value ...` read from
/// standard input holds the inputs for N frames and prints the screen as text.
/// </summary>
public static class Program
{
	static readonly string[] inputs = { "Horizontal", "Vertical", "Fire1", "Fire2", "Submit" };	// Axes and buttons

	public static void Main (string[] args)
	{
		// Invariant culture makes `float.TryParse` read "0.5" with a dot, and makes the printout
		// use dots whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Without `--kinect` the sensor reports not connected, `AcquireLatestFrame` returns null,
		// and placed joints never reach the scene.
		Kinect.KinectSensor.connected = args.Contains("--kinect");
		Scene.Build();
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string error = Run(line);
			if (error != null)
				Console.WriteLine(error);
			else
				Print();
		}
	}

	// Holds the line's inputs for its frames; a name it doesn't know runs no frame
	static string Run (string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		// A failed `TryParse` leaves frames at 0, so it is set back to 1. "Fire1=1" runs one
		// frame, while "30 Horizontal=-1" runs thirty. A count of 0 or less runs none.
		if (words.Length > 0 && int.TryParse(words[0], out frames))
			words = words[1..];
		else
			frames = 1;
		// Held inputs last only for this line's frames. Joints written to `KinectSensor.person`
		// are never cleared, so they stay placed until a later line moves them.
		Input.held.Clear();
		foreach (string word in words)
		{
			string[] pair = word.Split('=');
			// Values are split on commas, and any part that doesn't parse becomes NaN so the
			// checks below reject it. "HandLeft=-0.3,1,2" gives three floats, and a word with no
			// '=' gives none.
			float[] v = pair.Length == 2 ? pair[1].Split(',').Select(s => float.TryParse(s, out float f) ? f : float.NaN).ToArray() : new float[0];
			// Axis and button names take exactly one value and joint names take three. Joints
			// written by earlier words stay set even when a later word fails.
			if (inputs.Contains(pair[0]) && v.Length == 1 && !float.IsNaN(v[0]))
				Input.held[pair[0]] = v[0];
			else if (Enum.TryParse(pair[0], out Kinect.JointType joint) && v.Length == 3 && !v.Any(float.IsNaN))
				Kinect.KinectSensor.person[joint] = new Kinect.CameraSpacePoint { X = v[0], Y = v[1], Z = v[2] };
			else
				return "unknown input: " + word;
		}
		for (int i = 0; i < frames; i++)
			Engine.Frame();
		return null;
	}

	// The screen as text
	static void Print ()
	{
		Console.WriteLine("state: " + GameController.gameState);
		// Only active objects with non-empty text are listed. Newlines become " / " so each text
		// stays on one output line.
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
			Console.WriteLine(t.gameObject.name + ": " + t.text.Replace("\n", " / "));
		Console.WriteLine("gauges: fuel " + Fill(Scene.fuelGauge) + ", oxygen " + Fill(Scene.oxygenGauge));
		Console.WriteLine("title image: " + (Scene.title.GetComponent<Image>().enabled ? "shown" : "hidden"));
		Console.WriteLine("player: " + Pose(Scene.player.transform) + "; camera: " + Pose(Scene.cam.transform));
		Color sky = Scene.cam.GetComponent<Camera>().backgroundColor;
		Console.WriteLine($"sky: {sky.r:F3}, {sky.g:F3}, {sky.b:F3}; kinect test: {Scene.kinectTest.transform.position}");
		// `FindObjectsOfType` skips inactive objects, so the prefabs are not counted; explosions
		// add up both explosion types.
		Console.WriteLine($"asteroids {Count<LargeAsteroid>()}, mountains {Count<MountainMover>()}, pickups {Count<BonusItem>()}, " +
			$"bullets {Count<Bullet>()}, explosions {Count<Explosion>() + Count<PlayerExplosion>()}");
		// A blank line separates one snapshot from the next.
		Console.WriteLine();
	}

	/// <summary>
	/// An inactive gauge prints "-"; otherwise its y scale is printed with two decimals.
	/// </summary>
	static string Fill (GameObject gauge) => gauge.activeSelf ? gauge.transform.localScale.y.ToString("F2") : "-";
	static string Pose (Transform t) => t.position + " rotation " + t.eulerAngles;
	static int Count<T> () => UnityEngine.Object.FindObjectsOfType<T>().Length;
}
