/*
 * Scales a UI bar vertically by playerOxygen. InverseLerp clamps, so oxygen 150 still gives a full
 * scale of 1 and a negative value gives 0.
 */
using UnityEngine;

public class OxygenGauge : MonoBehaviour 
{
	private RectTransform tr;
	private float scale;

	// Initialization
	void Start ()
	{
		tr = GetComponent<RectTransform>();
	}

	// Frame update, updates the gauge
	void Update ()
	{
		float oxygen = GameController.playerOxygen;
		float newScale = Mathf.Lerp(0.0f, 1.0f, Mathf.InverseLerp(0.0f, 100.0f, oxygen));
		tr.localScale = new Vector3(1, newScale, 1);
	}
}
