// Stand-in for the engine's API: the host side of the stand-in engine. It keeps the scene, sends the
// scripts their messages frame by frame, and takes the player's input from the host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Everything printed: Debug.Log, shown texts, drawn GUI texts, opened addresses.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Application.LoadLevel(n) calls it (at the end of the frame).</summary>
        public static Action<int> LevelLoader;
        /// <summary>Input.acceleration.</summary>
        public static Vector3 Acceleration;

        internal static readonly List<GameObject> objects = new List<GameObject>();          // creation order
        internal static readonly List<Component> components = new List<Component>();         // creation order
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Rigidbody> rigidbodies = new List<Rigidbody>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static bool live;   // messages go out at once (in a frame, or at the end of LoadScene)
        internal static bool held;   // something changed while messages were held: Sync at the next frame
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly List<KeyValuePair<GameObject, bool>> mouseEvents = new List<KeyValuePair<GameObject, bool>>();
        static readonly List<GameObject> mouseHeld = new List<GameObject>();
        static readonly HashSet<string> reported = new HashSet<string>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // ---- scene building and state ----

        /// <summary>Destroys every scene object (not prefabs), runs build with messages held, then sends
        /// Awake and OnEnable to the scripts of active objects in creation order.</summary>
        public static void LoadScene(Action build)
        {
            bool was = live;
            live = false;
            foreach (GameObject g in objects.Where(g => g.InScene && g.transform.parent == null).ToArray()) DestroyNow(g);
            touching.Clear();
            mouseHeld.Clear();
            build();
            live = true;
            held = true;
            Sync();
            live = was;
        }

        /// <summary>Takes the object's root tree out of the scene: no messages, not found by Find*; Instantiate clones it.</summary>
        public static T MakePrefab<T>(T obj) where T : Object
        {
            GameObject g = obj as GameObject ?? ((Component)(Object)obj).gameObject;
            GameObject root = g.transform.root.gameObject;
            root.isPrefab = true;
            foreach (Coroutine c in coroutines.Where(c => c.owner.transform.IsChildOf(root.transform)).ToArray()) StopCoroutine(c);
            return obj;
        }

        /// <summary>Resources.Load(path) and Load&lt;T&gt;(path) return this asset.</summary>
        public static void Register(string path, Object asset) { Resources.registered[path.Replace('\\', '/').Trim('/')] = asset; }

        /// <summary>Empty scene, no prefabs or registrations, time 0, timeScale 1, input cleared.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
            objects.Clear(); components.Clear(); colliders.Clear(); rigidbodies.Clear(); scripts.Clear(); coroutines.Clear();
            destroyQueue.Clear(); touching.Clear(); mouseEvents.Clear(); mouseHeld.Clear(); reported.Clear();
            Resources.Clear();
            PlayerPrefs.Unload();
            Time.timeD = 0; Time.deltaTime = 0; Time.frameCount = 0; Time.timeScale = 1;
            Input.Clear();
            Acceleration = Vector3.zero;
            GUI.Reset();
            AudioListener.volume = 1f;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Application.pendingLevel = null;
            live = held = false;
        }

        /// <summary>Active top-level scene objects.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return objects.Where(g => g.InScene && g.transform.parent == null && g.activeSelf).ToArray(); }
        }
        /// <summary>Enabled GUITexts on active scene objects.</summary>
        public static IEnumerable<GUIText> Texts { get { return components.OfType<GUIText>().Where(Shown).ToArray(); } }
        static bool Shown(GUIText t) { return t.enabled && !t.destroyed && t.go.InScene && t.go.activeInHierarchy; }

        // ---- input, applied to the next Frame() ----

        public static void PressKey(KeyCode k) { Input.nextDown.Add(k); Input.nextTapped.Add(k); }
        public static void HoldKey(KeyCode k) { if (!Input.held.Contains(k)) Input.nextDown.Add(k); Input.held.Add(k); }
        public static void ReleaseKey(KeyCode k) { Input.held.Remove(k); }
        public static void SetTouches(params Touch[] touches) { Input.touchList = (touches ?? new Touch[0]).ToArray(); }
        public static void MouseDown(GameObject g) { mouseEvents.Add(new KeyValuePair<GameObject, bool>(g, true)); }
        public static void MouseUp(GameObject g) { mouseEvents.Add(new KeyValuePair<GameObject, bool>(g, false)); }
        public static void Type(string text) { GUI.typed += text; }
        public static Vector3 ScreenPoint(GameObject g) { return Camera.main.WorldToScreenPoint(g.transform.position); }

        // ---- the frame ----

        /// <summary>One frame: time, Start, physics, mouse, Update, coroutines, OnGUI,
        /// end-of-frame coroutines, shown texts, destroy queue, level load, input flags cleared.</summary>
        public static void Frame()
        {
            live = true;
            try
            {
                Time.frameCount++;
                // Every frame lasts exactly 1/60 second scaled by timeScale, while the engine
                // measures real elapsed time. So 60 frames at timeScale 1 add 1.0 to the clock,
                // and at timeScale 0 the clock stands.
                float dt = 1f / 60f * Time.timeScale;
                Time.deltaTime = dt;
                Time.timeD += dt;
                Input.BeginFrame();
                Sync();

                for (int pass = 0; pass < 10; pass++)
                {
                    bool any = false;
                    foreach (MonoBehaviour mb in Scripts())
                        if (!mb.started && mb.awoken && Runs(mb)) { mb.started = true; any = true; Call(mb, "Start", null, true); }
                    if (!any) break;
                }

                // Physics advances once per frame by the frame's time, whereas the engine steps
                // physics at a fixed timestep, zero or more times per frame.
                Physics.Step(dt, touching);

                var fresh = new List<GameObject>();
                foreach (var e in mouseEvents.ToArray())
                {
                    GameObject g = e.Key;
                    if (e.Value)
                    {
                        // The pressed object is named by the caller and gets OnMouseDown whether
                        // or not it has a collider or something covers it, where the engine
                        // raycasts from the pointer's screen position.
                        if (g == null || !g.InScene || !g.activeInHierarchy) continue;
                        if (!mouseHeld.Contains(g)) mouseHeld.Add(g);
                        fresh.Add(g);
                        g.SendMessage("OnMouseDown");
                    }
                    else if (mouseHeld.Remove(g) && g != null) g.SendMessage("OnMouseUp");
                }
                mouseEvents.Clear();
                foreach (GameObject g in mouseHeld.ToArray())
                    if (!fresh.Contains(g) && g != null && g.activeInHierarchy) g.SendMessage("OnMouseDrag");

                Each("Update");
                StepCoroutines(false);
                // OnGUI goes out once per frame, where the engine calls it several times per frame
                // (layout, repaint and each input event).
                Each("OnGUI");
                GUI.EndFrame();
                StepCoroutines(true);

                foreach (GUIText t in components.OfType<GUIText>().ToArray())
                {
                    if (!Shown(t)) { t.shown = null; continue; }
                    if (t.text == t.shown) continue;
                    t.shown = t.text;
                    if (!string.IsNullOrEmpty(t.text)) Out.WriteLine("[" + t.gameObject.name + "] " + t.text);
                }

                foreach (var d in destroyQueue.ToArray())
                {
                    if (d.Value > Time.timeD + 1e-6) continue;
                    destroyQueue.Remove(d);
                    Object.DestroyImmediate(d.Key);
                }

                if (Application.pendingLevel.HasValue)
                {
                    int level = Application.pendingLevel.Value;
                    Application.pendingLevel = null;
                    if (LevelLoader != null) LevelLoader(level);
                }
                Input.EndFrame();
            }
            finally { live = false; }
        }

        static MonoBehaviour[] Scripts() { return scripts.ToArray(); }
        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.go.activeInHierarchy && mb.go.InScene; }
        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Scripts()) if (mb.started && Runs(mb)) Call(mb, message, null, true);
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.InScene || !c.owner.go.activeInHierarchy) { StopCoroutine(c); continue; }
                object w = c.waitingFor;
                bool ready;
                if (endOfFrame || w is WaitForEndOfFrame) ready = endOfFrame && w is WaitForEndOfFrame;
                else if (c.yieldFrame >= Time.frameCount) ready = false;
                else if (w is WaitForSeconds) ready = Time.timeD >= c.dueTime - 1e-6;
                else if (w is Coroutine other) ready = other.done;
                else ready = true;
                if (!ready) continue;
                c.Step();
                if (c.done) coroutines.Remove(c);
            }
        }
        internal static void StopCoroutine(Coroutine c) { c.done = true; coroutines.Remove(c); }

        // ---- messages ----

        /// <summary>Awake once when first active; OnEnable / OnDisable as enabled-and-active changes.</summary>
        internal static void Refresh(MonoBehaviour mb)
        {
            if (!live) { held = true; return; }
            bool on = !mb.destroyed && mb.go.InScene && mb.go.activeInHierarchy;
            if (on && !mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, true); }
            on = !mb.destroyed && mb.go.InScene && mb.go.activeInHierarchy;
            bool en = on && mb.enabled;
            if (en && !mb.isOn) { mb.isOn = true; Call(mb, "OnEnable", null, true); }
            else if (!en && mb.isOn) { mb.isOn = false; Call(mb, "OnDisable", null, true); }
            if (!on) foreach (Coroutine c in coroutines.Where(c => c.owner == mb).ToArray()) StopCoroutine(c);
        }
        internal static void RefreshTree(GameObject g)
        {
            if (!live) { held = true; return; }
            foreach (Transform t in g.transform.Tree().ToArray())
                foreach (Component c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour mb) Refresh(mb);
        }
        static void Sync()
        {
            if (!held) return;
            held = false;
            foreach (MonoBehaviour mb in Scripts()) Refresh(mb);
        }

        /// <summary>Calls a script's method by name (public or private, on its class or bases).
        /// A message that returns IEnumerator is started as a coroutine when startCoroutine is set.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg, bool startCoroutine)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return null;
            object r;
            try { r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(mb, name, e.InnerException ?? e); return null; }
            catch (ArgumentException e) { Report(mb, name, e); return null; }
            if (startCoroutine && r is IEnumerator routine) return mb.StartCoroutine(routine);
            return r;
        }
        static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name), out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
                     .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            methods[(type, name)] = m;
            return m;
        }
        /// <summary>A script's exception is printed once (as the engine logs it) and the frame goes on.</summary>
        internal static void Report(MonoBehaviour mb, string method, Exception e)
        {
            string where = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
            string text = "[Exception] " + mb.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message + " " + where;
            // Unlike the engine, which logs every throw, an identical message is printed only the
            // first time until Reset clears the set.
            if (reported.Add(text)) Out.WriteLine(text);
        }

        // ---- objects ----

        internal static void AttachComponent(GameObject g, Component c)
        {
            c.go = g;
            g.components.Add(c);
            components.Add(c);
            if (c is Collider col) colliders.Add(col);
            if (c is Rigidbody rb) rigidbodies.Add(rb);
            if (c is MonoBehaviour mb) { scripts.Add(mb); if (!live) held = true; }
        }

        /// <summary>Instantiate: copies the tree with its components; references into the tree point at the copies.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copies = new List<Component>();
            GameObject root = CloneTree(src, map, copies);
            root.name = src.name + "(Clone)";
            root.transform.position = position ?? src.transform.position;
            root.transform.rotation = rotation ?? src.transform.rotation;
            foreach (Component c in copies)
            {
                foreach (FieldInfo f in Fields(c.GetType()))
                {
                    object v = f.GetValue(c);
                    if (v is Object o) { Object n; if (map.TryGetValue(o, out n)) f.SetValue(c, n); }
                    else if (v is Array a && a.Rank == 1)
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            Object n;
                            if (copy.GetValue(i) is Object o2 && map.TryGetValue(o2, out n)) copy.SetValue(n, i);
                        }
                        f.SetValue(c, copy);
                    }
                }
                c.OnCloned();
            }
            foreach (Transform t in root.transform.Tree())
            {
                objects.Add(t.gameObject);
                foreach (Component c in t.gameObject.components)
                {
                    components.Add(c);
                    if (c is Collider col) colliders.Add(col);
                    if (c is Rigidbody rb) rigidbodies.Add(rb);
                    if (c is MonoBehaviour mb) { scripts.Add(mb); if (!live) held = true; }
                }
            }
            RefreshTree(root);
            return map[original];
        }
        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> copies)
        {
            var g = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
            g.activeSelfValue = src.activeSelf;
            map[src] = g;
            var tr = new Transform { go = g };
            g.components.Add(tr);
            tr.CopyLocal(src.transform);
            map[src.transform] = tr;
            foreach (Component c in src.components.Skip(1))
            {
                Component n = c.ShallowCopy();
                n.go = g;
                if (n is MonoBehaviour mb) { mb.awoken = mb.started = mb.isOn = false; }
                g.components.Add(n);
                map[c] = n;
                copies.Add(n);
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, map, copies).transform.AttachRaw(tr);
            return g;
        }
        /// <summary>As the engine's serializer does for a new script or asset: public fields still null get
        /// "" (string), an empty array or list, or a new instance (GUIStyle, [Serializable] classes).</summary>
        internal static void SerializedDefaults(object o)
        {
            for (System.Type t = o.GetType(); t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    System.Type ft = f.FieldType;
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(o) != null) continue;
                    if (ft == typeof(string)) f.SetValue(o, "");
                    else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
                    else if (ft == typeof(GUIStyle) || (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false)
                             && ft.Assembly != typeof(object).Assembly && ft.GetConstructor(System.Type.EmptyTypes) != null))
                        f.SetValue(o, Activator.CreateInstance(ft));
                }
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] r;
            if (fieldCache.TryGetValue(type, out r)) return r;
            var list = new List<FieldInfo>();
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fieldCache[type] = list.ToArray();
        }

        internal static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            Transform[] tree = g.transform.Tree().ToArray();
            if (live)
                foreach (Transform t in tree)
                    foreach (Component c in t.gameObject.components.ToArray())
                        if (c is MonoBehaviour mb && mb.isOn) { mb.isOn = false; Call(mb, "OnDisable", null, true); }
            if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
            g.transform.parentT = null;
            foreach (Transform t in tree)
            {
                t.gameObject.destroyed = true;
                foreach (Component c in t.gameObject.components) c.destroyed = true;
            }
            Purge();
        }
        internal static void RemoveComponent(Component c)
        {
            if (c is Transform) return;
            if (live && c is MonoBehaviour mb && mb.isOn) { mb.isOn = false; Call(mb, "OnDisable", null, true); }
            c.destroyed = true;
            c.go.components.Remove(c);
            Purge();
        }
        static void Purge()
        {
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(o => o.destroyed);
            rigidbodies.RemoveAll(o => o.destroyed);
            scripts.RemoveAll(o => o.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
            Transform.Changed();
        }
    }
}
