using UnityEngine;
using Kinect = Windows.Kinect;

/// <summary>
/// Reads the Kinect's bodies and places one object for each joint of the tracked person, at the
/// joint's camera-space position in metres times scale.
/// </summary>
public class BodySourceView : MonoBehaviour
{
	public static Transform[] jointObj;			// One object for each JointType
	public float scale;							// Scene units a metre

	private Kinect.KinectSensor sensor;			// Default sensor
	private Kinect.BodyFrameReader reader;		// Reader of body frames
	private Kinect.Body[] bodies;				// Bodies of the latest frame

	// Initialization
	void Start ()
	{
		sensor = Kinect.KinectSensor.GetDefault();
		reader = sensor.BodyFrameSource.OpenReader();
		sensor.Open();
		bodies = new Kinect.Body[sensor.BodyFrameSource.BodyCount];

		jointObj = new Transform[25];
		for (int i = 0; i < jointObj.Length; i++)
		{
			jointObj[i] = new GameObject(((Kinect.JointType)i).ToString()).transform;
		}
	}

	// Frame update, places the joints of the first tracked body
	void Update ()
	{
		GameController.kinectActive = sensor.IsAvailable;
		Kinect.BodyFrame frame = reader.AcquireLatestFrame();
		if (frame == null)
			return;
		frame.GetAndRefreshBodyData(bodies);
		frame.Dispose();

		foreach (Kinect.Body body in bodies)
		{
			if (body == null || !body.IsTracked)
				continue;
			for (int i = 0; i < jointObj.Length; i++)
			{
				Kinect.CameraSpacePoint p = body.Joints[(Kinect.JointType)i].Position;
				jointObj[i].position = new Vector3(p.X, p.Y, p.Z) * scale;
			}
			break;
		}
	}
}
