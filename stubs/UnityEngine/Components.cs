// Stand-ins for Unity components with no engine behind them (Animator, ParticleSystem, Renderer,
// Canvas, Camera) and for Handheld's movie player: they keep what was set and answer from it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        private string m_State;

        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
        public void Play(string stateName) { m_State = stateName; }
        /// <summary>
        /// The layer index is ignored, and the state set by Play is reported at once. In Unity,
        /// Play takes effect only at the animator's next update.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_State); }
    }

    public struct AnimatorStateInfo
    {
        private readonly string m_Name;
        internal AnimatorStateInfo(string name) { m_Name = name; }
        public bool IsName(string name) { return m_Name != null && m_Name == name; }
    }

    public class ParticleSystem : Component
    {
        public float startDelay;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public void Play() { isPlaying = true; isPaused = false; }
        public void Pause() { isPlaying = false; isPaused = true; }
        public void Stop() { isPlaying = false; isPaused = false; }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }

    public class Camera : Behaviour
    {
        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject root in Engine.Roots)
                    foreach (Camera c in root.GetComponentsInChildren<Camera>())
                        if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera")
                            return c;
                return null;
            }
        }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            // Nothing is played here; the path is only recorded for Engine.LastMovie.
            Engine.LastMovie = path;
            return true;
        }
    }
}
