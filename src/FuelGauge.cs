/*
 * Scales a UI bar vertically by playerFuel mapped from 0..100 to 0..1 and clamped, so fuel 40
 * gives a scale of 0.4.
 */
using UnityEngine;

public class FuelGauge : MonoBehaviour 
{
	private RectTransform tr;
	private float scale;

	// Initialization
	void Start ()
	{
		tr = GetComponent<RectTransform>();
	}

	// Updates the gauge
	void Update ()
	{
		float fuel = GameController.playerFuel;
		float newScale = Mathf.Lerp(0.0f, 1.0f, Mathf.InverseLerp(0.0f, 100.0f, fuel));
		tr.localScale = new Vector3(1, newScale, 1);
	}
}
