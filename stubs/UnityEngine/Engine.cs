// Stand-in for Unity's player loop: one fixed step of game time a frame, with Start, FixedUpdate,
// Update, Invoke, coroutines, LateUpdate, end of frame and the delayed Destroy, in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly List<string> pendingScenes = new List<string>();

        /// <summary>Every exception that a message, Invoke or coroutine threw, as Unity logs them.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static string AssetsPath { get; private set; }

        /// <summary>Clears the world and sets where Assets/ and the data folder are.</summary>
        public static void Reset(string assetsPath, string dataPath)
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null)
                    go.DestroyNow();
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            Exceptions.Clear();
            pendingScenes.Clear();
            SceneManagement.SceneManager.Clear();
            AssetsPath = Path.GetFullPath(assetsPath);
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = Path.GetFullPath(dataPath);
            Application.quit = false;
            Time.Reset();
            Random.Reset();
            PlayerPrefs.Load();
            Resources.Clear();
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            objects.Remove(go);
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            foreach (var go in objects.ToArray())
                if (!go.destroyed)
                    yield return go;
        }

        public static IEnumerable<GameObject> Roots()
        {
            foreach (var go in AllObjects())
                if (go.transform.parent == null)
                    yield return go;
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            if (pendingScenes.Count > 0)
                SwitchScene();
            Time.Advance(FrameTime);
            StartPending();
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-6f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Send("FixedUpdate");
                Rigidbody2D.StepAll(Time.fixedDeltaTime);
                Collider2D.StepAll();
            }
            Send("Update");
            RunInvokes();
            ResumeCoroutines(c => !(c.wait is WaitForEndOfFrame));
            Animator.TickAll();
            Send("LateUpdate");
            SceneManagement.SceneManager.Poll();
            RunDestroys();
            ResumeCoroutines(c => c.wait is WaitForEndOfFrame);
        }

        /// <summary>Runs frames until that much game time has passed.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !Application.quit; i++)
                Step();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var go in AllObjects())
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToArray())
                        if (c is MonoBehaviour b && b.enabled && !b.destroyed && b.awoken)
                            yield return b;
        }

        static void StartPending()
        {
            foreach (var b in Behaviours())
                if (!b.started)
                {
                    b.started = true;
                    Messages.Send(b, "Start");
                }
        }

        static void Send(string message)
        {
            foreach (var b in Behaviours())
                if (b.started && b.isEnabledActive())
                    Messages.Send(b, message);
        }

        static bool isEnabledActive(this MonoBehaviour b)
        {
            return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
        }

        /// <summary>Sends a message with an argument to every active behaviour (OnApplicationPause, ...).</summary>
        public static void Broadcast(string message, object arg)
        {
            foreach (var b in Behaviours())
                Messages.Send(b, message, arg);
        }

        internal static void Fail(Exception e)
        {
            Exceptions.Add(e);
        }

        // Invoke and InvokeRepeating, in scaled time; they go on while the object is inactive.
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float at;
            public float repeat;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, at = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invokes.Exists(i => i.target == (object)target && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || i.at > Time.time + 1e-6f)
                    continue;
                if (i.repeat > 0)
                    i.at += i.repeat;
                else
                    invokes.Remove(i);
                if (i.target)
                    Messages.Send(i.target, i.method);
            }
        }

        // Coroutines.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            c.MoveNext();
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var c in coroutines.ToArray())
                if (c.owner == (object)owner && (routine == null || c.Root == routine))
                    c.Stop();
        }

        internal static void Remove(Coroutine c)
        {
            coroutines.Remove(c);
        }

        static void ResumeCoroutines(Predicate<Coroutine> phase)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && phase(c) && c.CanResume())
                    c.MoveNext();
        }

        // Destroy, at the end of the frame or after its delay.
        internal static void QueueDestroy(Object obj, float t)
        {
            destroyQueue.Add((obj, Time.time + t));
        }

        static void RunDestroys()
        {
            foreach (var d in destroyQueue.ToArray())
                if (d.at <= Time.time + 1e-6f)
                {
                    destroyQueue.Remove(d);
                    d.obj.DestroyNow();
                }
        }

        // Scenes: a load takes effect at the start of the next frame; an additive one ("+name") keeps
        // the scenes loaded.
        internal static void QueueScene(string name)
        {
            pendingScenes.Add(name);
        }

        static void SwitchScene()
        {
            var names = pendingScenes.ToArray();
            pendingScenes.Clear();
            foreach (var name in names)
            {
                if (!name.StartsWith("+"))
                    foreach (var go in Roots())
                        if (!go.persistent)
                            go.DestroyNow();
                SceneManagement.SceneManager.Build(name);
            }
        }
    }
}
