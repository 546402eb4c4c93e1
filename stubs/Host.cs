// Stand-in for the engine's scene loading and player loop: one frame runs Start, Update, then the
// Invoke calls and coroutine steps that are due, then the pending Destroys. The example and the
// tests drive it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public int dueFrame;
            public string method;
            public float repeat;
            public IEnumerator routine;
        }

        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static double time;
        internal static bool loading;
        static int frame;

        /// <summary>Empties the scene before another is loaded; saved data stays.</summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            timers.Clear();
            destroys.Clear();
            time = 0;
            frame = 0;
        }

        /// <summary>
        /// Loads a scene as the engine does: build makes its objects with their saved active states,
        /// their components and references; then each active object's components get Awake and
        /// OnEnable once, in order. An object that a script deactivates meanwhile gets neither.
        /// </summary>
        public static void Load(System.Action build)
        {
            Reset();
            loading = true;
            build();
            loading = false;
            foreach (GameObject gameObject in objects)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (gameObject.activeSelf && !component.awoken)
                    {
                        component.activate();
                    }
                }
            }
        }

        public static IEnumerable<GameObject> objects
        {
            get { return GameObject.all.ToArray(); }
        }

        public static void Frame(float deltaTime, params Touch[] touches)
        {
            Time.deltaTime = deltaTime;
            Input.touches = touches;
            time += deltaTime;
            frame++;
            foreach (MonoBehaviour behaviour in running())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    call(behaviour, "Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in running())
            {
                if (behaviour.started)
                {
                    call(behaviour, "Update", null);
                }
            }
            Timer next;
            while ((next = timers.Where(t => t.due <= time + 1e-6 && t.dueFrame <= frame).OrderBy(t => t.due).FirstOrDefault()) != null)
            {
                if (next.routine != null)
                {
                    step(next);
                }
                else
                {
                    if (next.repeat > 0)
                    {
                        next.due += next.repeat;
                    }
                    else
                    {
                        timers.Remove(next);
                    }
                    call(next.owner, next.method, null);
                }
            }
            foreach (KeyValuePair<Object, double> pending in destroys.Where(d => d.Value <= time + 1e-6).ToArray())
            {
                destroys.Remove(pending);
                // Removal sends no OnDisable or OnDestroy, both of which Unity would call.
                if (pending.Key is Component component && !(component is Transform))
                {
                    component.gameObject.components.Remove(component);
                }
                else
                {
                    GameObject gameObject = pending.Key as GameObject ?? ((Component)pending.Key).gameObject;
                    GameObject.all.Remove(gameObject);
                    timers.RemoveAll(t => t.owner.gameObject == gameObject);
                }
            }
            Input.touches = new Touch[0];
        }

        static IEnumerable<MonoBehaviour> running()
        {
            foreach (GameObject gameObject in GameObject.all.ToArray())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (gameObject.activeSelf && behaviour.enabled && GameObject.all.Contains(gameObject))
                    {
                        yield return behaviour;
                    }
                }
            }
        }

        internal static void step(Timer timer)
        {
            timers.Remove(timer);
            if (!timer.routine.MoveNext())
            {
                return;
            }
            WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
            // Any yield other than WaitForSeconds, a nested routine included, simply resumes on
            // the next frame; Unity runs a yielded routine to its end first.
            timer.due = time + (wait == null ? 0 : wait.seconds);
            timer.dueFrame = wait == null ? frame + 1 : 0;
            timers.Add(timer);
        }

        /// <summary>Calls a method by name, private ones too, as messages and Invoke do; false when there is none.</summary>
        internal static bool call(object target, string methodName, object value)
        {
            for (System.Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name != methodName || parameters.Length > 1 || (value != null && parameters.Length == 0))
                    {
                        continue;
                    }
                    object[] args = parameters.Length == 0 ? null : new[] { argument(value, parameters[0].ParameterType) };
                    // Exceptions escape unwrapped and abort the whole frame, whereas Unity logs an
                    // exception from a message and carries on with the other scripts.
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return true;
                }
            }
            return false;
        }

        static object argument(object value, System.Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value == null && type.IsValueType ? System.Activator.CreateInstance(type) : value;
            }
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
