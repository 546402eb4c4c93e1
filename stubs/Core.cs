// Stand-in for the engine's object model (UnityEngine.Object, Component, Behaviour, MonoBehaviour,
// GameObject, Transform). It keeps the scene's objects and components and calls their messages by
// name, as the engine does; Host.cs runs the frames. Nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject clone = new GameObject(source.name + "(Clone)", false);
            clone.components.Clear();
            // Only this object's components are copied, and shallowly, so lists and other
            // references held in fields stay shared with the source; unlike Unity, child objects
            // are not cloned.
            foreach (Component component in source.components)
            {
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                copy.awoken = false;
                copy.started = false;
                clone.components.Add(copy);
                if (copy is Transform transform)
                {
                    transform.localPosition = ((Transform)component).position;
                    transform.parentTransform = null;
                    clone.transform = transform;
                }
            }
            clone.SetActive(source.activeSelf);
            return original is GameObject ? (T)(Object)clone : (T)(Object)clone.GetComponent(original.GetType());
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Host.destroys.Add(new KeyValuePair<Object, double>(obj, Host.time + t));
        }

        public override string ToString()
        {
            // Gives the bare name, whereas Unity's ToString also appends the type in parentheses.
            return name;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; }
        public Transform transform { get; internal set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelf = active;
            all.Add(this);
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(System.Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public IEnumerable<Component> GetComponents()
        {
            return components.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Host side: adds a component and, on an active object, runs Awake and OnEnable at once (not while a scene loads).</summary>
        public Component AddComponent(System.Type type)
        {
            Component component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf && !Host.loading)
            {
                component.activate();
            }
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            // Deactivating calls no OnDisable here, unlike Unity; it only drops the object's
            // pending coroutines.
            if (!value || Host.loading)
            {
                Host.timers.RemoveAll(t => t.routine != null && t.owner.gameObject == this);
                return;
            }
            foreach (Component component in components.ToArray())
            {
                if (activeSelf)
                {
                    component.activate();
                }
            }
        }

        /// <summary>Host side: calls the named method on every component that has one; an inactive object gets no message.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeSelf)
            {
                return;
            }
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                received |= Host.call(component, methodName, value);
            }
            if (!received)
            {
                // A message with no receiver throws in this stub, whereas Unity by default only
                // logs an error.
                throw new System.MissingMethodException(name + " has no receiver for " + methodName);
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void activate()
        {
            if (!awoken)
            {
                awoken = true;
                Host.call(this, "Awake", null);
            }
            if (gameObject.activeSelf && (!(this is Behaviour behaviour) || behaviour.enabled))
            {
                Host.call(this, "OnEnable", null);
            }
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool wasEnabled = isEnabled;
                isEnabled = value;
                if (value && !wasEnabled && awoken && gameObject.activeSelf)
                {
                    Host.call(this, "OnEnable", null);
                }
                else if (!value && wasEnabled && awoken && gameObject.activeSelf)
                {
                    Host.call(this, "OnDisable", null);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Host.step(new Host.Timer { owner = this, routine = routine });
        }

        public void Invoke(string methodName, float time)
        {
            Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Host.time + time });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Host.time + time, repeat = repeatRate });
        }

        public void CancelInvoke()
        {
            Host.timers.RemoveAll(t => t.owner == this && t.method != null);
        }

        public void CancelInvoke(string methodName)
        {
            Host.timers.RemoveAll(t => t.owner == this && t.method == methodName);
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;

        /// <summary>The offset from the parent, or the world position without one.</summary>
        public Vector3 localPosition;
        public Quaternion rotation;

        public Vector3 position
        {
            // Only offsets are added; parent rotation, which Unity applies, is ignored.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }
    }
}
