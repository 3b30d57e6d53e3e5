using UnityEngine;
using Kinect = Windows.Kinect;

/// <summary>
/// Drone controller: reads Kinect or keyboard input in Update, applies it to the rigidbody in
/// FixedUpdate, drains fuel and oxygen, fires, and ends the run.
/// </summary>
public class PlayerController : MonoBehaviour
{

	public bool stationary;					// Stationary or moving
	public bool invertYAxis;				// Default false
	public bool spaceDrift;					// Spreserved from 3D tutorial
	public float boundsWidth;				// Spreserved from 3D tutorial
	public float boundsHeight;				// Spreserved from 3D tutorial
	
	public float speed;						// Spreserved from 3D tutorial
	public float tilt;						// Spreserved from 3D tutorial
	
	public float bounce;					// Spreserved from 3D tutorial
	public float bounceSpeed;				// Spreserved from 3D tutorial
	
	public float angleMax = 45f;			// Max angle for steering
	public float aimDiff;					// Decrease fire angle as drone gets closer
	public float zDepthMin;					// Minimum value for depth turning
	public float zDepthMax;					// Maximum value for depth turning
	
	public bool shootingOn;					// Basic shooting mechanic
	public GameObject bullet;				// Bullet object for the drone
	public float fireX;						// Firing point sideways axis					
	public float fireY;						// Firing point vertical axis
	public float fireZ;						// Firing point depth axis
	public float fireRate;					// Spreserved from 3D tutorial
	public bool autoFire;					// On if auto fire, off if required firing
	public bool twoGuns;					// On if two guns, off if one gun
	
	public AudioClip audioExplosion;		// Play sound for explosion
	public AudioClip audioBullet;			// Play sound for bullets
	
	private Vector3 defaultPos;				// Return to stationary position
	private float inputHorizontal;			// Spreserved from 3D tutorial
	private float inputVertical;			// Spreserved from 3D tutorial
	private float seconds;					// Spreserved from 3D tutorial
	private float secondsShot;				// Spreserved from 3D tutorial
	public float volume = 0.1f;				// Spreserved from 3D tutorial
	private Vector3 fireDirection;			// Spreserved from 3D tutorial
	private float rotateAmount = 5.0f;		// Spreserved from 3D tutorial
	
	private Transform tr;					// Spreserved from 3D tutorial
	private Rigidbody rigid;				// Spreserved from 3D tutorial
	private AudioSource audioSrc;			// Spreserved from 3D tutorial
	private Renderer rend;					// Renderer control object
	private Collider col;					// Collider control object

	void Start ()
	{
		tr = GetComponent<Transform> ();
		rigid = GetComponent<Rigidbody> ();
		audioSrc = GetComponent<AudioSource> ();
		rend = GetComponent<Renderer> ();
		col = GetComponent<Collider> ();
		
		defaultPos = transform.position;
	}
	
	void Update()
	{
		// Outside GamePlay the drone is hidden, its collider is off and it is snapped back to the
		// start pose, so every new run begins from defaultPos with zero velocity.
		GameStates gameState = GameController.gameState;
		switch (gameState)
		{
		case GameStates.GamePlay:
			PlayerInput();
			Oxygen();
			Fuel();
			if (!rend.enabled)
			{
				rend.enabled = true;
			}
			if (!col.enabled)
			{
				col.enabled = true;
			}
			break;
		default:
			if (rend.enabled)
			{
				rend.enabled = false;
			}
			if (col.enabled)
			{
				col.enabled = false;
			}
			transform.position = defaultPos;
			transform.rotation = new Quaternion(0, 0, 0, 1);
			rigid.velocity = new Vector3(0, 0, 0);
			break;
		}
	}
	
	void FixedUpdate ()
	{
		Movement ();
	}

	/// <summary>
	/// Oxygen only drains at or above 3000 units of height, at one unit per second; reaching zero
	/// ends the run.
	/// </summary>
	void Oxygen()
	{
		// Zone of oxygen depletion
		if (tr.position.y >= 3000)
		{
			// Rate of oxygen depletion
			GameController.playerOxygen -= Time.deltaTime * 1;
		}
		
		// Destroy player when they lose oxygen
		if (GameController.playerOxygen <= 0)
		{
			Destruction();
		}
	}
	
	/// <summary>
	/// Fuel drains one unit per second everywhere; it is never pushed below zero by this method,
	/// and at zero the run ends.
	/// </summary>
	void Fuel()
	{
		// Deplete fuel while any is left
		if (GameController.playerFuel > 0)
		{
			// Rate of fuel depletion
			GameController.playerFuel -= Time.deltaTime * 1;
		}
		
		// Destroy player when they run out of fuel
		if (GameController.playerFuel <= 0)
		{
			Destruction();
		}
	}

	void PlayerInput ()
	{
		// With Kinect, input only updates while the right wrist is beyond maxPlayerDepth;
		// otherwise the last inputs are kept.
		if (GameController.kinectActive && GameController.gameReady)
		{
			if (BodySourceView.jointObj[(int)Kinect.JointType.WristRight].position.z > GameController.maxPlayerDepth)
			{
				Vector3 handR = BodySourceView.jointObj[(int)Kinect.JointType.HandRight].position;
				Vector3 handL = BodySourceView.jointObj[(int)Kinect.JointType.HandLeft].position;
				// The hand-to-hand angle maps -45..45 degrees onto 1..-1, e.g. a 0 degree line
				// gives 0 and 45 degrees gives -1; angles beyond the range clamp.
				float angle = Mathf.Atan2(handR.y - handL.y, handR.x - handL.x) * Mathf.Rad2Deg;
				inputHorizontal = Mathf.Lerp(1f, -1f, Mathf.InverseLerp(-45f, 45f, angle));
				if (GameController.playerFuel > 0)
				{
					float zDepthCurr = BodySourceView.jointObj[(int)Kinect.JointType.WristRight].position.z;
					// Wrist depth maps zDepthMax..zDepthMin onto 1..-1, so the midpoint of the
					// range gives no vertical input.
					inputVertical = Mathf.Lerp(1f, -1f, Mathf.InverseLerp(zDepthMax, zDepthMin, zDepthCurr));
				}
				else
				{
					// Return to default depth
					inputVertical = -1f * 0.5f;
				}
			}
		}
		else
		{
			inputHorizontal = Input.GetAxis ("Horizontal");
			if (GameController.playerFuel > 0)
			{
				inputVertical = Input.GetAxis ("Vertical");
			}
			else
			{
				// Return to default depth
				inputVertical = -1f * 0.05f;
			}
		}
		
		// Keep firing while inside the firing zone
		if (transform.position.y >= 3500f && transform.position.y <= 9000)
		{
			Fire (fireX, fireY, fireZ);
		}

		// If outside the bounds of the search zone, drone should die
		if (transform.position.y < 0 || transform.position.y >= 9500)
		{
			Destruction();
		}
	}
	
	void Movement ()
	{
		// If we are using an invert y-axis, the axis is flipped; the kept input itself stays as read
		Vector3 movement = new Vector3 (inputHorizontal, invertYAxis ? -inputVertical : inputVertical, 0.0f);
		if (stationary)
		{
			// Stationary mode only rotates the drone; input scaled by speed and tilt becomes pitch
			// and yaw angles in degrees.
			float xRotAmount = movement.y * speed * -tilt;
			float yRotAmount = movement.x * speed * -tilt;
			rigid.rotation = Quaternion.Euler (xRotAmount, -yRotAmount, 0.0f);
		}
		else
		{
			if (spaceDrift)
			{
				// Only moves the player if there is an input from the player.
				rigid.AddForce (movement * speed);
			}
			else
			{
				rigid.velocity = movement * speed;
			}
			// Clamping follows the velocity or force so the drone stays inside plus or minus
			// boundsWidth and boundsHeight.
			rigid.position = new Vector3 
				(Mathf.Clamp (rigid.position.x, -boundsWidth, boundsWidth), 
				 Mathf.Clamp (rigid.position.y, -boundsHeight, boundsHeight), 
				 rigid.position.z);
			
			float rotAmount = rigid.velocity.x * -tilt;
			rigid.rotation = Quaternion.Euler (0f, 0f, rotAmount);
		}
	}
	
	void Fire (float xDist, float yDist, float zDist)
	{
		if (GameController.kinectActive)
		{
			fireDirection = new Vector3(0, 0, 0);
		}
		else
		{
			fireDirection = new Vector3(0, 0, 0);
		}
		
		// Because of operator precedence this reads Fire2 || (autoFire && twoGuns); the same holds
		// for the single-gun branch.
		if (Input.GetButton("Fire2") || autoFire && twoGuns)			// Fire both guns
		{
			secondsShot += Time.deltaTime;
			if (secondsShot >= fireRate)
			{
				// Play bullet audio		
				audioSrc.clip = audioBullet;
				audioSrc.Play ();
				Vector3 gunL = new Vector3(transform.position.x - xDist, transform.position.y - yDist, transform.position.z + zDist);
				Vector3 gunR = new Vector3(transform.position.x + xDist, transform.position.y - yDist, transform.position.z + zDist);
				Instantiate(bullet, gunL, transform.rotation);// Fire bullet left
				Instantiate(bullet, gunR, transform.rotation);// Fire bullet right

				// Resetting to zero sets the shot interval; the idle branch sets it to fireRate so
				// the first press fires at once.
				secondsShot = 0;
			}
		}
		else if (Input.GetButton("Fire1") || autoFire && !twoGuns)		// Fire single gun
		{
			secondsShot += Time.deltaTime;
			if (secondsShot >= fireRate)
			{
				// Play bullet audio		
				audioSrc.clip = audioBullet;
				audioSrc.Play ();
				Vector3 gun = new Vector3(tr.position.x, tr.position.y - yDist, tr.position.z + zDist);
				Instantiate(bullet, gun, new Quaternion(fireDirection.x, fireDirection.y, fireDirection.z * aimDiff, 1));

				secondsShot = 0;
			}
		}
		else
		{
			// Reset seconds
			secondsShot = fireRate;
		}
	}

	/// <summary>
	/// Ends the run once: a second call before the next run (another trigger or check in the same
	/// frame) adds nothing to the saved totals.
	/// </summary>
	void Destruction()
	{
		if (GameController.gameState != GameStates.GamePlay)
		{
			return;
		}
		rigid.velocity = new Vector3(0, 0, 0);
		// Play explosion audio		
		audioSrc.clip = audioExplosion;
		audioSrc.Play ();
		
		// Set new high score
		GameController.gameHighScore = PlayerPrefs.GetFloat("HighScore") + GameController.gameScore;
		GameController.gameMaxObjects = PlayerPrefs.GetInt("ObjectCount") + GameController.gameObjectCount;
		GameController.gameMaxMinerals = PlayerPrefs.GetInt("MineralCount") + GameController.gameMineralCount;
		PlayerPrefs.SetFloat("HighScore", GameController.gameHighScore);
		PlayerPrefs.SetInt("ObjectCount", GameController.gameMaxObjects);
		PlayerPrefs.SetInt("MineralCount", GameController.gameMaxMinerals);
		PlayerPrefs.Save();
	
		// changeState tells GameController to act on the new state.
		GameController.gameState = GameStates.GameOver;
		GameController.changeState = true;
	}

	void OnTriggerEnter(Collider collision)
	{			
		if (collision.gameObject.tag == "Danger")
		{
			Destruction();
		}
	}
}
