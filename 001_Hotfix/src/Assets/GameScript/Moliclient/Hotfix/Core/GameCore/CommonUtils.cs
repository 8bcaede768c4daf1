/*
 * Small helpers for delayed actions, sprite-tag numbers, quitting and shrinking textures. Frame
 * delays run as a coroutine on GameManager.Launcher. Second delays use a UniRx timer on the
 * main-thread scheduler, optionally ignoring time scale. They return the subscription, and
 * disposing it cancels the action.
 */
using System;
using System.Collections;
using UniRx;

/// <summary>
/// 通用工具：延时执行
/// </summary>
public static class CommonUtils
{
    /// <summary>frames帧之后执行action（Launcher的协程）</summary>
    public static void DelayFrameDoAction(int frames, Action action)
    {
        GameManager.Launcher.StartCoroutine(DelayFrames(frames, action));
    }

    /// <summary>seconds秒之后执行action；ignoreTimeScale为true时按真实时间计；Dispose返回值取消</summary>
    public static IDisposable DelaySecondDoAction(float seconds, Action action, bool ignoreTimeScale = false)
    {
        var scheduler = ignoreTimeScale ? Scheduler.MainThreadIgnoreTimeScale : Scheduler.MainThread;
        return Observable.Timer(TimeSpan.FromSeconds(seconds), scheduler).Subscribe(_ => action?.Invoke());
    }

    /// <summary>数字转成图文混排的数字图片：每位数字一个&lt;sprite=数字&gt;</summary>
    public static string FormatNumToSpriteNum(long num)
    {
        var sb = new System.Text.StringBuilder();
        // Every digit becomes a sprite tag, and any other character is copied as is: -12 gives
        // "-<sprite=1><sprite=2>".
        string digits = num.ToString();
        for (int i = 0; i < digits.Length; i++)
        {
            if (char.IsDigit(digits[i]))
            {
                sb.Append("<sprite=").Append(digits[i]).Append('>');
            }
            else
            {
                sb.Append(digits[i]);
            }
        }
        return sb.ToString();
    }

    public static void QuitApplication()
    {
        UnityEngine.Application.Quit();
    }

    /// <summary>图片等比缩小到长边不超过maxSize（保存到相册前压缩）</summary>
    public static UnityEngine.Texture2D ScaleImg(UnityEngine.Texture2D source, int maxSize)
    {
        // The scale is capped at 1, so images are never enlarged. For example, 2000x1000 with
        // maxSize 500 gives a scale of 0.25 and a 500x250 result. The Max(1, …) guards keep the
        // divisor and the output size at least 1.
        float scale = Math.Min(1f, (float)maxSize / Math.Max(1, Math.Max(source.width, source.height)));
        int w = Math.Max(1, (int)Math.Round(source.width * scale));
        int h = Math.Max(1, (int)Math.Round(source.height * scale));
        var result = new UnityEngine.Texture2D(w, h);
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
                result.SetPixel(x, y, source.GetPixelBilinear((x + 0.5f) / w, (y + 0.5f) / h));
        result.Apply();
        return result;
    }

    private static IEnumerator DelayFrames(int frames, Action action)
    {
        // With frames 0 the loop never yields, so the action runs before StartCoroutine returns.
        // With 2, it runs after two frame yields.
        for (int i = 0; i < frames; i++)
            yield return null;
        action?.Invoke();
    }
}
