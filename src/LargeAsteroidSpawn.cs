using UnityEngine;

public class LargeAsteroidSpawn : MonoBehaviour 
{
	public GameObject player;					// Reference for player
	public GameObject[] asteroid;				// Largest asteroid objects
	public float maxSpawnTime;					// Ticks until next spawn
	public float maxSpawnWidth;					// Width of spawning
	public float maxSpawnHeight;				// Height of spawning
	public int spawnGameWave;					// Wave tick to start asteroid spawn

	private Transform tr;						// Transform of asteroid
	private int randObject;						// Random asteroid to spawn
	private float elapsedTime;					// Ticks since last spawn
	private float spawnTime;					// Ticks allowed to pass until spawn
	
	// Initialization
	void Start () 
	{
		tr = GetComponent<Transform>();
		
		// The first spawn comes after a random delay from 0 to maxSpawnTime.
		spawnTime = Random.Range(0.0f, maxSpawnTime);
		// The int range excludes asteroid.Length; the array needs at least one prefab.
		randObject = Random.Range(0, asteroid.Length);
	}
	
	// Frame update
	void Update () 
	{
		// The timer only advances while gameReady is true, so a pause keeps the elapsed time.
		if (GameController.gameReady == true) {
			elapsedTime += Time.deltaTime;
		
			if (elapsedTime > spawnTime) {
				Vector3 playerPos = player.transform.position;	
				// x is centred on the player, y on the spawner, and z is the spawner's own.
				float spawnX = Random.Range(-maxSpawnWidth, maxSpawnWidth) + playerPos.x;
				float spawnY = Random.Range(-maxSpawnHeight, maxSpawnHeight) + tr.position.y;
				Instantiate(asteroid[randObject], new Vector3(spawnX, spawnY, tr.position.z), tr.rotation);
				// A new prefab and delay are chosen after every spawn.
				randObject = Random.Range(0, asteroid.Length);
				spawnTime = Random.Range(0.0f, maxSpawnTime);
				elapsedTime = 0;
			}
		}
	}
}
