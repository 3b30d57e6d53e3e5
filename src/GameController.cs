using UnityEngine;
using Kinect = Windows.Kinect;

public enum DepthViewMode
{
	SeparateSourceReaders,
	MultiSourceReader
}

/// <summary>
/// Order of states the GameController switches between; PlayerController and text objects key on
/// these values.
/// </summary>
public enum GameStates
{
	MainMenu,
	GamePlay,
	GameOver
}

/// <summary>
/// Holds the run's shared state, shows the objects of the current state, and starts runs from the
/// main menu and Game Over with Submit or, with Kinect, a player detected for three seconds.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameStates gameState;			// Current state
	public static bool changeState;				// Set when the state's objects must be shown
	public static bool gameReady;				// Spawners and Kinect steering run
	public static bool kinectActive;			// Kinect sensor available
	public static float gameSpeed;				// Speed of the world
	public static float maxPlayerDepth;			// Depth beyond which a Kinect player is detected
	public static float kinectTimer;			// Seconds the Kinect player has been detected
	public static float gameReadyTimer;			// Seconds of play before gameReady with Kinect
	public static float playerFuel;				// Fuel left, 0 to 100
	public static float playerOxygen;			// Oxygen left, 0 to 100
	public static float gameScore;				// Score of the run
	public static float gameHighScore;			// Saved score of all runs
	public static int gameObjectCount;			// Objects destroyed in the run
	public static int gameMineralCount;			// Minerals gathered in the run
	public static int gameMaxObjects;			// Saved objects of all runs
	public static int gameMaxMinerals;			// Saved minerals of all runs

	public float speed;							// Speed of the world
	public float playerDepth;					// Depth beyond which a Kinect player is detected
	public GameObject[] mainMenuObjects;		// Shown on the main menu
	public GameObject[] gamePlayObjects;		// Shown in play
	public GameObject[] gameOverObjects;		// Shown on Game Over
	public GameObject playerExplosion;			// Explosion when a run ends

	// Initialization
	void Start ()
	{
		gameSpeed = speed;
		maxPlayerDepth = playerDepth;
		gameState = GameStates.MainMenu;
		changeState = true;
	}

	// Frame update
	void Update ()
	{
		// Show the objects of the new state and hide the others
		if (changeState)
		{
			changeState = false;
			if (gameState == GameStates.GameOver)
			{
				Instantiate(playerExplosion, new Vector3(0, 100, 0), new Quaternion(0, 0, 0, 1));
			}
			Show(mainMenuObjects, gameState == GameStates.MainMenu);
			Show(gamePlayObjects, gameState == GameStates.GamePlay);
			Show(gameOverObjects, gameState == GameStates.GameOver);
		}

		// Kinect players get five seconds to read how to play
		if (gameState == GameStates.GamePlay)
		{
			gameReadyTimer += Time.deltaTime;
			gameReady = !kinectActive || gameReadyTimer >= 5;
			return;
		}
		gameReady = false;

		// A new run starts after three seconds of a detected player, or with Submit
		if (kinectActive)
		{
			if (BodySourceView.jointObj[(int)Kinect.JointType.WristRight].position.z > maxPlayerDepth)
			{
				kinectTimer += Time.deltaTime;
			}
			else
			{
				kinectTimer = 0;
			}
			if (kinectTimer >= 3)
			{
				NewRun();
			}
		}
		else if (Input.GetButton("Submit"))
		{
			NewRun();
		}
	}

	// A new run: full fuel and oxygen, nothing counted yet
	void NewRun ()
	{
		playerFuel = 100;
		playerOxygen = 100;
		gameScore = 0;
		gameObjectCount = 0;
		gameMineralCount = 0;
		kinectTimer = 0;
		gameReadyTimer = 0;
		gameState = GameStates.GamePlay;
		changeState = true;
	}

	// Shows or hides one state's objects
	void Show (GameObject[] objects, bool show)
	{
		foreach (GameObject o in objects)
		{
			o.SetActive(show);
		}
	}
}
