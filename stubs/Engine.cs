// Stand-in for the Unity engine, not the engine itself: the player loop that Unity runs. Only the
// host (example/) and the tests call Engine; the scripts in src/ reach it through the engine API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int building;
        static float fixedTime;

        /// <summary>Set by Application.Quit; the host ends its loop.</summary>
        public static bool QuitRequested;

        /// <summary>Every exception a script threw, as Unity's console would show it.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        internal static IEnumerable<GameObject> Objects => objects;

        /// <summary>Destroys every object, persistent ones too, and resets time and input.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            doomed.Clear();
            Exceptions.Clear();
            Physics2D.Reset();
            SceneManager.Reset();
            Input.Reset();
            Time.Reset();
            fixedTime = 0;
            QuitRequested = false;
        }

        /// <summary>
        /// Builds objects as a scene or prefab is built: no Awake or OnEnable runs until the action
        /// has set every field, then each active object wakes in creation order.
        /// </summary>
        internal static void Build(Action action)
        {
            building++;
            try { action(); }
            finally { building--; }
            if (building == 0) WakeAll();
        }

        /// <summary>Takes a built hierarchy out of the scene: a prefab that Instantiate copies.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (GameObject g in Hierarchy(go))
            {
                g.asset = true;
                objects.Remove(g);
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b) behaviours.Remove(b);
                    else if (c is Collider2D col) Physics2D.colliders.Remove(col);
            }
            return go;
        }

        /// <summary>Runs one frame of the given length, in Unity's order.</summary>
        public static void Step(float dt)
        {
            Time.BeginFrame(dt);
            StartPending();
            fixedTime += Time.deltaTime;
            // Unlike Unity, which caps a long frame's fixed steps through Time.maximumDeltaTime,
            // this loop runs as many fixed steps as the frame length needs.
            while (fixedTime >= Time.fixedDeltaTime && Time.timeScale > 0)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                foreach (MonoBehaviour b in Live()) Call(b, "FixedUpdate");
                Physics2D.Simulate(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }
            foreach (MonoBehaviour b in Live())
            {
                if (!b.started) StartBehaviour(b);
                Call(b, "Update");
            }
            RunCoroutines();
            Animator.UpdateAll(Time.deltaTime);
            foreach (MonoBehaviour b in Live()) Call(b, "LateUpdate");
            EndFrame();
        }

        static IEnumerable<MonoBehaviour> Live() =>
            behaviours.ToArray().Where(b => !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy);

        static void StartPending()
        {
            foreach (MonoBehaviour b in Live())
                if (!b.started) StartBehaviour(b);
        }

        static void StartBehaviour(MonoBehaviour b)
        {
            b.started = true;
            Call(b, "Start");
        }

        static void EndFrame()
        {
            foreach (Object obj in doomed.ToArray())
            {
                doomed.Remove(obj);
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Component c) DestroyComponent(c);
            }
            SceneManager.EndFrame();
            Input.EndFrame();
        }

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void ComponentAdded(Component c)
        {
            if (c.gameObject.asset) return;
            if (c is MonoBehaviour b) behaviours.Add(b);
            if (c is Collider2D col) Physics2D.colliders.Add(col);
            if (building == 0 && c is MonoBehaviour m && c.gameObject.activeInHierarchy) Wake(m);
        }

        static void WakeAll()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.enableSent && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enableSent = true;
                Call(b, "OnEnable");
            }
        }

        static void Disable(MonoBehaviour b)
        {
            if (!b.enableSent) return;
            b.enableSent = false;
            Call(b, "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (building > 0 || go.asset || wasActive == go.activeInHierarchy) return;
            foreach (GameObject g in ActiveBranch(go))
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed)
                    {
                        if (go.activeInHierarchy) Wake(b);
                        else
                        {
                            Disable(b);
                            StopCoroutines(b);
                        }
                    }
        }

        internal static void EnabledChanged(Behaviour c)
        {
            if (building > 0 || !(c is MonoBehaviour b) || !b.awoken || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Wake(b);
            else Disable(b);
        }

        internal static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.Children.ToArray())
                foreach (GameObject g in Hierarchy(child.gameObject)) yield return g;
        }

        static IEnumerable<GameObject> ActiveBranch(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.Children.ToArray())
                if (child.gameObject.activeSelf)
                    foreach (GameObject g in ActiveBranch(child.gameObject)) yield return g;
        }

        internal static T Find<T>() where T : Object
        {
            foreach (GameObject go in objects)
                if (!go.destroyed && go.activeInHierarchy)
                {
                    if (go is T g) return g;
                    foreach (Component c in go.components)
                        if (c is T t && !c.destroyed) return t;
                }
            return null;
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null) doomed.Add(obj);
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            List<GameObject> all = Hierarchy(go).ToList();
            foreach (GameObject g in all)
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b && !b.destroyed) Disable(b);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy");
            go.transform.parent?.Children.Remove(go.transform);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components) Forget(c);
                g.destroyed = true;
                objects.Remove(g);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b)
            {
                Disable(b);
                if (b.awoken) Call(b, "OnDestroy");
            }
            c.gameObject.components.Remove(c);
            Forget(c);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b)
            {
                behaviours.Remove(b);
                StopCoroutines(b);
            }
            if (c is Collider2D col) Physics2D.colliders.Remove(col);
        }

        // Instantiate: copies the hierarchy, its components and their serialized fields; references
        // into the copied hierarchy point at the copy.
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform))
                {
                    Serialization.CopyFields(from, pair.Value, map);
                    ((Component)pair.Value).AfterClone();
                }
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            else
            {
                copy.transform.position = source.transform.position;
                copy.transform.rotation = source.transform.rotation;
            }
            foreach (GameObject g in Hierarchy(copy))
            {
                objects.Add(g);
                foreach (Component c in g.components) ComponentAdded(c);
            }
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, true);
            copy.tag = source.tag;
            copy.SetActiveSilently(source.activeSelf);
            map[source] = copy;
            foreach (Component c in source.components)
            {
                Component cc = c is Transform ? new Transform() : (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Transform child in source.transform.Children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        // Calls a method by name as Unity does, private or public, on the most derived class that
        // declares it. An exception is logged, as in Unity, and the loop goes on.
        internal static bool Call(MonoBehaviour b, string name, object[] args = null, bool anyArgs = false)
        {
            int count = args?.Length ?? 0;
            Type type = b.GetType();
            if (!methods.TryGetValue((type, name + count), out MethodInfo method))
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
                methods[(type, name + count)] = method;
            }
            if (method == null) return false;
            try
            {
                object result = method.Invoke(b, args);
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co == null) return;
            co.done = true;
            coroutines.Remove(co);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner).ToArray()) StopCoroutine(co);
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                StopCoroutine(co);
                return;
            }
            co.frame = Time.frameCount;
            object current = co.routine.Current;
            if (current is WaitForSeconds w) co.waitFor = Time.time + w.seconds;
            else co.waitFor = current;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.frame == Time.frameCount) continue;
                // Any yielded value other than WaitForSeconds, including a nested coroutine or
                // WaitForEndOfFrame, waits one frame here, whereas Unity waits for the nested
                // coroutine to finish or for the end of the frame.
                bool ready = co.waitFor switch
                {
                    float until => Time.time >= until,
                    _ => true,
                };
                if (ready) Advance(co);
            }
        }
    }
}
