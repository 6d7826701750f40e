// Replacement for DOTween's core (DG.Tweening.Core): the hidden runner that steps every live tween
// once a frame, on a DontDestroyOnLoad object "[DOTween]" made on first use and again if destroyed.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener t)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(t);
        }

        void Update()
        {
            // Tweens made by an onComplete during this pass start on the next frame.
            int n = tweens.Count;
            for (int i = 0; i < n; i++)
                if (!tweens[i].Step()) tweens[i] = null;
            tweens.RemoveAll(t => t == null);
        }
    }
}
