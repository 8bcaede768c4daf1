// Stand-in for DOTween's easing (DG.Tweening.Ease and the ease curves): maps 0..1 time to 0..1 progress.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// DOTween's Ease also has the Flash eases (Flash, InFlash, OutFlash, InOutFlash) and internal
    /// values, which this stub does not define.
    /// </summary>
    public enum Ease
    {
        Unset, Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce
    }

    internal static class EaseManager
    {
        /// <summary>
        /// Fixed here; in DOTween the Back overshoot can be set per tween through SetEase, with
        /// 1.70158 as the default.
        /// </summary>
        const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
                case Ease.InQuad: return t * t;
                case Ease.Unset:
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad: return InOut(t, x => x * x);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return Out(t, x => x * x * x);
                case Ease.InOutCubic: return InOut(t, x => x * x * x);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return Out(t, x => x * x * x * x);
                case Ease.InOutQuart: return InOut(t, x => x * x * x * x);
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: return Out(t, x => x * x * x * x * x);
                case Ease.InOutQuint: return InOut(t, x => x * x * x * x * x);
                case Ease.InExpo: return ExpoIn(t);
                case Ease.OutExpo: return Out(t, ExpoIn);
                case Ease.InOutExpo: return InOut(t, ExpoIn);
                case Ease.InCirc: return CircIn(t);
                case Ease.OutCirc: return Out(t, CircIn);
                case Ease.InOutCirc: return InOut(t, CircIn);
                case Ease.InElastic: return ElasticIn(t);
                case Ease.OutElastic: return Out(t, ElasticIn);
                case Ease.InOutElastic: return InOut(t, ElasticIn);
                case Ease.InBack: return BackIn(t);
                case Ease.OutBack: return Out(t, BackIn);
                case Ease.InOutBack: return InOut(t, BackIn);
                case Ease.InBounce: return 1 - BounceOut(1 - t);
                case Ease.OutBounce: return BounceOut(t);
                case Ease.InOutBounce: return t < 0.5f ? (1 - BounceOut(1 - 2 * t)) / 2 : (1 + BounceOut(2 * t - 1)) / 2;
                default: return t;
            }
        }

        static float Out(float t, Func<float, float> easeIn) => 1 - easeIn(1 - t);
        static float InOut(float t, Func<float, float> easeIn) => t < 0.5f ? easeIn(2 * t) / 2 : 1 - easeIn(2 - 2 * t) / 2;
        static float ExpoIn(float t) => (float)Math.Pow(2, 10 * (t - 1));
        static float CircIn(float t) => 1 - (float)Math.Sqrt(1 - t * t);
        static float BackIn(float t) => t * t * ((Back + 1) * t - Back);
        static float ElasticIn(float t) => -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3));

        static float BounceOut(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
