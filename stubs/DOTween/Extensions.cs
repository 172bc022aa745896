// A small working replacement for the DOTween library: shortcut tweens and settings.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independent = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
            t.loopType = loopType;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (t == null || t == s || t.owner != null) return s;
            t.owner = s;
            s.parts.Add(t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.parts.Add(new Tweener(null, interval, null) { owner = s });
            return s;
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.alive) return;
            if (complete) t.Complete();
            else t.KillSilently();
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Make(UnityEngine.Object target, float duration, Func<Action<float>> setup) =>
            DOTween.Add(new Tweener(target, duration, setup));

        static Vector3 Lerp(Vector3 a, Vector3 b, float e) => e == 1 ? b : e == 0 ? a : a + (b - a) * e;
        static float Lerp(float a, float b, float e) => e == 1 ? b : e == 0 ? a : a + (b - a) * e;

        /// <summary>
        /// This stub returns nothing and has no complete flag, unlike DOTween's DOKill, which can
        /// complete the tweens it kills and returns how many it killed.
        /// </summary>
        public static void DOKill(this Component target) => DOTween.Kill(target);

        public static Tweener DOScale(this Transform tr, Vector3 end, float duration) =>
            Make(tr, duration, () => { var from = tr.localScale; return e => tr.localScale = Lerp(from, end, e); });

        public static Tweener DOLocalMove(this Transform tr, Vector3 end, float duration) =>
            Make(tr, duration, () => { var from = tr.localPosition; return e => tr.localPosition = Lerp(from, end, e); });

        public static Tweener DOMove(this Transform tr, Vector3 end, float duration) =>
            Make(tr, duration, () => { var from = tr.position; return e => tr.position = Lerp(from, end, e); });

        public static Tweener DOLocalMoveY(this Transform tr, float end, float duration) =>
            Make(tr, duration, () =>
            {
                float from = tr.localPosition.y;
                return e => { var p = tr.localPosition; tr.localPosition = new Vector3(p.x, Lerp(from, end, e), p.z); };
            });

        public static Tweener DORotate(this Transform tr, Vector3 endEulers, float duration) =>
            Make(tr, duration, () =>
            {
                Quaternion from = tr.rotation, to = Quaternion.Euler(endEulers);
                return e => tr.rotation = e == 1 ? to : Quaternion.SlerpUnclamped(from, to, e);
            });

        public static Tweener DOPunchPosition(this Transform tr, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
            Make(tr, duration, () =>
            {
                var from = tr.localPosition;
                return e =>
                {
                    if (e == 0 || e == 1) { tr.localPosition = from; return; }
                    float wave = MathF.Sin(e * MathF.PI * Math.Max(vibrato, 1)) * (1 - e);
                    if (wave < 0) wave *= elasticity;
                    tr.localPosition = from + punch * wave;
                };
            });

        public static Tweener DOLocalPath(this Transform tr, Vector3[] path, float duration, PathType pathType = PathType.Linear) =>
            Make(tr, duration, () =>
            {
                if (path == null || path.Length == 0) return null;
                var pts = new Vector3[path.Length + 1];
                pts[0] = tr.localPosition;
                path.CopyTo(pts, 1);
                var curve = new Path(pts, pathType == PathType.CatmullRom);
                return e => tr.localPosition = e == 1 ? pts[pts.Length - 1] : curve.At(e);
            });

        public static Tweener DOFade(this Image image, float endAlpha, float duration) =>
            Make(image, duration, () =>
            {
                float from = image.color.a;
                return e => { var c = image.color; image.color = new Color(c.r, c.g, c.b, Lerp(from, endAlpha, e)); };
            });

        // A path through pts, walked at constant speed using a sampled length table.
        sealed class Path
        {
            const int Samples = 16;
            readonly Vector3[] pts;
            readonly bool curved;
            readonly float[] lengths;

            public Path(Vector3[] pts, bool curved)
            {
                this.pts = pts;
                this.curved = curved;
                int n = (pts.Length - 1) * Samples;
                lengths = new float[n + 1];
                var prev = pts[0];
                for (int i = 1; i <= n; i++)
                {
                    var p = Point((float)i / Samples);
                    lengths[i] = lengths[i - 1] + (p - prev).magnitude;
                    prev = p;
                }
            }

            public Vector3 At(float e)
            {
                int n = lengths.Length - 1;
                float total = lengths[n];
                if (n == 0 || total <= 0) return pts[pts.Length - 1];
                if (e <= 0 || e >= 1) return Point(e * (pts.Length - 1));
                float d = e * total;
                int i = Array.BinarySearch(lengths, d);
                if (i < 0) i = ~i - 1;
                i = Math.Clamp(i, 0, n - 1);
                float span = lengths[i + 1] - lengths[i];
                float f = span > 0 ? (d - lengths[i]) / span : 0;
                return Point((i + f) / Samples);
            }

            // u runs from 0 at pts[0] to pts.Length - 1 at the last point.
            Vector3 Point(float u)
            {
                int last = pts.Length - 1;
                int k = Math.Clamp((int)MathF.Floor(u), 0, Math.Max(last - 1, 0));
                float t = u - k;
                Vector3 b = pts[k], c = pts[Math.Min(k + 1, last)];
                if (!curved) return b + (c - b) * t;
                Vector3 a = k > 0 ? pts[k - 1] : b * 2 - c;
                Vector3 d = k + 2 <= last ? pts[k + 2] : c * 2 - b;
                return 0.5f * (b * 2 + (c - a) * t + (a * 2 - b * 5 + c * 4 - d) * (t * t) + (b * 3 - a - c * 3 + d) * (t * t * t));
            }
        }
    }
}
