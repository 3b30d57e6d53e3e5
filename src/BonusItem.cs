/*
 * A pickup that slides toward negative z at the game speed while spinning, and removes itself
 * after destroySeconds or once play leaves GamePlay. Touching the object named Player grants a
 * reward by tag, plays the clip and hides the pickup.
 */
using UnityEngine;

public class BonusItem : MonoBehaviour 
{
	public float destroySeconds;
	public AudioClip player;
	public float volume;
	
	private Transform tr;
	private Rigidbody rigid;
	private AudioSource audioSrc;
	private Renderer rend;
	private Collider col;
	
	private float yRot;
	private float yRotRand;
	
	// Initialization
	void Start ()
	{
		tr = GetComponent<Transform>();
		rigid = GetComponent<Rigidbody>();
		audioSrc = GetComponent<AudioSource>();
		rend = GetComponent<Renderer>();
		col = GetComponent<Collider>();
	 	Destroy(this.gameObject, destroySeconds); 
	 	// The int overload gives a whole yaw from -360 to 359, and FixedUpdate then adds one
	 	// degree per physics step.
	 	yRotRand = Random.Range(-360, 360);
		tr.eulerAngles = new Vector3(0, yRotRand, 0);
	}
	
	// Consistent framerate
	void FixedUpdate ()
	{
		float gameSpeed = GameController.gameSpeed;
		rigid.velocity = new Vector3(0, 0, -gameSpeed);
		
		yRotRand++;
		tr.eulerAngles = new Vector3(0, yRotRand, 0);
	}
	
	// Frame update
	void Update ()
	{
		if (GameController.gameState != GameStates.GamePlay)
			Destroy(this.gameObject);
	}
	
	// Pickup power
	void Destruction ()
	{
		if (this.gameObject.tag == "FUEL") {
			GameController.playerFuel = 100;
			GameController.gameScore += 50;
		} else if (this.gameObject.tag == "OXYGEN") {
			GameController.playerOxygen = 100;
			GameController.gameScore += 25;
		} else if (this.gameObject.tag == "POINTS") {
			GameController.gameScore += 250;
		}
			
		audioSrc.clip = player;
		audioSrc.volume = volume;
		audioSrc.Play();
		// Hiding instead of destroying lets the clip finish. The disabled collider blocks a second
		// pickup, and the timed Destroy from Start still removes the object.
		rend.enabled = false;
		col.enabled = false;
	}
	
	// Pickup events
	void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.name == "Player")
			Destruction();
	}
}
