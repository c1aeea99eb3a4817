// Stand-in for the Unity player loop: the world of objects, lifecycle messages, SendMessage,
// Invoke, deferred Destroy, Instantiate, plain physics steps and the host's frame driver.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> world = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		class PendingInvoke { public MonoBehaviour target; public string method; public float time; }
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static float fixedAccumulator;

		/// <summary>
		/// Each frame moves the clock by exactly this step, however long the host takes, so runs
		/// repeat exactly; in Unity the frame time varies with the device and load.
		/// </summary>
		const float FrameTime = 1f / 60f;
		public static bool QuitRequested { get; internal set; }
		// Exceptions thrown by the scripts: logged, as the player does, and kept for the tests.
		public static readonly List<Exception> Errors = new List<Exception>();

		public static IEnumerable<GameObject> Objects { get { return world.ToArray(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		internal static void BuildScene(string name)
		{
			Action build;
			if (scenes.TryGetValue(name, out build)) build();
			else Debug.LogError("Scene '" + name + "' couldn't be loaded");
		}

		public static void Reset()
		{
			foreach (GameObject go in world.ToArray()) {
				if (go.transform.parent == null && !go.destroyed) DestroyNow(go);
			}
			world.Clear();
			pendingDestroys.Clear();
			invokes.Clear();
			loads.Clear();
			Errors.Clear();
			fixedAccumulator = 0;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Application.Reset();
			PlayerPrefs.DeleteAll();
			Physics.Reset();
		}

		// Turns a built object and its subtree into a prefab asset: out of the scene, cloned by Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			go.transform.parent = null;
			MarkAsset(go);
			return go;
		}
		internal static void MarkAsset(GameObject go)
		{
			foreach (GameObject g in Subtree(go)) {
				world.Remove(g);
				g.inWorld = false;
				g.isAsset = true;
			}
		}

		internal static void Register(GameObject go)
		{
			go.inWorld = true;
			world.Add(go);
		}

		static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			list.Add(go);
			for (int i = 0; i < list.Count; i++) {
				foreach (Transform c in list[i].transform.children) list.Add(c.gameObject);
			}
			return list;
		}

		// ---- finding ----
		internal static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in world) {
				if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i > 0 && t.parent != null && t.parent.name == parts[i - 1]) { t = t.parent; i--; }
				if (i == 0 && (!rooted || t.parent == null)) return go;
			}
			return null;
		}

		// ---- messages ----
		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name || m.GetParameters().Length > 1 || m.IsGenericMethodDefinition) continue;
					if (list.Exists(o => o.GetParameters().Length == m.GetParameters().Length)) continue;
					list.Add(m);
				}
			}
			found = list.ToArray();
			methodCache[key] = found;
			return found;
		}

		// Calls the named method on one component; true when it has one.
		internal static bool Call(Component c, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo[] ms = Methods(c.GetType(), name);
			if (ms.Length == 0) return false;
			MethodInfo chosen = null;
			foreach (MethodInfo m in ms) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && hasArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) { chosen = m; break; }
				if (ps.Length == 0 && chosen == null) chosen = m;
			}
			if (chosen == null) {
				chosen = ms[0];
				if (hasArg) {
					Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": wrong argument " + arg);
					return true;
				}
			}
			ParameterInfo[] pars = chosen.GetParameters();
			object[] args = pars.Length == 0 ? null : new object[] { pars[0].ParameterType.IsValueType && arg == null ? Activator.CreateInstance(pars[0].ParameterType) : arg };
			try {
				chosen.Invoke(c, args);
			}
			catch (TargetInvocationException e) {
				Errors.Add(e.InnerException);
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + name + ")\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			if (go == null || !go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed && Call(c, name, arg, hasArg)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
			}
		}

		// ---- lifecycle ----
		internal static void Awaken(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null) return;
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void ActivityChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now) return;
			Walk(go, now);
		}
		// The object whose activity changed, then its children that are active themselves.
		static void Walk(GameObject go, bool now)
		{
			foreach (Component c in go.components.ToArray()) {
				if (now) Awaken(c);
				else if (c is Behaviour && ((Behaviour)c).enabled && ((Behaviour)c).awoken) Call(c, "OnDisable");
			}
			foreach (Transform t in go.transform.children.ToArray()) {
				if (t.gameObject.activeSelf) Walk(t.gameObject, now);
			}
		}

		// ---- invoke ----
		internal static void AddInvoke(MonoBehaviour target, string method, float time)
		{
			invokes.Add(new PendingInvoke { target = target, method = method, time = Time.time + time });
		}
		internal static void CancelInvokes(MonoBehaviour target)
		{
			invokes.RemoveAll(i => i.target == target);
		}

		// ---- destroy ----
		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj == null) return;
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (obj is Transform) go = ((Transform)obj).gameObject;
			if (go != null) {
				foreach (GameObject g in Subtree(go)) {
					foreach (Component c in g.components.ToArray()) {
						if (c is Behaviour && ((Behaviour)c).enabled && ((Behaviour)c).awoken && g.activeInHierarchy) Call(c, "OnDisable");
						if (c is Behaviour && ((Behaviour)c).awoken) Call(c, "OnDestroy");
						c.destroyed = true;
					}
				}
				foreach (GameObject g in Subtree(go)) {
					g.destroyed = true;
					world.Remove(g);
				}
				if (go.transform.parent_ != null) go.transform.parent_.children.Remove(go.transform);
				return;
			}
			Component comp = (Component)obj;
			Behaviour b = comp as Behaviour;
			if (b != null && b.Running && b.awoken) Call(b, "OnDisable");
			if (b != null && b.awoken) Call(b, "OnDestroy");
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		// ---- instantiate ----
		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition_ = src.transform.position;
			root.transform.rotation = src.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			List<GameObject> all = Subtree(root);
			foreach (GameObject g in all) Register(g);
			if (root.activeInHierarchy) Walk(root, true);
			return map[original];
		}
		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, false);
			map[src] = go;
			map[src.transform] = go.transform;
			go.tag = src.tag;
			go.layer = src.layer;
			if (!src.activeSelf) go.SetActive(false);
			Transform t = go.transform;
			t.localPosition_ = src.transform.localPosition_;
			t.localEuler_ = src.transform.localEuler_;
			t.localScale_ = src.transform.localScale_;
			if (parent != null) { t.parent_ = parent; parent.children.Add(t); }
			foreach (Component c in src.components) {
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, t, map);
			return go;
		}
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Values of other reference types, such as plain classes or dictionaries, end
					// up shared between the original and the clone. Unity instead deep-copies
					// serializable classes and leaves fields of types it cannot serialize at their
					// initial values.
					if (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = value as Array;
			if (a != null) {
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			System.Collections.IList l = value as System.Collections.IList;
			if (l != null && value.GetType().IsGenericType) {
				System.Collections.IList copy = (System.Collections.IList)Activator.CreateInstance(value.GetType());
				foreach (object e in l) copy.Add(Remap(e, map));
				return copy;
			}
			return value;
		}

		// ---- the frame ----
		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in world) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					Behaviour b = c as Behaviour;
					if (b != null && b.enabled) list.Add(b);
				}
			}
			return list;
		}
		static void Each(List<Behaviour> list, string name)
		{
			foreach (Behaviour b in list) {
				if (b.Running && b.started) Call(b, name);
			}
		}

		// Destroyed in this frame (itself or its object): it is never started.
		static bool Dying(Behaviour b)
		{
			return pendingDestroys.Exists(p => p.Value <= Time.time && (ReferenceEquals(p.Key, b) || ReferenceEquals(p.Key, b.gameObject)));
		}

		public static void Frame()
		{
			// What the host's input destroyed between frames goes first, as at the end of the
			// frame that took the input in Unity (UICamera sends OnClick from Update).
			FlushDestroys();
			Time.Advance(FrameTime);
			Input.BeginFrame();
			for (int round = 0; round < 10; round++) {
				List<Behaviour> fresh = Behaviours().FindAll(b => !b.started && !Dying(b));
				if (fresh.Count == 0) break;
				foreach (Behaviour b in fresh) {
					if (b.started || !b.Running) continue;
					b.started = true;
					Call(b, "Start");
				}
			}
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime) {
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Each(Behaviours(), "FixedUpdate");
				Physics.Step(world, Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			Each(Behaviours(), "Update");
			foreach (PendingInvoke inv in invokes.FindAll(i => i.time <= Time.time)) {
				if (!invokes.Remove(inv)) continue;
				if (inv.target != null && inv.target.gameObject.activeInHierarchy) Call(inv.target, inv.method);
			}
			foreach (AsyncOperation op in loads.ToArray()) op.Tick();
			Each(Behaviours(), "LateUpdate");
			AudioSource.AdvanceAll(world, Time.unscaledDeltaTime);
			GUI.BeginPass();
			// OnGUI runs once per frame inside a single GUI pass here, whereas Unity calls it
			// several times a frame, once for each GUI event such as layout and repaint.
			Each(Behaviours(), "OnGUI");
			GUI.EndPass();
			FlushDestroys();
			Input.EndFrame();
		}

		static void FlushDestroys()
		{
			foreach (KeyValuePair<Object, float> d in pendingDestroys.FindAll(p => p.Value <= Time.time)) {
				pendingDestroys.Remove(d);
				if (d.Key != null) DestroyNow(d.Key);
			}
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		public static void Tap(float x, float y) { Input.QueueTap(new Vector3(x, y, 0)); }
		public static void PressKey(KeyCode key) { Input.QueueKey(key); }

		internal static void Quit()
		{
			foreach (Behaviour b in Behaviours()) Call(b, "OnApplicationQuit");
			// Only the flag is set, so Run stops before its next frame and every object stays in
			// the world with no OnDisable or OnDestroy. Unity's player goes on to disable and
			// destroy all objects when it quits.
			QuitRequested = true;
		}
	}
}
