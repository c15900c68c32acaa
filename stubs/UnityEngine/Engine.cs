// Stand-in for Unity's player loop, time and scene loading (UnityEngine, UnityEngine.SceneManagement).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Always the frame time, also inside FixedUpdate, where Unity returns the fixed-step time
        /// instead.
        /// </summary>
        public static float time { get { return (float)Engine.now; } }
        /// <summary>
        /// Stays 1/60 inside FixedUpdate too, unlike Unity, where deltaTime read in FixedUpdate
        /// returns fixedDeltaTime.
        /// </summary>
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed and read-only here, while Unity lets scripts set fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static int frameCount { get; internal set; }
    }

    // The stand-in's own: what the host and the tests use to drive the engine.
    public static class Engine
    {
        internal sealed class Call
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double at;
            internal float rate;
            internal bool done;
        }

        internal static double now, fixedTime;
        internal static int hold;
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int? pendingScene;

        public static int Exceptions;
        public static int ActiveScene = -1;
        public static Action<int, string> SceneLoaded;

        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
        }

        internal static void RequestLoad(int buildIndex) { pendingScene = buildIndex; }
        /// <summary>
        /// A name that was never registered throws InvalidOperationException at once, whereas Unity
        /// logs an error that the scene is not in the build settings.
        /// </summary>
        internal static void RequestLoad(string name) { pendingScene = scenes.First(s => s.Value.Key == name).Key; }

        public static void LoadScene(int buildIndex)
        {
            pendingScene = null;
            foreach (GameObject go in GameObject.All.Where(g => g.transform.p == null && !g.keep).ToArray()) DestroyNow(go);
            KeyValuePair<string, Action> scene = scenes[buildIndex];
            ActiveScene = buildIndex;
            if (SceneLoaded != null) SceneLoaded(buildIndex, scene.Key);
            hold++;
            try { scene.Value(); }
            finally { hold--; }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Graphics.BeginFrame();
            Time.frameCount++;
            Time.deltaTime = 1f / 60f;
            now += 1.0 / 60.0;
            while (fixedTime + 0.02 <= now + 1e-9)
            {
                fixedTime += 0.02;
                // This also reaches behaviours whose Start has not run yet, unlike Unity, which
                // calls Start before a script's first FixedUpdate.
                ForActive(mb => Message(mb, "FixedUpdate"));
                Physics.Simulate(0.02f);
            }
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.awoken && !mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                    {
                        mb.started = again = true;
                        Message(mb, "Start");
                    }
            }
            // No LateUpdate pass follows, unlike Unity, which calls LateUpdate after every Update.
            ForActive(mb => { if (mb.started) Message(mb, "Update"); });
            foreach (Call c in invokes.ToArray())
            {
                if (c.done || c.at > now + 1e-6) continue;
                if (c.owner.destroyed || c.rate <= 0) { c.done = true; invokes.Remove(c); }
                else c.at += c.rate;
                if (!c.owner.destroyed) Invoke(c.owner, Find(c.owner.GetType(), c.method), c.method);
            }
            foreach (Coroutine c in routines.ToArray())
                if (!c.done && c.at <= now + 1e-6) Step(c);
            routines.RemoveAll(c => c.done);
            Input.EndFrame();
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
                if (d.Value <= now + 1e-6)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            if (pendingScene.HasValue) LoadScene(pendingScene.Value);
        }

        // Clears the whole engine, for tests: every object, timer, press, saved-prefs cache and tween.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.All.Where(g => g.transform.p == null).ToArray()) DestroyNow(go);
            DG.Tweening.DOTween.KillAll();
            GameObject.All.Clear();
            behaviours.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            pendingScene = null;
            now = fixedTime = 0;
            Time.frameCount = 0;
            Exceptions = 0;
            ActiveScene = -1;
            Input.EndFrame();
            PlayerPrefs.ResetCache();
            MagnetSensor.ResetStatics();
            OVRTouchpad.ResetStatics();
        }

        public static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Exceptions++;
            Console.Error.WriteLine(e);
        }

        static void ForActive(Action<MonoBehaviour> act)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.isActiveAndEnabled) act(mb);
            behaviours.RemoveAll(mb => mb.destroyed);
        }

        static MethodInfo Find(Type type, string name)
        {
            (Type, string) key = (type, name);
            MethodInfo m;
            if (messages.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return messages[key] = m;
        }

        static void Invoke(MonoBehaviour mb, MethodInfo m, string name, params object[] args)
        {
            if (m == null)
            {
                Console.Error.WriteLine("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            try { m.Invoke(mb, args); }
            catch (Exception e) { Report(e); }
        }

        internal static void Message(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m != null) Invoke(mb, m, name);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Message(mb, "Awake");
            if (mb.isActiveAndEnabled && !mb.destroyed) Message(mb, "OnEnable");
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (MonoBehaviour mb in go.comps.OfType<MonoBehaviour>().ToArray())
                for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(x => x.Name == name && !x.IsAbstract && Fits(x.GetParameters(), value));
                    if (m == null) continue;
                    any = true;
                    Invoke(mb, m, name, m.GetParameters().Length == 0 ? new object[0] : new[] { value });
                    break;
                }
            return any;
        }

        static bool Fits(ParameterInfo[] ps, object value)
        {
            return ps.Length == 0 || ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value));
        }

        internal static void Activation(GameObject root, bool on)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            Gather(root, list);
            foreach (MonoBehaviour mb in list)
            {
                if (mb.destroyed || mb.gameObject.activeInHierarchy != on) continue;
                if (on && !mb.awoken) { if (hold == 0) Wake(mb); }
                else if (mb.awoken && mb.enabled) Message(mb, on ? "OnEnable" : "OnDisable");
                if (!on) StopRoutines(mb);
            }
        }

        static void Gather(GameObject go, List<MonoBehaviour> list)
        {
            list.AddRange(go.comps.OfType<MonoBehaviour>());
            foreach (Transform k in go.transform.kids.ToArray())
                if (k.gameObject.activeSelf) Gather(k.gameObject, list);
        }

        static void StopRoutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in routines) if (c.owner == (object)mb) c.done = true;
        }

        internal static void Step(Coroutine c)
        {
            // An inactive or destroyed owner ends the coroutine silently here, whereas Unity's
            // StartCoroutine on an inactive object logs an error.
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                WaitForSeconds w = c.routine.Current as WaitForSeconds;
                // Anything but WaitForSeconds waits only until the next frame, so yielding a
                // Coroutine does not wait for it to finish, as it would in Unity.
                c.at = now + (w != null ? w.seconds : 1.0 / 120.0);
            }
            catch (Exception e)
            {
                c.done = true;
                Report(e);
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj) destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            GameObject go = o as GameObject;
            if (go == null)
            {
                Component c = (Component)o;
                Kill(c, c.gameObject.activeInHierarchy);
                c.gameObject.comps.Remove(c);
                return;
            }
            foreach (Transform k in go.transform.kids.ToArray()) DestroyNow(k.gameObject);
            bool active = go.activeInHierarchy;
            foreach (Component c in go.comps.ToArray()) Kill(c, active);
            if (go.transform.p != null) go.transform.p.kids.Remove(go.transform);
            go.destroyed = true;
            GameObject.All.Remove(go);
        }

        static void Kill(Component c, bool active)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb.awoken)
            {
                if (active && mb.enabled) Message(mb, "OnDisable");
                Message(mb, "OnDestroy");
                StopRoutines(mb);
            }
            c.destroyed = true;
        }

        // Instantiate: a deep copy of the hierarchy, with references inside it pointed at the copies.
        internal static T Clone<T>(T original, Action<Transform> place = null) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            hold++;
            GameObject copy;
            try
            {
                copy = Copy(src, null, map);
                copy.name = src.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
                if (place != null) place(copy.transform);
            }
            finally { hold--; }
            if (hold == 0 && copy.activeInHierarchy) Activation(copy, true);
            return (T)map[original];
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            map[src] = go;
            map[src.transform] = go.transform;
            if (!src.activeSelf) go.SetActive(false);
            Transform t = go.transform, s = src.transform;
            t.p = parent;
            if (parent != null) parent.kids.Add(t);
            t.lp = s.lp;
            t.lr = s.lr;
            t.ls = s.ls;
            foreach (Component c in src.comps)
                if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform k in s.kids) Copy(k.gameObject, t, map);
            return go;
        }

        /// <summary>
        /// All instance fields are copied, private and unserialized ones included, and objects
        /// other than arrays and generic lists are shared with the original, whereas Unity copies
        /// only serialized fields and deep-copies serializable classes.
        /// </summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour))
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out Object m) ? m : o;
            Array a = v as Array;
            if (a != null)
            {
                Array c = (Array)a.Clone();
                for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
                return c;
            }
            IList l = v as IList;
            if (l != null && v.GetType().IsGenericType)
            {
                IList c = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) c.Add(Remap(e, map));
                return c;
            }
            return v;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
    }
}
