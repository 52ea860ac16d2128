// The stand-in's own frame loop: the part of the Unity engine that runs the scripts. It is not a
// Unity API; the host's part (example/ and the tests) calls it to step frames, register assets,
// press keys, pick the platform and read what the Android host was asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Tween> tweens = new List<Tween>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string sceneToLoad;
        static bool building;
        static int frame;

        internal static double Now;
        internal static float DeltaTime;
        internal static string ActiveScene = string.Empty;

        /// <summary>What Application.platform answers; not Android unless the host says so.</summary>
        public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;

        /// <summary>The device has no network: every web request fails at once, as WWW does without a connection.</summary>
        public static bool Offline;

        /// <summary>Each Call made on the Android host's current activity: the method, then its arguments.</summary>
        public static readonly List<string[]> AndroidCalls = new List<string[]>();

        /// <summary>Exceptions thrown by the scripts; Unity logs them and goes on, and so does this loop.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>A real writable folder, a new one after each Reset.</summary>
        public static string PersistentDataPath { get; private set; }

        static Engine() { Reset(); }

        /// <summary>Drops every object, asset, routine, key and record, as a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (var go in Objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            Objects.Clear(); Assets.Clear(); KeysDown.Clear(); routines.Clear(); tweens.Clear(); toDestroy.Clear();
            AndroidCalls.Clear(); Errors.Clear();
            sceneToLoad = null; ActiveScene = string.Empty; Platform = RuntimePlatform.LinuxPlayer; Offline = false;
            Now = 0; DeltaTime = 0; frame = 0;
            PersistentDataPath = Path.Combine(Path.GetTempPath(), "vrvideo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(PersistentDataPath);
        }

        /// <summary>Makes an asset loadable by Resources.Load; a GameObject becomes a prefab, out of the scene.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go) go.isAsset = true;
            Assets[path] = asset;
        }

        /// <summary>Loads a scene's root objects as Unity does: all of them become active, then Awake runs.</summary>
        public static void Load(params GameObject[] roots)
        {
            building = true;
            foreach (var root in roots) root.SetActive(true);
            building = false;
            foreach (var root in roots) Wake(root);
        }

        /// <summary>Holds a key down for the next frame.</summary>
        public static void Press(KeyCode key) { KeysDown.Add(key); }

        /// <summary>Runs one frame: Start, Update, tweens, coroutines, LateUpdate, end of frame, destroys, scene load.</summary>
        public static void Frame(float deltaTime = 1f / 30f)
        {
            frame++;
            DeltaTime = deltaTime;
            Now += deltaTime;
            var behaviours = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours)
                if (Live(b) && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in behaviours)
                if (Live(b) && b.started) Send(b, "Update");
            foreach (var t in tweens.ToList())
                if (t.Step(deltaTime)) tweens.Remove(t);
            Resume(false);
            foreach (var b in behaviours)
                if (Live(b) && b.started) Send(b, "LateUpdate");
            Resume(true);
            foreach (var o in toDestroy.ToList()) DestroyNow(o);
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                ActiveScene = sceneToLoad;
                sceneToLoad = null;
                foreach (var go in Objects.ToList())
                    if (go.transform.parentTransform == null && !go.kept && !go.isAsset) DestroyNow(go);
            }
            KeysDown.Clear();
        }

        /// <summary>Runs frames for the given time.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            for (double end = Now + seconds - deltaTime / 2; Now < end;) Frame(deltaTime);
        }

        /// <summary>Runs frames until done is true or the time is up; waits a little real time for open web requests.</summary>
        public static bool RunUntil(Func<bool> done, float seconds = 30f, float deltaTime = 1f / 30f)
        {
            for (double end = Now + seconds; Now < end;)
            {
                if (done()) return true;
                if (WWW.Pending > 0) Thread.Sleep(5);
                Frame(deltaTime);
            }
            return done();
        }

        static bool Live(MonoBehaviour b) { return b.enabled && !b.destroyed && b.awoken && b.gameObject.activeInHierarchy; }

        internal static void Send(Component target, string message)
        {
            var type = target.GetType();
            MethodInfo method;
            if (!messages.TryGetValue((type, message), out method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null) return;
            try { method.Invoke(target, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e)
        {
            Console.Error.WriteLine(e);
            Errors.Add(e);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (building || b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        // Awake for every component below root that is active and not yet awake.
        internal static void Wake(GameObject root)
        {
            if (building || !root.activeInHierarchy) return;
            foreach (var b in root.components.OfType<MonoBehaviour>().ToList())
                if (b.gameObject.activeInHierarchy) Awake(b);
            foreach (var child in root.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void DestroyAtEndOfFrame(Object obj)
        {
            if (obj != null) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go == null) { if (obj != null) obj.destroyed = true; return; }
            foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
            go.destroyed = true;
            foreach (var comp in go.components) comp.destroyed = true;
            Objects.Remove(go);
            StopInactiveRoutines();
            tweens.RemoveAll(t => t.Target.destroyed);
        }

        internal static void Keep(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.kept = true;
        }

        internal static void LoadScene(string name) { sceneToLoad = name; }

        #region coroutines
        sealed class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public object Wait;
            public double ResumeAt;
            public int Frame;
            public bool Done;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because " + owner.name + " is inactive");
                return null;
            }
            var r = new Routine { Owner = owner, Body = body };
            Step(r);
            if (!r.Done) routines.Add(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            try
            {
                if (!r.Body.MoveNext()) { r.Done = true; return; }
            }
            catch (Exception e)
            {
                Report(e);
                r.Done = true;
                return;
            }
            r.Wait = r.Body.Current;
            r.Frame = frame;
            if (r.Wait is WaitForSeconds w) r.ResumeAt = Now + w.seconds;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToList())
            {
                if (r.Done || r.Owner.destroyed || !r.Owner.gameObject.activeInHierarchy) { r.Done = true; continue; }
                bool ready;
                if (r.Wait is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame || r.Frame == frame) ready = false;
                else if (r.Wait is WaitForSeconds) ready = Now >= r.ResumeAt - 1e-6;
                else if (r.Wait is WWW www) ready = www.isDone;
                else ready = true;
                if (ready) Step(r);
            }
            routines.RemoveAll(r => r.Done);
        }

        internal static void StopInactiveRoutines()
        {
            foreach (var r in routines)
                if (r.Owner.destroyed || !r.Owner.gameObject.activeInHierarchy) r.Done = true;
        }
        #endregion

        #region tweens
        // A move of a transform to a target over a time, as DOTween's DOLocalMove and iTween's MoveTo make it.
        sealed class Tween
        {
            public Transform Target;
            public bool Local;
            public Vector3 From, To;
            public float Duration, Elapsed;

            public bool Step(float dt)
            {
                Elapsed += dt;
                float k = Duration <= 0 ? 1f : Math.Min(1f, Elapsed / Duration);
                var p = From + (To - From) * k;
                if (Local) Target.localPosition = p; else Target.position = p;
                return k >= 1f;
            }
        }

        internal static void Move(Transform target, Vector3 to, float seconds, bool local)
        {
            tweens.RemoveAll(t => t.Target == target && t.Local == local);
            tweens.Add(new Tween { Target = target, Local = local, From = local ? target.localPosition : target.position, To = to, Duration = seconds });
        }
        #endregion

        #region instantiate
        // A deep copy of a prefab's hierarchy with its components and their field values; the
        // copies wake at once.
        internal static Object Clone(Object original)
        {
            var source = original as GameObject;
            if (source == null) throw new NotSupportedException("the stand-in instantiates GameObjects only");
            var map = new Dictionary<Object, Object>();
            building = true;
            GameObject copy;
            try
            {
                copy = CopyTree(source, null, map);
                foreach (var pair in map)
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            finally { building = false; }
            copy.name = source.name + "(Clone)";
            Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            map[source] = copy;
            if (source.transform is RectTransform rt) ((RectTransform)copy.AddComponent(typeof(RectTransform))).sizeDelta = rt.sizeDelta;
            map[source.transform] = copy.transform;
            copy.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(copy.transform);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (!source.activeSelf) copy.SetActive(false);
            foreach (var c in source.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
            foreach (var child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Scripts keep their public and [SerializeField] fields, as Unity serialises them; the
        // engine's own components keep all their state. References inside the copied tree point
        // to the copies; materials are copied, one per renderer.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool script = from is MonoBehaviour && from.GetType().Assembly != typeof(Engine).Assembly;
            for (var type = from.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    var value = f.GetValue(from);
                    Object mapped;
                    if (value is Object o && map.TryGetValue(o, out mapped)) value = mapped;
                    else if (value is Material m) value = new Material(m);
                    f.SetValue(to, value);
                }
            }
        }
        #endregion
    }
}
