// Stand-in for DOTween (DG.Tweening): tweens of a float or a position over game time, run on the
// frame loop, with their update and complete callbacks, targets and kills.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class Tweener
    {
        internal Action<float> apply;
        internal float duration;
        internal float elapsed;
        internal object target;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;

        public Tweener OnUpdate(TweenCallback action)
        {
            onUpdate = action;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tweener SetTarget(object t)
        {
            target = t;
            return this;
        }

        /// <summary>Advances by dt seconds; true once it has ended.</summary>
        internal bool Step(float dt)
        {
            elapsed += dt;
            float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
            apply(t);
            if (onUpdate != null)
                onUpdate();
            if (t < 1f)
                return false;
            if (onComplete != null)
                onComplete();
            return true;
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = getter();
            return TweenRunner.Add(new Tweener { duration = duration, apply = t => setter(from + (endValue - from) * t) });
        }

        /// <summary>Stops the tweens of that target, finishing them first if complete is true.</summary>
        public static int Kill(object target, bool complete = false)
        {
            return TweenRunner.Kill(target, complete);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 from = transform.localPosition;
            return TweenRunner.Add(new Tweener { duration = duration, target = transform, apply = t => transform.localPosition = from + (endValue - from) * t });
        }
    }

    /// <summary>Runs every tween once a frame.</summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        readonly List<Tweener> tweens = new List<Tweener>();
        float last;

        internal static Tweener Add(Tweener tween)
        {
            if (runner == null)
            {
                var go = new GameObject("DOTween");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
                runner.last = UnityEngine.Time.time;
            }
            runner.tweens.Add(tween);
            return tween;
        }

        internal static int Kill(object target, bool complete)
        {
            if (runner == null)
                return 0;
            var killed = runner.tweens.FindAll(t => t.target == target || t.target is Component c && (object)c.gameObject == target);
            foreach (var t in killed)
            {
                runner.tweens.Remove(t);
                if (complete)
                    t.Step(t.duration);
            }
            return killed.Count;
        }

        void Update()
        {
            float dt = UnityEngine.Time.time - last;
            last = UnityEngine.Time.time;
            foreach (var t in tweens.ToArray())
                if (tweens.Contains(t) && t.Step(dt))
                    tweens.Remove(t);
        }
    }
}
