// Stand-in for DOTween's shortcut extensions on engine types (DG.Tweening.ShortcutExtensions and the
// DOTween modules): DOMove, DOScale, DORotate, DOAnchorPos, DOSizeDelta, DOFloat, DOPath, DOKill…
// Each makes a tween of the property that runs with the frames and has the object as its target.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static T Target<T>(T t, object target) where T : Tween { t.target = target; return t; }

        // Transform
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Target(DOTween.To(() => target.position, x => target.position = x, endValue, duration), target);

        /// <summary>
        /// snapping is ignored by every shortcut here; in DOTween, true rounds the tweened values
        /// to whole numbers.
        /// </summary>
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => Target(DOTween.To(() => target.position.y, y => { var p = target.position; p.y = y; target.position = p; }, endValue, duration), target);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Target(DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration), target);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => Target(DOTween.To(() => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration), target);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => Target(DOTween.To(() => target.localPosition.y, y => { var p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration), target);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => Target(DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration), target);

        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Rotation(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration, mode);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Rotation(target, () => target.localEulerAngles, x => target.localEulerAngles = x, endValue, duration, mode);

        /// <summary>Euler angles; RotateMode.Fast (not relative) takes the shortest way round on each axis.</summary>
        static Tweener Rotation(Transform target, Core.DOGetter<Vector3> get, Core.DOSetter<Vector3> set, Vector3 endValue, float duration, RotateMode mode)
        {
            TweenerCore<Vector3> t = null;
            t = new TweenerCore<Vector3>(get, set, endValue, duration,
                (a, b, p) =>
                {
                    Vector3 d = b - a;
                    // Modes other than Fast move each Euler angle straight from start to end here;
                    // DOTween's WorldAxisAdd and LocalAxisAdd instead add endValue as a rotation
                    // around world or local axes.
                    if (mode == RotateMode.Fast && !t.isRelative)
                        d = new Vector3(Mathf.DeltaAngle(a.x, b.x), Mathf.DeltaAngle(a.y, b.y), Mathf.DeltaAngle(a.z, b.z));
                    return a + d * p;
                },
                (a, b) => a + b);
            return Target(TweenManager.Add(t), target);
        }

        /// <summary>Moves along the start position and the waypoints, straight or on a Catmull-Rom curve, at even speed.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // pathMode and gizmoColor have no effect in this stub; in DOTween, gizmoColor colours
            // the path drawn in the Scene view.
            var curve = new PathCurve(path, pathType, Math.Max(1, resolution));
            var t = new TweenerCore<float>(() => curve.Begin(target.position), p => target.position = curve.At(p), 1f, duration,
                (a, b, p) => a + (b - a) * p, null, (a, b) => curve.length * Math.Abs(b - a));
            return Target(TweenManager.Add(t), target);
        }

        // RectTransform
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => Target(DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration), target);

        // a Vector2 tween that writes only its axis, so a Vector2 end value can be changed later (ToolbarPanel)
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
            => Target(DOTween.To(() => target.anchoredPosition, v => { var p = target.anchoredPosition; p.x = v.x; target.anchoredPosition = p; }, new Vector2(endValue, 0f), duration), target);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
            => Target(DOTween.To(() => target.anchoredPosition, v => { var p = target.anchoredPosition; p.y = v.y; target.anchoredPosition = p; }, new Vector2(0f, endValue), duration), target);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => Target(DOTween.To(() => target.sizeDelta, x => target.sizeDelta = x, endValue, duration), target);

        // CanvasGroup
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => Target(DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration), target);

        // Material
        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
            => Target(DOTween.To(() => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration), target);

        // Control by target
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static int DORestart(this Component target, bool includeDelay = true)
        {
            int n = 0;
            foreach (var t in TweenManager.Snapshot())
                if (t.active && ReferenceEquals(t.target, target)) { t.Restart(includeDelay); n++; }
            return n;
        }

        /// <summary>The sampled curve of a path, measured so that progress maps to distance.</summary>
        sealed class PathCurve
        {
            readonly Vector3[] waypoints;
            readonly PathType type;
            readonly int resolution;
            readonly List<Vector3> points = new List<Vector3>();
            readonly List<float> lengths = new List<float>();
            internal float length;

            internal PathCurve(Vector3[] waypoints, PathType type, int resolution)
            {
                this.waypoints = waypoints ?? new Vector3[0];
                this.type = type;
                this.resolution = resolution;
            }

            /// <summary>Measures the path from the start position; the tween's start value is 0.</summary>
            internal float Begin(Vector3 start)
            {
                var p = new List<Vector3> { start };
                p.AddRange(waypoints);
                points.Clear();
                lengths.Clear();
                points.Add(start);
                lengths.Add(0);
                length = 0;
                for (int i = 0; i < p.Count - 1; i++)
                {
                    int steps = type == PathType.Linear ? 1 : resolution;
                    for (int s = 1; s <= steps; s++)
                    {
                        Vector3 q = type == PathType.Linear ? p[i + 1]
                            : CatmullRom(p[Math.Max(i - 1, 0)], p[i], p[i + 1], p[Math.Min(i + 2, p.Count - 1)], (float)s / steps);
                        length += (q - points[points.Count - 1]).magnitude;
                        points.Add(q);
                        lengths.Add(length);
                    }
                }
                return 0f;
            }

            internal Vector3 At(float progress)
            {
                if (points.Count == 0) return Vector3.zero;
                if (points.Count == 1 || length <= 0) return points[points.Count - 1];
                float d = Mathf.Clamp01(progress) * length;
                int i = 1;
                while (i < lengths.Count - 1 && lengths[i] < d) i++;
                float seg = lengths[i] - lengths[i - 1];
                float f = seg > 0 ? (d - lengths[i - 1]) / seg : 1f;
                return points[i - 1] + (points[i] - points[i - 1]) * f;
            }

            static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
            {
                float t2 = t * t, t3 = t2 * t;
                return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
            }
        }
    }
}
