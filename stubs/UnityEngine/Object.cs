// Stand-in for the Unity engine's Object, GameObject and Component: not the engine. Only the
// members the game's scripts call, doing the engine's work for them (scene list, parenting,
// components, Awake on activation, Destroy, Instantiate, SendMessage).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
            {
                GameObject copy = go.Clone(null);
                copy.ActivateAll();
                return copy;
            }
            // Any other object is a shallow field copy in this stub; Unity's Instantiate of a
            // component clones the component's whole GameObject and returns the copy's component.
            return (Object)original.MemberwiseClone();
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                // Destruction takes effect at once and no OnDestroy is called in this stub; Unity
                // defers destruction to the end of the frame and calls OnDestroy.
                go.DestroyAll();
            }
            else if (obj is Component c && c.gameObject != null)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool _active = true;
        public int layer;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Scene.Add(this);
        }

        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy
        {
            get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            _active = value;
            if (activeInHierarchy)
            {
                ActivateAll();
            }
        }

        public static GameObject Find(string name)
        {
            return Scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            c.OnAdded();
            if (activeInHierarchy && c is MonoBehaviour m)
            {
                m.Wake();
            }
            return c;
        }

        private void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            if (typeof(T) == typeof(Transform))
            {
                return (T)(object)transform;
            }
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            // A message that no component handles is silently ignored in this stub; Unity's
            // SendMessage logs an error by default when there is no receiver.
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                m.Call(methodName);
            }
        }

        internal void ActivateAll()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                m.Wake();
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.ActivateAll();
            }
        }

        internal void DestroyAll()
        {
            destroyed = true;
            Scene.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.DestroyAll();
            }
            transform.parent = null;
        }

        internal GameObject Clone(Transform parent)
        {
            // The copy keeps the original's name in this stub; Unity gives an instantiated object
            // a "(Clone)" suffix.
            GameObject copy = new GameObject(name) { layer = layer, tag = tag, _active = _active };
            copy.transform.CopyFrom(transform, parent);
            foreach (Component c in components)
            {
                copy.Attach(c.Copy());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }

        // Marks an object as an asset (a prefab): it is out of the scene until instantiated.
        internal void MakeAsset()
        {
            Scene.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in transform)
            {
                if (child.gameObject.activeInHierarchy && (found = child.GetComponentInChildren<T>()) != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        internal virtual void OnAdded() { }

        internal virtual Component Copy()
        {
            Component c = (Component)MemberwiseClone();
            c.started = false;
            c.awoken = false;
            return c;
        }

        internal bool started;
        internal bool awoken;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        internal void Wake()
        {
            // Only Awake is called on activation in this stub; Unity also calls OnEnable after
            // Awake.
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
        }

        internal void Call(string methodName)
        {
            if (destroyed)
            {
                return;
            }
            var key = (GetType(), methodName);
            if (!Methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Methods[key] = method;
            }
            if (method != null)
            {
                try
                {
                    method.Invoke(this, null);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }
}
