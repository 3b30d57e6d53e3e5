// Stand-in for the Kinect v2 sensor and its Unity plug-in (namespace Windows.Kinect). There is no
// sensor here: the host connects this one and places the one person in front of it, joint by
// joint, in camera space (metres). Only the members that BodySourceView calls are here.
using System;
using System.Collections.Generic;

namespace Windows.Kinect
{
	// The SDK's joints, in its order
	public enum JointType
	{
		SpineBase, SpineMid, Neck, Head,
		ShoulderLeft, ElbowLeft, WristLeft, HandLeft,
		ShoulderRight, ElbowRight, WristRight, HandRight,
		HipLeft, KneeLeft, AnkleLeft, FootLeft,
		HipRight, KneeRight, AnkleRight, FootRight,
		SpineShoulder, HandTipLeft, ThumbLeft, HandTipRight, ThumbRight
	}

	public struct CameraSpacePoint
	{
		public float X, Y, Z;						// Metres from the sensor
	}

	public struct Joint
	{
		public CameraSpacePoint Position;			// Where the joint is
	}

	public class Body
	{
		public bool IsTracked { get; internal set; }	// A person fills this body
		public Dictionary<JointType, Joint> Joints { get; } = new Dictionary<JointType, Joint>();
	}

	public class KinectSensor
	{
		public static bool connected;				// Set by the host
		public static readonly Dictionary<JointType, CameraSpacePoint> person = new Dictionary<JointType, CameraSpacePoint>();	// Joints the host placed

		static readonly KinectSensor sensor = new KinectSensor();
		internal bool open;							// Frames flow once opened

		public static KinectSensor GetDefault () => sensor;
		public void Open () => open = true;
		public bool IsAvailable => connected;
		public BodyFrameSource BodyFrameSource => new BodyFrameSource();
	}

	public class BodyFrameSource
	{
		public int BodyCount => 6;					// Bodies the sensor tracks at once
		public BodyFrameReader OpenReader () => new BodyFrameReader();
	}

	public class BodyFrameReader
	{
		// Null while no sensor is connected
		public BodyFrame AcquireLatestFrame () => KinectSensor.connected && KinectSensor.GetDefault().open ? new BodyFrame() : null;
	}

	public class BodyFrame : IDisposable
	{
		// The first body is the person, tracked once any joint is placed
		public void GetAndRefreshBodyData (Body[] bodies)
		{
			for (int i = 0; i < bodies.Length; i++) {
				bodies[i] ??= new Body();
				bodies[i].IsTracked = i == 0 && KinectSensor.person.Count > 0;
			}
			foreach (JointType jt in Enum.GetValues<JointType>())
				bodies[0].Joints[jt] = new Joint { Position = KinectSensor.person.GetValueOrDefault(jt) };
		}

		public void Dispose () { }
	}
}
