using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the title image only on the main menu and Game Over screens.
/// </summary>
public class TitleImage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   	if (GameController.gameState == GameStates.MainMenu || GameController.gameState == GameStates.GameOver)
		{
			GetComponent<Image>().enabled = true;
		}
		else
		{
			GetComponent<Image>().enabled = false;
		}
	}
}
