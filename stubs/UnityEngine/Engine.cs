// Stand-in for the UnityEngine player loop (not the engine itself): the host registers scenes,
// starts one and runs the frames; messages go by reflection, with Invoke, coroutines, Destroy,
// Instantiate and scene loads as the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		internal class Pending {
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		internal static bool loading;
		internal static double time;
		static int frameCount;

		/// <summary>
		/// What the scripts threw; each is logged and the frame goes on, as in the engine.
		/// </summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		/// <summary>
		/// One frame's unscaled time: 1 / Application.targetFrameRate, 60 frames when unset.
		/// </summary>
		public static float frameTime {
			get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }
		}

		public static void RegisterScene (string name, Action build) {
			scenes[name] = build;
		}

		/// <summary>
		/// Keeps a built object out of the scene: it is never updated nor found, only copied.
		/// </summary>
		public static void MakePrefab (GameObject go) {
			go.prefab = true;
		}

		public static void Start (string scene) {
			LoadNow(scene);
		}

		/// <summary>
		/// Destroys every object and forgets every scene, time, input and setting.
		/// </summary>
		public static void Reset () {
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTransform is null) DestroyNow(go);
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			scenes.Clear();
			exceptions.Clear();
			Physics2D.touching.Clear();
			pendingLevel = null;
			time = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Application.targetFrameRate = -1;
			Application.loadedLevelName = "";
			Input.SetMouse(Vector3.zero, false);
			Input.EndFrame();
		}

		public static void Run (float seconds) {
			for (int i = Mathf.RoundToInt(seconds / frameTime); i > 0; i--) Frame();
		}

		public static void Frame () {
			frameCount++;
			time += Time.deltaTime;
			foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (mb.live && !mb.started) {
					mb.started = true;
					Call(mb, "Start");
				}
			}
			if (Time.timeScale > 0) {
				// FixedUpdate and the physics step run once per frame on that frame's delta time,
				// unlike Unity, which runs them zero or more times per frame on a fixed time step.
				foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) if (mb.live && mb.started) Call(mb, "FixedUpdate");
				Physics2D.Step(Time.deltaTime);
			}
			foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) if (mb.live && mb.started) Call(mb, "Update");
			RunInvokes();
			RunRoutines();
			RunDestroys();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadNow(level);
			}
			Input.EndFrame();
		}

		internal static void LoadLevel (string level) {
			pendingLevel = level;
		}

		static void LoadNow (string level) {
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.keep && go.transform.parentTransform is null) DestroyNow(go);
			Application.loadedLevelName = level;
			Console.WriteLine("[engine] scene " + level + " loaded");
			int first = objects.Count;
			loading = true;
			scenes[level]();
			loading = false;
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.transform.parentTransform is null) Activate(go);
		}

		// Awake, OnEnable and OnDisable as objects and behaviours turn on and off.

		internal static void ActivityChanged (GameObject go, bool was) {
			if (loading) return;
			bool now = go.activeInHierarchy;
			if (now && !was) Activate(go);
			else if (was && !now) Deactivate(go);
		}

		static void Activate (GameObject go) {
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb) Wake(mb);
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}

		static void Deactivate (GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour mb && mb.live) {
					mb.live = false;
					Call(mb, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
		}

		internal static void Wake (MonoBehaviour mb) {
			if (!mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake");
			}
			EnabledChanged(mb);
		}

		internal static void EnabledChanged (MonoBehaviour mb) {
			if (!mb.awoken || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled && !mb.live) {
				mb.live = true;
				Call(mb, "OnEnable");
			} else if (!mb.enabled && mb.live) {
				mb.live = false;
				Call(mb, "OnDisable");
			}
		}

		// Messages by reflection, private and inherited methods included.

		internal static void Send (GameObject go, string method, object arg = null) {
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb) Call(mb, method, arg);
		}

		static void Call (MonoBehaviour mb, string method, object arg = null) {
			MethodInfo m = Method(mb.GetType(), method);
			if (m == null) return;
			try {
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				exceptions.Add(e.InnerException);
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				Console.WriteLine(e.InnerException.StackTrace);
			}
		}

		static MethodInfo Method (Type type, string name) {
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name) found = m;
			return methods[key] = found;
		}

		// Invoke, InvokeRepeating and coroutines, counted in scaled time.

		internal static void AddInvoke (MonoBehaviour target, string method, float delay, float repeat) {
			invokes.Add(new Pending { target = target, method = method, due = time + delay, repeat = repeat });
		}

		static void RunInvokes () {
			foreach (Pending p in invokes.ToArray()) {
				if (!invokes.Contains(p) || p.due > time + 1e-6) continue;
				if (p.repeat > 0 && p.target) p.due += p.repeat;
				else invokes.Remove(p);
				if (p.target) Call(p.target, p.method);
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, string method) {
			var routine = new Routine { owner = owner, body = (IEnumerator)Method(owner.GetType(), method).Invoke(owner, null) };
			routines.Add(routine);
			Step(routine);
		}

		static void Step (Routine routine) {
			bool more = false;
			try {
				more = routine.body.MoveNext();
			} catch (Exception e) {
				exceptions.Add(e);
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			if (!more) {
				routines.Remove(routine);
				return;
			}
			var wait = routine.body.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, such as a nested coroutine or
			// WaitForEndOfFrame, only waits for the next frame here, unlike Unity, which waits for
			// that instruction to finish.
			routine.due = time + (wait == null ? 0 : wait.seconds);
			routine.frame = frameCount;
		}

		static void RunRoutines () {
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frameCount && r.due <= time + 1e-6) Step(r);
			}
		}

		// Destroy and Instantiate.

		internal static void Destroy (GameObject go, float delay) {
			if (go) destroys.Add(new KeyValuePair<GameObject, double>(go, time + delay));
		}

		static void RunDestroys () {
			foreach (var d in destroys.ToArray()) {
				if (d.Value > time + 1e-6) continue;
				destroys.Remove(d);
				if (d.Key) DestroyNow(d.Key);
			}
		}

		static void DestroyNow (GameObject go) {
			// Destroying calls OnDisable on live behaviours but never OnDestroy, unlike Unity,
			// which also sends OnDestroy to destroyed behaviours.
			if (go.activeInHierarchy) Deactivate(go);
			Transform parent = go.transform.parentTransform;
			if (!(parent is null)) parent.children.Remove(go.transform);
			Forget(go);
		}

		static void Forget (GameObject go) {
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Forget(child.gameObject);
		}

		/// <summary>
		/// Copies the whole tree of the original's object, points references inside it at the copies
		/// and returns the copy of the original.
		/// </summary>
		internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (original as GameObject) ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = Clone(source, map);
			foreach (var pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			loading = wasLoading;
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!loading) Activate(copy);
			return map[original];
		}

		static GameObject Clone (GameObject source, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				var clone = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children) {
				Transform childCopy = Clone(child.gameObject, map).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy);
			}
			return copy;
		}

		static void CopyFields (Component source, Component copy, Dictionary<Object, Object> map) {
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Private fields are copied too, and references other than Objects and Object
					// arrays, such as plain arrays, are shared with the original; Unity's
					// Instantiate copies only serialized fields and gives the copy its own
					// serialized arrays.
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					object value = f.GetValue(source);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) {
						value = mapped;
					} else if (value is Object[] array) {
						var copied = (Object[])array.Clone();
						for (int i = 0; i < copied.Length; i++)
							if (!(copied[i] is null) && map.TryGetValue(copied[i], out mapped)) copied[i] = mapped;
						value = copied;
					}
					f.SetValue(copy, value);
				}
			}
		}
	}
}
