using UnityEngine;
using Kinect = Windows.Kinect;

public class KinectTest : MonoBehaviour 
{
	public float depth = 200.0f;		// Average depth of objects
	public float height;				// Height of objects
	public float smoothing = 20.0f;		// Amount of smoothing
	public float multi;					// Camera sensitivity
	
	private float xNorm;				// X position normalized
	private float yNorm;				// Y position normalized

	// Initialization
	void Start () 
	{
	
	}
	
	// Frame update
	void Update () 
	{
		if (GameController.kinectActive == true) {
			// Only runs while kinectActive is set; reads the left hand from BodySourceView, scaled by
			// multi.
			Vector3 startPos = BodySourceView.jointObj[(int)Kinect.JointType.HandLeft].position * multi;
		
			// The factor is clamped to 1; at smoothing 20 and 60 fps, a third of the gap closes
			// each frame.
			xNorm = Mathf.Lerp(xNorm, startPos.x, smoothing * Time.deltaTime);
			yNorm = Mathf.Lerp(yNorm, startPos.y, smoothing * Time.deltaTime);
		
			transform.position = new Vector3(xNorm, yNorm + height, depth);
		}
	}
}
