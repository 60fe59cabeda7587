// Stand-in for the Unity engine (UnityEngine), which can't run here: a plain scene of GameObjects that
// Engine.Step drives frame by frame, 60 frames a second, as Unity would, so the scripts run. It is the
// screen too: it writes a line when what the player sees or hears changes; nothing while a scene is
// built, before its first frame. Positions are world positions, and children follow their parent's moves;
// a parent's rotation is not applied to its children. Triggers and collisions are not detected: the host
// sends those messages with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The engine's loop, played by the example and the tests.</summary>
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<(double due, int frame, Component owner, Action run)> timers = new List<(double, int, Component, Action)> ();
		internal static List<Object> doomed = new List<Object> ();
		internal static int frame;
		internal static double time;
		internal static bool loading;

		/// <summary>A fresh app start: empty scene, nothing pending, time back, PlayerPrefs empty.</summary>
		public static void Reset ()
		{
			frame = 0;
			time = 0;
			scene.Clear ();
			timers.Clear ();
			doomed.Clear ();
			PlayerPrefs.values.Clear ();
			loading = false;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.loadedLevelName = null;
		}

		public static void Step (int frames)
		{
			for (; frames > 0; frames--) {
				frame++;
				// Awake runs at the next Step, after the object has been built or copied; Unity
				// calls it at once when an active object is created or instantiated.
				for (List<MonoBehaviour> sleeping; (sleeping = Behaviours ().Where (b => !b.awake).ToList ()).Count > 0;)
					foreach (var b in sleeping) {
						b.awake = true;
						Call (b, "Awake");
					}
				foreach (var b in Behaviours ().Where (b => !b.started && b.enabled).ToList ()) {
					b.started = true;
					Call (b, "Start");
				}
				foreach (var b in Behaviours ().Where (b => b.started).ToList ())
					if (b.enabled && b.gameObject.activeInHierarchy)
						Call (b, "Update");
				time += Time.deltaTime;
				for (var t = Due (); t.run != null; t = Due ()) {
					timers.Remove (t);
					if (t.owner == null || !t.owner.gone)
						t.run ();
				}
				foreach (var o in doomed.ToList ())
					Remove (o, true);
				doomed.Clear ();
				if (loading) {
					scene.Clear ();
					timers.Clear ();
					loading = false;
				}
			}
		}

		/// <summary>Runs after that many scaled seconds, unless its owner is destroyed by then.</summary>
		internal static void After (float seconds, Component owner, Action run) => timers.Add ((time + seconds, 0, owner, run));

		/// <summary>The active objects of the scene.</summary>
		public static IEnumerable<GameObject> Live () => scene.Where (g => g.activeInHierarchy);

		static IEnumerable<MonoBehaviour> Behaviours () => Live ().SelectMany (g => g.components.OfType<MonoBehaviour> ());

		static (double due, int frame, Component owner, Action run) Due () => timers.Where (t => t.due <= time && t.frame <= frame).OrderBy (t => t.due).FirstOrDefault ();

		static void Remove (Object o, bool shown)
		{
			if (o.gone)
				return;
			o.gone = true;
			if (o is Component c) {
				c.gameObject.components.Remove (c);
				Show (c.gameObject.name, c.GetType ().Name + " removed");
				return;
			}
			var g = (GameObject)o;
			if (shown)
				Show (g.name, "destroyed");
			g.transform.parent = null;
			scene.Remove (g);
			foreach (var part in g.components)
				part.gone = true;
			foreach (var child in g.transform.children.ToList ())
				Remove (child.gameObject, false);
		}

		/// <summary>Calls a method by name, public or private, as Unity calls a script's messages.</summary>
		internal static void Call (object target, string method, object value = null)
		{
			var m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (target, m.GetParameters ().Length == 0 ? null : new[] { value });
		}

		/// <summary>Writes the new value when it differs from the old one, and gives it back.</summary>
		internal static T Change<T> (string who, string what, T old, T value)
		{
			if (!Equals (old, value))
				Show (who, what + " = " + value);
			return value;
		}

		internal static void Show (string who, string what)
		{
			if (frame > 0)
				Console.WriteLine ($"{time,6:0.00}s {who}: {what}");
		}
	}

	public class Object
	{
		public string name;
		internal bool gone;

		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be copied here, and a Component makes this cast throw. Unity's
			// Instantiate clones the component's whole object and returns the matching component.
			var copy = Copy ((GameObject)original, null);
			Engine.Show (copy.name, "made");
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent)
		{
			var copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, active = original.active };
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.parent = parent;
			foreach (var c in original.components.Skip (1)) {
				var part = (Component)c.MemberwiseClone ();
				part.gameObject = copy;
				part.awake = part.started = false;
				copy.components.Add (part);
			}
			foreach (var child in original.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			if (t > 0)
				Engine.After (t, null, () => Destroy (obj));
			else if (obj != null)
				Engine.doomed.Add (obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		public Transform transform;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Showing or hiding an object sends no OnEnable or OnDisable message, while Unity sends
		/// both to the object's scripts.
		/// </summary>
		public void SetActive (bool value)
		{
			if (active != value)
				Engine.Show (name, value ? "shown" : "hidden");
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (b, methodName, value);
		}

		public static GameObject Find (string name) => Engine.Live ().FirstOrDefault (g => g.name == name);

		public static GameObject FindWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();

		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Live ().Where (g => g.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) => Engine.After (time, this, () => Engine.Call (this, methodName));

		public void StartCoroutine (IEnumerator routine)
		{
			if (!routine.MoveNext ())
				return;
			Action next = () => StartCoroutine (routine);
			if (routine.Current is WaitForSeconds wait)
				Engine.After (wait.seconds, this, next);
			else
				Engine.timers.Add ((0, Engine.frame + 1, this, next));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		Vector3 place;
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get => place;
			set {
				var move = value - place;
				place = value;
				foreach (var child in children)
					child.position += move;
			}
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get => up;
			set {
				up?.children.Remove (this);
				up = value;
				value?.children.Add (this);
			}
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void Translate (Vector3 translation) => position += rotation * translation;

		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);

		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3 (0, 0, 1);

		public float sqrMagnitude => x * x + y * y + z * z;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static float Distance (Vector3 a, Vector3 b) => (float)Math.Sqrt ((a - b).sqrMagnitude);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var distance = Distance (current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		/// <summary>Turns (0, 0, 1) to forward with (0, 1, 0) up: a turn about y, after a tilt about x.</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			if (forward.sqrMagnitude == 0)
				return identity;
			double yaw = Math.Atan2 (forward.x, forward.z) / 2, tilt = -Math.Asin (forward.y / Math.Sqrt (forward.sqrMagnitude)) / 2;
			float sy = (float)Math.Sin (yaw), cy = (float)Math.Cos (yaw), st = (float)Math.Sin (tilt), ct = (float)Math.Cos (tilt);
			return new Quaternion (cy * st, sy * ct, -sy * st, cy * ct);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			double angle = Math.Acos (Math.Min (dot * sign, 1)), sin = Math.Sin (angle);
			float p = sin < 1e-6 ? 1 - t : (float)(Math.Sin ((1 - t) * angle) / sin), q = sign * (sin < 1e-6 ? t : (float)(Math.Sin (t * angle) / sin));
			return new Quaternion (a.x * p + b.x * q, a.y * p + b.y * q, a.z * p + b.z * q, a.w * p + b.w * q);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var axis = new Vector3 (q.x, q.y, q.z);
			var twice = Vector3.Cross (axis, v) * 2;
			return v + twice * q.w + Vector3.Cross (axis, twice);
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Time
	{
		public static float timeScale { get; set => field = Engine.Change ("Time", "timeScale", field, value); } = 1;

		public static float deltaTime => timeScale / 60;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the run and Engine.Reset empties it; Unity's
		/// PlayerPrefs are kept between runs.
		/// </summary>
		internal static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) => values.GetValueOrDefault (key);

		public static void SetInt (string key, int value) => values[key] = Engine.Change ("PlayerPrefs", key, GetInt (key), value);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>min &lt;= n &lt; max.</summary>
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>The current scene is cleared at the end of the frame; no scene is built for the name.</summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Engine.loading = true;
			Engine.Show ("Application", "level " + name + " loaded");
		}
	}

	public static class AudioListener
	{
		public static bool pause { get; set => field = Engine.Change ("AudioListener", "pause", field, value); }
	}

	public static class Debug
	{
		/// <summary>
		/// Show writes nothing before the first frame, so a message logged while a scene is built
		/// is lost here, while Unity logs it.
		/// </summary>
		public static void Log (object message) => Engine.Show ("Debug", message.ToString ());

		/// <summary>Draws nothing: there is no renderer.</summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public struct Color
	{
		/// <summary>
		/// This gives a default Color with no channels, not Unity's opaque green (0, 1, 0, 1);
		/// DrawRay ignores it anyway.
		/// </summary>
		public static Color green => new Color ();
	}

	public class Animation : Behaviour
	{
		string clip;

		public void Play (string animation)
		{
			if (clip != animation)
				Engine.Show (gameObject.name, "plays " + animation);
			clip = animation;
		}

		/// <summary>
		/// A clip counts as playing until another one is played; in Unity a clip that does not loop
		/// stops playing when it ends.
		/// </summary>
		public bool IsPlaying (string name) => clip == name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying;

		public void Play ()
		{
			// isPlaying stays true from here on, and so does ParticleSystem.isPlaying below; Unity
			// clears both once playback ends.
			isPlaying = true;
			Engine.Show (gameObject.name, "sounds " + clip?.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play () => isPlaying = true;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// The velocity is only stored: nothing moves a body here, as there is no physics step.
		/// </summary>
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Transform transform;
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>Every Collider on an active object is a sphere of radius 0.5 around its position.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			var along = direction * (1 / Vector3.Distance (direction, new Vector3 ()));
			foreach (var c in Engine.Live ().SelectMany (g => g.components.OfType<Collider> ())) {
				var to = c.transform.position - origin;
				float middle = to.x * along.x + to.y * along.y + to.z * along.z;
				float enters = middle - (float)Math.Sqrt (0.25 - (to.sqrMagnitude - middle * middle));
				if (enters >= 0 && enters < hitInfo.distance)
					hitInfo = new RaycastHit { distance = enters, collider = c, transform = c.transform };
			}
			return hitInfo.collider != null;
		}
	}
}
