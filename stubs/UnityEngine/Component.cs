// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour (enabled, Invoke,
// InvokeRepeating, CancelInvoke); the messages themselves are called by Engine's frames.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObject_;

        public GameObject gameObject { get { return gameObject_; } internal set { gameObject_ = value; } }
        public Transform transform => gameObject_.transform;
        public override string name { get { return gameObject_.name; } set { gameObject_.name = value; } }
        public string tag { get { return gameObject_.tag; } set { gameObject_.tag = value; } }

        public T GetComponent<T>() => gameObject_.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject_.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject_.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool awoken, started;
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
        /// <summary>
        /// Only the named method's invokes are cancelled. Unity also has a CancelInvoke with no
        /// argument that stops them all; this stub lacks it.
        /// </summary>
        public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }
    }
}
