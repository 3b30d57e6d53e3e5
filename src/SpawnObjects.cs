using UnityEngine;

/// <summary>
/// Same interval spawner as SpawnMountains, with its own prefab list and timing.
/// </summary>
public class SpawnObjects : MonoBehaviour {
	
	public GameObject[] danger;				// Spawning crates variable
	public float spawnWidth;				// Spreserved from 3D tutorial
	public float fireRate;					// Spreserved from 3D tutorial
	
	private float seconds;					// Spreserved from 3D tutorial

	void Update()
	{		
		Spawn(fireRate);
	}

	void Spawn(float rate)
	{
		// Spawn something at a fixed interval
		seconds += Time.deltaTime;
		if (seconds > rate)
		{		
			float randX = Random.Range(-spawnWidth, spawnWidth);
			Vector3 spawner = new Vector3(randX, transform.position.y, transform.position.z);
	
			// Instantiate asteroid/enemy
			int dangerRand = Random.Range(0, danger.Length);
			Instantiate(danger[dangerRand], spawner, transform.rotation);

			seconds = 0;
		}
	}
}
