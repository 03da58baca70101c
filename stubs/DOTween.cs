// Stand-in for DOTween, the tweening library: a plain replacement with only the members the game's
// scripts call. Tweens run on the engine stand-in's frames (Time.Frame), in the order they were made.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { Verbose }

    public enum Ease { Linear, InElastic }

    public enum RotateMode { LocalAxisAdd }

    public static class DOTween
    {
        /// <summary>
        /// All three settings are ignored in this stub, whereas DOTween applies them when it
        /// initializes.
        /// </summary>
        public static DOTweenInit Init(bool? recycleAllByDefault, bool? useSafeMode, LogBehaviour? logBehaviour) => new DOTweenInit();

        public static Sequence Sequence() => new Sequence();
    }

    public class DOTweenInit
    {
        public void SetCapacity(int tweenersCapacity, int sequencesCapacity) =>
            Tween.running.Capacity = Math.Max(Tween.running.Count, tweenersCapacity + sequencesCapacity);
    }

    /// <summary>
    /// Runs from its target's value when it starts to its end value over its duration; a
    /// 0-second tween ends on its first frame.
    /// </summary>
    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        readonly float duration;
        readonly Action start;
        readonly Action<float> apply;
        float elapsed;
        bool started;
        /// <summary>
        /// When no ease is set, tweens run linearly in this stub; DOTween's default ease is
        /// OutQuad.
        /// </summary>
        Ease ease;
        Action onComplete;
        internal bool done;

        internal Tween(float duration, Action start, Action<float> apply)
        {
            this.duration = duration;
            this.start = start;
            this.apply = apply;
            running.Add(this);
        }

        internal static void UpdateAll(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
                tween.Update(deltaTime);
            running.RemoveAll(tween => tween.done);
        }

        internal virtual void Update(float deltaTime)
        {
            if (!started)
                start();
            started = true;
            elapsed += deltaTime;
            float t = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
            apply(ease == Ease.InElastic ? InElastic(t) : t);
            if (t >= 1)
                Complete();
        }

        protected void Complete()
        {
            done = true;
            onComplete?.Invoke();
        }

        static float InElastic(float t) =>
            t <= 0 || t >= 1 ? t : (float)(-Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3));

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }
    }

    /// <summary>Owns the tweens joined to it, and ends when all of them have ended.</summary>
    public class Sequence : Tween
    {
        readonly List<Tween> joined = new List<Tween>();

        internal Sequence() : base(0, null, null) { }

        public Sequence Join(Tween tween)
        {
            running.Remove(tween);
            joined.Add(tween);
            return this;
        }

        internal override void Update(float deltaTime)
        {
            joined.ForEach(tween => { if (!tween.done) tween.Update(deltaTime); });
            if (joined.TrueForAll(tween => tween.done))
                Complete();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return new Tween(duration, () => from = target.localScale, t => target.localScale = from + (endValue - from) * t);
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 from = default;
            return new Tween(duration, () => from = target.localEulerAngles, t => target.localEulerAngles = from + endValue * t);
        }

        /// <summary>Moves the scale by random offsets within the strength, ending where it began.</summary>
        public static Tween DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            // Vibrato and randomness are ignored here: each frame takes a fresh uniform offset,
            // unlike DOTween, whose shake follows the vibrato setting.
            Vector3 from = default;
            Random random = new Random();
            float Offset(float range) => (float)(random.NextDouble() * 2 - 1) * range;
            return new Tween(duration, () => from = target.localScale, t =>
            {
                Vector3 reach = strength * (fadeOut ? 1 - t : t < 1 ? 1 : 0);
                target.localScale = from + new Vector3(Offset(reach.x), Offset(reach.y), Offset(reach.z));
            });
        }
    }
}
