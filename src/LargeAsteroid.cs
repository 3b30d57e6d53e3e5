using UnityEngine;

public class LargeAsteroid : MonoBehaviour 
{
	public float maxExpTime = 2.0f;					// Max ticks until explosion
	public float maxSize = 5.0f;					// Max scale
	public float rotVel = 2.0f;						// Angular velocity
	public float score = 10.0f;						// Minerals gathered on explosion
	public GameObject explosionExt;					// Explosion particles
	public GameObject explosionCore;				// Core explosion particles
	
	private GameObject player;						// Player object
	private Transform tr;							// Transform of asteroid
	private Rigidbody rigid;						// Rigidbody of asteroid
	private float elapsedTime;						// Ticks since spawned
	private float expTime;							// Ticks until explosion
	private float size;								// Random scale of current asteroid
	private float sizeLength;						// Average z scale
	private int scoreMine;							// Random amount of minerals the asteroid has
	
	// Initialization
	void Start ()
	{
		tr = GetComponent<Transform>();
		rigid = GetComponent<Rigidbody>();
		
		player = GameObject.Find("Player");
		expTime = maxExpTime;
		// Uniform scale from half to full maxSize, 2.5 to 5 with the default.
		size = Random.Range((maxSize/2), maxSize);
		tr.localScale = new Vector3(size, size, size);
		Renderer rend = GetComponent<Renderer>();
		// Bounds are read after scaling, so the despawn margin grows with size: four times the z
		// extent.
		sizeLength = rend.bounds.size.z * 4;
		rigid.angularVelocity = (Random.insideUnitSphere) * rotVel;
		// The int range excludes the max, giving 10 to 499 minerals.
		scoreMine = Random.Range(10, 500);
	}
	
	// Frame update
	void Update ()
	{
		Vector3 pos = rigid.position;
		// Removed once more than sizeLength behind the player on z.
		if (pos.z < player.transform.position.z - sizeLength)
			Destroy(this.gameObject);
		if (GameController.gameState != GameStates.GamePlay)
			Destroy(this.gameObject);
	}
	
	// Consisten framerate
	void FixedUpdate ()
	{
		float gameSpeed = GameController.gameSpeed;
		// Approaches slower than terrain and pickups; gameSpeed 20 gives 16.
		rigid.velocity = new Vector3(0, 0, -(gameSpeed/1.25f));
	}
	
	// Destruction handling
	void Explode ()
	{
		// Score is a flat 100 whatever the size; only minerals vary per asteroid.
		GameController.gameScore += 100;
		GameController.gameObjectCount++;
		GameController.gameMineralCount += scoreMine;
		Instantiate(explosionExt, tr.position, tr.rotation);
		Instantiate(explosionCore, tr.position, tr.rotation);
		Destroy(this.gameObject);
	}
	
	// Determines when to explode
	void OnTriggerEnter (Collider collision)
	{
		GameObject o_Col = collision.gameObject;
		// Bullets and ramming both count as a kill and award score, count and minerals.
		if (o_Col.tag == "Bullet" || o_Col.name == "Player")
			Explode();
	}
}
