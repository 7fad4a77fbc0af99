// Stand-in for the Unity engine (UnityEngine), which no registry serves. Only the members that the
// game's scripts and the example host call are here, written from those callers: scene objects
// and components, messages sent by name, transforms, a top-down orthographic camera, box colliders
// hit by rays, per-frame input set by the host, the animator's parameters, and the application's
// quit and level load requests (left for the host to carry out).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool bdestroyed;
		private string sname = string.Empty;
		public virtual string name { get { return sname; } set { sname = value; } }

		// A destroyed object compares equal to null and is false, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.bdestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>
		/// Destroys at once, unlike Unity, which finishes destruction after the current frame's
		/// update; no OnDisable or OnDestroy is sent here.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.components) c.bdestroyed = true;
				go.transform.SetParent(null);
				GameObject.allobjects.Remove(go);
			}
			Component comp = o as Component;
			if (comp && comp.gameObject) comp.gameObject.components.Remove(comp);
			o.bdestroyed = true;
		}

		// Clones the object's hierarchy; references inside the copied hierarchy point at the copies.
		public static T Instantiate<T>(T original, Transform parent = null) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = source.copy(copies);
			clone.name = source.name + "(Clone)";
			foreach (Component c in copies.Values.OfType<Component>().Where(c => !(c is Transform)).ToArray())
			{
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						Object reference = value as Object;
						if (!ReferenceEquals(reference, null) && copies.ContainsKey(reference)) f.SetValue(c, copies[reference]);
						else if (value is Array) f.SetValue(c, (value as Array).Clone());
						else if (value is System.Collections.IList) f.SetValue(c, Activator.CreateInstance(value.GetType(), value));
					}
				}
			}
			if (parent) clone.transform.SetParent(parent);
			clone.wake();
			return original is GameObject ? clone as T : copies[original] as T;
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
		{
			return GameObject.allobjects.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		// Calls a message on a script by name, public or not, as the engine does; false when the
		// script has no such method.
		public static bool SendMessageTo(object target, string smethod, params object[] args)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == smethod && x.GetParameters().Length == args.Length);
				if (m == null) continue;
				try { m.Invoke(target, args); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return true;
			}
			return false;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> allobjects = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		private bool bactive = true;
		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] componentTypes)
		{
			this.name = name;
			transform = componentTypes.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			attach(transform);
			allobjects.Add(this);
			foreach (Type t in componentTypes.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
		}

		public bool activeSelf { get { return bactive; } }
		public bool activeInHierarchy { get { return bactive && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		// A script gets Awake and OnEnable when its object is first active in a playing scene.
		public void SetActive(bool value)
		{
			// Unlike Unity, deactivating sends no OnDisable, and activating again sends no further
			// OnEnable to scripts already woken.
			bactive = value;
			wake();
		}
		internal void wake()
		{
			if (!Application.isPlaying || !activeInHierarchy) return;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().Where(m => !m.bawoken).ToArray())
			{
				m.bawoken = true;
				SendMessageTo(m, "Awake");
				if (m.enabled) SendMessageTo(m, "OnEnable");
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.wake();
		}

		private Component attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public Component AddComponent(Type t)
		{
			Component c = attach((Component)Activator.CreateInstance(t));
			wake();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++) found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		// Finds an active object by its exact name.
		public static GameObject Find(string name)
		{
			// A name with slashes is not read as a path through the hierarchy, as Unity does; it
			// must equal one object's whole name.
			return allobjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string smethod, params object[] args)
		{
			// A message that no script has is dropped silently here, whereas Unity's SendMessage
			// by default logs an error for it.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray()) SendMessageTo(m, smethod, args);
		}

		internal GameObject copy(Dictionary<Object, Object> copies)
		{
			GameObject clone = transform is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
			clone.tag = tag;
			clone.layer = layer;
			clone.bactive = bactive;
			copies[this] = clone;
			copies[transform] = clone.transform;
			clone.transform.localPosition = transform.localPosition;
			if (transform is RectTransform) (clone.transform as RectTransform).rect = (transform as RectTransform).rect;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component cc = (Component)c.MemberwiseCloneOf();
				if (cc is MonoBehaviour) (cc as MonoBehaviour).bawoken = false;
				copies[c] = clone.attach(cc);
			}
			foreach (Transform child in transform.children) child.gameObject.copy(copies).transform.SetParent(clone.transform, false);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject ? gameObject.name : base.name; } set { if (gameObject) gameObject.name = value; else base.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		internal object MemberwiseCloneOf() { return MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this field sends nothing in this stub, unlike Unity, which sends OnEnable or
		/// OnDisable.
		/// </summary>
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool bawoken;
		public static void print(object message) { Debug.Log(message); }
	}

	public class ScriptableObject : Object
	{
		// Makes an asset: its fields are set first, then OnEnable runs, as when Unity loads it.
		public static T CreateInstance<T>(string name = "", Action<T> fields = null) where T : ScriptableObject, new()
		{
			T asset = new T();
			asset.name = name;
			if (fields != null) fields(asset);
			SendMessageTo(asset, "OnEnable");
			return asset;
		}
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public struct AnimatorStateInfo { }

	public class Animator : Behaviour
	{
		// Triggers stay set until read back by the host, as nothing here consumes them.
		private Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.ContainsKey(name) && parameters[name]; }
	}

	public class Transform : Component
	{
		private Transform tparent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Vector3 position
		{
			// Parents add only their position here, while Unity also applies the parents' rotation
			// and scale.
			get { return tparent ? tparent.position + localPosition : localPosition; }
			set { localPosition = tparent ? value - tparent.position : value; }
		}
		public Transform parent { get { return tparent; } }
		public void SetParent(Transform newparent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			if (tparent) tparent.children.Remove(this);
			tparent = newparent;
			if (newparent) newparent.children.Add(this);
			if (worldPositionStays) position = world;
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Searches direct children by exact name only; Unity's Transform.Find also accepts a
		/// slash-separated path.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
	}

	// The rectangle is kept in screen pixels here.
	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float dist = d.magnitude;
			return dist <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / dist);
		}
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public class Texture : Object { }
	public class Sprite : Object { }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600 here, where Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	// A camera looking straight down the y axis, orthographic: orthographicSize is half the
	// screen's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 15;
		private float unitsperpixel { get { return 2 * orthographicSize / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 p = transform.position;
			Vector3 origin = new Vector3(p.x + (pos.x - Screen.width / 2f) * unitsperpixel, p.y, p.z + (pos.y - Screen.height / 2f) * unitsperpixel);
			return new Ray(origin, new Vector3(0, -1, 0));
		}
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 p = transform.position;
			return new Vector3((world.x - p.x) / unitsperpixel + Screen.width / 2f, (world.z - p.z) / unitsperpixel + Screen.height / 2f, p.y - world.y);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	// A box collider: center is relative to the object's position.
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool enabled = true;

		internal bool intersect(Ray ray, out float distance)
		{
			Vector3 min = transform.position + center - size * 0.5f, max = min + size;
			float tmin = 0, tmax = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			// A ray that starts inside the box hits it at distance 0 here, while Unity's raycasts
			// skip colliders that contain the ray's origin.
			distance = tmin;
			return tmin <= tmax;
		}
	}

	public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

	public static class Physics
	{
		/// <summary>
		/// queryTriggerInteraction is ignored, as colliders here have no trigger flag; Unity uses
		/// it to hit or skip trigger colliders.
		/// </summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float distance;
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.intersect(ray, out distance) && distance <= maxDistance)
				{
					hits.Add(new RaycastHit { collider = c, point = ray.GetPoint(distance) });
				}
			}
			return hits.ToArray();
		}
	}

	public enum KeyCode { None, Escape }

	// The host sets the mouse, buttons and keys of the current frame and clears them after it.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static HashSet<int> mousebuttonsdown = new HashSet<int>();
		public static HashSet<KeyCode> keysdown = new HashSet<KeyCode>();
		public static bool GetMouseButtonDown(int button) { return mousebuttonsdown.Contains(button); }
		public static bool GetKeyDown(KeyCode key) { return keysdown.Contains(key); }
	}

	// Quit and LoadLevel are requests that the host carries out after the current command.
	public static class Application
	{
		public static bool isPlaying { get; internal set; }
		public static bool bquitrequested;
		public static int ilevelrequested = -1;
		public static void Quit() { bquitrequested = true; }
		public static void LoadLevel(int index) { ilevelrequested = index; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class CreateAssetMenuAttribute : Attribute
	{
		public string fileName { get; set; }
		public string menuName { get; set; }
		public int order { get; set; }
	}

	public static class RectTransformUtility
	{
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) { return rect.rect.Contains(screenPoint); }
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		private List<Action> listeners = new List<Action>();
		public void AddListener(Action call) { listeners.Add(call); }
		public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
	}

	public class UnityEvent<T0>
	{
		private List<Action<T0>> listeners = new List<Action<T0>>();
		public void AddListener(Action<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg) { foreach (Action<T0> a in listeners.ToArray()) a(arg); }
	}
}

namespace UnityEngine.SceneManagement
{
	// No scene files here: the host hands in the code that builds the scene. Loading destroys the
	// old scene's objects, builds the new one, then gives every active script Awake and OnEnable.
	public static class SceneManager
	{
		public static void LoadScene(Action buildscene)
		{
			Application.isPlaying = false;
			Application.ilevelrequested = -1;
			foreach (GameObject go in GameObject.allobjects.ToArray()) Object.Destroy(go);
			buildscene();
			Application.isPlaying = true;
			foreach (GameObject go in GameObject.allobjects.Where(g => !g.transform.parent).ToArray()) go.wake();
		}
	}
}
