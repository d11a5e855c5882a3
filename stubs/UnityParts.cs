// Stand-in for the Unity engine's parts (UnityEngine): bodies, colliders and raycasts on their boxes,
// cameras that map a screen point in pixels to world x and y, sound, text, Input filled by the host,
// Time, Application and PlayerPrefs in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	[System.Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			// Velocity changes at once here; Unity applies an added force only during its next
			// physics step.
			if (mode == ForceMode.Force) velocity += force / mass * Engine.frameTime;
			else if (mode == ForceMode.Acceleration) velocity += force * Engine.frameTime;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Holds(Vector3 point)
		{
			Vector3 middle = transform.position + center, scale = transform.localScale;
			return Mathf.Abs(point.x - middle.x) <= Mathf.Abs(size.x * scale.x) / 2 && Mathf.Abs(point.y - middle.y) <= Mathf.Abs(size.y * scale.y) / 2;
		}

		internal float near { get { return transform.position.z + center.z - Mathf.Abs(size.z * transform.localScale.z) / 2; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform;
		public Vector3 point;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Rigidbody rigidbody;
		public ContactPoint[] contacts;

		/// <summary>What receiver is told of other: the contact midway, its normal pointing from other to receiver.</summary>
		internal Collision(GameObject other, GameObject receiver)
		{
			gameObject = other;
			rigidbody = other.rigidbody;
			Vector3 from = other.transform.position, to = receiver.transform.position;
			contacts = new ContactPoint[] { new ContactPoint { point = (from + to) / 2, normal = (to - from).normalized } };
		}
	}

	public static class Physics
	{
		/// <summary>Every live box collider that holds the ray's x and y, nearest first.</summary>
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			// Only box colliders are tested here, against the ray origin's x and y alone, ignoring
			// direction, z and rotation, and each hit's point is the origin itself; Unity tests
			// every collider along the ray, reports surface points and returns hits in no set
			// order.
			List<BoxCollider> hit = new List<BoxCollider>();
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
				if (box.Holds(ray.origin)) hit.Add(box);
			hit.Sort((a, b) => a.near.CompareTo(b.near));
			return hit.ConvertAll(box => new RaycastHit { collider = box, transform = box.transform, point = ray.origin }).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			RaycastHit[] hits = RaycastAll(ray);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}
	}

	public class Camera : Behaviour
	{
		public DepthTextureMode depthTextureMode;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g ? g.camera : null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		/// <summary>
		/// This goes through Engine.WorldPoint whichever camera it is called on and ignores the
		/// camera's own projection, unlike Unity.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return Engine.WorldPoint(position); }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 world = Engine.WorldPoint(position);
			return new Ray(new Vector3(world.x, world.y, -1000), Vector3.forward);
		}
	}

	public class Shader
	{
		public bool isSupported = true;
	}

	public class Material
	{
		public Color color = Color.white;
		public Shader shader = new Shader();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		/// <summary>For the host: whether a texture offset was ever set.</summary>
		public bool offsetSet { get { return offsets.Count > 0; } }

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			return offsets.TryGetValue(propertyName, out offset) ? offset : Vector2.zero;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Light : Behaviour { }

	public class Animation : Behaviour { }

	public class GUISkin : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		/// <summary>What is heard is printed: the clip played, or a playing source stopped, at a volume above 0.</summary>
		public void Play()
		{
			if (volume > 0) Engine.Print("sound " + name + " " + (clip ? clip.name : ""));
			// isPlaying stays true until Stop, even after the clip would have ended; in Unity it
			// turns false once playback finishes.
			isPlaying = true;
		}

		public void Stop()
		{
			if (isPlaying && volume > 0) Engine.Print("sound " + name + " stopped");
			isPlaying = false;
		}
	}

	public class TextMesh : Component
	{
		string shown = "";

		public string text
		{
			get { return shown; }
			set
			{
				if (value != shown) Engine.Print("text " + name + ": " + value);
				shown = value;
			}
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>Filled by the host for the next frame, emptied after it.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool multiTouchEnabled;
		public static readonly List<string> keysDown = new List<string>();

		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;

		public static float time { get { return (float)Engine.time; } }
		public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }

		public static void OpenURL(string url) { Engine.Print("open " + url); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		public static void DeleteAll() { values.Clear(); }
	}
}
