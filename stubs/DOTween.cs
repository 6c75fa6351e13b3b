// Stands in for DOTween (DG.Tweening) and its Sprite/UI module methods: tweens stepped by the stand-in engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening.Plugins.Options
{
    public struct ColorOptions { }
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct NoOptions { }
    public struct PathOptions { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path { }
}

namespace DG.Tweening.Core
{
    public abstract class ABSSequentiable { }

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener { }
}

namespace DG.Tweening
{
    public enum PathType { Linear = 0, CatmullRom = 1 }
    public enum PathMode { Ignore = 0, Full3D = 1, TopDown2D = 2, Sideways2D = 3 }

    public abstract class Tween : ABSSequentiable
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal bool eased = true;
        internal Action<float> apply;

        internal bool TargetGone()
        {
            if (target == null) return true;
            Component c = target as Component;
            return c != null && c.gameObject == null;
        }
    }

    public abstract class Tweener : Tween { }

    internal static class TweenRunner
    {
        static readonly List<Tween> live = new List<Tween>();

        internal static T Add<T>(T tween, UnityEngine.Object target, float duration, Action<float> apply, bool eased = true) where T : Tween
        {
            if (target == null) return tween;
            tween.target = target;
            tween.duration = duration;
            tween.apply = apply;
            tween.eased = eased;
            live.Add(tween);
            return tween;
        }

        internal static void Step(float scaledDt)
        {
            foreach (Tween tw in live.ToArray())
            {
                bool done = true;
                try
                {
                    if (!tw.TargetGone())
                    {
                        tw.elapsed += scaledDt;
                        float t = tw.duration <= 0f ? 1f : Math.Min(1f, tw.elapsed / tw.duration);
                        tw.apply(tw.eased ? t * (2f - t) : t);
                        done = t >= 1f;
                    }
                }
                catch (Exception) { }
                if (done) live.Remove(tw);
            }
        }

        internal static void ResetState() { live.Clear(); }

        internal static int Kill(UnityEngine.Object target) { return live.RemoveAll(tw => tw.target == target); }
    }

    static class TweenMath
    {
        // Exactly the end value once the tween is done.
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return t >= 1f ? b : a + (b - a) * t; }
        internal static float Lerp(float a, float b, float t) { return t >= 1f ? b : a + (b - a) * t; }

        // Decaying oscillation for shakes and punches: 0 at t = 1.
        internal static float Wave(float t, int vibrato, bool fade, float phase = 0f)
        {
            if (t >= 1f) return 0f;
            float env = fade ? 1f - t : 1f;
            return env * (float)Math.Sin(Math.PI * Math.Max(1, vibrato) * t * 2 + phase);
        }
    }

    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, Vector3, VectorOptions> V3() { return new TweenerCore<Vector3, Vector3, VectorOptions>(); }

        /// <summary>
        /// The complete argument is ignored, so tweens are only dropped where they stand. DOTween
        /// with complete set first jumps them to their end values.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false) { return TweenRunner.Kill(target); }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Light target, Color endValue, float duration)
        {
            Color from = target == null ? endValue : target.color;
            return TweenRunner.Add(new TweenerCore<Color, Color, ColorOptions>(), target, duration, t => target.color = t >= 1f ? endValue : Color.Lerp(from, endValue, t));
        }

        public static TweenerCore<float, float, FloatOptions> DOIntensity(this Light target, float endValue, float duration)
        {
            float from = target == null ? endValue : target.intensity;
            return TweenRunner.Add(new TweenerCore<float, float, FloatOptions>(), target, duration, t => target.intensity = TweenMath.Lerp(from, endValue, t));
        }

        /// <summary>
        /// snapping is ignored here and in DOLocalMove, DOMoveX, DOLocalMoveX, DOPunchPosition and
        /// Transform.DOShakePosition. DOTween rounds the tweened values to whole numbers when it is
        /// set.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = target == null ? endValue : target.position;
            return TweenRunner.Add(V3(), target, duration, t => target.position = TweenMath.Lerp(from, endValue, t));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = target == null ? endValue : target.localPosition;
            return TweenRunner.Add(V3(), target, duration, t => target.localPosition = TweenMath.Lerp(from, endValue, t));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target == null ? endValue : target.position.x;
            return TweenRunner.Add(V3(), target, duration, t =>
            {
                Vector3 p = target.position;
                p.x = TweenMath.Lerp(from, endValue, t);
                target.position = p;
            });
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target == null ? endValue : target.localPosition.x;
            return TweenRunner.Add(V3(), target, duration, t =>
            {
                Vector3 p = target.localPosition;
                p.x = TweenMath.Lerp(from, endValue, t);
                target.localPosition = p;
            });
        }

        /// <summary>
        /// pathType, pathMode, resolution and gizmoColor are ignored. The path is always straight
        /// segments from the current position through each point, walked at constant speed by
        /// length, while DOTween bends a CatmullRom path into a curve.
        /// </summary>
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            var tween = new TweenerCore<Vector3, Path, PathOptions>();
            if (target == null || path == null || path.Length == 0) return tween;
            var pts = new List<Vector3> { target.position };
            pts.AddRange(path);
            var cum = new float[pts.Count];
            for (int i = 1; i < pts.Count; i++) cum[i] = cum[i - 1] + (pts[i] - pts[i - 1]).magnitude;
            float total = cum[pts.Count - 1];
            Vector3 end = pts[pts.Count - 1];
            return TweenRunner.Add(tween, target, duration, t =>
            {
                if (t >= 1f || total <= 0f) { target.position = t >= 1f ? end : pts[0]; return; }
                float d = t * total;
                int i = 1;
                while (i < pts.Count - 1 && cum[i] < d) i++;
                float seg = cum[i] - cum[i - 1];
                target.position = seg <= 0f ? pts[i] : TweenMath.Lerp(pts[i - 1], pts[i], (d - cum[i - 1]) / seg);
            });
        }

        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false)
        {
            Vector3 from = target == null ? Vector3.zero : target.localPosition;
            return TweenRunner.Add(V3(), target, duration, t =>
            {
                float w = TweenMath.Wave(t, vibrato, true);
                if (w < 0f) w *= elasticity;
                target.localPosition = from + punch * w;
            }, false);
        }

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion from = target == null ? endValue : target.rotation;
            return TweenRunner.Add(new TweenerCore<Quaternion, Quaternion, NoOptions>(), target, duration, t => target.rotation = t >= 1f ? endValue : Quaternion.Slerp(from, endValue, t));
        }

        static TweenerCore<Vector3, Vector3, VectorOptions> Scale(Transform target, float endValue, float duration, int axis)
        {
            Vector3 from = target == null ? Vector3.zero : target.localScale;
            return TweenRunner.Add(V3(), target, duration, t =>
            {
                Vector3 s = target.localScale;
                float Axis(float f) { return TweenMath.Lerp(f, endValue, t); }
                if (axis < 0 || axis == 0) s.x = Axis(from.x);
                if (axis < 0 || axis == 1) s.y = Axis(from.y);
                if (axis < 0 || axis == 2) s.z = Axis(from.z);
                target.localScale = s;
            });
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration) { return Scale(target, endValue, duration, -1); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration) { return Scale(target, endValue, duration, 0); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration) { return Scale(target, endValue, duration, 1); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleZ(this Transform target, float endValue, float duration) { return Scale(target, endValue, duration, 2); }

        /// <summary>
        /// randomness is ignored here and in ShakeRotation. The shake is a fixed sine wave per axis
        /// with set phase offsets, so every run moves the same way, while DOTween picks random
        /// shake directions.
        /// </summary>
        static Tweener ShakePosition(Transform target, float duration, float strength, int vibrato, bool fadeOut)
        {
            Vector3 from = target == null ? Vector3.zero : target.localPosition;
            return TweenRunner.Add(V3(), target, duration, t =>
            {
                float x = TweenMath.Wave(t, vibrato, fadeOut), y = TweenMath.Wave(t, vibrato, fadeOut, 1.3f);
                target.localPosition = t >= 1f ? from : from + new Vector3(x, y, 0f) * strength;
            }, false);
        }

        static Tweener ShakeRotation(Transform target, float duration, float strength, int vibrato, bool fadeOut)
        {
            Quaternion from = target == null ? Quaternion.identity : target.localRotation;
            return TweenRunner.Add(V3(), target, duration, t =>
            {
                float x = TweenMath.Wave(t, vibrato, fadeOut), y = TweenMath.Wave(t, vibrato, fadeOut, 1.3f), z = TweenMath.Wave(t, vibrato, fadeOut, 2.6f);
                target.localRotation = t >= 1f ? from : from * Quaternion.Euler(x * strength, y * strength, z * strength);
            }, false);
        }

        public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return ShakePosition(target == null ? null : target.transform, duration, strength, vibrato, fadeOut);
        }

        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            return ShakePosition(target, duration, strength, vibrato, fadeOut);
        }

        public static Tweener DOShakeRotation(this Camera target, float duration, float strength = 90, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return ShakeRotation(target == null ? null : target.transform, duration, strength, vibrato, fadeOut);
        }
    }

    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color from = target == null ? endValue : target.color;
            return TweenRunner.Add(new TweenerCore<Color, Color, ColorOptions>(), target, duration, t => target.color = t >= 1f ? endValue : Color.Lerp(from, endValue, t));
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            float from = target == null ? endValue : target.color.a;
            return TweenRunner.Add(new TweenerCore<Color, Color, ColorOptions>(), target, duration, t =>
            {
                Color c = target.color;
                c.a = TweenMath.Lerp(from, endValue, t);
                target.color = c;
            });
        }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<float, float, FloatOptions> DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            float from = target == null ? endValue : target.value;
            return TweenRunner.Add(new TweenerCore<float, float, FloatOptions>(), target, duration, t =>
            {
                float v = TweenMath.Lerp(from, endValue, t);
                target.value = snapping ? (float)Math.Round(v) : v;
            });
        }
    }
}
