// The stand-in engine's host API: the part Unity's player plays around the scripts. A host (the
// example, the tests) registers the levels in build order, steps frames, sets the input, delivers
// contacts and reads back what the scripts did (level loads, opened URLs, IMGUI drawing, gizmos).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// One IMGUI call as Host.Draw records it: its rect already moved by the open window's corner,
    /// and the rotation set by GUIUtility.RotateAroundPivot earlier in the same OnGUI call.
    /// </summary>
    public sealed record Drawing(string Kind, Rect Rect, string Content, float Angle);

    /// <summary>
    /// All state is static and shared by every script and host; Reset returns it to the start, and
    /// because it clears the levels too, a host must register them again afterwards.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// FixedUpdate runs once for each 0.02 seconds of scaled game time, however long a frame
        /// is.
        /// </summary>
        internal const float FixedStep = 0.02f;
        // A type's own fields and methods, whatever their access.
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Holds every object that joined the scene; destroyed ones stay until the end of the frame
        /// or the level load, so readers go through Objects.
        /// </summary>
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        /// <summary>
        /// Destroy only queues here; the object goes at the end of the current Frame, after OnGUI.
        /// </summary>
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        /// <summary>
        /// Message lookups per type and name; a miss is cached as null too, so a type without
        /// Update is searched only once.
        /// </summary>
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        /// <summary>
        /// Non-null only while a level build runs: components added then wait here and wake after
        /// the build returns.
        /// </summary>
        static List<Component> unawoken;
        static float fixedClock;
        internal static int? pendingLevel;
        internal static bool loading, inFixedUpdate;
        internal static Vector2? click;
        internal static readonly HashSet<string> keysDown = new HashSet<string>();

        // Input, set by the host.
        public static readonly List<Touch> Touches = new List<Touch>();
        /// <summary>
        /// Keys stay down until the host removes them; keysDown holds the ones pressed for a single
        /// frame.
        /// </summary>
        public static readonly HashSet<string> Keys = new HashSet<string>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static RuntimePlatform Platform;
        // Height of the flat ground that Physics.Raycast meets; none when null.
        public static float? Ground;

        // What the Android device answers: no SIM, no mobile network, this machine's time zone.
        public static string SimCountry, NetworkCountry, TimeZoneId;
        public static int PhoneType;

        // Records.
        public static readonly List<string> Loads = new List<string>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static int Quits;
        /// <summary>
        /// Cleared just before each OnGUI broadcast, so after a Frame it holds only that frame's
        /// drawing.
        /// </summary>
        public static readonly List<Drawing> Drawn = new List<Drawing>();
        public static readonly List<Vector3> Cubes = new List<Vector3>();

        static Host() => Reset();

        public static IEnumerable<GameObject> Objects => scene.Where(g => !g.destroyed);

        /// <summary>
        /// Objects are killed here without OnDisable, and the levels list is emptied with
        /// everything else.
        /// </summary>
        public static void Reset()
        {
            foreach (var g in scene)
                Kill(g, false);
            scene.Clear();
            levels.Clear();
            doomed.Clear();
            routines.Clear();
            unawoken = null;
            pendingLevel = null;
            loading = inFixedUpdate = false;
            fixedClock = 0;
            Time.time = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            Application.loadedLevel = 0;
            SetScreen(800, 480);
            Touches.Clear();
            Keys.Clear();
            keysDown.Clear();
            Axes.Clear();
            click = null;
            Platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
                : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            Ground = null;
            SimCountry = NetworkCountry = "";
            PhoneType = 0;
            TimeZoneId = TimeZoneInfo.Local.Id;
            Loads.Clear();
            OpenedUrls.Clear();
            Quits = 0;
            Drawn.Clear();
            Cubes.Clear();
            GUI.depth = 0;
            PlayerPrefs.DeleteAll();
            Resources.Unload();
            AdMobAndroid.Reset();
        }

        /// <summary>
        /// A level's index is its position in this list; with a duplicate name LevelIndex finds the
        /// first.
        /// </summary>
        public static void AddLevel(string name, Action build) => levels.Add((name, build));

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        // A key held for the next frame only, so that GetKeyDown sees it once.
        public static void PressKey(string key) => keysDown.Add(key);

        // A click for the next frame at a point in GUI space (origin top-left).
        public static void Click(float x, float y) => click = new Vector2(x, y);

        // An object outside the scene, as a prefab asset is: no messages, not found by Find.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>
        /// Unlike Broadcast, contacts reach every awoken, undestroyed component of the receiver,
        /// even a disabled behaviour.
        /// </summary>
        public static void Trigger(GameObject receiver, Collider other) => SendAll(receiver, "OnTriggerEnter", other);

        public static void Collide(GameObject receiver, GameObject other) => SendAll(receiver, "OnCollisionEnter", new Collision(other));

        public static void DrawGizmos()
        {
            Cubes.Clear();
            Broadcast("OnDrawGizmos");
        }

        public static void Run(float seconds)
        {
            // The 1e-4 margin keeps rounding in the summed frame times from costing an extra frame
            // when Time.time lands just under the end.
            var end = Time.time + seconds - 1e-4f;
            while (Time.time < end)
                Frame();
        }

        public static void Frame()
        {
            // A level asked for since the last frame is built before time advances, so its scripts
            // get Start in this same frame.
            if (pendingLevel is int level)
                LoadNow(level);
            Time.frameCount++;
            // With no click set, a touch that began is the frame's mouse press in GUI space, as a
            // phone's mouse simulation makes it.
            click ??= Touches.Where(t => t.phase == TouchPhase.Began)
                .Select(t => (Vector2?)new Vector2(t.position.x, Screen.height - t.position.y)).FirstOrDefault();
            // With timeScale 0 time stands still: no fixed steps run, and coroutines waiting on
            // seconds keep waiting.
            var delta = Time.FrameDelta * Time.timeScale;
            Time.time += delta;
            // Start reaches each running behaviour that has not had it yet, before its first
            // FixedUpdate or Update; one added during these calls is outside the snapshot and
            // waits for the next Frame.
            foreach (var c in Live().ToList())
                if (!c.started && Runs(c))
                {
                    c.started = true;
                    Send(c, "Start");
                }
            fixedClock += delta;
            // The clock carries the remainder: a 0.05-second frame runs FixedUpdate twice and
            // leaves 0.01 for the next one; the 1e-5 slack keeps a step from falling just short
            // through rounding.
            while (fixedClock >= FixedStep - 1e-5f)
            {
                fixedClock -= FixedStep;
                inFixedUpdate = true;
                try { Broadcast("FixedUpdate"); }
                finally { inFixedUpdate = false; }
            }
            Broadcast("Update");
            StepCoroutines();
            Broadcast("LateUpdate");
            Drawn.Clear();
            Broadcast("OnGUI");
            // A GameObject is killed with OnDisable sent to its whole tree; a component gets
            // OnDisable and is removed from its object; anything queued twice is skipped the
            // second time.
            foreach (var obj in doomed.ToList())
                if (obj is GameObject g)
                    Kill(g, true);
                else if (!obj.destroyed)
                {
                    var c = (Component)obj;
                    SendDisable(c);
                    c.owner.components.Remove(c);
                    c.destroyed = true;
                }
            doomed.Clear();
            scene.RemoveAll(g => g.destroyed);
            // One-frame input ends here, so a PressKey or Click lasts exactly one Frame.
            keysDown.Clear();
            click = null;
        }

        internal static int LevelIndex(string name) => levels.FindIndex(l => l.name == name);

        internal static bool HasLevel(int index) => index >= 0 && index < levels.Count;

        static void LoadNow(int index)
        {
            pendingLevel = null;
            loading = true;
            // Roots not marked by Keep die with their whole trees after OnDisable; children are
            // never killed alone, so a kept root keeps its children.
            foreach (var g in scene.ToList())
                if (g.transform.parent is null && !g.kept)
                    Kill(g, true);
            scene.RemoveAll(g => g.destroyed);
            Application.loadedLevel = index;
            Loads.Add(levels[index].name);
            // Collects the components the build adds, so each Awake runs after the whole level
            // exists, in the order they were added.
            unawoken = new List<Component>();
            levels[index].build();
            var built = unawoken;
            unawoken = null;
            built.ForEach(Wake);
            loading = false;
        }

        static IEnumerable<Component> Live() => Objects.SelectMany(g => g.components);

        /// <summary>
        /// Only an enabled Behaviour that is awake and on an object active in its hierarchy counts
        /// as running; plain components never get Start or Update.
        /// </summary>
        static bool Runs(Component c) => !c.destroyed && c.awoken && c is Behaviour b && b.enabled && c.owner.activeInHierarchy;

        static void Broadcast(string message)
        {
            foreach (var c in Live().ToList())
                if (Runs(c) && c.started)
                {
                    // Origin and rotation are reset before each component, so one script's window
                    // or RotateAroundPivot never carries into the next.
                    GUI.origin = Vector2.zero;
                    GUI.angle = 0;
                    Send(c, message);
                }
        }

        static void SendAll(GameObject receiver, string message, object argument)
        {
            foreach (var c in receiver.components.ToList())
                if (!c.destroyed && c.awoken)
                    Send(c, message, argument);
        }

        internal static void SendDisable(Component c)
        {
            if (Runs(c) && c.owner.inScene)
                Send(c, "OnDisable");
        }

        internal static void SendDisable(GameObject g)
        {
            foreach (var c in g.components.ToList())
                SendDisable(c);
            foreach (var child in g.transform.children.ToList())
                SendDisable(child.gameObject);
        }

        // Calls a message whatever its access; one that returns IEnumerator runs as a coroutine.
        internal static void Send(Component c, string message, params object[] args)
        {
            // A message method that returns IEnumerator, such as a Start written as a coroutine,
            // is run as a coroutine on a MonoBehaviour.
            if (Call(c, message, args) is IEnumerator routine && c is MonoBehaviour behaviour)
                StartCoroutine(behaviour, routine);
        }

        internal static object Call(Component c, string message, params object[] args)
        {
            var method = Message(c.GetType(), message);
            if (method is null)
                return null;
            try
            {
                return method.Invoke(c, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the script's own exception with its stack, in place of the reflection
                // wrapper.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static MethodInfo Message(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out var found))
                return found;
            for (var t = type; found is null && t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
                found = t.GetMethods(Declared).FirstOrDefault(m => m.Name == name);
            return messages[(type, name)] = found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // The first step runs at once, inside the call that starts the coroutine.
            var co = new Coroutine { owner = owner, routine = routine };
            routines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            // frame keeps StepCoroutines from stepping a coroutine again in the frame it last
            // moved.
            co.frame = Time.frameCount;
            if (!co.routine.MoveNext())
                co.done = true;
            else
                co.resumeAt = co.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        static void StepCoroutines()
        {
            foreach (var co in routines.ToList())
            {
                // A coroutine ends for good once its behaviour is destroyed or its object is
                // inactive, even if the object is activated again; disabling the behaviour alone
                // does not stop it.
                if (co.owner.destroyed || !co.owner.owner.activeInHierarchy)
                    co.done = true;
                if (!co.done && co.frame < Time.frameCount && Time.time >= co.resumeAt - 1e-4f)
                    Advance(co);
            }
            routines.RemoveAll(co => co.done);
        }

        internal static void Join(GameObject g)
        {
            g.inScene = true;
            scene.Add(g);
        }

        // Awake runs when the level build returns, or at once for a component added later.
        internal static void Added(Component c)
        {
            // Components on objects outside the scene, such as prefabs, never wake.
            if (!c.owner.inScene)
                return;
            if (unawoken != null)
                unawoken.Add(c);
            else
                Wake(c);
        }

        static void Wake(Component c)
        {
            // A component on an inactive object stays asleep until WakeTree reaches it.
            if (c.awoken || c.destroyed || !c.owner.activeInHierarchy)
                return;
            c.awoken = true;
            Send(c, "Awake");
        }

        internal static void WakeTree(GameObject g)
        {
            if (unawoken != null || !g.inScene)
                return;
            g.components.ToList().ForEach(Wake);
            foreach (var child in g.transform.children.ToList())
                WakeTree(child.gameObject);
        }

        /// <summary>
        /// Returns the first active object with the name, in the order objects joined the scene.
        /// </summary>
        internal static GameObject Find(string name) => Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        internal static Camera MainCamera() => (Camera)Objects
            .Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent(typeof(Camera))).FirstOrDefault(c => c);

        internal static void Destroy(Object obj)
        {
            if (obj)
                doomed.Add(obj);
        }

        /// <summary>
        /// Only the top object is sent OnDisable, since SendDisable already walks its children; it
        /// is then detached from its parent and it, its children and all their components are
        /// marked destroyed.
        /// </summary>
        static void Kill(GameObject g, bool disable)
        {
            if (g.destroyed)
                return;
            if (disable)
                SendDisable(g);
            foreach (var child in g.transform.children.ToList())
                Kill(child.gameObject, false);
            g.transform.parentTransform?.children.Remove(g.transform);
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
        }

        internal static void Keep(Object target)
        {
            var g = target as GameObject ?? ((Component)target).gameObject;
            // The mark goes on the root because LoadNow looks only at roots; the whole tree
            // survives.
            g.transform.root.gameObject.kept = true;
        }

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // map pairs each original object and component with its copy; it drives the reference
            // fixes and gives back the copy of what was passed in.
            var map = new Dictionary<Object, Object>();
            var clone = Copy(original as GameObject ?? ((Component)original).gameObject, null, map);
            // Only the root's name gets "(Clone)"; copied children keep theirs.
            clone.name += "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            var copies = map.Values.OfType<Component>().ToList();
            copies.ForEach(c => Remap(c, map));
            // Copies join the scene only after all references are fixed, then each component
            // wakes, at once or after the current level build.
            map.Values.OfType<GameObject>().ToList().ForEach(Join);
            copies.ForEach(Added);
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, false) { layer = source.layer, tag = source.tag, active = source.active };
            map[source] = g;
            // Drops the components the new object started with, so only copies of the source's
            // remain.
            g.components.Clear();
            foreach (var c in source.components)
            {
                // Field values are shared with the source; awoken and started are cleared so the
                // copy gets its own Awake and Start.
                var copy = (Component)c.ShallowCopy();
                copy.awoken = copy.started = false;
                copy.Cloned();
                g.Attach(copy);
                map[c] = copy;
            }
            g.transform.parentTransform = parent;
            parent?.children.Add(g.transform);
            foreach (var child in source.transform.children)
                Copy(child.gameObject, g.transform, map);
            return g;
        }

        // Fields that point into the original now point into the copy, as Unity's Instantiate does.
        static void Remap(Component copy, Dictionary<Object, Object> map)
        {
            // Walks from the copy's type up to Component, leaving Component's own fields alone; a
            // field changes only when it holds an Object from the copied tree.
            for (var t = copy.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var field in t.GetFields(Declared))
                    if (field.GetValue(copy) is Object value && map.TryGetValue(value, out var mapped))
                        field.SetValue(copy, mapped);
        }

        internal static void Draw(string kind, Rect rect, string content)
        {
            // Shifts the rect by the open window's corner so Drawn holds screen positions.
            rect.x += GUI.origin.x;
            rect.y += GUI.origin.y;
            Drawn.Add(new Drawing(kind, rect, content, GUI.angle));
        }
    }
}
