/*
 * Each frame copies only the player's x onto this object and leaves its own y and z unchanged.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour 
{
	public GameObject player;
	private Transform tr;

	// Initialization
	void Start () 
	{
		tr = GetComponent<Transform>();
	}
	
	// Frame update
	void Update () 
	{
		Vector3 playerPos = player.transform.position;
		tr.position = new Vector3(playerPos.x, tr.position.y, tr.position.z);
	}
}
