// Stand-in for the Unity engine's UnityEngine.Object: name, Instantiate (clones a whole hierarchy),
// Destroy at the end of the frame, DontDestroyOnLoad, FindObjectOfType, and "destroyed equals null".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        string objName = "";

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object b ? this == b : o == null && destroyed;
        public override int GetHashCode() => id;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, default);

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // For a child object this keeps its whole root, where Unity only accepts root objects
            // and, for others, logs a warning and keeps nothing.
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        /// <summary>
        /// Only components are searched, so asking for GameObject or another non-component type
        /// gives null here, while Unity can return such objects.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Engine.SceneObjects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                go.transform.Detach();
                foreach (var g in go.Tree())
                {
                    g.destroyed = true;
                    foreach (var c in g.components) c.destroyed = true;
                    Engine.objects.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                // A Transform is silently left in place here; Unity also refuses to destroy it but
                // logs an error.
                if (c is Transform) return;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // Unity's Instantiate: copies the hierarchy and every component's fields; references into the
        // copied hierarchy (also inside arrays and lists) point at the copies, others stay.
        static Object Clone(Object original, Vector3? position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null)
            {
                // Objects outside a hierarchy are shallow copies here, sharing lists and other
                // reference fields with the original, whereas Unity copies their serialized data.
                var copy = (Object)original.MemberwiseClone();
                copy.id = ++lastId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var gos = srcRoot.Tree().ToList();
            foreach (var src in gos)
            {
                var go = new GameObject(src);
                map[src] = go;
                foreach (var c in src.components)
                {
                    // MemberwiseClone copies every field, private and unserialized ones too, while
                    // Unity's Instantiate copies only serialized fields.
                    var cc = (Component)c.MemberwiseClone();
                    cc.id = ++lastId;
                    cc.gameObject = go;
                    if (cc is Behaviour b) { b.awoken = false; b.started = false; }
                    map[c] = cc;
                    go.components.Add(cc);
                }
            }
            foreach (var go in gos.Select(g => (GameObject)map[g]))
                foreach (var c in go.components)
                    foreach (var f in Fields(c.GetType()))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            var root = (GameObject)map[srcRoot];
            root.name = srcRoot.name + "(Clone)";
            root.transform.parent_ = null;
            root.transform.localPosition = position ?? srcRoot.transform.position;
            if (position != null) root.transform.localRotation = rotation;
            foreach (var src in gos)
            {
                var go = (GameObject)map[src];
                Engine.objects.Add(go);
                foreach (var c in go.components) if (c is Behaviour b) Engine.behaviours.Add(b);
            }
            Engine.AwakeTree(root);
            return map[original];
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; t != typeof(Object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.FieldType.IsValueType && f.FieldType != typeof(string)));
            return fieldCache[type] = list.ToArray();
        }

        // Objects inside the copy are re-pointed; arrays and lists are copied so the clone owns them.
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o:
                    return map.TryGetValue(o, out var c) ? c : o;
                case Array a when a.Rank == 1:
                    var na = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
                    return na;
                case IList l when l.GetType() == typeof(ArrayList) || l.GetType().IsGenericType && l.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(l.GetType());
                    foreach (var e in l) nl.Add(Remap(e, map));
                    return nl;
                case IDictionary d when d.GetType().GetConstructor(Type.EmptyTypes) != null:
                    var nd = (IDictionary)Activator.CreateInstance(d.GetType());
                    foreach (DictionaryEntry e in d) nd[e.Key] = Remap(e.Value, map);
                    return nd;
                case Events.UnityEvent e:
                    return e.Copy(o => Remap(o, map));
                default:
                    return v;
            }
        }
    }
}
