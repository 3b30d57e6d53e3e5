// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI). The engine can't run
// here, so this plain replacement holds only the members that src/ and example/ call: the maths,
// a scene of GameObjects with components, and Engine.Frame, which runs the scripts' methods by
// name, moves rigidbodies and reports box overlaps as triggers. There is no renderer and no sound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;							// Components

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3(0, 0, 1);

		// Arithmetic
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public override string ToString () => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;						// Components

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Degrees, applied z, then x, then y
		public static Quaternion Euler (float x, float y, float z)
		{
			N.Quaternion q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		// The angles Euler takes, each in 0..360
		public Vector3 eulerAngles
		{
			get
			{
				float ex = MathF.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1));
				float ey = MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				float ez = MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
			}
		}

		static float Wrap (float rad) => ((rad * Mathf.Rad2Deg) % 360 + 360) % 360;

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), new N.Quaternion(q.x, q.y, q.z, q.w));
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;						// Channels, 0 to 1

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180f / MathF.PI;	// Radians to degrees
		public const float Deg2Rad = MathF.PI / 180f;	// Degrees to radians

		public static float Clamp (float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float InverseLerp (float a, float b, float v) => a == b ? 0 : Clamp((v - a) / (b - a), 0, 1);
		public static float Atan2 (float y, float x) => MathF.Atan2(y, x);
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random(1);	// Seeded, so runs repeat

		// Both ends included for floats; max excluded for ints
		public static float Range (float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int Range (int min, int max) => max > min ? rng.Next(min, max) : min;

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true) {
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.x * v.x + v.y * v.y + v.z * v.z <= 1) return v;
				}
			}
		}
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;		// Fixed frame length in seconds
		internal static float time;					// Seconds since the scene was built
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> held = new Dictionary<string, float>();	// Set by the host

		public static float GetAxis (string name) => held.GetValueOrDefault(name);
		public static bool GetButton (string name) => held.GetValueOrDefault(name) != 0;
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";		// Saved in the working folder
		static readonly Dictionary<string, string> values = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static float GetFloat (string key) => float.Parse(values.GetValueOrDefault(key, "0"), CultureInfo.InvariantCulture);
		public static int GetInt (string key) => int.Parse(values.GetValueOrDefault(key, "0"), CultureInfo.InvariantCulture);
		public static void SetFloat (string key, float v) => values[key] = v.ToString(CultureInfo.InvariantCulture);
		public static void SetInt (string key, int v) => values[key] = v.ToString(CultureInfo.InvariantCulture);
		public static void Save () => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
	}

	public static class RenderSettings
	{
		public static Color fogColor;				// Colour of the fog
	}

	public class Object
	{
		public string name;							// Name of the object

		// Removes the object at the end of the frame, or once t seconds have passed
		public static void Destroy (Object obj, float t = 0)
		{
			GameObject go = (GameObject)obj;
			go.destroyAt = Math.Min(go.destroyAt, Time.time + t);
		}

		// An active copy of a GameObject, its components copied with their fields
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = (GameObject)original;
			GameObject copy = new GameObject(src.name + "(Clone)") { tag = src.tag };
			copy.components.Clear();
			foreach (Component c in src.components) {
				Component k = c.CopyTo(copy);
				copy.components.Add(k);
				if (k is Transform t) copy.transform = t;
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return copy;
		}

		// Components of type T on active objects
		public static T[] FindObjectsOfType<T> () => Engine.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";				// Tag compared by the scripts
		public Transform transform;					// Position, rotation and scale
		public bool activeSelf = true;				// Inactive objects are skipped
		internal readonly List<Component> components = new List<Component>();
		internal float destroyAt = float.PositiveInfinity;	// Time of removal

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

		// A RectTransform replaces the transform
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			if (c is Transform t) {
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		// Hiding calls OnDisable; showing again calls OnEnable
		public void SetActive (bool value)
		{
			if (value == activeSelf) return;
			activeSelf = value;
			if (value) {
				Wake();
				return;
			}
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.live).ToArray()) {
				b.live = false;
				Engine.Call(b, "OnDisable");
			}
		}

		// OnEnable on the enabled behaviours that aren't yet live
		internal void Wake ()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				if (activeSelf && b.enabled && !b.live) {
					b.live = true;
					Engine.Call(b, "OnEnable");
				}
		}

		public static GameObject Find (string name) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }	// Owner

		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T>();

		internal virtual Component CopyTo (GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;					// Disabled behaviours are skipped
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool live, started;				// OnEnable and Start have run

		internal override Component CopyTo (GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo(owner);
			b.live = b.started = false;
			return b;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;					// World position
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);	// World rotation
		public Vector3 localScale = new Vector3(1, 1, 1);			// Scale, also the box size

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => rotation * Vector3.forward;

		// Turns forward toward the target, keeping world up
		public void LookAt (Vector3 target)
		{
			Vector3 d = target - position;
			float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
			if (flat > 0 || d.y != 0)
				rotation = Quaternion.Euler(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class RectTransform : Transform { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;					// Units a second
		public Vector3 angularVelocity;				// Radians a second

		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

		// A force on mass 1 over one frame
		public void AddForce (Vector3 force) => velocity += force * Time.deltaTime;
	}

	public class Collider : Component
	{
		public bool enabled = true;					// Disabled colliders don't touch
	}

	public struct Bounds
	{
		public Vector3 size;						// Edge lengths of the box
	}

	public class Renderer : Component
	{
		public bool enabled = true;					// Shown or hidden

		public Bounds bounds => new Bounds { size = transform.localScale };
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;						// Clip that Play plays
		public float volume = 1;					// Loudness

		// No sound device: the clip's name goes to standard output
		public void Play () => Console.WriteLine("sound: " + clip?.name);
	}

	public class Camera : Component
	{
		public Color backgroundColor;				// Sky behind the scene
	}

	// The engine's part that the host drives
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();	// Every object, prefabs too
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();	// Overlapping pairs

		// Empties the scene and restarts time and chance
		public static void Clear ()
		{
			scene.Clear();
			touching.Clear();
			Time.time = 0;
			Random.rng = new System.Random(1);
		}

		// One frame: OnEnable, Start, FixedUpdate, movement, triggers, Update, removals
		public static void Frame ()
		{
			foreach (GameObject go in scene.ToArray()) go.Wake();
			foreach (MonoBehaviour b in Running())
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in Running()) Call(b, "FixedUpdate");
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>()) r.position += r.velocity * Time.deltaTime;
			Triggers();
			foreach (MonoBehaviour b in Running()) Call(b, "Update");
			Time.time += Time.deltaTime;
			scene.RemoveAll(o => o.destroyAt <= Time.time);
		}

		// Behaviours of active objects, checked as each is reached
		static IEnumerable<MonoBehaviour> Running ()
		{
			foreach (GameObject go in scene.ToArray())
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
					if (go.activeSelf && b.enabled) yield return b;
		}

		// OnTriggerEnter on both objects when their boxes begin to overlap
		static void Triggers ()
		{
			Collider[] cols = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++) {
					GameObject a = cols[i].gameObject, b = cols[j].gameObject;
					if (!Overlap(a.transform, b.transform)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour>().ToArray()) Call(m, "OnTriggerEnter", cols[j]);
					foreach (MonoBehaviour m in b.components.OfType<MonoBehaviour>().ToArray()) Call(m, "OnTriggerEnter", cols[i]);
				}
			touching = now;
		}

		static bool Overlap (Transform a, Transform b)
		{
			Vector3 d = a.position - b.position, s = (a.localScale + b.localScale) / 2;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		// Calls a script's method by name, private or public, if it has one
		internal static void Call (MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;							// Shown text
	}

	public class Image : Behaviour { }
}
