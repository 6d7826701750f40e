// Stand-in for the Unity engine's GameObject: components, active state, tag, SendMessage and
// GameObject.Find over the active scene objects (breadth-first from the roots in creation order).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep, prefab;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        // A bare copy for Instantiate; the clone adds its components and registers itself.
        internal GameObject(GameObject src) { name = src.name; tag = src.tag; active = src.active; }

        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        /// <summary>
        /// On a destroyed object this gives false, where Unity throws a MissingReferenceException.
        /// </summary>
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.AwakeTree(this);
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (var go in Tree()) go.active = state;
            if (state) Engine.AwakeTree(this);
        }

        // This object and all its descendants, depth-first, inactive ones too.
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var t in transform.children.ToArray())
                foreach (var go in t.gameObject.Tree()) yield return go;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
                return componentType == typeof(RectTransform) ? transform.ToRect() : transform;
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b)
            {
                Engine.behaviours.Add(b);
                if (activeInHierarchy) Engine.Awaken(b);
            }
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Tree().Where(go => includeInactive || go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();

        public void SendMessage(string methodName, object value)
        {
            bool found = false;
            if (activeInHierarchy)
                foreach (var c in components.ToArray())
                    if (c is Behaviour && !c.destroyed) found |= Engine.Call(c, methodName, value, true);
            if (!found) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        // By name, or by "a/b" path ("/a/b" from a root), over active scene objects only.
        public static GameObject Find(string name)
        {
            var segs = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (segs.Length == 0) return null;
            var queue = new Queue<GameObject>(Engine.Roots.Where(r => r.active));
            while (queue.Count > 0)
            {
                var go = queue.Dequeue();
                if (go.name == segs[0])
                {
                    var t = go.transform;
                    for (int i = 1; i < segs.Length && t != null; i++)
                        t = t.children.FirstOrDefault(c => c.gameObject.active && c.name == segs[i]);
                    if (t != null) return t.gameObject;
                }
                if (!name.StartsWith("/"))
                    foreach (var c in go.transform.children)
                        if (c.gameObject.active) queue.Enqueue(c.gameObject);
            }
            return null;
        }
    }
}
