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
		// The starting y replaces the inspector height and becomes the offset above the player.
		height = tr.position.y;
	}
	
	// Frame update
	void Update () 
	{
		Vector3 rot = player.transform.position;
		tr.position = new Vector3(rot.x, rot.y + height, rot.z + distance);
		tr.rotation = player.transform.rotation;
	}
}
