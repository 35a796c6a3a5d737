// Stand-in for the Unity engine, which no registry serves: the members the game's scripts call,
// plus a plain frame loop, input and contacts (Engine) for the host in example/ to drive.
// No rendering, no physics solver, no animation clips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) => o is not null && !o.destroyed;

		public static void Destroy (Object o) {
			if (o) Engine.destroys.Add (o);
		}

		/// <summary>
		/// Only the object's own components are copied here, each shallowly with MemberwiseClone,
		/// so an array field is shared with the prefab. The copy starts active with no parent or
		/// children. Unity also clones the object's children, copies its serialized fields and
		/// keeps the original's active state.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject (prefab.name + "(Clone)");
			copy.transform.position = prefab.transform.position;
			foreach (Component c in prefab.components.Skip (1)) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// The rotation is ignored here; Unity applies it to the copy.
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			return copy;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name, params Type[] components) {
			this.name = name;
			AddComponent (typeof (Transform));
			foreach (Type t in components) AddComponent (t);
			Engine.Scene.Add (this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes here. Unity also sends OnEnable or OnDisable to the scripts that
		/// gain or lose activity.
		/// </summary>
		public void SetActive (bool value) => active = value;

		public T GetComponent<T> () where T : Component => (T)components.FirstOrDefault (c => c is T);

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name) => Engine.Scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) => Engine.Later (this, time, () => Engine.Send (this, methodName));

		public void StartCoroutine (IEnumerator routine) => Engine.Resume (this, routine);

		public void StartCoroutine (string methodName) => StartCoroutine ((IEnumerator)Engine.Method (this, methodName).Invoke (this, null));

		public static void print (object message) => Console.WriteLine (message);
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);

		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y;
			float distance = (float)Math.Sqrt (dx * dx + dy * dy);
			if (distance <= maxDistanceDelta) return target;
			return new Vector2 (current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		// Equal when less than 1e-5 apart, as in Unity.
		public static bool operator == (Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 1e-10f;
		}
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && this == v;
		public override int GetHashCode () => 0;
	}

	// Nothing is drawn here, so a rotation is not kept.
	public struct Quaternion {
		public static Quaternion Euler (float x, float y, float z) => new Quaternion ();
	}

	public struct Color {
		public float r, g, b;

		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = new Color (1, 1, 1);
	}

	public struct AnimatorStateInfo {
		public float normalizedTime;
	}

	// Each trigger starts a state one second long.
	public class Animator : Behaviour {
		double stateStart = Engine.time;
		readonly HashSet<string> parameters = new HashSet<string> ();

		public void SetTrigger (string name) { parameters.Add (name); stateStart = Engine.time; }
		public void ResetTrigger (string name) => parameters.Remove (name);
		public void SetBool (string name, bool value) { if (value) parameters.Add (name); else parameters.Remove (name); }
		public bool GetBool (string name) => parameters.Contains (name);
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new AnimatorStateInfo { normalizedTime = (float)(Engine.time - stateStart) };
		/// <summary>
		/// This is always false here, so a caller never sees a blend between states, unlike in
		/// Unity.
		/// </summary>
		public bool IsInTransition (int layerIndex) => false;
	}

	public class Animation : Behaviour {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true once set here. In Unity it turns false when the animation ends.
		/// </summary>
		public void Play () => isPlaying = true;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No sound plays here, and isPlaying stays true until Stop. In Unity it turns false when
		/// the clip ends.
		/// </summary>
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	public static class Resources {
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

		// The host registers a prefab, which stays out of the scene.
		public static void Add (string path, GameObject prefab) {
			Engine.Scene.Remove (prefab);
			prefabs[path] = prefab;
		}

		/// <summary>
		/// An unregistered path throws KeyNotFoundException here, where Unity's Resources.Load
		/// returns null.
		/// </summary>
		public static Object Load (string path) => prefabs[path];
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float deltaTime => Engine.Step;
		public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelStart);
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		/// <summary>
		/// This is fixed to Android here, whatever the machine. Unity reports the platform it runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name) => Engine.pendingLevel = name;

		// There is no browser here.
		public static void OpenURL (string url) => Console.WriteLine ("open " + url);
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 mousePosition;
		internal static KeyCode? down, next;

		public static bool GetKeyDown (KeyCode key) => down == key;
	}

	// Orthographic at (0, 0, -10), size 5, on a 1280x720 screen.
	public class Camera {
		public static readonly Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 p) => new Vector3 ((p.x - 640) / 72, (p.y - 360) / 72, p.z - 10);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	// The engine's part: the scene, the frame loop and the player's input.
	public static class Engine {
		public const float Step = 0.02f;
		public static readonly List<GameObject> Scene = new List<GameObject> ();
		public static Action<string> SceneLoader;
		internal static double time, levelStart;
		internal static string pendingLevel;
		internal static readonly List<Object> destroys = new List<Object> ();
		static readonly List<Action> input = new List<Action> ();
		static readonly List<(double due, MonoBehaviour owner, Action run)> waits = new List<(double, MonoBehaviour, Action)> ();

		public static void Run (float seconds) {
			for (int n = (int)Math.Round (seconds / Step); n > 0; n--) Frame ();
		}

		public static void Frame () {
			time += Step;
			Input.down = Input.next;
			Input.next = null;
			List<MonoBehaviour> live = Scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				b.started = true;
				Send (b, "Start");
			}
			SendLive (live, "FixedUpdate");
			foreach (Action send in input.ToList ()) send ();
			input.Clear ();
			SendLive (live, "Update");
			var due = waits.Where (w => w.due <= time + 1e-4).OrderBy (w => w.due).ToList ();
			foreach (var w in due) {
				waits.Remove (w);
				if (w.owner) w.run ();
			}
			Input.down = null;
			foreach (Object o in destroys.ToList ()) Kill (o);
			destroys.Clear ();
			if (pendingLevel != null) {
				foreach (GameObject g in Scene.ToList ()) Kill (g);
				levelStart = time;
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				SceneLoader (Application.loadedLevelName);
			}
		}

		static void SendLive (List<MonoBehaviour> live, string message) {
			foreach (MonoBehaviour b in live.Where (b => b.enabled && b.gameObject.activeInHierarchy)) Send (b, message);
		}

		// Input reaches only an active object with an enabled collider, as in Unity. It is sent in
		// the next frame, after Start and FixedUpdate and before Update.
		static bool Hit (GameObject g) => g && g.activeInHierarchy && g.GetComponent<Collider2D> () is Collider2D c && c.enabled;

		public static void Click (GameObject g) => input.Add (() => {
			if (!Hit (g)) return;
			SendAll (g, "OnMouseDown");
			SendAll (g, "OnMouseUp");
		});

		public static void Drag (GameObject g, float seconds) {
			for (int n = (int)Math.Round (seconds / Step); n > 0; n--) {
				input.Add (() => { if (Hit (g)) SendAll (g, "OnMouseDrag"); });
				Frame ();
			}
		}

		// The contact that Unity's physics would report.
		public static void Touch (GameObject g, GameObject other) => input.Add (() => {
			if (Hit (g) && Hit (other)) SendAll (g, "OnTriggerEnter2D", other.GetComponent<Collider2D> ());
		});

		public static void Press (KeyCode key) => Input.next = key;

		static void SendAll (GameObject g, string message, params object[] args) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) Send (b, message, args);
		}

		internal static MethodInfo Method (MonoBehaviour b, string name) => b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		internal static void Send (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = Method (b, message);
			if (m != null) Try (() => { m.Invoke (b, args.Length == 0 ? null : args); return true; });
		}

		internal static void Later (MonoBehaviour owner, float seconds, Action run) => waits.Add ((time + seconds, owner, run));

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			// Any yielded value other than WaitForSeconds, including null, resumes at the current
			// time. A routine started before this frame's waits pass therefore continues within
			// the same frame, where Unity waits for the next one. A yielded IEnumerator is not run
			// to its end first, as Unity would.
			if (Try (routine.MoveNext)) Later (owner, routine.Current is WaitForSeconds w ? w.seconds : 0, () => Resume (owner, routine));
		}

		// An exception is printed as one line, and the frame goes on, as Unity logs it.
		static bool Try (Func<bool> f) {
			try {
				return f ();
			} catch (Exception e) {
				if (e is TargetInvocationException t) e = t.InnerException;
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
				return false;
			}
		}

		static void Kill (Object o) {
			o.destroyed = true;
			if (o is Component c) {
				c.gameObject.components.Remove (c);
				return;
			}
			GameObject g = (GameObject)o;
			Scene.Remove (g);
			g.components.ForEach (k => k.destroyed = true);
			foreach (GameObject child in Scene.Where (s => s.transform.parent == g.transform).ToList ()) Kill (child);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}
}
