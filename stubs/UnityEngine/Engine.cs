// Stand-in for the Unity engine's player loop (the Unity engine is not here). The host (the start, or a
// test) registers scenes and prefabs, loads a scene and steps frames; this class sends the script
// messages in Unity's order and runs invokes, coroutines, deferred destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time, repeatRate;
		}

		class Routine
		{
			public Coroutine handle;
			public IEnumerator body;
			public float waitUntil;
			public int waitFrame;
			public bool waitEndOfFrame;
		}

		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>> ();
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object> ();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();
		static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		static int building, cloning, prefabMode;
		static int pendingLevel = -1;

		/// <summary>Exceptions thrown by script messages: logged and kept, as Unity logs them and goes on.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception> ();

		public static int LoadedLevel { get; private set; } = -1;

		// ---- host side ----

		public static void AddScene (int index, string sceneName, Action build) { scenes[index] = new KeyValuePair<string, Action> (sceneName, build); }

		/// <summary>Builds a prefab: the objects made by <paramref name="build"/> stay out of the scene and never wake.</summary>
		public static GameObject AddPrefab (string path, Func<GameObject> build)
		{
			prefabMode++;
			try {
				GameObject prefab = build ();
				prefabs[path] = prefab;
				return prefab;
			} finally {
				prefabMode--;
			}
		}

		internal static Object Prefab (string path) { return prefabs.TryGetValue (path, out Object o) ? o : null; }

		/// <summary>Loads a level at once (the first scene); scripts ask through Application.LoadLevel.</summary>
		public static void LoadLevel (int index)
		{
			foreach (GameObject go in SceneObjects ())
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow (go);
			objects.RemoveAll (go => go.destroyed);
			GameObject[] kept = objects.ToArray ();
			LoadedLevel = index;
			int first = objects.Count;
			building++;
			try {
				scenes[index].Value ();
			} finally {
				building--;
			}
			List<GameObject> built = objects.GetRange (first, objects.Count - first);
			foreach (GameObject go in built) go.live = true;
			foreach (GameObject go in built)
				if (go.activeInHierarchy) WakeComponents (go);
			foreach (GameObject go in kept)
				if (go.activeInHierarchy)
					foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ()) Call (mb, "OnLevelWasLoaded", index);
		}

		internal static int SceneIndex (string sceneName)
		{
			foreach (var s in scenes) if (s.Value.Key == sceneName) return s.Key;
			throw new ArgumentException ("Level '" + sceneName + "' is not in the build settings");
		}

		internal static void RequestLoad (int index) { pendingLevel = index; }

		internal static AsyncOperation RequestLoadAsync (int index)
		{
			AsyncOperation op = new AsyncOperation { level = index };
			loads.Add (op);
			return op;
		}

		/// <summary>Runs one frame of <paramref name="seconds"/> real time.</summary>
		public static void Step (float seconds)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			StartAll ();
			// Fixed steps catch up with no limit here, unlike Unity, which caps how much time one
			// frame may feed the fixed loop by Time.maximumDeltaTime.
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time) {
				Time.fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast ("FixedUpdate");
				Physics2D.Simulate (Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;
			StartAll ();
			Broadcast ("Update");
			RunRoutines (false);
			RunInvokes ();
			Broadcast ("LateUpdate");
			RunRoutines (true);
			foreach (var d in destroys.ToArray ()) {
				if (d.Value > Time.time) continue;
				destroys.Remove (d);
				DestroyNow (d.Key);
			}
			foreach (AsyncOperation op in loads.ToArray ()) {
				// Each async load gains 0.25 per frame and is applied once it reaches 1, on the
				// fourth step after the request. In Unity, progress follows the actual loading
				// instead.
				op.progress = Math.Min (1f, op.progress + 0.25f);
				if (op.progress < 1f) continue;
				loads.Remove (op);
				pendingLevel = op.level;
			}
			Input.EndFrame ();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel (level);
			}
			objects.RemoveAll (go => go.destroyed);
		}

		/// <summary>Sends a message with an argument to every active script, as the engine does for OnApplicationPause.</summary>
		public static void SendToAll (string message, object value)
		{
			foreach (MonoBehaviour mb in ActiveBehaviours ()) Call (mb, message, value);
		}

		/// <summary>Forgets the whole scene, every timer and the clock: a new game in the same process.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			destroys.Clear ();
			loads.Clear ();
			prefabs.Clear ();
			Exceptions.Clear ();
			pendingLevel = -1;
			LoadedLevel = -1;
			Time.Reset ();
			Input.Reset ();
		}

		// ---- objects ----

		internal static void Register (GameObject go)
		{
			if (prefabMode > 0) {
				go.isPrefab = true;
				return;
			}
			objects.Add (go);
			go.live = building == 0 && cloning == 0;
		}

		public static IEnumerable<GameObject> SceneObjects ()
		{
			foreach (GameObject go in objects.ToArray ()) if (!go.destroyed) yield return go;
		}

		static IEnumerable<MonoBehaviour> ActiveBehaviours ()
		{
			foreach (GameObject go in SceneObjects ()) {
				if (!go.live) continue;
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour mb && mb.enabledFlag && !mb.destroyed && go.activeInHierarchy) yield return mb;
			}
		}

		static void StartAll ()
		{
			foreach (MonoBehaviour mb in ActiveBehaviours ()) EnsureStarted (mb);
		}

		static void EnsureStarted (MonoBehaviour mb)
		{
			if (mb.started) return;
			mb.started = true;
			Call (mb, "Start");
		}

		static void Broadcast (string message)
		{
			foreach (MonoBehaviour mb in ActiveBehaviours ()) {
				EnsureStarted (mb);
				if (mb.enabledFlag && mb.gameObject.activeInHierarchy) Call (mb, message);
			}
		}

		static void WakeComponents (GameObject go)
		{
			foreach (Component c in go.components.ToArray ()) {
				if (!go.activeInHierarchy) return;
				if (c is MonoBehaviour mb && !mb.destroyed) Wake (mb);
				else if (c is AudioSource source && source.playOnAwake && source.clip != null && source.enabled) source.Play ();
			}
		}

		static void Wake (MonoBehaviour mb)
		{
			if (!mb.awoken) {
				mb.awoken = true;
				Call (mb, "Awake");
			}
			if (mb.enabledFlag && !mb.onEnableSent && mb.gameObject.activeInHierarchy && !mb.destroyed) {
				mb.onEnableSent = true;
				Call (mb, "OnEnable");
			}
		}

		static void Activate (GameObject go)
		{
			WakeComponents (go);
			foreach (Transform child in go.transform.Children ())
				if (child.gameObject.activeInHierarchy && child.gameObject.live) Activate (child.gameObject);
		}

		static void Deactivate (GameObject go)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb) Disable (mb);
			foreach (Transform child in go.transform.Children ())
				if (child.gameObject.activeSelf) Deactivate (child.gameObject);
		}

		static void Disable (MonoBehaviour mb)
		{
			routines.RemoveAll (r => r.handle.owner == mb);
			if (!mb.onEnableSent) return;
			mb.onEnableSent = false;
			Call (mb, "OnDisable");
		}

		internal static void ActivationChanged (GameObject go, bool wasActive)
		{
			if (!go.live || go.destroyed) return;
			bool now = go.activeInHierarchy;
			if (!wasActive && now) Activate (go);
			else if (wasActive && !now) Deactivate (go);
		}

		internal static void EnabledChanged (Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !b.gameObject.live || !b.gameObject.activeInHierarchy || b.destroyed) return;
			if (mb.enabledFlag) Wake (mb);
			else if (mb.onEnableSent) {
				mb.onEnableSent = false;
				Call (mb, "OnDisable");
			}
		}

		internal static void ComponentAdded (Component c)
		{
			if (c is MonoBehaviour mb && c.gameObject.live && c.gameObject.activeInHierarchy) Wake (mb);
		}

		internal static void Destroy (Object obj, float delay)
		{
			if (obj != null) destroys.Add (new KeyValuePair<Object, float> (obj, delay > 0 ? Time.time + delay : float.MinValue));
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) {
				if (go.live && go.activeInHierarchy) Deactivate (go);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove (go.transform);
				MarkDestroyed (go);
			} else if (obj is Component c) {
				if (c is MonoBehaviour mb) {
					Disable (mb);
					if (mb.awoken) Call (mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else {
				obj.destroyed = true;
			}
		}

		static void MarkDestroyed (GameObject go)
		{
			foreach (Component c in go.components)
				if (c is MonoBehaviour mb && mb.awoken) Call (mb, "OnDestroy");
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			invokes.RemoveAll (i => i.target.gameObject == go || i.target.destroyed);
			routines.RemoveAll (r => r.handle.owner.destroyed);
			foreach (Transform child in go.transform.children) MarkDestroyed (child.gameObject);
		}

		// ---- Instantiate: clone the hierarchy, copy every field, point inner references at the copies ----

		internal static Object Instantiate (Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException ("Instantiate was given no object to copy");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject clone;
			cloning++;
			try {
				clone = CloneTree (source, null, map);
			} finally {
				cloning--;
			}
			foreach (var pair in map)
				if (pair.Key is Component from && !(pair.Key is Transform && pair.Key.GetType () == typeof (Transform))) CopyFields (from, (Component)pair.Value, map);
			clone.name = source.name + "(Clone)";
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			if (!clone.isPrefab && building == 0) {
				foreach (Object o in map.Values) if (o is GameObject g) g.live = true;
				if (clone.activeInHierarchy) Activate (clone);
			}
			return original is GameObject ? clone : map[original];
		}

		static GameObject CloneTree (GameObject source, GameObject parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (source.name, source.transform.GetType (), Type.EmptyTypes);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null) {
				copy.transform.parentTransform = parent.transform;
				parent.transform.children.Add (copy.transform);
			}
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed) map[c] = copy.Attach (c.GetType ());
			foreach (Transform child in source.transform.children) CloneTree (child.gameObject, copy, map);
			return copy;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
			// Every field that is not readonly is copied, private and unserialized ones included.
			// Unity's Instantiate copies only serialized fields and leaves the rest as a new
			// instance has them.
			for (Type t = from.GetType (); t != typeof (Transform) && t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return o != null && map.TryGetValue (o, out Object copy) ? copy : value;
			if (value is UnityEngine.Events.UnityEventBase unityEvent) return unityEvent.Copy ();
			if (value is Array array) {
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType ().IsGenericType && value.GetType ().GetGenericTypeDefinition () == typeof (List<>)) {
				IList copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) copy.Add (Remap (item, map));
				return copy;
			}
			return value;
		}

		// ---- messages ----

		static MethodInfo Find (Type type, string name)
		{
			var key = new KeyValuePair<Type, string> (type, name);
			if (methods.TryGetValue (key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof (MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length <= 1 && (found == null || m.GetParameters ().Length > found.GetParameters ().Length)) found = m;
			methods[key] = found;
			return found;
		}

		/// <summary>Calls the named method of a script whatever its access, if it has one.</summary>
		internal static void Call (MonoBehaviour mb, string name, object value = null)
		{
			MethodInfo m = Find (mb.GetType (), name);
			if (m == null) return;
			object[] args = m.GetParameters ().Length == 0 ? null : new object[] { value };
			try {
				object result = m.Invoke (mb, args);
				if (result is IEnumerator routine) StartCoroutine (mb, routine);
			} catch (TargetInvocationException e) {
				Exceptions.Add (e.InnerException);
				Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " (" + mb.GetType ().Name + "." + name + ")\n" + e.InnerException.StackTrace);
			}
		}

		// ---- invokes ----

		internal static void AddInvoke (MonoBehaviour target, string method, float delay, float repeatRate)
		{
			invokes.Add (new Invocation { target = target, method = method, time = Time.time + delay, repeatRate = repeatRate });
		}

		internal static void CancelInvoke (MonoBehaviour target, string method)
		{
			invokes.RemoveAll (i => i.target == target && i.method == method);
		}

		static void RunInvokes ()
		{
			List<Invocation> due = invokes.FindAll (i => i.time <= Time.time);
			due.Sort ((a, b) => a.time.CompareTo (b.time));
			foreach (Invocation i in due) {
				if (!invokes.Contains (i)) continue;
				if (i.repeatRate > 0) i.time += i.repeatRate;
				else invokes.Remove (i);
				if (!i.target.destroyed) Call (i.target, i.method);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("StartCoroutine on " + owner.name + ": its object is not active, so the routine does not run");
				return null;
			}
			Routine r = new Routine { handle = new Coroutine { owner = owner }, body = routine };
			routines.Add (r);
			Advance (r);
			return r.handle;
		}

		static void Advance (Routine r)
		{
			r.waitEndOfFrame = false;
			bool moved = false;
			try {
				moved = r.body.MoveNext ();
			} catch (Exception e) {
				Exceptions.Add (e);
				Debug.LogError (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
			if (!moved) {
				routines.Remove (r);
				return;
			}
			// Any other yielded value, such as a Coroutine or an AsyncOperation, waits one frame
			// here. Unity instead waits until that coroutine finishes or that operation is done.
			if (r.body.Current is WaitForSeconds w) r.waitUntil = Time.time + w.seconds;
			else if (r.body.Current is WaitForEndOfFrame) r.waitEndOfFrame = true;
			r.waitFrame = Time.frameCount + 1;
		}

		static void RunRoutines (bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray ()) {
				if (!routines.Contains (r)) continue;
				if (r.waitEndOfFrame != endOfFrame) continue;
				if (!endOfFrame && (Time.frameCount < r.waitFrame || Time.time < r.waitUntil)) continue;
				Advance (r);
			}
		}
	}
}
