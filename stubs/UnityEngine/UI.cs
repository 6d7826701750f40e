// Stand-in for Unity's uGUI (UnityEngine.UI) as the scripts use it: the widgets keep the values
// set on them and answer from them; nothing is drawn. Mesh/UIVertex/VertexHelper carry the vertex
// stream that LetterSpacing rewrites. A Button's onClick runs the listeners the editor wired (here
// added by AddListener, and answered as its persistent calls).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public struct UIVertex
    {
        public Vector3 position;
    }

    // A mesh here is its triangle list: three vertices per triangle.
    public class Mesh
    {
        internal List<UIVertex> triangles = new List<UIVertex>();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_Calls.Add(call); }

        public int GetPersistentEventCount() { return m_Calls.Count; }

        public Object GetPersistentTarget(int index) { return m_Calls[index].Target as Object; }

        public string GetPersistentMethodName(int index) { return m_Calls[index].Method.Name; }

        // Instantiate copies the listeners with the object: those on copied objects call the copies.
        internal UnityEvent Copy(Func<object, object> remap)
        {
            var copy = (UnityEvent)MemberwiseClone();
            copy.m_Calls = m_Calls.ConvertAll(c => c.Target is Object ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), remap(c.Target), c.Method) : c);
            return copy;
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        // Nothing is rebuilt or drawn, so there is nothing to mark.
        public virtual void SetVerticesDirty() { }
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public TextAnchor alignment = TextAnchor.UpperLeft;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        private Sprite m_OverrideSprite;
        private float m_FillAmount = 1f;

        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; } set { m_OverrideSprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Math.Clamp(value, 0f, 1f); } }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    // Slider and Scrollbar keep Unity's default range 0..1.
    public class Slider : Selectable
    {
        private float m_Value;
        public float value { get { return m_Value; } set { m_Value = Math.Clamp(value, 0f, 1f); } }
    }

    public class Scrollbar : Selectable
    {
        private float m_Value;
        public float value { get { return m_Value; } set { m_Value = Math.Clamp(value, 0f, 1f); } }
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public Graphic graphic { get { return GetComponent<Graphic>(); } }

        public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }

        public abstract void ModifyMesh(Mesh mesh);
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class VertexHelper : IDisposable
    {
        private readonly List<UIVertex> m_Triangles = new List<UIVertex>();

        public VertexHelper() { }
        public VertexHelper(Mesh m) { m_Triangles.AddRange(m.triangles); }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(m_Triangles);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts) { m_Triangles.AddRange(verts); }

        public void FillMesh(Mesh mesh)
        {
            mesh.triangles.Clear();
            mesh.triangles.AddRange(m_Triangles);
        }

        public void Dispose() { m_Triangles.Clear(); }
    }
}
