// Stand-in for the Unity engine's player loop, scene loading and physics contacts. Not Unity API: the host
// side that a console program or a test drives (add scenes, run frames, find objects, make contacts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
	public static class Engine
	{
		internal const string DontDestroyScene = "DontDestroyOnLoad";
		/// <summary>
		/// Each frame moves time by exactly 1/60 s times timeScale, unlike Unity, where the frame
		/// time follows the real clock; FixedStep matches Unity's default fixed step.
		/// </summary>
		const float FrameTime = 1f / 60f, FixedStep = 0.02f;
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		class Timer { public MonoBehaviour target; public string method; public double remaining; public float repeat; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> prefabs = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<GameObject, GameObject>> contacts = new List<KeyValuePair<GameObject, GameObject>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string currentScene, pendingScene;
		static bool quiet;
		static double fixedTime;
		internal static bool inFixedStep;
		internal static float frameDelta = FrameTime;

		// ---- host side ----
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static string ActiveScene { get { return currentScene; } }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : null; }
		internal static void RequestLoad(string name) { pendingScene = name; }

		/// <summary>Loads a scene at once: the objects of the old one go, the build runs, then Awake and OnEnable.</summary>
		public static void Load(string name)
		{
			pendingScene = null;
			int index = SceneIndex(name);
			if (index < 0)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject go in objects.ToList())
				if (go.transform.root.gameObject.scene != DontDestroyScene) Kill(go);
			currentScene = name;
			prefabs.Clear();
			quiet = true;
			try { scenes[index].Value(); }
			finally { quiet = false; }
			foreach (GameObject go in objects.ToList()) RefreshOne(go);
		}

		public static void Frame()
		{
			frameDelta = Time.timeScale * FrameTime;
			Time.time += frameDelta;
			StartPass();
			fixedTime += frameDelta;
			while (fixedTime >= FixedStep - 1e-6)
			{
				fixedTime -= FixedStep;
				inFixedStep = true;
				try
				{
					foreach (MonoBehaviour m in Running()) Call(m, "FixedUpdate");
					foreach (Rigidbody body in Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
						body.Step(FixedStep);
					DropContacts();
					foreach (var pair in contacts.ToList())
					{
						Send(pair.Key, "OnTriggerStay", pair.Value.GetComponent<Collider>());
						Send(pair.Value, "OnTriggerStay", pair.Key.GetComponent<Collider>());
					}
				}
				finally { inFixedStep = false; }
			}
			// Only Update is sent in the frame loop: scripts' LateUpdate never runs in this stub,
			// unlike Unity, which calls it after every Update.
			foreach (MonoBehaviour m in Running()) Call(m, "Update");
			foreach (Timer t in timers.ToList())
			{
				if (!timers.Contains(t)) continue;
				t.remaining -= frameDelta;
				if (t.remaining > 1e-6) continue;
				if (t.repeat >= 0) t.remaining += t.repeat; else timers.Remove(t);
				if (!Call(t.target, t.method))
					Debug.LogError("Trying to Invoke method: " + t.target.GetType().Name + "." + t.method + " couldn't be called.");
			}
			foreach (var d in destroys.ToList())
			{
				destroys.Remove(d);
				double left = d.Value - frameDelta;
				if (d.Value > 0 && left > 1e-6) destroys.Add(new KeyValuePair<Object, double>(d.Key, left));
				else Kill(d.Key);
			}
			DropContacts();
			if (pendingScene == null) return;
			Load(pendingScene);
			StartPass();
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Frame();
		}

		/// <summary>Any object of the loaded scenes by name: an active one first (of those, one that is `better`), else an inactive one.</summary>
		public static GameObject Find(string name, Func<GameObject, bool> better = null)
		{
			return Live().Where(g => g.name == name)
				.OrderBy(g => (g.activeInHierarchy ? 0 : 2) + (better == null || better(g) ? 0 : 1)).FirstOrDefault();
		}

		/// <summary>Makes an object an asset: in no scene, sent no messages, found by no search; its copies are live.</summary>
		public static void MarkPrefab(GameObject prefab)
		{
			prefab.isAsset = true;
			prefabs.Add(prefab);
			foreach (GameObject go in Subtree(prefab)) objects.Remove(go);
		}
		internal static GameObject Prefab(string name)
		{
			return prefabs.FirstOrDefault(g => g.name == name);
		}

		public static void BeginContact(GameObject a, GameObject b)
		{
			// A contact starts whenever the host says so, with no check of rigidbodies or trigger
			// settings, unlike Unity, where trigger messages need a trigger collider and a
			// Rigidbody on one side.
			contacts.Add(new KeyValuePair<GameObject, GameObject>(a, b));
			Send(a, "OnTriggerEnter", b.GetComponent<Collider>());
			Send(b, "OnTriggerEnter", a.GetComponent<Collider>());
		}

		public static void EndContact(GameObject a, GameObject b)
		{
			int removed = contacts.RemoveAll(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
			if (removed == 0) return;
			Send(a, "OnTriggerExit", b.GetComponent<Collider>());
			Send(b, "OnTriggerExit", a.GetComponent<Collider>());
		}

		public static void Hit(GameObject a, GameObject b)
		{
			Send(a, "OnCollisionEnter", new Collision { gameObject = b });
			Send(b, "OnCollisionEnter", new Collision { gameObject = a });
		}

		/// <summary>A body coming down on the floor or leaving it: a collision with the scene's `Ground`, if it has one.</summary>
		internal static void Ground(GameObject body, bool touching)
		{
			GameObject ground = GameObject.Find("Ground");
			if (ground != null) Send(body, touching ? "OnCollisionEnter" : "OnCollisionExit", new Collision { gameObject = ground });
		}

		/// <summary>Everything back to a fresh start, for a test: objects, scenes, saved values, time, audio, input.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) Kill(go);
			objects.Clear();
			prefabs.Clear();
			scenes.Clear();
			timers.Clear();
			destroys.Clear();
			contacts.Clear();
			currentScene = pendingScene = null;
			fixedTime = 0;
			frameDelta = FrameTime;
			Time.timeScale = 1;
			Time.time = 0;
			AudioListener.volume = 1;
			AudioListener.waiting.Clear();
			AudioListener.pause = false;
			Input.Reset();
			PlayerPrefs.UseFile(null);
		}

		// ---- lifecycle ----
		internal static void Register(GameObject go)
		{
			go.scene = currentScene;
			objects.Add(go);
		}

		internal static List<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

		static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Subtree(child.gameObject)) yield return g;
		}

		static List<MonoBehaviour> Running()
		{
			return ActiveScripts().Where(m => m.live && m.started).ToList();
		}

		static List<MonoBehaviour> ActiveScripts()
		{
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void StartPass()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour m in ActiveScripts())
				{
					if (!m.live || m.started || m.destroyed || !m.gameObject.activeInHierarchy) continue;
					m.started = any = true;
					Call(m, "Start");
				}
			}
		}

		internal static void Refresh(GameObject go)
		{
			if (quiet || go.transform == null || go.transform.root.gameObject.isAsset || go.destroyed) return;
			foreach (GameObject g in Subtree(go).ToList()) RefreshOne(g);
		}

		static void RefreshOne(GameObject go)
		{
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
			{
				// Switching a script off, hiding its object or destroying it only stops the script
				// running here; no OnDisable is sent, unlike Unity, which calls OnDisable in each
				// of these cases.
				if (m.destroyed || !go.activeInHierarchy) { m.live = false; continue; }
				if (!m.awoken)
				{
					m.awoken = true;
					Call(m, "Awake");
				}
				if (m.enabled && !m.live && go.activeInHierarchy)
				{
					m.live = true;
					Call(m, "OnEnable");
				}
				else if (!m.enabled) m.live = false;
			}
		}

		static void Send(GameObject go, string message, object arg)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList()) Call(m, message, arg);
		}

		/// <summary>Calls a message by name on the script's own class first, then its bases; logs what it throws.</summary>
		internal static bool Call(MonoBehaviour target, string name, object arg = null)
		{
			if (target.destroyed) return true;
			MethodInfo method = FindMethod(target.GetType(), name, arg != null);
			if (method == null) return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + target.GetType().Name + "." + name + ")");
			}
			return true;
		}

		static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] candidates = t.GetMethods(Members).Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				found = candidates.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? candidates.FirstOrDefault();
			}
			methods[key] = found;
			return found;
		}

		internal static void AddTimer(MonoBehaviour target, string method, float time, float repeat)
		{
			timers.Add(new Timer { target = target, method = method, remaining = time, repeat = repeat });
		}
		internal static void CancelTimers(MonoBehaviour target, string method)
		{
			timers.RemoveAll(t => t.target == target && (method == null || t.method == method));
		}

		// ---- destroying ----
		internal static void Destroy(Object obj, float delay)
		{
			if (obj) destroys.Add(new KeyValuePair<Object, double>(obj, delay));
		}

		/// <summary>
		/// Destroyed objects and components get no OnDestroy message in this stub, unlike Unity.
		/// </summary>
		static void Kill(Object obj)
		{
			if (obj is Component c)
			{
				if (c.gameObject != null) c.gameObject.components.Remove(c);
				c.destroyed = true;
				timers.RemoveAll(t => ReferenceEquals(t.target, c));
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null || go.destroyed) return;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject g in Subtree(go).ToList())
			{
				g.destroyed = true;
				foreach (Component part in g.components) part.destroyed = true;
				timers.RemoveAll(t => ReferenceEquals(t.target.gameObject, g));
				objects.Remove(g);
			}
		}

		static void DropContacts()
		{
			contacts.RemoveAll(p => p.Key.destroyed || p.Value.destroyed || !p.Key.activeInHierarchy || !p.Value.activeInHierarchy);
		}

		// ---- copying ----
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasQuiet = quiet;
			quiet = true;
			GameObject copy;
			try
			{
				copy = CloneTree(original, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			}
			finally { quiet = wasQuiet; }
			copy.name = original.name + "(Clone)";
			Refresh(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			if (!original.activeSelf) copy.SetActive(false);
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component part = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
				map[c] = part;
				copy.components.Add(part);
			}
			foreach (Transform child in original.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			// Every instance field at every class level is copied, private ones included, unlike
			// Unity's Instantiate, which carries over only serialized fields.
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Members))
					f.SetValue(to, Remap(f.GetValue(from), map));
			if (to is MonoBehaviour m) m.awoken = m.live = m.started = false;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
			if (value is Array array && !array.GetType().GetElementType().IsPrimitive)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			// Listeners added with AddListener are copied and retargeted onto the clone, whereas
			// Unity's Instantiate keeps only the persistent listeners set in the editor.
			if (value is UnityEvent e) return e.Copy(d => (UnityAction)Remap(d, map));
			if (value is Delegate d)
			{
				object target = Remap(d.Target, map);
				return ReferenceEquals(target, d.Target) ? d : Delegate.CreateDelegate(d.GetType(), target, d.Method);
			}
			if (value.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false))
			{
				object closure = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
				CopyFields(value, closure, map);
				return closure;
			}
			return value;
		}
	}
}
