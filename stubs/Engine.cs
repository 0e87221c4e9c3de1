// Stand-in for the Unity engine's player loop (not Unity): the scene's objects, frames of 1/60 s,
// messages found by name, coroutines, invokes, 2D triggers, mouse messages, Destroy and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static string pendingScene;

		/// <summary>Builds a scene by name (the player's part); it runs with Awake held back.</summary>
		public static Action<string> sceneBuilder;
		/// <summary>Where Debug.Log, scene loads, URLs and errors go.</summary>
		public static Action<string> log = Console.WriteLine;
		public static string sceneName = "";
		static int frame;
		/// <summary>Scaled seconds since the first scene.</summary>
		internal static double time;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
		}

		/// <summary>The scene's objects in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects()
		{
			return objects.ToArray();
		}

		internal static void Add(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
			if (!building && go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
					Wake(c);
		}

		/// <summary>Keeps an object the player made as a prefab out of the scene.</summary>
		public static void KeepAsPrefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
		}

		internal static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken || building)
				return;
			b.awoken = true;
			b.awakeFrame = frame;
			Send(b, "Awake");
		}

		internal static void Activated(GameObject go)
		{
			if (!go.inScene || building)
				return;
			foreach (GameObject other in Objects())
				if (other.activeInHierarchy && IsWithin(other, go))
					foreach (Component c in other.components.ToArray())
						Wake(c);
		}

		static bool IsWithin(GameObject go, GameObject root)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
				if (t.gameObject == root)
					return true;
			return false;
		}

		/// <summary>Unloads the scene and builds the named one; Awake runs once it is all wired.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects)
				MarkDestroyed(go);
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			touching.Clear();
			doomed.Clear();
			pendingScene = null;
			sceneName = name;
			// The fade belongs to the old scene's camera.
			iTween.CameraFadeFrom(0f, 0f);
			log("[scene] " + name);
			building = true;
			try {
				sceneBuilder(name);
			} finally {
				building = false;
			}
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						Wake(c);
		}

		internal static void RequestLoad(string name)
		{
			pendingScene = name;
		}

		/// <summary>One frame: keys, triggers, Start, Update, coroutines, invokes, then destroys and a scene load.</summary>
		public static void Tick()
		{
			frame++;
			time += Time.deltaTime;
			Input.NextFrame();
			Physics();
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && !b.started && b.enabled && b.awakeFrame < frame && Alive(b)) {
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && Alive(b))
					Send(b, "Update");
			foreach (Coroutine r in routines.ToArray())
				if (!r.done && Alive(r.owner) && (r.resumeFrame > 0 ? frame >= r.resumeFrame : time >= r.until - 1e-6))
					Step(r);
			routines.RemoveAll(r => r.done || r.owner.destroyed);
			foreach (Invocation i in invokes.ToArray())
				if (invokes.Contains(i) && time >= i.at - 1e-6 && Alive(i.owner)) {
					if (i.rate < 0)
						invokes.Remove(i);
					else
						i.at += i.rate;
					Send(i.owner, i.method);
				}
			foreach (Object o in doomed.ToArray())
				MarkDestroyed(o);
			doomed.Clear();
			objects.RemoveAll(go => go.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			if (pendingScene != null)
				LoadScene(pendingScene);
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60);
			for (int i = 0; i < frames; i++)
				Tick();
		}

		static bool Alive(Component c)
		{
			return !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						list.Add((MonoBehaviour)c);
			return list;
		}

		/// <summary>Calls the named message on every behaviour of the object.</summary>
		public static void SendMessage(GameObject go, string method, params object[] args)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Send((MonoBehaviour)c, method, args);
		}

		/// <summary>A mouse message reaches only an object whose collider is enabled.</summary>
		public static void Mouse(GameObject go, string method)
		{
			// The message goes straight to this object with no hit test against
			// Input.mousePosition, unlike Unity, which raycasts from the camera to find the
			// collider under the mouse.
			Collider2D collider = go.GetComponent<Collider2D>();
			if (collider != null && collider.enabled && go.activeInHierarchy)
				SendMessage(go, method);
		}

		static void Send(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m;
			(Type, string) key = (b.GetType(), method);
			if (!messages.TryGetValue(key, out m)) {
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Array.ConvertAll(args, a => a.GetType() == typeof(BoxCollider2D) ? typeof(Collider2D) : a.GetType()), null);
				messages[key] = m;
			}
			if (m == null)
				return;
			try {
				object result = m.Invoke(b, args);
				if (result is IEnumerator)
					StartCoroutine(b, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				log("[error] " + b.GetType().Name + "." + method + ": " + e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine r = new Coroutine { owner = owner, routine = routine };
			routines.Add(r);
			Step(r);
			return r;
		}

		internal static void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine r in routines)
				if (r.routine == routine)
					r.done = true;
		}

		static void Step(Coroutine r)
		{
			try {
				if (!r.routine.MoveNext()) {
					r.done = true;
					return;
				}
			} catch (Exception e) {
				log("[error] " + r.owner.GetType().Name + " coroutine: " + e);
				r.done = true;
				return;
			}
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			if (wait != null) {
				r.resumeFrame = 0;
				r.until = time + wait.seconds;
			} else {
				// null and WaitForFixedUpdate wait one frame.
				r.resumeFrame = frame + 1;
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, at = time + delay, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner)
		{
			invokes.RemoveAll(i => i.owner == owner);
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !doomed.Contains(obj))
				doomed.Add(obj);
		}

		static void MarkDestroyed(Object obj)
		{
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go == null)
				return;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (GameObject child in objects)
				if (!child.destroyed && child.transform.parent == go.transform)
					MarkDestroyed(child);
		}

		/// <summary>Sends OnTriggerEnter2D/OnTriggerExit2D when two enabled boxes start or stop overlapping.</summary>
		static void Physics()
		{
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is BoxCollider2D && ((BoxCollider2D)c).enabled && go.activeInHierarchy && !go.destroyed)
						boxes.Add((BoxCollider2D)c);
			// Any two enabled boxes on different active objects that overlap are paired, with no
			// Rigidbody2D or trigger setting needed. Unity, by contrast, sends trigger messages
			// only when one of the pair has a Rigidbody2D and one collider is a trigger.
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach ((BoxCollider2D a, BoxCollider2D b) in now)
				if (!touching.Contains((a, b))) {
					SendMessage(a.gameObject, "OnTriggerEnter2D", b);
					SendMessage(b.gameObject, "OnTriggerEnter2D", a);
				}
			foreach ((BoxCollider2D a, BoxCollider2D b) in touching)
				if (!now.Contains((a, b)) && !a.destroyed && !b.destroyed) {
					SendMessage(a.gameObject, "OnTriggerExit2D", b);
					SendMessage(b.gameObject, "OnTriggerExit2D", a);
				}
			touching.Clear();
			touching.UnionWith(now);
		}
	}
}
