using UnityEngine;

public class MountainMover : MonoBehaviour 
{
	public float maxSize = 5.0f;					// Max scale of fog
	
	private GameObject player;						// Reference for player
	private Transform tr;							// Transform of asteroid
	private Rigidbody rigid;						// Rigidbody of asteroid
	private float elapsedTime;						// Ticks since spawned
	private float expTime;							// Ticks until explosion
	private float size;								// Random scale of current fog
	private float sizeLength;						// Average z scale

	// Initialization
	void Start () 
	{
		tr = GetComponent<Transform>();
		rigid = GetComponent<Rigidbody>();
		
		// Uniform scale from 1 to maxSize.
		size = Random.Range(1.0f, maxSize);
		tr.localScale = new Vector3(size, size, size);
		Vector3 rot = tr.eulerAngles;
		// The int range gives whole degrees from -360 to 359.
		rot.y = Random.Range(-360, 360);
		tr.eulerAngles = rot;
		Renderer rend = GetComponent<Renderer>();
		// Read after scaling, so larger terrain lingers longer before removal.
		sizeLength = rend.bounds.size.z * 4;
	}
	
	// Frame update
	void Update ()
	{
		Vector3 pos = rigid.position;
		// Checked against world z minus sizeLength, not the player's z as asteroids use.
		if (pos.z < -sizeLength)
			Destroy(this.gameObject);
		// Height is forced to -5 every frame, overriding any y drift from physics.
		tr.position = new Vector3(tr.position.x, -5, tr.position.z);
		if (GameController.gameState != GameStates.GamePlay)
			Destroy(this.gameObject);
	}
	
	// Consisten framerate
	void FixedUpdate ()
	{
		float gameSpeed = GameController.gameSpeed;
		// Moves at full gameSpeed, the same as pickups.
		rigid.velocity = new Vector3(0, 0, -(gameSpeed));
	}
	
	// Destruction handling
	void OnTriggerEnter (Collider collisions)
	{
		if (collisions.gameObject.name == "Player")
			Destroy(this.gameObject);
	}
}
