// Stand-in for the Unity engine, the host program of the game's scripts: scene objects, components,
// Unity's messages by name, coroutines, time, input and in-memory player prefs. There is no physics
// and no rendering: EngineHost steps the frames, and contacts and input come from its caller.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { bool an = !a, bn = !b; return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(map);
            foreach (Component c in map.Values.OfType<Component>()) c.Remap(map);
            copy.Live();
            return map[original];
        }

        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            // Destruction takes effect at once and no OnDestroy is sent, whereas Unity finishes it
            // after the frame's Update loop and calls OnDestroy; a destroyed component also gets
            // no OnDisable here.
            if (go == null) { if (obj is Component c) c.gameObject.components.Remove(c); obj.destroyed = true; return; }
            go.ChangeActive(() => go.destroyed = true, false);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) { t.gameObject.destroyed = true; EngineHost.objects.Remove(t.gameObject); }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool isPrefab;
        private bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !isPrefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value) { if (value != active) ChangeActive(() => active = value, true); }

        // Runs a change, then sends Awake/OnEnable to the behaviours it shows and OnDisable to those it hides.
        internal void ChangeActive(Action change, bool live)
        {
            var before = new HashSet<Component>(GetComponentsInChildren<Component>(false));
            change();
            if (!EngineHost.started) return;
            Component[] after = GetComponentsInChildren<Component>(false);
            var shown = new HashSet<Component>(after);
            foreach (Component c in before) if (!shown.Contains(c) && c is MonoBehaviour m) { EngineHost.Send(m, "OnDisable"); m.StopCoroutines(false); }
            if (live) foreach (Component c in after) if (!before.Contains(c)) c.Wake();
        }

        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            var list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }

        private void Collect<T>(List<T> list, bool includeInactive) where T : class
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children) child.gameObject.Collect(list, includeInactive);
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (EngineHost.started && activeInHierarchy) c.Wake();
            return c;
        }

        /// <summary>
        /// A method that no component has is skipped silently, while Unity's SendMessage by default
        /// logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray()) EngineHost.Send(c, methodName, value);
        }

        /// <summary>
        /// The name is matched whole, so a slash is not read as a hierarchy path the way Unity's
        /// GameObject.Find reads it.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            // The clone keeps the original's name here, where Unity appends (Clone).
            var go = new GameObject(name) { tag = tag, active = active, isPrefab = true };
            map[this] = go;
            map[transform] = go.transform;
            go.transform.localPosition = transform.localPosition;
            go.transform.localRotation = transform.localRotation;
            go.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1)) { Component copy = c.Copy(go); go.components.Add(copy); map[c] = copy; }
            foreach (Transform child in transform.children) child.gameObject.CloneTree(map).transform.SetParent(go.transform);
            return go;
        }

        internal void Live()
        {
            foreach (Transform t in GetComponentsInChildren<Transform>(true)) t.gameObject.isPrefab = false;
            if (EngineHost.started) foreach (Component c in GetComponentsInChildren<Component>()) c.Wake();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, startPending;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        internal void Wake()
        {
            var b = this as Behaviour;
            if (!awoken) { awoken = true; startPending = true; EngineHost.Send(this, "Awake"); }
            if (b != null && b.enabled && gameObject.activeInHierarchy) EngineHost.Send(this, "OnEnable");
        }

        internal virtual Component Copy(GameObject owner)
        {
            // MemberwiseClone shares any non-Object reference field, such as a list, between
            // original and copy, while Unity's Instantiate gives the clone its own copy of
            // serialized fields.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.startPending = false;
            return c;
        }

        // Points the copy's fields at the copies of the objects that were cloned with it.
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(this);
                    if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(this, n);
                    else if (v is Object[] arr && arr.Any(e => e != null && map.ContainsKey(e)))
                    {
                        var copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++) if (copy[i] != null && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
                        f.SetValue(this, copy);
                    }
                }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string methodName;
        internal bool done, isInvoke;
        internal float resumeAt;
        internal int resumeFrame;

        internal void Step()
        {
            if (!routine.MoveNext()) { done = true; return; }
            // Any other yielded value, a nested Coroutine included, waits just one frame, whereas
            // Unity waits for a yielded coroutine to finish; a zero WaitForSeconds can resume in
            // the same frame's coroutine pass, which Unity does not do.
            if (routine.Current is WaitForSeconds w) { resumeAt = Time.time + w.seconds; resumeFrame = EngineHost.frame; }
            else resumeFrame = EngineHost.frame + 1;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal override Component Copy(GameObject owner)
        {
            var m = (MonoBehaviour)base.Copy(owner);
            m.coroutines = new List<Coroutine>();
            return m;
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null, false); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = EngineHost.Find(GetType(), methodName);
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return Begin(routine, methodName, false);
        }

        private Coroutine Begin(IEnumerator routine, string methodName, bool isInvoke)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { routine = routine, methodName = methodName, isInvoke = isInvoke };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines) if (c.methodName == methodName && !c.isInvoke) c.done = true;
        }

        public void StopAllCoroutines() { StopCoroutines(true); }

        internal void StopCoroutines(bool keepInvokes)
        {
            foreach (Coroutine c in coroutines) if (!keepInvokes || !c.isInvoke) c.done = true;
        }

        public void Invoke(string methodName, float time) { Begin(Delayed(methodName, time), methodName, true); }

        private IEnumerator Delayed(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            EngineHost.Send(this, methodName);
        }

        internal void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && EngineHost.frame >= c.resumeFrame && Time.time >= c.resumeAt) c.Step();
            coroutines.RemoveAll(c => c.done);
        }
    }

    /// <summary>The host side: builds nothing, but steps frames, delivers input, loads levels by name.</summary>
    public static class EngineHost
    {
        public static readonly string[] scenesInBuild = { "Room", "Garage", "Citypark", "StreetAlley" };
        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> openedUrls = new List<string>();
        public static bool started, quit;
        public static int frame;
        private static List<(float due, Action action)> later = new List<(float, Action)>();
        private static float fixedTime;
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Unloads the scene (OnDisable to what is live) and starts the clock, input and prefs afresh.</summary>
        public static void Reset()
        {
            if (started) Broadcast("OnDisable");
            objects.Clear(); openedUrls.Clear(); later.Clear();
            started = quit = false;
            frame = 0; fixedTime = 0;
            Time.time = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
            Application.loadedLevel = 0; Application.loadedLevelName = scenesInBuild[0];
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Input.mousePosition = Vector3.zero; Input.down = Input.up = false;
            PlayerPrefs.DeleteAll();
        }

        /// <summary>Marks a built object as a prefab: an asset outside the scene, cloned by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.isPrefab = true;
            return go;
        }

        /// <summary>Scene loaded: Awake and OnEnable for every active behaviour; Start comes with the first frame.</summary>
        public static void Start()
        {
            started = true;
            foreach (Component c in Live()) c.Wake();
        }

        /// <summary>Runs the action on a later frame, after the given real seconds.</summary>
        public static void Later(Action action, float seconds = 0f) { later.Add((Time.realtimeSinceStartup + seconds, action)); }

        public static void Frame(float seconds = 0.02f)
        {
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            // Start goes to disabled behaviours too here, while Unity holds it back until a script
            // is first enabled.
            foreach (Component c in Live()) if (c.startPending) { c.startPending = false; Send(c, "Start"); }
            var due = later.Where(l => l.due <= Time.realtimeSinceStartup).ToList();
            later.RemoveAll(due.Contains);
            foreach (var l in due) l.action();
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
                Broadcast("FixedUpdate");
            // No LateUpdate follows, unlike Unity's frame, which sends it after Update and the
            // coroutines.
            Broadcast("Update");
            foreach (MonoBehaviour m in Live().OfType<MonoBehaviour>()) m.RunCoroutines();
            Input.down = Input.up = false;
            frame++;
        }

        public static void Press(Vector3 position) { Input.mousePosition = position; Input.down = true; }

        public static void Release(Vector3 position) { Input.mousePosition = position; Input.up = true; }

        public static void LoadLevel(string levelName)
        {
            // Nothing is unloaded or built: the objects stay and only the level number and name
            // change before OnLevelWasLoaded, unlike Unity's level load; a name not in
            // scenesInBuild gives -1.
            Application.loadedLevel = Array.IndexOf(scenesInBuild, levelName);
            Application.loadedLevelName = levelName;
            Broadcast("OnLevelWasLoaded", Application.loadedLevel);
        }

        /// <summary>Sends a message to every enabled behaviour on an active object.</summary>
        public static void Broadcast(string message, object value = null)
        {
            foreach (Component c in Live()) if (!(c is Behaviour b) || b.enabled) Send(c, message, value);
        }

        private static List<Component> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => c.gameObject.activeInHierarchy).ToList();
        }

        internal static MethodInfo Find(Type type, string methodName)
        {
            if (methods.TryGetValue((type, methodName), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == methodName && x.GetParameters().Length < 2).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, methodName)] = m;
        }

        internal static void Send(Component c, string message, object value = null)
        {
            MethodInfo m = Find(c.GetType(), message);
            if (m == null || !c.gameObject.activeInHierarchy && message != "OnDisable") return;
            // An exception from a script stops the whole Frame or Broadcast and reaches the
            // caller, whereas Unity logs it and goes on with the other scripts.
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal override Component Copy(GameObject owner)
        {
            var t = (Transform)base.Copy(owner);
            t.children = new List<Transform>();
            t.parentTransform = null;
            return t;
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        /// <summary>
        /// The local position is kept, so the world position shifts with the new parent, while
        /// Unity's SetParent keeps the world position by default.
        /// </summary>
        public void SetParent(Transform value)
        {
            gameObject.ChangeActive(() =>
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }, true);
        }

        public Vector3 position
        {
            // Only positions add up, and the parent's rotation and scale are ignored, unlike
            // Unity, which applies the whole parent transform.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Only Euler angles are stored, never combined or normalised, so eulerAngles returns what
        /// was set, where Unity derives angles in 0 to 360 from a real rotation.
        /// </summary>
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        /// <summary>
        /// isPlaying stays true after Play until Stop, since nothing plays to an end, while Unity's
        /// read-only isPlaying turns false when the clip finishes.
        /// </summary>
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float emissionRate = 10f;
        public float gravityModifier;
        public float duration = 1f;
    }

    public class Animation : Behaviour { }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main
        {
            // The Camera component's enabled flag is not checked here, while Unity's Camera.main
            // takes the first enabled camera tagged MainCamera.
            get { return EngineHost.objects.Where(o => o.CompareTag("MainCamera") && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in memory and vanish with the process, while Unity writes them to
        /// persistent storage.
        /// </summary>
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        /// <summary>
        /// Logs go to TextWriter.Null unless a caller sets log, so by default every message is
        /// dropped, where Unity prints to the console and player log.
        /// </summary>
        public static System.IO.TextWriter log = System.IO.TextWriter.Null;
        public static void Log(object message) { log.WriteLine(message); }
        public static void LogWarning(object message) { log.WriteLine("Warning: " + message); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName = "Room";
        public static bool runInBackground;
        public static int targetFrameRate;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static void OpenURL(string url) { EngineHost.openedUrls.Add(url); }
        public static void Quit() { EngineHost.quit = true; }
    }

    public static class Time
    {
        public static float time, deltaTime, realtimeSinceStartup;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Mathf
    {
        public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class SystemInfo
    {
        public static int processorCount = Environment.ProcessorCount;
        public static bool supportsVibration = true;
    }

    public static class QualitySettings
    {
        public static int antiAliasing;
    }

    public static class LayerMask
    {
        private static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ball" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
    }

    public static class Physics
    {
        public static readonly HashSet<(int, int)> ignoredLayerPairs = new HashSet<(int, int)>();
        public static void IgnoreLayerCollision(int a, int b, bool ignore = true)
        {
            // Pairs are kept in the order given, so (a, b) and (b, a) are separate entries,
            // whereas Unity's setting holds for both orders.
            if (ignore) ignoredLayerPairs.Add((a, b)); else ignoredLayerPairs.Remove((a, b));
        }
    }

    public static class Input
    {
        internal static bool down, up;
        public static Vector3 mousePosition;
        /// <summary>
        /// Only button 0 is seen, and down and up last one Frame after Press or Release set them,
        /// while Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    /// <summary>The platform's sign-in service is not here: every authentication fails.</summary>
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        public class LocalUser
        {
            public void Authenticate(Action<bool> callback) { callback(false); }
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }
}
