// Stand-in for Unity's AudioSource and AudioListener: nothing is heard; they keep what was set
// (clip, volume, playing or not) and answer from it.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private float m_Volume = 1f;
        public float volume { get { return m_Volume; } set { m_Volume = System.Math.Clamp(value, 0f, 1f); } }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioListener : Behaviour { }
}
