// Stand-in for the Unity engine (UnityEngine): objects, components, messages, Invoke and the frame
// loop that the scripts run in. No renderer and no physics simulation: the host builds the scenes
// in code, fills Input and delivers contacts; what the player would see is printed.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		/// <summary>
		/// Gives just the name here; Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects can be copied in this stub, so passing a component throws on the
			// cast. Unity's Instantiate also accepts a component and copies it with its object.
			GameObject copy = Engine.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awake(copy);
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t)
		{
			if (obj) Engine.Destroy(obj, t);
		}

		public static Object[] FindObjectsOfType(Type type) { return Engine.FindObjectsOfType(type); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool active { get { return activeSelf; } set { activeSelf = value; } }

		internal bool live
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.live); }
		}

		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		/// <summary>
		/// Adding a script here never calls its Awake at once, whereas Unity wakes it immediately
		/// on an active object. Here Awake waits for LoadScene or the next frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		/// <summary>
		/// Inactive children are searched too in this stub, while Unity's GetComponentInChildren
		/// skips inactive objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			for (int i = 0; ReferenceEquals(found, null) && i < transform.children.Count; i++)
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// A missing receiver is silently ignored here, and the options argument below is never
		/// read. Unity's default, RequireReceiver, logs an error when no receiver exists.
		/// </summary>
		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, true); }

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
				if (g.name == name && g.live) return g;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// An undefined tag just finds nothing here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(g => g.tag == tag && g.live).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

		public static void print(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// World position here is the parent's position plus the local offset, ignoring the
			// parent's rotation and scale, which Unity applies.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>
		/// Local and world angles are the same here even under a rotated parent, unlike Unity.
		/// </summary>
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

		/// <summary>
		/// Only direct children match here, by exact name; Unity also accepts a path such as "a/b".
		/// </summary>
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}

	/// <summary>
	/// The host's side of the stand-in: the objects, the frame loop, scene loading and contacts.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static Action<int> sceneBuilder;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static double time, realtime;
		static int pendingLevel = -1;
		static long invokeCount;

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
			public long order;
		}

		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Pixels to a world unit on the screen, whose middle is the world's origin.</summary>
		public const float pixelsPerUnit = 48;

		public static void Print(string line) { Console.WriteLine(line); }

		/// <summary>The world x and y under a screen point in pixels.</summary>
		public static Vector3 WorldPoint(Vector3 screenPoint)
		{
			return new Vector3((screenPoint.x - Screen.width / 2f) / pixelsPerUnit, (screenPoint.y - Screen.height / 2f) / pixelsPerUnit, screenPoint.z);
		}

		/// <summary>The screen point in pixels over a world point.</summary>
		public static Vector3 ScreenPoint(Vector3 worldPoint)
		{
			return new Vector3(worldPoint.x * pixelsPerUnit + Screen.width / 2f, worldPoint.y * pixelsPerUnit + Screen.height / 2f, worldPoint.z);
		}

		/// <summary>Starts over as at launch: no objects, time 0, empty PlayerPrefs.</summary>
		public static void Reset()
		{
			DestroyAll();
			time = realtime = 0;
			pendingLevel = -1;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			Input.acceleration = Vector3.zero;
			PlayerPrefs.DeleteAll();
			Random.rng = new System.Random(1);
		}

		public static void LoadScene(int level)
		{
			DestroyAll();
			Application.loadedLevel = level;
			Print("scene " + level);
			sceneBuilder(level);
			foreach (MonoBehaviour b in Behaviours(false)) Wake(b);
		}

		static void DestroyAll()
		{
			foreach (GameObject g in objects.ToArray()) DestroyNow(g);
			invocations.Clear();
			destroys.Clear();
		}

		internal static void RequestLevel(int level) { pendingLevel = level; }

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) RunFrame();
		}

		public static void RunFrame()
		{
			realtime += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			if (Input.touches.Length > 0) Input.mousePosition = Input.touches[0].position;
			foreach (MonoBehaviour b in Behaviours(false))
			{
				if (b.started) continue;
				b.started = true;
				Wake(b);
				Call(b, "Start");
			}
			if (Time.timeScale > 0)
			{
				foreach (Rigidbody body in FindObjectsOfType(typeof(Rigidbody)))
					if (!body.isKinematic) body.transform.position += body.velocity * frameTime;
				// FixedUpdate runs exactly once per frame here, while Unity runs it zero or more
				// times to keep a fixed step.
				foreach (MonoBehaviour b in Behaviours(true)) Call(b, "FixedUpdate");
			}
			foreach (MonoBehaviour b in Behaviours(true)) Call(b, "Update");
			RunInvokes();
			foreach (KeyValuePair<Object, double> d in destroys.FindAll(d => d.Value <= time + 1e-6))
			{
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}

		/// <summary>B touches A (enter) or leaves it: trigger messages when either is a trigger, else a collision.</summary>
		public static void Contact(GameObject a, GameObject b, bool enter)
		{
			Collider colliderA = a.collider, colliderB = b.collider;
			if (colliderA.isTrigger || colliderB.isTrigger)
			{
				string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
				Send(a, message, colliderB, true);
				Send(b, message, colliderA, true);
			}
			else if (enter)
			{
				// A solid contact that ends sends nothing here, while Unity sends OnCollisionExit.
				Send(a, "OnCollisionEnter", new Collision(b, a), true);
				Send(b, "OnCollisionEnter", new Collision(a, b), true);
			}
		}

		static List<MonoBehaviour> Behaviours(bool startedOnly)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.live) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled && (b.started || !startedOnly)) found.Add(b);
				}
			}
			return found;
		}

		internal static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject g in objects)
				if (g.live) found.AddRange(g.components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed));
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}

		internal static void Awake(GameObject root)
		{
			if (!root.live) return;
			foreach (Component c in root.components.ToArray())
				if (c is MonoBehaviour) Wake((MonoBehaviour)c);
			foreach (Transform child in root.transform.children.ToArray()) Awake(child.gameObject);
		}

		/// <summary>Awake runs once, the first time a behaviour is live.</summary>
		static void Wake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invocations.Add(new Invocation { target = target, method = method, due = time + delay, repeat = repeat, order = invokeCount++ });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.target == target && i.method == method);
		}

		static void RunInvokes()
		{
			List<Invocation> due = invocations.FindAll(i => i.due <= time + 1e-6);
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (Invocation invocation in due)
			{
				if (!invocations.Contains(invocation)) continue;
				if (invocation.repeat >= 0) invocation.due += Math.Max(invocation.repeat, frameTime);
				else invocations.Remove(invocation);
				if (invocation.target.destroyed) invocations.Remove(invocation);
				else Call(invocation.target, invocation.method);
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			GameObject g = obj as GameObject;
			if (ReferenceEquals(g, null))
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
			if (!ReferenceEquals(g.transform.parent, null)) g.transform.parent.children.Remove(g.transform);
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
		}

		internal static void Send(GameObject g, string methodName, object value, bool hasArgument)
		{
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null) continue;
				MethodInfo method = hasArgument ? FindMethod(b.GetType(), methodName, value == null ? null : value.GetType()) : null;
				if (method != null) Run(b, method, new object[] { value });
				else Call(b, methodName);
			}
		}

		static void Call(MonoBehaviour b, string methodName)
		{
			MethodInfo method = FindMethod(b.GetType(), methodName, typeof(void));
			if (method != null) Run(b, method, null);
		}

		/// <summary>The method of that name taking one argument of argumentType, or none when argumentType is void.</summary>
		static MethodInfo FindMethod(Type type, string methodName, Type argumentType)
		{
			string key = type.FullName + "." + methodName + "/" + argumentType;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] parameters = m.GetParameters();
					bool fits = argumentType == typeof(void) ? parameters.Length == 0
						: parameters.Length == 1 && (argumentType == null ? !parameters[0].ParameterType.IsValueType : parameters[0].ParameterType.IsAssignableFrom(argumentType));
					if (m.Name == methodName && fits) found = m;
				}
			methods[key] = found;
			return found;
		}

		static void Run(MonoBehaviour b, MethodInfo method, object[] arguments)
		{
			try
			{
				method.Invoke(b, arguments);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine("error in " + b.GetType().Name + "." + method.Name + ": " + e.InnerException);
			}
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component[]> pairs = new List<Component[]>();
			GameObject copy = CloneTree(original, null, map, pairs);
			copy.name = original.name + "(Clone)";
			copy.activeSelf = true;
			foreach (Component[] pair in pairs) CopyFields(pair[0], pair[1], map);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map, List<Component[]> pairs)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
				pairs.Add(new Component[] { c, n });
			}
			foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map, pairs);
			return copy;
		}

		/// <summary>Copies what a scene would keep of a component: public fields of scripts, every field of engine parts.</summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			// Private fields marked SerializeField are not copied for scripts here, though Unity
			// copies them.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || t.Assembly == typeof(Engine).Assembly)
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			object mapped;
			return value != null && map.TryGetValue(value, out mapped) ? mapped : value;
		}
	}
}
