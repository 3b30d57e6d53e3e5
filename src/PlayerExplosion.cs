/*
 * Holds the explosion at one point, destroying it after two seconds.
 */
using UnityEngine;

public class PlayerExplosion : MonoBehaviour {

	void Start ()
	{
		Destroy(gameObject, 2.0f);
	}

	void Update()
	{
		transform.position = new Vector3(0, 100, 0);
	}
}
