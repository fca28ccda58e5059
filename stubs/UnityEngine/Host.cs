// Stand-in for the Unity player's host side (not Unity's API): it runs the frames (physics,
// Start, Update, Invoke, coroutines, end-of-frame destroys), takes this frame's touches and
// buttons, and holds the scenes and assets that the program registers in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
            public bool stopped;
        }

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public float due, repeat;
            public bool stopped;
        }

        /// <summary>
        /// Seconds of game time in one frame at timeScale 1.
        /// </summary>
        public static float frameStep = 1 / 60f;
        internal const string keptScene = "DontDestroyOnLoad";
        internal const BindingFlags anyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static int frame;
        internal static string loadingScene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyQueue = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Call> invokes = new List<Call>();
        private static Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>
        /// Empties the world: objects, scenes, assets, time and input, as at a fresh start.
        /// </summary>
        public static void reset()
        {
            objects.ToList().ForEach(destroyNow);
            routines.Clear();
            invokes.Clear();
            SceneManager.clear();
            Resources.assets.Clear();
            Time.timeScale = 1;
            Time.time = Time.realtime = 0;
            Input.clear();
        }

        /// <summary>
        /// Registers a scene, in build order, with the method that builds its objects.
        /// </summary>
        public static void addScene(string name, Action build)
        {
            SceneManager.scenes.Add((name, build));
        }

        /// <summary>
        /// Takes the object out of the world as an asset (a prefab), kept under path when given.
        /// </summary>
        public static T asset<T>(T asset, string path = null) where T : Object
        {
            GameObject go = asset as GameObject ?? (asset as Component)?.gameObject;
            if (go != null)
            {
                foreach (GameObject part in tree(go))
                {
                    part.isAsset = true;
                    objects.Remove(part);
                }
            }
            if (path != null)
            {
                Resources.assets[path] = asset;
            }
            return asset;
        }

        /// <summary>
        /// One frame: physics, Start, play-on-awake clips, Update, due invokes, due coroutines, then destroys.
        /// </summary>
        public static void step()
        {
            frame++;
            Time.deltaTime = frameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtime += frameStep;
            Physics2D.step();
            var scripts = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(live))
            {
                if (!script.started)
                {
                    script.started = true;
                    call(script, "Start", new object[0]);
                }
            }
            AudioSource.playAwakened();
            foreach (MonoBehaviour script in scripts.Where(live))
            {
                call(script, "Update", new object[0]);
            }
            foreach (Call due in invokes.ToList())
            {
                if (!due.stopped && !due.owner.destroyed && Time.time >= due.due)
                {
                    due.stopped = due.repeat < 0;
                    due.due += due.repeat;
                    call(due.owner, due.method, new object[0]);
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                routine.stopped |= !routine.owner || !routine.owner.gameObject.activeInHierarchy;
                if (!routine.stopped && routine.frame < frame && ready(routine))
                {
                    advance(routine);
                }
            }
            invokes.RemoveAll(c => c.stopped || c.owner.destroyed);
            routines.RemoveAll(r => r.stopped);
            Input.clear();
            while (destroyQueue.Count > 0)
            {
                GameObject go = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                destroyNow(go);
            }
        }

        /// <summary>
        /// Runs frames for the given seconds of unscaled time.
        /// </summary>
        public static void run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameStep); i > 0; i--)
            {
                step();
            }
        }

        /// <summary>
        /// A touch that begins at a world point, seen through the first camera, for one frame.
        /// </summary>
        public static void tap(Vector2 world)
        {
            Camera cam = Object.FindObjectsOfType<Camera>().First();
            Vector3 corner = cam.ScreenToWorldPoint(Vector3.zero);
            float worldHeight = cam.orthographicSize * 2, worldWidth = worldHeight * cam.aspect;
            var screen = new Vector2((world.x - corner.x) / worldWidth * Screen.width, (world.y - corner.y) / worldHeight * Screen.height);
            Input.touches = new[] { new Touch { position = screen, phase = TouchPhase.Began } };
            step();
        }

        /// <summary>
        /// A button such as Back held down for one frame.
        /// </summary>
        public static void press(string button)
        {
            Input.buttons.Add(button);
            step();
        }

        /// <summary>
        /// The app goes to the background and comes back: every script hears OnApplicationPause.
        /// </summary>
        public static void background()
        {
            foreach (bool paused in new[] { true, false })
            {
                foreach (MonoBehaviour script in objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                {
                    call(script, "OnApplicationPause", new object[] { paused });
                }
            }
        }

        internal static bool live(Behaviour script)
        {
            return script && script.enabled && script.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Awake, once, for each script on an active object that is in the world.
        /// </summary>
        internal static void awake(GameObject go)
        {
            if (loadingScene != null || go.isAsset || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Behaviour script in go.components.OfType<Behaviour>().Where(b => !b.awoken).ToList())
            {
                script.awoken = true;
                call(script, "Awake", new object[0]);
            }
            go.transform.children.ToList().ForEach(t => awake(t.gameObject));
        }

        /// <summary>
        /// Destroys at once: the object leaves the world, then its scripts hear OnDestroy.
        /// </summary>
        internal static void destroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            go.transform.children.ToList().ForEach(t => destroyNow(t.gameObject));
            objects.Remove(go);
            foreach (Behaviour script in go.components.OfType<Behaviour>().Where(b => b.awoken))
            {
                call(script, "OnDestroy", new object[0]);
            }
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            go.transform.SetParent(null);
        }

        /// <summary>
        /// Calls the most derived method of that name whose parameters take the arguments;
        /// false when there is none.
        /// </summary>
        internal static bool call(Behaviour target, string name, object[] args)
        {
            MethodInfo method = find(target.GetType(), name).FirstOrDefault(m => takes(m, args));
            if (method == null)
            {
                return false;
            }
            object result;
            try
            {
                result = method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine && target is MonoBehaviour owner)
            {
                startRoutine(owner, routine);
            }
            return true;
        }

        internal static MethodInfo[] find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null; t = t.BaseType)
                {
                    list.AddRange(t.GetMethods(anyInstance | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
                }
                methods[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        private static bool takes(MethodInfo method, object[] args)
        {
            ParameterInfo[] parameters = method.GetParameters();
            return parameters.Length == args.Length
                && parameters.Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok);
        }

        internal static void startRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            advance(routine);
        }

        private static void advance(Routine routine)
        {
            routine.frame = frame;
            if (!routine.body.MoveNext())
            {
                routine.stopped = true;
            }
            else if (routine.body.Current is WaitForSeconds wait)
            {
                routine.until = Time.time + wait.seconds;
            }
            else if (routine.body.Current is WaitForSecondsRealtime realWait)
            {
                routine.until = Time.realtime + realWait.seconds;
            }
        }

        private static bool ready(Routine routine)
        {
            switch (routine.body.Current)
            {
                case WaitForSeconds wait:
                    return Time.time >= routine.until;
                case WaitForSecondsRealtime wait:
                    return Time.realtime >= routine.until;
                case WaitUntil wait:
                    return wait.predicate();
                default:
                    return true;
            }
        }

        /// <summary>
        /// Copies the fields Unity would keep (public ones); references into the cloned
        /// hierarchy are taken to the copies.
        /// </summary>
        internal static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    field.SetValue(to, value is Object o && map.TryGetValue(o, out Object copy) ? copy : value);
                }
            }
        }

        private static IEnumerable<GameObject> tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => tree(c.gameObject)));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitUntil
    {
        internal Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }
}
