using UnityEngine;

public class Bullet : MonoBehaviour 
{
	public float speedDiff;				// Speed differential from gameSpeed
	public float destroySeconds;		// Duration of bullet
	public float lerpAmt;				// Lag on shooting
	
	private Rigidbody rigid;			// Rigidbody of bullet
	private Rigidbody player;			// Rigidbody of player	
	private Vector3 vect;				// Destination of bullet
	private Quaternion pRot;			// Rotation of player

	// Initialization
	void Start () 
	{
		rigid = GetComponent<Rigidbody>();
		
		// Needs a scene object named "Player" with a Rigidbody.
		GameObject o_Player = GameObject.Find("Player");
		player = o_Player.GetComponent<Rigidbody>();
		pRot = o_Player.transform.rotation;
	 	Destroy(this.gameObject, destroySeconds); 
	}
	
	// Frame update
	void Update () 
	{
		
	}
	
	// Framerate semi-consistent
	void FixedUpdate ()
	{
		float gameSpeed = GameController.gameSpeed + speedDiff;
		// Copies the player's velocity each step and adds gameSpeed plus speedDiff on z, so the
		// bullet stays lined up with the ship.
		rigid.velocity = new Vector3(player.velocity.x, player.velocity.y, gameSpeed + player.velocity.z);
	}
	
	void OnTriggerEnter (Collider col)
	{
	}
}
