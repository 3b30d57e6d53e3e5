using UnityEngine;
using UnityEngine.UI;

public class GaugeText : MonoBehaviour 
{
	Text txt;				// Text of the gauge
	
	// Resets when scene ends
	void OnDisable ()
	{
		// Clears the label so an old value is not shown when re-enabled.
		txt.text = string.Empty;
	}
	
	// Initialization
	void OnEnable () 
	{
		txt = GetComponent<Text>();
	}
	
	void Start () 
	{
	
	}
	
	// Sets text value to current resource value
	void Update () 
	{
		// The object's name picks the resource; any other name leaves the text as it is. The int
		// cast truncates, so 99.7 shows 99.
		if (gameObject.name == "Text_Fuel") {
			float pFuel = GameController.playerFuel;
			txt.text = "FUEL " + (int)pFuel;
		} else if (gameObject.name == "Text_Oxygen") {
			float pOxygen = GameController.playerOxygen;
			txt.text = "OXYGEN " + (int)pOxygen;
		}
	}
}
