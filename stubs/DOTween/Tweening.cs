// Replacement for DOTween (DG.Tweening): Tweener, TweenCallback, Ease and the Transform shortcuts
// the scripts call. Written from the callers; the tweens run on the engine stand-in's frames.
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    /// <summary>
    /// DOTween's own default ease is OutQuad, but this stub starts every tween at Linear, so a
    /// tween with no SetEase moves at a constant rate here.
    /// </summary>
    public delegate void TweenCallback();

    // Unset means the default ease, which here is Linear.
    public enum Ease { Linear, OutSine, Unset }

    public class Tweener
    {
        internal enum Prop { Position, LocalPosition, Scale }

        public TweenCallback onComplete;

        readonly Transform target;
        readonly Prop prop;
        readonly bool yOnly, snapping, shake;
        readonly float duration;
        Vector3 from, to; // for a shake, `to` is the strength
        float elapsed;
        bool started, unscaled;
        Ease ease = Ease.Linear;

        internal Tweener(Transform target, Prop prop, Vector3 to, float duration, bool yOnly, bool snapping, bool shake)
        {
            this.target = target; this.prop = prop; this.to = to; this.duration = duration;
            this.yOnly = yOnly; this.snapping = snapping; this.shake = shake;
            TweenRunner.Add(this);
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }

        // true: the tween counts unscaled time (runs while Time.timeScale is 0).
        public Tweener SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }

        // One frame: false once the tween is over (done, or its target destroyed).
        internal bool Step()
        {
            if (target == null) return false;
            if (!started)
            {
                started = true;
                from = Get();
            }
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (elapsed < duration)
            {
                if (shake)
                    Set(from + new Vector3(Random.Range(-to.x, to.x), Random.Range(-to.y, to.y), Random.Range(-to.z, to.z)));
                else
                {
                    float k = Eval(elapsed / duration);
                    Set(new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k));
                }
                return true;
            }
            Set(shake ? from : to);
            if (onComplete != null) onComplete();
            return false;
        }

        float Eval(float t)
        {
            switch (ease)
            {
                case Ease.OutSine: return (float)System.Math.Sin(t * System.Math.PI / 2);
                default: return t;
            }
        }

        Vector3 Get()
        {
            switch (prop)
            {
                case Prop.Position: return target.position;
                case Prop.LocalPosition: return target.localPosition;
                default: return target.localScale;
            }
        }

        void Set(Vector3 v)
        {
            if (snapping) v = new Vector3((float)System.Math.Round(v.x), (float)System.Math.Round(v.y), (float)System.Math.Round(v.z));
            if (yOnly) { Vector3 cur = Get(); cur.y = v.y; v = cur; }
            switch (prop)
            {
                case Prop.Position: target.position = v; break;
                case Prop.LocalPosition: target.localPosition = v; break;
                default: target.localScale = v; break;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, Tweener.Prop.Position, endValue, duration, false, snapping, false);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, Tweener.Prop.Position, new Vector3(0, endValue, 0), duration, true, snapping, false);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, Tweener.Prop.LocalPosition, endValue, duration, false, snapping, false);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, Tweener.Prop.LocalPosition, new Vector3(0, endValue, 0), duration, true, snapping, false);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, Tweener.Prop.Scale, endValue, duration, false, false, false);
        }

        // Moves the position to a new random offset within +-strength on each axis every frame;
        // vibrato and randomness are taken as the callers pass them and not used.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false)
        {
            // Nothing here fades the shake, so every frame up to the end uses the full strength.
            // DOTween's DOShakePosition has a fadeOut parameter, true by default, that lets the
            // shake die down over the duration.
            return new Tweener(target, Tweener.Prop.Position, strength, duration, false, snapping, true);
        }
    }
}
