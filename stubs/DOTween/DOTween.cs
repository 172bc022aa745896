// A small working replacement for the DOTween library: the core tweens, sequences and settings.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal static class CorePlaceholder { }
}

namespace DG.Tweening.Plugins.Options
{
    internal static class OptionsPlaceholder { }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// This stub has only five eases, while DOTween itself defines many more, so any other ease
    /// name cannot be used here.
    /// </summary>
    public enum Ease { Linear, InCubic, OutCubic, InBack, OutQuad }
    public enum LoopType { Restart, Yoyo }
    public enum PathType { Linear, CatmullRom }

    public abstract class Tween
    {
        internal Ease ease = Ease.OutQuad;
        internal float delay, waited;
        internal int loops = 1;
        internal LoopType loopType;
        /// <summary>
        /// Tweens in this stub default to unscaled time because independent starts true, unlike
        /// DOTween, whose tweens follow Time.timeScale unless SetUpdate(true) is called;
        /// SetUpdate(false) switches a tween back to scaled time.
        /// </summary>
        internal bool independent = true, started, alive = true, done;
        internal TweenCallback onComplete;
        internal Sequence owner;

        internal Tween Root => owner == null ? this : owner.Root;

        // Reads start values; false if the target is gone.
        internal abstract bool Begin();
        // Advances by dt after the delay; returns the time left over once finished, or -1.
        internal abstract float Step(float dt);
        // Applies the final state; false if the tween died on the way.
        internal abstract bool JumpToEnd();

        internal float Advance(float dt)
        {
            if (!alive) return dt;
            if (!started)
            {
                waited += dt;
                if (waited < delay) return -1;
                dt = waited - delay;
                started = true;
                if (!Begin()) { Fail(); return -1; }
            }
            float left = Step(dt);
            if (left < 0 || !alive) return -1;
            return Finish() ? left : -1;
        }

        internal void Complete()
        {
            if (!alive) return;
            if (!started)
            {
                started = true;
                if (!Begin()) { Fail(); return; }
            }
            if (JumpToEnd() && alive) Finish();
        }

        bool Finish()
        {
            alive = false;
            done = true;
            var cb = onComplete;
            if (cb == null) return true;
            if (cb.Target is UnityEngine.Object o && o == null) { Fail(); return false; }
            cb();
            return true;
        }

        internal void Fail() => Root.KillSilently();

        internal virtual void KillSilently() => alive = false;
    }

    public sealed class Tweener : Tween
    {
        internal readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> setup;
        Action<float> apply;
        float elapsed;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
        }

        bool Gone => !(target is null) && target == null;

        internal override bool Begin()
        {
            if (Gone) return false;
            apply = setup?.Invoke();
            return true;
        }

        internal override float Step(float dt)
        {
            if (Gone) { Fail(); return -1; }
            elapsed += dt;
            float total = duration * loops;
            if (duration <= 0 || (loops > 0 && elapsed >= total))
            {
                apply?.Invoke(FinalPosition);
                return duration <= 0 ? elapsed : elapsed - total;
            }
            int loop = (int)(elapsed / duration);
            float t = elapsed / duration - loop;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
            apply?.Invoke(Eases.Evaluate(ease, t));
            return -1;
        }

        float FinalPosition => loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0 ? 0 : 1;

        internal override bool JumpToEnd()
        {
            if (Gone) { Fail(); return false; }
            apply?.Invoke(FinalPosition);
            return true;
        }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> parts = new List<Tween>();
        int index;

        internal override bool Begin() => true;

        /// <summary>
        /// A Sequence here plays its parts once, in order, and ignores its own loops and ease,
        /// whereas DOTween repeats a looped Sequence and applies its ease across the whole
        /// timeline.
        /// </summary>
        internal override float Step(float dt)
        {
            for (; index < parts.Count; index++)
            {
                dt = parts[index].Advance(dt);
                if (!alive || dt < 0) return -1;
            }
            return dt;
        }

        internal override bool JumpToEnd()
        {
            for (; index < parts.Count; index++)
            {
                parts[index].Complete();
                if (!alive) return false;
            }
            return true;
        }

        internal override void KillSilently()
        {
            alive = false;
            foreach (var p in parts) p.KillSilently();
        }
    }

    internal static class Eases
    {
        public static float Evaluate(Ease e, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: { float u = 1 - t; return 1 - u * u * u; }
                case Ease.InBack: { const float s = 1.70158f; return t * t * ((s + 1) * t - s); }
                default: return t * (2 - t);
            }
        }
    }

    public sealed class TweenRunner : MonoBehaviour
    {
        void Update() => DOTween.Tick();
    }

    public static class DOTween
    {
        static readonly List<Tween> live = new List<Tween>();
        static TweenRunner runner;

        public static Sequence Sequence() => Add(new Sequence());

        public static void KillAll()
        {
            foreach (var t in live) t.KillSilently();
            live.Clear();
        }

        internal static void Kill(UnityEngine.Object target)
        {
            foreach (var t in live)
                if (t.owner == null && t is Tweener w && ReferenceEquals(w.target, target)) t.KillSilently();
        }

        internal static T Add<T>(T t) where T : Tween
        {
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            live.Add(t);
            return t;
        }

        internal static void Tick()
        {
            live.RemoveAll(t => !t.alive || t.owner != null);
            foreach (var t in live.ToArray())
                if (t.alive && t.owner == null)
                    t.Advance(t.independent ? Time.unscaledDeltaTime : Time.deltaTime);
        }
    }
}
