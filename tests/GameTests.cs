/*
 * Tests the game's rules by driving the scene frame by frame and checking the shared game state,
 * the player's transform, the on-screen texts and object counts. Each test first rebuilds the
 * scene, which also resets time and reseeds chance, so the frame counts below repeat exactly. A
 * frame lasts 0.02 s, so 50 frames make one second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Kinect = Windows.Kinect;

// One class, so the tests run one after another: the scripts share static state
public class GameTests
{
	/// <summary>
	/// Read fresh on each use, because every test's `Scene.Build` makes a new player.
	/// </summary>
	static Transform player => Scene.player.transform;
	static PlayerController controller => Scene.player.GetComponent<PlayerController>();

	public GameTests ()
	{
		// The sensor and the placed person are static and would otherwise carry over from the
		// Kinect test.
		Kinect.KinectSensor.connected = false;
		Kinect.KinectSensor.person.Clear();
		Scene.Build();
		// One frame runs `OnEnable` and `Start` on everything before a test begins.
		Frames(1);
	}

	// Runs n frames holding the inputs, each at 1 unless given
	static void Frames (int n, params string[] held)
	{
		Input.held.Clear();
		foreach (string h in held)
			Input.held[h.TrimStart('-')] = h.StartsWith("-") ? -1 : 1;
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	static void StartRun () => Frames(2, "Submit");
	static int Count<T> () => Object.FindObjectsOfType<T>().Length;
	/// <summary>
	/// `GameObject.Find` matches only active objects, so this throws while the text's screen is
	/// hidden.
	/// </summary>
	static string Shown (string name) => GameObject.Find(name).GetComponent<Text>().text;

	[Fact]
	public void SubmitStartsRunFromMenu ()
	{
		Frames(50);
		Assert.Equal(GameStates.MainMenu, GameController.gameState);
		Assert.True(Scene.title.GetComponent<Image>().enabled);
		StartRun();
		Assert.Equal(GameStates.GamePlay, GameController.gameState);
		Assert.True(GameController.gameReady);
		Assert.False(Scene.title.GetComponent<Image>().enabled);
		Assert.Equal(100, GameController.playerOxygen);
		Assert.StartsWith("SCORE 0", Shown("GamePlay_Text_Score_Time1"));
	}

	[Fact]
	public void KeyboardFlightStaysWithinBounds ()
	{
		StartRun();
		Frames(100, "Horizontal", "Vertical");
		// 100 frames (2 s) to the right should reach the scene's `boundsWidth` of 40 and stop
		// there, with a roll of 340°, i.e. -20°. Flying left mirrors this to 20°.
		Assert.InRange(player.position.x, 38, 42);
		Assert.InRange(player.position.y, 200, 220);
		Assert.Equal(340, player.eulerAngles.z, 1);
		Frames(100, "-Horizontal");
		Assert.InRange(player.position.x, -42, -38);
		Assert.Equal(20, player.eulerAngles.z, 1);
	}

	[Fact]
	public void FuelDrainsAndEmptyEndsRun ()
	{
		StartRun();
		Frames(250, "Vertical");
		// 250 climbing frames are 5 s, which should leave 95 fuel.
		Assert.Equal(95, GameController.playerFuel, 0);
		// The loop is capped at 5000 frames so the test ends even if the run never does.
		for (int i = 0; i < 5000 && GameController.gameState == GameStates.GamePlay; i++)
			Frames(1);
		Assert.Equal(GameStates.GameOver, GameController.gameState);
		Assert.True(GameController.playerFuel <= 0);
	}

	[Fact]
	public void OxygenDrainsOnlyFrom3000Up ()
	{
		StartRun();
		Frames(1480, "Vertical");
		Assert.Equal(100, GameController.playerOxygen);
		Frames(100, "Vertical");
		Assert.InRange(player.position.y, 3100, 3200);
		// Worked example: at y = 3150 oxygen should be 100 - 150/100 = 98.5.
		Assert.Equal(100 - (player.position.y - 3000) / 100, GameController.playerOxygen, 1);
	}

	[Fact]
	public void GunsFireOnlyInFiringZone ()
	{
		StartRun();
		Frames(50, "Fire1");
		Assert.Equal(0, Count<Bullet>());
		Frames(1790, "Vertical");
		Frames(1, "Fire1");
		// Firing was ignored near the ground. After 1790 climbing frames a single Fire1 frame
		// gives one bullet straight ahead at x 0.
		Assert.Equal(new[] { 0f }, Object.FindObjectsOfType<Bullet>().Select(b => b.transform.position.x));
		Frames(1);
		Frames(1, "Fire2");
		// Fire2 adds two bullets, one beyond x -1 and one beyond x 1, for three in all.
		Assert.Equal(3, Count<Bullet>());
		Assert.Contains(Object.FindObjectsOfType<Bullet>(), b => b.transform.position.x < -1);
		Assert.Contains(Object.FindObjectsOfType<Bullet>(), b => b.transform.position.x > 1);
	}

	// Runs until an asteroid is destroyed and checks what it gave
	static void Destroys (params string[] held)
	{
		float score = GameController.gameScore;
		int objects = GameController.gameObjectCount, minerals = GameController.gameMineralCount;
		Explosion[] explosions = Object.FindObjectsOfType<Explosion>();
		for (int i = 0; i < 3000 && GameController.gameObjectCount == objects; i++)
			Frames(1, held);
		Assert.Equal(objects + 1, GameController.gameObjectCount);
		Assert.Equal(score + 100, GameController.gameScore);
		Assert.InRange(GameController.gameMineralCount - minerals, 10, 499);
		// Each destroyed asteroid should add two new `Explosion` components, matching the scene's
		// core and outer explosion prefabs.
		Assert.Equal(2, Object.FindObjectsOfType<Explosion>().Except(explosions).Count());
	}

	[Fact]
	public void AsteroidRammedOrShotGivesScoreObjectAndMinerals ()
	{
		StartRun();
		Frames(1990, "Vertical");
		Destroys();
		// The first asteroid was destroyed with no bullets in flight, so it was rammed.
		Assert.Equal(0, Count<Bullet>());
		Destroys("Fire1");
		Assert.NotEqual(0, Count<Bullet>());
	}

	[Fact]
	public void EachPickupHasItsEffect ()
	{
		StartRun();
		float[] gains = new float[0];
		for (int i = 0; i < 1000 && gains.Distinct().Count() < 3; i++)
		{
			// Oxygen is set to 50 every frame so an oxygen pickup shows up as a refill to 100.
			GameController.playerOxygen = 50;
			float score = GameController.gameScore;
			Frames(1);
			if (GameController.gameScore == score)
				continue;
			float gain = GameController.gameScore - score;
			gains = gains.Append(gain).ToArray();
			Assert.Contains(gain, new[] { 50f, 25f, 250f });
			// A 50-point pickup also fills fuel, a 25-point one refills oxygen, and a 250-point
			// one changes neither.
			Assert.True(gain != 50 || GameController.playerFuel > 99.9f);
			Assert.Equal(gain == 25 ? 100 : 50, GameController.playerOxygen);
		}
		Assert.Equal(3, gains.Distinct().Count());
	}

	[Fact]
	public void MountainHitEndsRunShowsTotalsAndNewRunStartsClean ()
	{
		// The high score accumulates in `PlayerPrefs.txt` in the working folder, so the expected
		// total starts from what is already saved.
		float saved = PlayerPrefs.GetFloat("HighScore");
		StartRun();
		Frames(200);
		// Nine frames down bring the drone from 20 to 4, low enough to hit a mountain.
		Frames(9, "-Vertical");
		Assert.Equal(4, player.position.y, 1);
		for (int i = 0; i < 2000 && GameController.gameState == GameStates.GamePlay; i++)
			Frames(1);
		Assert.Equal(GameStates.GameOver, GameController.gameState);
		float score = GameController.gameScore;
		Assert.True(score > 0);
		// One extra frame lets the game-over texts show the totals.
		Frames(1);
		Assert.StartsWith("SCORE " + score, Shown("GameOver_Text_Score_Time1"));
		Assert.Equal("score " + (saved + score), Shown("GameOver_Text_Score_Time4"));
		Assert.Equal(saved + score, PlayerPrefs.GetFloat("HighScore"));
		Assert.Equal(1, Count<PlayerExplosion>());
		StartRun();
		Assert.Equal(GameStates.GamePlay, GameController.gameState);
		Assert.Equal(0, GameController.gameScore);
		Assert.Equal(20, player.position.y);
		Assert.InRange(GameController.playerFuel, 99.9f, 100);
	}

	[Fact]
	public void KinectCountsStartAndReadyThenHandsSteerAndSpawnersRun ()
	{
		Kinect.KinectSensor.connected = true;
		Kinect.KinectSensor.person[Kinect.JointType.WristRight] = new Kinect.CameraSpacePoint { Z = 2 };
		Kinect.KinectSensor.person[Kinect.JointType.HandLeft] = new Kinect.CameraSpacePoint { X = -0.3f, Y = 1, Z = 2 };
		Kinect.KinectSensor.person[Kinect.JointType.HandRight] = new Kinect.CameraSpacePoint { X = 0.3f, Y = 1, Z = 2 };
		// Two seconds with a tracked person should show the two-second start countdown. 55 more
		// frames start the run.
		Frames(100);
		Assert.Equal("Starting in 2 seconds...", Shown("Text_PressStart"));
		Frames(55);
		Assert.Equal(GameStates.GamePlay, GameController.gameState);
		Frames(200);
		Assert.EndsWith("Ready in 1...", Shown("Text_ReadyPlay"));
		Assert.False(GameController.gameReady);
		Assert.Equal(0, Count<LargeAsteroid>());
		Frames(100);
		Assert.True(GameController.gameReady);
		Assert.NotEqual(0, Count<LargeAsteroid>());
		// x and y follow the left hand at (-0.3, 1) m times the `BodySourceView` scale of 10.
		Assert.Equal(new Vector3(-3, 10, 200).ToString(), Scene.kinectTest.transform.position.ToString());
		// Raising the right hand and bringing the right wrist nearer steers the drone left and
		// down.
		Kinect.KinectSensor.person[Kinect.JointType.HandRight] = new Kinect.CameraSpacePoint { X = 0.3f, Y = 1.3f, Z = 2 };
		Kinect.KinectSensor.person[Kinect.JointType.WristRight] = new Kinect.CameraSpacePoint { Z = 1.9f };
		Frames(10);
		Assert.True(player.position.x < -5);
		Assert.True(player.position.y < 19);
		// With invertYAxis the kept input holds while the wrist is too near
		controller.invertYAxis = true;
		Frames(1);
		Kinect.KinectSensor.person[Kinect.JointType.WristRight] = new Kinect.CameraSpacePoint { Z = 1.2f };
		float y = player.position.y;
		Frames(10);
		Assert.True(player.position.y > y + 3);
	}

	[Fact]
	public void SkyDarkensWithHeight ()
	{
		StartRun();
		Frames(2000, "Vertical");
		Color sky = Scene.cam.GetComponent<Camera>().backgroundColor;
		// Sky blue should fall linearly with height, with `playerMaxHeight` 9500 as zero. The sky
		// stays grey (r equals b) and the fog matches it.
		Assert.Equal(0.388f * (1 - player.position.y / 9500), sky.b, 3);
		Assert.Equal(sky.r, sky.b);
		Assert.Equal(sky.b, RenderSettings.fogColor.b);
	}

	[Theory]
	[InlineData(-1, true)]
	[InlineData(9499, false)]
	[InlineData(9500, true)]
	public void LeavingSearchZoneEndsRun (float height, bool ends)
	{
		StartRun();
		// Heights below 0 (tried at -1) or from 9500 up end the run; 9499 does not.
		player.position = new Vector3(0, height, 0);
		Frames(1);
		Assert.Equal(ends, GameController.gameState == GameStates.GameOver);
	}

	[Fact]
	public void VerticalInputIsInvertedOrIgnoredWithoutFuel ()
	{
		StartRun();
		controller.invertYAxis = true;
		Frames(6, "Vertical");
		// With `invertYAxis`, holding up for 6 frames takes the drone down from 20 to 10.
		Assert.Equal(10, player.position.y, 1);
		Frames(1);
		controller.invertYAxis = false;
		GameController.playerFuel = 0;
		Frames(2, "Vertical", "Submit");
		Assert.Equal(7.9f, player.position.y, 2);
	}

	[Fact]
	public void StationaryOnlyTurnsAndSpaceDriftKeepsMoving ()
	{
		StartRun();
		controller.stationary = true;
		Frames(10, "Horizontal", "Vertical");
		Frames(1);
		Assert.Equal(new Vector3(0, 20, 0).ToString(), player.position.ToString());
		// While `stationary` is set, the input only turns the drone: pitch 340° and yaw 20°, with
		// its position unchanged.
		Assert.Equal(new Vector3(340, 20, 0).ToString(), player.eulerAngles.ToString());
		controller.stationary = false;
		controller.spaceDrift = true;
		Frames(10, "Horizontal");
		Frames(1);
		float x = player.position.x;
		Frames(10);
		// With `spaceDrift` the drone keeps its sideways speed after release. 10 frames × 0.02 s ×
		// 20 units a second = 4 units.
		Assert.Equal(x + 10 * 0.02f * 20, player.position.x, 2);
	}
}
