using UnityEngine;

public class Explosion : MonoBehaviour 
{
	public float speedDiff;			// Speed differential from gameSpeed
	public float destroySeconds;	// Time to destroy explosion

	private Rigidbody rigid;		// Rigidbody of explosion

	// Initialization
	void Start () 
	{
		rigid = GetComponent<Rigidbody>();
	 	Destroy(this.gameObject, destroySeconds); 
	}
	
	// Consistent framerate
	void FixedUpdate ()
	{
		// Moves backward along its own forward axis, so the spawn rotation sets the drift
		// direction.
		rigid.velocity = transform.forward * -(speedDiff + GameController.gameSpeed);
	}
}
