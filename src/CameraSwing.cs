/*
 * Keeps the camera at a fixed offset from the player each frame and matches the player's rotation.
 */
using UnityEngine;

public class CameraSwing : MonoBehaviour 
{
	public GameObject player;
	public float distance;
	public float height;
	
	private Transform tr;

	// Initialization
	void Start () 
	{
		tr = GetComponent<Transform>();
		// Overwrites the inspector value of height with the camera's starting y.
		height = tr.position.y;
	}
	
	// Frame update
	void Update () 
	{
		Vector3 pos = player.transform.position;
		tr.position = new Vector3(pos.x, pos.y + height, pos.z + distance);
		tr.rotation = player.transform.rotation;
	}
}
