/*
 * Fills a UI Text according to the name of its GameObject. The main menu and Game Over lines are
 * set once in OnEnable, because GameController activates each state's objects when the state
 * changes. The score, player detection, start countdown and how-to-play lines are refreshed every
 * frame from GameController's static state.
 */
using UnityEngine;
using UnityEngine.UI;
using Kinect = Windows.Kinect;

public class ScoreTextController : MonoBehaviour {

	private Text txt;
	
	/// <summary>
	/// Clears the text whenever the object is hidden; txt is already assigned here because OnEnable
	/// runs first.
	/// </summary>
	void OnDisable()
	{
		txt.text = string.Empty;
	}

	void OnEnable()
	{
		txt = GetComponent<Text>();
		if (gameObject.name == "MainMenu_Text_HighScore")
		{
			txt.text = "studio.example     @studio_dev     #playhorizon";
		}
		else if (gameObject.name == "GameOver_Text_Score_Time1")
		{
			// These are read when the Game Over objects are activated, after Destruction has
			// stored the finished run's totals.
			float finalScore = GameController.gameScore;
			float finalObjects = GameController.gameObjectCount;
			float finalMinerals = GameController.gameMineralCount;
			txt.text = "SCORE " + finalScore + "     MINE " + finalMinerals + "     OBJS " + finalObjects;
		}
		else if (gameObject.name == "GameOver_Text_Score_Time2")
		{
			int objects = GameController.gameObjectCount;
			txt.text = "Destroyed " + objects + " objects";
		}
		else if (gameObject.name == "GameOver_Text_Score_Time3")
		{
			int minerals = GameController.gameMineralCount;
			txt.text = "Collected " + minerals + " minerals";
		}
		else if (gameObject.name == "GameOver_Text_Score_Time4")
		{
			// gameHighScore is the saved sum of every run's score, not the best single score.
			float highScore = GameController.gameHighScore;
			txt.text = "score " + highScore;
		}
		else if (gameObject.name == "GameOver_Text_Score_Time5")
		{
			int totalObjects = GameController.gameMaxObjects;
			txt.text = totalObjects + " total objects";
		}
		else if (gameObject.name == "GameOver_Text_Score_Time6")
		{
			txt.text = "studio.example     @studio_dev     #playhorizon";
		}
	}

	// Use this for initialization
	void Start () 
	{
		if (gameObject.name == "MainMenu_Text_HighScore")
		{
			txt.text = "studio.example     @studio_dev     #playhorizon";
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Refreshed every frame during play, since the score and mineral count keep changing.
		if (gameObject.name == "GamePlay_Text_Score_Time1")
		{
			float finalScore = GameController.gameScore;
			float finalMinerals = GameController.gameMineralCount;
			txt.text = "SCORE " + finalScore + "      MINE " + finalMinerals;
		}
		
		if (gameObject.name == "Text_PlayerDetected")
		{
			if (GameController.gameState != GameStates.GamePlay)
			{
				if (GameController.kinectActive)
				{
					// Uses the same right-wrist depth test that GameController uses to start a
					// run.
					if (BodySourceView.jointObj[(int)Kinect.JointType.WristRight].position.z > GameController.maxPlayerDepth)
					{
						txt.text = "Player Detected";
					}
					else
					{
						txt.text = "Waiting for player...";
					}
				}
				else
				{
					txt.text = "Waiting for player...";
				}
			}
			else
			{
				txt.text = string.Empty;
			}
		}
		
		if (gameObject.name == "Text_PressStart")
		{
			if (GameController.kinectActive)
			{
				if (GameController.kinectTimer > 0)
				{
					// The countdown truncates the timer, so at 1.4 seconds it shows 3 - 1 = 2
					// seconds.
					txt.text = "Starting in " + (3 - (int)GameController.kinectTimer) + " seconds...";
				}
				else
				{
					txt.text = "Raise hand to play";
				}
			}
			else
			{
				txt.text = "Raise hand to play";	
			}
		}
		
		if (gameObject.name == "Text_PlayAgain")
		{
			if (GameController.kinectActive)
			{
				if (GameController.kinectTimer > 0)
				{
					txt.text = "Starting in " + (3 - (int)GameController.kinectTimer) + " seconds...";
				}
				else
				{
					txt.text = "Raise hand to play";
				}
			}
			else
			{
				txt.text = "Raise hand to play";	
			}
		}
		
		if (gameObject.name == "Text_ReadyPlay")
		{
			if (GameController.kinectActive)
			{
				if (!GameController.gameReady)
				{
					// Counts down GameController's five-second reading period: at a gameReadyTimer
					// of 0.5 it shows 5, and once gameReady turns true the text is cleared.
					txt.text = "How to play:\n\nUse two hands.\nTurn to tilt.\nPush forward to dive.\nPull back to lift.\n\nReady in " + (5 - (int)GameController.gameReadyTimer) + "...";
				}
				else
				{
					txt.text = string.Empty;
				}
			}
			else
			{
				txt.text = string.Empty;
			}
		}
	}
}
