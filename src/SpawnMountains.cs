using UnityEngine;

/// <summary>
/// Spawns a random prefab from danger at a random x within plus or minus spawnWidth every time more
/// than fireRate seconds pass.
/// </summary>
public class SpawnMountains : MonoBehaviour {
	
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
