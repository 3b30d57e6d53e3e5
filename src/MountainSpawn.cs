using UnityEngine;

public class MountainSpawn : MonoBehaviour 
{
	public GameObject player;					// Reference for player
	public GameObject[] asteroid;				// Largest fog objects
	public float maxSpawnTime;					// Ticks until next spawn
	public float maxSpawnWidth;					// Width of spawning
	public float maxSpawnHeight;				// Height of spawning
	public int spawnGameWave;					// Wave tick to start fog spawn

	private Transform tr;						// Transform of fog
	private int randObject;						// Random fog to spawn
	private float elapsedTime;					// Ticks since last spawn
	private float spawnTime;					// Ticks allowed to pass until spawn
	
	// Initialization
	void Start () 
	{
		tr = GetComponent<Transform>();
		
		// The first spawn comes after a random delay from 0 to maxSpawnTime.
		spawnTime = Random.Range(0.0f, maxSpawnTime);
		randObject = Random.Range(0, asteroid.Length);
	}
	
	// Frame update
	void Update () 
	{
		// The timer only advances while gameReady is true.
		if (GameController.gameReady == true) {
			elapsedTime += Time.deltaTime;
		
			if (elapsedTime > spawnTime) {
				Vector3 playerPos = player.transform.position;	
				float spawnX = Random.Range(-maxSpawnWidth, maxSpawnWidth) + playerPos.x;
				// Spawned at y 0; MountainMover then places it at y -5.
				float spawnY = 0;
				Instantiate(asteroid[randObject], new Vector3(spawnX, spawnY, tr.position.z), tr.rotation);
				// A new prefab and delay are chosen after every spawn.
				randObject = Random.Range(0, asteroid.Length);
				spawnTime = Random.Range(0.0f, maxSpawnTime);
				elapsedTime = 0;
			}
		}
	}
}
