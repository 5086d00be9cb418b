// Stand-in for DOTween (DG.Tweening): tweens of a float, a colour or a position over game time (or
// real time, SetUpdate(true)), run on the frame loop, with eases, update and complete callbacks,
// targets, ids and kills.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>Unset: the tween runs evenly.</summary>
    public enum Ease
    {
        /// <summary>
        /// DOTween runs an unset ease as its default, OutQuad, rather than evenly.
        /// </summary>
        Unset,
        InSine,
        OutCubic
    }

    public class Tweener
    {
        internal Action<float> apply;
        internal float duration;
        internal float elapsed;
        internal object target;
        internal object id;
        internal bool isIndependentUpdate;
        internal Ease ease;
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

        public Tweener SetId(object objectId)
        {
            id = objectId;
            return this;
        }

        public Tweener SetEase(Ease easeType)
        {
            ease = easeType;
            return this;
        }

        /// <summary>True: the tween runs on real time, whatever Time.timeScale is.</summary>
        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            this.isIndependentUpdate = isIndependentUpdate;
            return this;
        }

        /// <summary>Advances by dt seconds; true once it has ended.</summary>
        internal bool Step(float dt)
        {
            elapsed += dt;
            float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
            apply(Eased(t));
            if (onUpdate != null)
                onUpdate();
            if (t < 1f)
                return false;
            if (onComplete != null)
                onComplete();
            return true;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InSine:
                    return 1f - MathF.Cos(t * MathF.PI / 2f);
                case Ease.OutCubic:
                    return 1f - (1f - t) * (1f - t) * (1f - t);
            }
            return t;
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            // The start value is read now; DOTween reads it when the tween first plays.
            float from = getter();
            return TweenRunner.Add(new Tweener { duration = duration, apply = t => setter(from + (endValue - from) * t) });
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            Color from = getter();
            return TweenRunner.Add(new Tweener { duration = duration, apply = t => setter(new Color(from.r, from.g, from.b, from.a + (endValue - from.a) * t)) });
        }

        /// <summary>Stops the tweens of that target or id, finishing them first if complete is true.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return TweenRunner.Kill(targetOrId, complete);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 from = transform.position;
            return TweenRunner.Add(new Tweener { duration = duration, target = transform, apply = t => transform.position = from + (endValue - from) * t });
        }

        public static Tweener DOScale(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 from = transform.localScale;
            return TweenRunner.Add(new Tweener { duration = duration, target = transform, apply = t => transform.localScale = from + (endValue - from) * t });
        }

        public static Tweener DOLocalMove(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 from = transform.localPosition;
            return TweenRunner.Add(new Tweener { duration = duration, target = transform, apply = t => transform.localPosition = from + (endValue - from) * t });
        }

        /// <summary>
        /// Shakes the position about where it starts, vibrato times a second, swinging to one side then
        /// the other by strength (less and less with fadeOut), and back at the start at the end.
        /// Randomness and snapping are not modelled: the swing is along strength.
        /// </summary>
        public static Tweener DOShakePosition(this Transform transform, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            Vector3 from = transform.position;
            return TweenRunner.Add(new Tweener
            {
                duration = duration,
                target = transform,
                apply = t =>
                {
                    int swing = (int)(t * duration * vibrato);
                    float size = t >= 1f ? 0f : (fadeOut ? 1f - t : 1f);
                    transform.position = from + strength * (swing % 2 == 0 ? size : -size);
                }
            });
        }
    }

    /// <summary>Runs every tween once a frame.</summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        readonly List<Tweener> tweens = new List<Tweener>();
        float last;
        float lastReal;

        internal static Tweener Add(Tweener tween)
        {
            if (runner == null)
            {
                var go = new GameObject("DOTween");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
                runner.last = UnityEngine.Time.time;
                runner.lastReal = UnityEngine.Time.realtimeSinceStartup;
            }
            runner.tweens.Add(tween);
            return tween;
        }

        internal static int Kill(object target, bool complete)
        {
            if (runner == null)
                return 0;
            var killed = runner.tweens.FindAll(t => t.target == target || Equals(t.id, target));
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
            float realDt = UnityEngine.Time.realtimeSinceStartup - lastReal;
            last = UnityEngine.Time.time;
            lastReal = UnityEngine.Time.realtimeSinceStartup;
            foreach (var t in tweens.ToArray())
                if (tweens.Contains(t) && t.Step(t.isIndependentUpdate ? realDt : dt))
                    tweens.Remove(t);
        }
    }
}
