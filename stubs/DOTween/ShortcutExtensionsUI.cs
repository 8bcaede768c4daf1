// Stand-in for DOTween's UI module (DG.Tweening, DOTweenModuleUI): colour and alpha tweens of UI graphics
// (Image, Text, TextMeshProUGUI…), advanced with the frames like the other tweens.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensionsUI
    {
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            var t = DOTween.To(() => target.color, x => target.color = x, endValue, duration);
            t.target = target;
            return t;
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            var t = DOTween.To(() => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration);
            t.target = target;
            return t;
        }
    }
}
