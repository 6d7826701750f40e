// Stand-in for the Unity engine's Transform and RectTransform: the hierarchy, Find by name or path
// (inactive children too), siblings, LookAt. World position = parent's world position + local
// position; parents' rotation and scale do not carry over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parent_;
        internal List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return parent_ == null ? localPosition : parent_.position + localPosition; }
            set { localPosition = parent_ == null ? value : value - parent_.position; }
        }

        /// <summary>
        /// This is only the local rotation; in Unity rotation is the world rotation, combining the
        /// parents'.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        public Transform parent { get { return parent_; } set { SetParent(value); } }
        public Transform root => parent_ == null ? this : parent_.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            var world = position;
            Detach();
            parent_ = parent;
            // Nothing here stops the object from becoming its own ancestor, which Unity refuses.
            if (parent != null) parent.children.Add(this);
            if (worldPositionStays) position = world;
            Engine.AwakeTree(gameObject);
        }

        internal void Detach()
        {
            parent_?.children.Remove(this);
            parent_ = null;
        }

        // By name or "a/b" path among the children, inactive ones included.
        public Transform Find(string name)
        {
            var t = this;
            foreach (var seg in name.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == seg)) == null) return null;
            return t;
        }

        public Transform FindChild(string name) => Find(name);

        public void SetAsFirstSibling() { Move(0); }
        public void SetAsLastSibling() { Move(-1); }

        void Move(int index)
        {
            if (parent_ == null) return;
            parent_.children.Remove(this);
            parent_.children.Insert(index < 0 ? parent_.children.Count : index, this);
        }

        // Turns to face the point (yaw about y, then pitch; no roll).
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.magnitude < 1e-6f) return;
            d = d.normalized;
            double yaw = Math.Atan2(d.x, d.z) / 2, pitch = -Math.Asin(d.y) / 2;
            float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw), sp = (float)Math.Sin(pitch), cp = (float)Math.Cos(pitch);
            rotation = new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
        }

        // AddComponent<RectTransform>() turns the object's Transform into a RectTransform, as in Unity.
        internal RectTransform ToRect()
        {
            if (this is RectTransform r) return r;
            r = new RectTransform { gameObject = gameObject, parent_ = parent_, children = children,
                localPosition = localPosition, localRotation = localRotation, localScale = localScale };
            if (parent_ != null) parent_.children[parent_.children.IndexOf(this)] = r;
            foreach (var c in children) c.parent_ = r;
            gameObject.components[0] = r;
            destroyed = true;
            return r;
        }
    }

    public class RectTransform : Transform
    {
        internal RectTransform() { }
        /// <summary>
        /// sizeDelta is only stored; nothing lays out or sizes the rect from it as Unity does.
        /// </summary>
        public Vector2 sizeDelta { get; set; }
    }
}
