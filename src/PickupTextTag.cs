using UnityEngine;

public class PickupTextTag : MonoBehaviour 
{
	private GameObject player;						// Reference to player
	private Transform tr;							// Transform of tag
	private Vector3 rot;							// Player rotation

	// Initialization
	void Start ()
	{
		tr = GetComponent<Transform>();
		player = GameObject.Find("Player");
	}

	// Frame update, Tag always faces player
	void Update ()
	{
		Vector3 playerPos = player.transform.position;
		// Turns the tag's z axis toward the player every frame; needs an object named "Player".
		tr.LookAt(playerPos);
	}
}
