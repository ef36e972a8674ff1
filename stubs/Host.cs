// Stand-in for the Unity engine's player loop: the host entry for whoever plays the engine's part (the
// example and the tests). It registers scenes, prefabs and assets, wakes what a scene or Instantiate
// brings in, and runs frames: Start, Update, tweens, coroutines, then the destroys of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        /// <summary>Where Application.persistentDataPath points when set.</summary>
        public static string DataPath;
        /// <summary>Set by Application.Quit; ends the host's loop.</summary>
        public static bool Quit;
        /// <summary>Names of the clips AudioSource.PlayOneShot played.</summary>
        public static readonly List<string> Played = new List<string>();
        /// <summary>Exceptions the game's code threw into the engine, logged as Unity logs them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>The scene's root objects, in drawing order.</summary>
        public static readonly List<GameObject> Roots = new List<GameObject>();

        internal static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Func<GameObject[]>> scenes = new Dictionary<string, Func<GameObject[]>>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        static int frame;

        /// <summary>Registers an asset (a clip, a sprite) under the path Resources loads it by.</summary>
        public static void Register(string path, Object asset)
        {
            asset.name = path.Split('/').Last();
            Assets[path] = asset;
        }

        /// <summary>Registers a prefab: build makes it anew, without lifecycle calls, on each Instantiate.</summary>
        public static void Register(string path, Func<GameObject> build) =>
            Assets[path] = new GameObject(path.Split('/').Last()) { prefab = build };

        /// <summary>Registers a scene: build makes its root objects without lifecycle calls.</summary>
        public static void RegisterScene(string name, Func<GameObject[]> build) => scenes[name] = build;

        /// <summary>
        /// The load finishes inside this call: the old roots get OnDisable and OnDestroy, and the
        /// new scene is built and woken before it returns. Unity's SceneManager.LoadScene completes
        /// the load in the next frame instead.
        /// </summary>
        internal static void LoadScene(string name)
        {
            foreach (GameObject root in Roots.Where(root => !kept.Contains(root)).ToArray()) DestroyNow(root);
            GameObject[] roots = scenes[name]();
            Roots.AddRange(roots);
            foreach (GameObject root in roots) MakeLive(root);
            foreach (GameObject root in roots) Wake(root);
        }

        internal static GameObject Instantiate(GameObject original, Transform parent)
        {
            // Only prefabs registered through Register can be cloned here, and anything else
            // throws. Unity's Instantiate copies any object, including scene objects and
            // components.
            if (original?.prefab is null) throw new ArgumentException("The stand-in instantiates registered prefabs only.");
            GameObject go = original.prefab();
            if (parent is null) Roots.Add(go);
            else
            {
                go.transform.parent = parent;
                parent.children.Add(go.transform);
            }
            MakeLive(go);
            Wake(go);
            return go;
        }

        static void MakeLive(GameObject go)
        {
            go.live = true;
            foreach (Transform child in go.transform.children) MakeLive(child.gameObject);
        }

        /// <summary>Awake once and OnEnable, component by component, then the active children.</summary>
        internal static void Wake(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
            {
                if (!go.live || !go.activeInHierarchy) return;
                if (component is not MonoBehaviour behaviour || behaviour.destroyed) continue;
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviours.Add(behaviour);
                    Send(behaviour, "Awake");
                }
                if (!behaviour.enabledCalled && go.activeInHierarchy)
                {
                    behaviour.enabledCalled = true;
                    Send(behaviour, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf && go.activeInHierarchy) Wake(child.gameObject);
        }

        static void Disable(GameObject go)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().Where(b => b.enabledCalled).ToArray())
            {
                behaviour.enabledCalled = false;
                StopCoroutines(behaviour);
                Send(behaviour, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray()) Disable(child.gameObject);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelf == value) return;
            bool wasActive = go.activeInHierarchy;
            go.activeSelf = value;
            if (!go.live || wasActive == go.activeInHierarchy) return;
            if (value) Wake(go);
            else Disable(go);
        }

        /// <summary>Keeps the world position, as Unity's SetParent does by default.</summary>
        internal static void SetParent(Transform transform, Transform parent)
        {
            Vector3 position = transform.position;
            bool wasActive = transform.gameObject.activeInHierarchy;
            Detach(transform);
            transform.parent = parent;
            if (parent is not null) parent.children.Add(transform);
            else if (transform.gameObject.live) Roots.Add(transform.gameObject);
            transform.position = position;
            if (parent is not null && parent.gameObject.live && !transform.gameObject.live) MakeLive(transform.gameObject);
            if (!transform.gameObject.live || wasActive == transform.gameObject.activeInHierarchy) return;
            if (wasActive) Disable(transform.gameObject);
            else Wake(transform.gameObject);
        }

        /// <summary>Takes a transform out of its parent's children, or out of the scene's roots.</summary>
        static void Detach(Transform transform)
        {
            if (transform.parent is null) Roots.Remove(transform.gameObject);
            else transform.parent.children.Remove(transform);
        }

        internal static void Keep(Object target)
        {
            Transform transform = (target as GameObject)?.transform ?? (target as Component)?.transform;
            while (transform.parent is not null) transform = transform.parent;
            kept.Add(transform.gameObject);
        }

        /// <summary>Destroy takes effect at the end of the frame.</summary>
        internal static void Destroy(Object obj)
        {
            // Destroying a component here queues its whole GameObject, so every component and
            // child goes with it. Unity's Destroy on a component removes only that component.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go is not null && !toDestroy.Contains(go)) toDestroy.Add(go);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.live && go.activeInHierarchy) Disable(go);
            Detach(go.transform);
            kept.Remove(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Component component in go.components)
            {
                if (component is MonoBehaviour behaviour && behaviour.awoken)
                {
                    StopCoroutines(behaviour);
                    behaviours.Remove(behaviour);
                    Send(behaviour, "OnDestroy");
                }
                component.destroyed = true;
            }
            go.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                // Unity reports this case as an error. Here it is only a plain Debug.Log line and
                // is not added to Errors.
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == (object)owner)) coroutine.done = true;
        }

        static void Step(Coroutine coroutine)
        {
            bool running;
            try { running = coroutine.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); running = false; }
            coroutine.done = !running;
            coroutine.resumeFrame = frame + 1;
            // Any yielded value other than WaitForSeconds waits exactly one frame here, including
            // a nested IEnumerator or Coroutine. Unity would wait for a nested routine to finish
            // before resuming.
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? now + wait.seconds : 0;
        }

        /// <summary>Runs frames for this much game time, or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            for (double end = now + seconds - FrameTime / 2; now < end && !Quit;) Frame();
        }

        /// <summary>
        /// Each frame sends only Start and Update, and deltaTime is always 0.02. Unity also sends
        /// FixedUpdate and LateUpdate, and its deltaTime follows real frame times.
        /// </summary>
        static void Frame()
        {
            frame++;
            now += FrameTime;
            Time.deltaTime = FrameTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started || !Running(behaviour)) continue;
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (behaviour.started && Running(behaviour)) Send(behaviour, "Update");
            LeanTween.Update();
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (!coroutine.done && coroutine.resumeFrame <= frame && now >= coroutine.resumeAt) Step(coroutine);
            coroutines.RemoveAll(coroutine => coroutine.done);
            GameObject[] destroys = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (GameObject go in destroys) DestroyNow(go);
        }

        static bool Running(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.enabledCalled;

        /// <summary>Calls a message the script declares, at any access level; exceptions are logged, as in Unity.</summary>
        static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method is null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            try { method?.Invoke(behaviour, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }
}
