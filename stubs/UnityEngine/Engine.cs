// Stand-in for the Unity player loop: scenes, life cycle, frame order, coroutines, invokes,
// deferred destroys, Instantiate and the 2D/3D physics step. The host (examples/Play) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;

        internal class Invocation
        {
            public string method;
            public float nextTime;
            public float rate;
        }

        class Scheduled
        {
            public Object target;
            public float time;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Scheduled> destroys = new List<Scheduled>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> contacts2D = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider, Collider)> contacts3D = new HashSet<(Collider, Collider)>();
        static readonly List<(float time, Action action)> later = new List<(float, Action)>();
        static string pendingScene;
        static bool building;
        static int frame;

        public static string ActiveScene { get; private set; } = "";

        // Where the engine prints scene loads, sounds, animator changes and Debug.Log lines.
        public static Action<string> Output = Console.WriteLine;

        // Set by Application.Quit, after OnApplicationQuit was sent.
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string sceneName, Action builder) { builders[sceneName] = builder; }

        internal static void Print(string line)
        {
            if (Output != null)
            {
                Output(line);
            }
        }

        // Drops every object and all engine state: a fresh start of the player.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                go.destroyed = true;
            }
            objects.Clear();
            destroys.Clear();
            later.Clear();
            contacts2D.Clear();
            contacts3D.Clear();
            pendingScene = null;
            building = false;
            frame = 0;
            ActiveScene = "";
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            Physics2D.queriesHitTriggers = true;
            Application.internetReachability = Application.DefaultReachability();
        }

        // Builds the first scene at once, as the player does at start.
        public static void Boot(string sceneName)
        {
            LoadSceneNow(sceneName);
        }

        internal static void RequestScene(string sceneName) { pendingScene = sceneName; }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(go => !go.destroyed && !go.isPrefab).ToList();
        }

        // Turns an object made by a scene builder into an asset: it never runs and is never found.
        public static T MakePrefab<T>(T original) where T : Object
        {
            GameObject go = original is Component c ? c.gameObject : original as GameObject;
            foreach (Transform t in Hierarchy(go.transform))
            {
                t.gameObject.isPrefab = true;
                objects.Remove(t.gameObject);
            }
            return original;
        }

        static List<Transform> Hierarchy(Transform root)
        {
            List<Transform> all = new List<Transform> { root };
            for (int i = 0; i < all.Count; i++)
            {
                all.AddRange(all[i].children);
            }
            return all;
        }

        // ---------- messages ----------

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length)
                    .FirstOrDefault();
            }
            methods[(type, name)] = found;
            return found;
        }

        static object Invoke(Component c, MethodInfo m, object argument)
        {
            object[] args = m.GetParameters().Length == 0 ? null : new[] { argument };
            try
            {
                return m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Print("Exception in " + c.GetType().Name + "." + m.Name + ": " + e.InnerException);
                return null;
            }
        }

        internal static bool Call(Component c, string name, object argument)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null)
            {
                return false;
            }
            object result = Invoke(c, m, argument);
            if (result is IEnumerator routine && c is MonoBehaviour mb)
            {
                StartCoroutine(mb, routine);
            }
            return true;
        }

        // ---------- life cycle ----------

        static IEnumerable<Transform> ActiveHierarchy(GameObject go)
        {
            List<Transform> all = new List<Transform> { go.transform };
            for (int i = 0; i < all.Count; i++)
            {
                all.AddRange(all[i].children.Where(c => c.gameObject.activeSelfValue && !c.gameObject.destroyed));
            }
            return all;
        }

        internal static void Activate(GameObject go)
        {
            if (building || go.isPrefab)
            {
                return;
            }
            foreach (Transform t in ActiveHierarchy(go).ToList())
            {
                foreach (Component c in t.gameObject.components.ToList())
                {
                    Wake(c);
                }
            }
        }

        static void Wake(Component c)
        {
            if (!(c is Behaviour b) || c.destroyed || !c.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.awakeCalled)
            {
                b.awakeCalled = true;
                Call(b, "Awake", null);
            }
            if (b.enabled && c.gameObject.activeInHierarchy && !c.destroyed)
            {
                Call(b, "OnEnable", null);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform t in ActiveHierarchy(go).ToList())
            {
                foreach (Component c in t.gameObject.components.ToList())
                {
                    if (c is MonoBehaviour mb)
                    {
                        mb.coroutines.Clear();
                    }
                    if (c is Behaviour b && b.awakeCalled && b.enabled)
                    {
                        Call(b, "OnDisable", null);
                    }
                }
            }
        }

        // After a change of activeSelf or of parent: wakes or sends OnDisable to what turned active or inactive.
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool isActive = go.activeInHierarchy;
            if (!wasActive && isActive)
            {
                Activate(go);
            }
            else if (wasActive && !isActive)
            {
                Deactivate(go);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (!building && c.gameObject.activeInHierarchy)
            {
                Wake(c);
            }
        }

        static List<Behaviour> LiveBehaviours()
        {
            List<Behaviour> live = new List<Behaviour>();
            foreach (GameObject go in SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    live.AddRange(go.components.OfType<Behaviour>().Where(b => b.awakeCalled && !b.destroyed));
                }
            }
            return live;
        }

        static bool Live(Behaviour b)
        {
            return !b.destroyed && b.gameObject != null && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
        }

        // Start for every live script that has not had it; the frame runs it before input, the host before a click.
        public static void RunStarts()
        {
            foreach (Behaviour b in LiveBehaviours())
            {
                if (!b.startCalled && b.enabled && Live(b))
                {
                    b.startCalled = true;
                    Call(b, "Start", null);
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (Behaviour b in LiveBehaviours())
            {
                if (b.startCalled && b.enabled && Live(b))
                {
                    Call(b, message, null);
                }
            }
        }

        // ---------- the frame ----------

        public static void Frame()
        {
            frame++;
            Time.Advance(Step);
            RunStarts();
            // Unity runs FixedUpdate as often as the elapsed fixed time calls for, which can be
            // zero or several times in one frame. Here it runs exactly once per frame while
            // timeScale is above 0, and the physics step is shortened by timeScale instead.
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                PhysicsStep(Time.fixedDeltaTime * Time.timeScale);
            }
            MouseMessages();
            RunStarts();
            Broadcast("Update");
            RunCoroutinesAndInvokes(false);
            RunLater();
            Broadcast("LateUpdate");
            RunCoroutinesAndInvokes(true);
            EndOfFrame();
            Input.EndFrame();
        }

        // Runs frames for the given game time (scaled time stands still while timeScale is 0, frames still run).
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / Step));
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Frame();
            }
        }

        static void EndOfFrame()
        {
            foreach (Scheduled s in destroys.ToList())
            {
                if (s.time <= Time.time)
                {
                    destroys.Remove(s);
                    DestroyNow(s.target);
                }
            }
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                LoadSceneNow(next);
            }
        }

        static void LoadSceneNow(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action builder))
            {
                // Unity logs an error for a scene it cannot load. This stub only writes a line to
                // Output and keeps the current scene and its objects.
                Print("[scene] " + sceneName + " has no builder here; staying in " + ActiveScene);
                return;
            }
            foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList())
            {
                DestroyNow(go);
            }
            contacts2D.Clear();
            contacts3D.Clear();
            ActiveScene = sceneName;
            Print("[scene] " + sceneName);
            List<GameObject> before = SceneObjects().ToList();
            building = true;
            try
            {
                builder();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !before.Contains(g)).ToList())
            {
                if (go.activeInHierarchy)
                {
                    Activate(go);
                }
            }
        }

        // ---------- destroy ----------

        internal static void ScheduleDestroy(Object target, float delay)
        {
            destroys.Add(new Scheduled { target = target, time = Time.time + Math.Max(0f, delay) });
        }

        internal static void DestroyNow(Object target)
        {
            if (target is null || target.destroyed)
            {
                return;
            }
            if (target is GameObject go)
            {
                foreach (Transform t in Hierarchy(go.transform).AsEnumerable().Reverse())
                {
                    bool childActive = t.gameObject.activeInHierarchy;
                    foreach (Component c in t.gameObject.components.ToList())
                    {
                        Teardown(c, childActive);
                    }
                }
                foreach (Transform t in Hierarchy(go.transform))
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.components)
                    {
                        c.destroyed = true;
                    }
                    objects.Remove(t.gameObject);
                }
                if (go.transform.parentTransform != null)
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
            }
            else if (target is Component c)
            {
                // Unity refuses to destroy a Transform and logs an error. This stub returns
                // without any message.
                if (c is Transform)
                {
                    return;
                }
                Teardown(c, c.gameObject.activeInHierarchy);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                target.destroyed = true;
            }
        }

        static void Teardown(Component c, bool active)
        {
            if (c is MonoBehaviour mb)
            {
                mb.coroutines.Clear();
                mb.invocations.Clear();
            }
            if (c is Behaviour b && b.awakeCalled)
            {
                if (active && b.enabled)
                {
                    Call(b, "OnDisable", null);
                }
                Call(b, "OnDestroy", null);
            }
        }

        // ---------- coroutines and invokes ----------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            if (routine == null)
            {
                co.done = true;
                return co;
            }
            owner.coroutines.Add(co);
            co.lastFrame = frame;
            Advance(co);
            return co;
        }

        // Moves a coroutine on until it yields something to wait for.
        static void Advance(Coroutine co)
        {
            co.waiting = null;
            while (!co.stopped && co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Print("Exception in coroutine of " + co.owner.GetType().Name + ": " + e);
                    co.stack.Clear();
                    break;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                if (yielded is WaitForSeconds wait)
                {
                    co.waiting = new WaitForSeconds(wait.seconds) { resumeAt = Time.time + wait.seconds };
                }
                else
                {
                    co.waiting = yielded;
                }
                return;
            }
            co.done = true;
            co.owner.coroutines.Remove(co);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.waiting;
            if (w is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (w is WaitForSeconds ws)
            {
                return Time.time >= ws.resumeAt - 1e-5f;
            }
            if (w is Coroutine other)
            {
                return other.done || other.stopped;
            }
            return co.lastFrame < frame;
        }

        static void RunCoroutinesAndInvokes(bool endOfFrame)
        {
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    foreach (Coroutine co in mb.coroutines.ToList())
                    {
                        if (co.stopped)
                        {
                            mb.coroutines.Remove(co);
                            continue;
                        }
                        if (!mb.coroutines.Contains(co) || !Live(mb))
                        {
                            continue;
                        }
                        if ((co.lastFrame < frame || co.waiting is WaitForEndOfFrame) && Ready(co, endOfFrame))
                        {
                            co.lastFrame = frame;
                            Advance(co);
                        }
                    }
                    if (endOfFrame)
                    {
                        continue;
                    }
                    foreach (Invocation inv in mb.invocations.ToList())
                    {
                        int calls = 0;
                        while (mb.invocations.Contains(inv) && Time.time >= inv.nextTime - 1e-5f && calls < 100 && Live(mb))
                        {
                            calls++;
                            if (inv.rate < 0)
                            {
                                mb.invocations.Remove(inv);
                            }
                            else
                            {
                                inv.nextTime += Math.Max(inv.rate, Step);
                            }
                            Call(mb, inv.method, null);
                        }
                    }
                }
            }
        }

        // Runs an outside service's answer after the given unscaled seconds, in the coroutine phase.
        internal static void Later(float seconds, Action action)
        {
            later.Add((Time.unscaledTime + seconds, action));
        }

        static void RunLater()
        {
            foreach ((float time, Action action) item in later.ToList())
            {
                if (Time.unscaledTime >= item.time - 1e-5f)
                {
                    later.Remove(item);
                    item.action();
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            owner.invocations.Add(new Invocation { method = method, nextTime = Time.time + delay, rate = rate });
        }

        // ---------- input ----------

        static Component mouseTarget;

        static void MouseMessages()
        {
            if (Input.GetMouseButtonDown(0))
            {
                SendToPointerAreas(EventSystems.EventTriggerType.PointerDown);
                mouseTarget = TopColliderAt(Input.mousePosition);
                if (mouseTarget != null)
                {
                    SendToScripts(mouseTarget.gameObject, "OnMouseDown", null);
                }
            }
            else if (Input.GetMouseButton(0) && mouseTarget)
            {
                SendToScripts(mouseTarget.gameObject, "OnMouseDrag", null);
            }
            if (Input.GetMouseButtonUp(0))
            {
                SendToPointerAreas(EventSystems.EventTriggerType.PointerUp);
            }
            if (Input.GetMouseButtonUp(0) && mouseTarget)
            {
                SendToScripts(mouseTarget.gameObject, "OnMouseUp", null);
                mouseTarget = null;
            }
        }

        static void SendToPointerAreas(EventSystems.EventTriggerType type)
        {
            foreach (EventSystems.EventTrigger area in All<EventSystems.EventTrigger>())
            {
                area.Send(type);
            }
        }

        // The collider a tap at this point lands on: the nearest to the camera (smallest z).
        public static Component TopColliderAt(Vector3 point)
        {
            List<(Component collider, float z)> hits = new List<(Component, float)>();
            foreach (Collider2D c in All<Collider2D>())
            {
                if ((!c.isTrigger || Physics2D.queriesHitTriggers) && c.OverlapPoint(point))
                {
                    hits.Add((c, c.transform.position.z));
                }
            }
            foreach (Collider c in All<Collider>())
            {
                Bounds b = c.bounds;
                if (point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y)
                {
                    hits.Add((c, c.transform.position.z));
                }
            }
            return hits.OrderBy(h => h.z).Select(h => h.collider).FirstOrDefault();
        }

        // Mouse messages go to enabled scripts; physics messages to disabled ones too.
        static void SendToScripts(GameObject go, string message, object argument)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if ((mb.enabled || !message.StartsWith("OnMouse")) && mb.awakeCalled && Live(mb))
                {
                    Call(mb, message, argument);
                }
            }
        }

        // ---------- physics ----------

        internal static List<T> All<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.components.OfType<T>().Where(c => !c.destroyed && (!(c is Behaviour b) || b.enabled)));
                }
            }
            return found;
        }

        /// <summary>
        /// Unlike Unity's 2D physics, bodies move only by gravity and drag. Mass, rotation,
        /// friction and bounce play no part, and contact with a solid collider only pushes the body
        /// out and zeroes the velocity into it.
        /// </summary>
        static void PhysicsStep(float dt)
        {
            List<Collider2D> colliders = All<Collider2D>();
            foreach (Rigidbody2D body in All<Rigidbody2D>())
            {
                if (body.isKinematic || body.sleeping)
                {
                    continue;
                }
                Vector2 v = body.velocity + Physics2D.gravity * body.gravityScale * dt;
                v = v * (1f / (1f + body.drag * dt));
                body.velocity = v;
                Transform t = body.transform;
                t.position += new Vector3(v.x * dt, v.y * dt, 0);
                Separate(body, colliders);
            }
            Contacts2D(colliders);
            Contacts3D(All<Collider>());
        }

        // How far a body may stay inside a solid collider, so that a body pressed against it keeps touching it.
        const float Slop = 0.005f;

        // A body does not go into a solid collider: it is put back at that collider's side, along the axis where
        // they overlap least, and stops moving into it (landing on a top is this rule on the y axis).
        static void Separate(Rigidbody2D body, List<Collider2D> colliders)
        {
            foreach (Collider2D own in colliders.Where(c => c.attachedRigidbody == body && !c.isTrigger))
            {
                foreach (Collider2D other in colliders)
                {
                    if (other.isTrigger || other.attachedRigidbody == body)
                    {
                        continue;
                    }
                    Bounds mine = own.bounds;
                    Bounds theirs = other.bounds;
                    float overlapX = Math.Min(mine.max.x - theirs.min.x, theirs.max.x - mine.min.x);
                    float overlapY = Math.Min(mine.max.y - theirs.min.y, theirs.max.y - mine.min.y);
                    if (overlapX <= Slop || overlapY <= Slop)
                    {
                        continue;
                    }
                    bool alongX = overlapX < overlapY;
                    float side = (alongX ? mine.center.x < theirs.center.x : mine.center.y < theirs.center.y) ? -1 : 1;
                    Vector2 push = alongX ? new Vector2((overlapX - Slop) * side, 0) : new Vector2(0, (overlapY - Slop) * side);
                    Vector2 v = body.velocity;
                    body.transform.position += new Vector3(push.x, push.y, 0);
                    body.velocity = new Vector2(v.x * push.x < 0 ? 0 : v.x, v.y * push.y < 0 ? 0 : v.y);
                }
            }
        }

        static void Contacts2D(List<Collider2D> colliders)
        {
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody;
                    Rigidbody2D rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || (ra != null && ra == rb) || !Touching(a, b))
                    {
                        continue;
                    }
                    now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                string phase = contacts2D.Contains((a, b)) ? "Stay" : "Enter";
                Message2D(a, b, phase);
            }
            // 2D physics calls back when a collider is disabled (Physics2D.callbacksOnDisable is on by default).
            foreach ((Collider2D a, Collider2D b) in contacts2D)
            {
                if (!now.Contains((a, b)))
                {
                    Message2D(a, b, "Exit");
                }
            }
            contacts2D = now;
        }

        static void Message2D(Collider2D a, Collider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                SendToScripts(a.gameObject, "OnTrigger" + phase + "2D", b);
                SendToScripts(b.gameObject, "OnTrigger" + phase + "2D", a);
            }
            else
            {
                SendToScripts(a.gameObject, "OnCollision" + phase + "2D", new Collision2D(b));
                SendToScripts(b.gameObject, "OnCollision" + phase + "2D", new Collision2D(a));
            }
        }

        /// <summary>
        /// Contacts are tested on axis-aligned bounding boxes, so a circle or rotated collider
        /// touches as its box does. Unity tests the actual shapes.
        /// </summary>
        internal static bool Touching(Collider2D a, Collider2D b)
        {
            Bounds x = a.bounds;
            Bounds y = b.bounds;
            return x.min.x <= y.max.x && x.max.x >= y.min.x && x.min.y <= y.max.y && x.max.y >= y.min.y;
        }

        static void Contacts3D(List<Collider> colliders)
        {
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    // Unity sends 3D trigger messages only when at least one collider of the pair
                    // has a Rigidbody, and it sends OnCollision messages between solid 3D
                    // colliders. Here any overlap that involves a trigger counts, whether or not
                    // there is a Rigidbody, and solid 3D pairs get no messages at all.
                    if ((a.isTrigger || b.isTrigger) && a.bounds.Intersects(b.bounds))
                    {
                        now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now)
            {
                string phase = contacts3D.Contains((a, b)) ? "Stay" : "Enter";
                SendToScripts(a.gameObject, "OnTrigger" + phase, b);
                SendToScripts(b.gameObject, "OnTrigger" + phase, a);
            }
            // 3D physics sends no exit when a collider is disabled, deactivated or destroyed.
            foreach ((Collider a, Collider b) in contacts3D)
            {
                if (!now.Contains((a, b)) && colliders.Contains(a) && colliders.Contains(b))
                {
                    SendToScripts(a.gameObject, "OnTriggerExit", b);
                    SendToScripts(b.gameObject, "OnTriggerExit", a);
                }
            }
            contacts3D = now;
        }

        // ---------- Instantiate ----------

        static readonly Assembly engineAssembly = typeof(Engine).Assembly;

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool worldPositionStays)
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Transform> sourceAll = Hierarchy(source.transform);
            foreach (Transform t in sourceAll)
            {
                GameObject copy = new GameObject(t.gameObject.name, false)
                {
                    tag = t.gameObject.tag,
                    layer = t.gameObject.layer,
                    activeSelfValue = t.gameObject.activeSelfValue
                };
                map[t.gameObject] = copy;
                foreach (Component c in t.gameObject.components)
                {
                    map[c] = CopyComponent(c);
                }
            }
            foreach (Transform t in sourceAll)
            {
                GameObject copy = (GameObject)map[t.gameObject];
                foreach (Component c in t.gameObject.components)
                {
                    Component cc = (Component)map[c];
                    Remap(cc, c, map);
                    copy.Attach(cc);
                }
            }
            GameObject root = (GameObject)map[source];
            root.name = source.name + "(Clone)";
            Transform rootTransform = root.transform;
            rootTransform.parentTransform = null;
            foreach (Transform t in sourceAll)
            {
                Register((GameObject)map[t.gameObject]);
            }
            if (parent != null)
            {
                rootTransform.parentTransform = parent;
                parent.children.Add(rootTransform);
                if (worldPositionStays && !position.HasValue)
                {
                    rootTransform.position = source.transform.position;
                    rootTransform.rotation = source.transform.rotation;
                }
            }
            if (position.HasValue)
            {
                rootTransform.position = position.Value;
            }
            if (rotation.HasValue)
            {
                rootTransform.rotation = rotation.Value;
            }
            if (root.activeInHierarchy)
            {
                Activate(root);
            }
            return original is Component ? map[original] : root;
        }

        static Component CopyComponent(Component c)
        {
            Component copy;
            if (c.GetType().Assembly == engineAssembly)
            {
                copy = (Component)c.ShallowCopy();
            }
            else
            {
                copy = (Component)Activator.CreateInstance(c.GetType());
                if (c is Behaviour b)
                {
                    ((Behaviour)copy).enabled = b.enabled;
                }
            }
            copy.ResetCopy();
            copy.destroyed = false;
            return copy;
        }

        static void Remap(Component copy, Component source, Dictionary<Object, Object> map)
        {
            bool engineType = copy.GetType().Assembly == engineAssembly;
            for (Type t = copy.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool declaredByEngine = t.Assembly == engineAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (declaredByEngine)
                    {
                        if (engineType)
                        {
                            f.SetValue(copy, MapValue(f.GetValue(copy), map));
                        }
                        continue;
                    }
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute));
                    if (serialized && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.FieldType.Name.StartsWith("Dictionary"))
                    {
                        f.SetValue(copy, MapValue(f.GetValue(source), map));
                    }
                }
            }
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array && !array.GetType().GetElementType().IsPrimitive)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(MapValue(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is Array primitives)
            {
                return primitives.Clone();
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(MapValue(item, map));
                }
                return copy;
            }
            if (value is Events.UnityEventBase unityEvent)
            {
                return unityEvent.Copy();
            }
            // A field that holds an instance of a plain serializable class comes back unchanged,
            // so the clone shares that instance with the original. Unity's Instantiate gives the
            // clone its own copy.
            return value;
        }
    }
}
