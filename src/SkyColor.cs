/*
 * Tints the camera background and the fog each frame by the Player object's height, using one HSB
 * colour in which only the brightness varies.
 */
using UnityEngine;

public class SkyColor : MonoBehaviour {
	
	private Transform player;
	private HSBColor col;

	public float hue;
	public float saturation;
	public float brightness;
	public float alpha;
	public float playerMaxHeight;
	
	void Start()
	{
		col.h = hue;
		col.s = saturation;
		col.b = brightness;
		col.a = alpha;
		
		GameObject playerGO = GameObject.Find("Player");
		player = playerGO.GetComponent<Transform>();
	}

	void Update()
	{
		float playerHeight = player.position.y;
		
		// Darken the sky as the player climbs
		col.h = Mathf.Lerp(0.877f, 0.877f, Mathf.InverseLerp(playerMaxHeight, 0, playerHeight));
		col.s = Mathf.Lerp(0f, 0f, Mathf.InverseLerp(playerMaxHeight, 0, playerHeight));
		// InverseLerp runs from playerMaxHeight down to 0 and clamps. With playerMaxHeight 9000, a
		// height of 4500 gives brightness 0.194, a height of 0 or below gives 0.388, and 9000 or
		// above gives black.
		col.b = Mathf.Lerp(0f, 0.388f, Mathf.InverseLerp(playerMaxHeight, 0, playerHeight));
		
		// HSB is used since interpolation is easier between one value
		Camera cam = GetComponent<Camera>();
		cam.backgroundColor = col.ToColor();
		RenderSettings.fogColor = col.ToColor();
	}
}
