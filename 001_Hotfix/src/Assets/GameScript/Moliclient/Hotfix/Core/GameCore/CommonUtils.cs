using System;
using System.Collections;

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

    /// <summary>seconds秒之后执行action（Timer）</summary>
    public static void DelaySecondDoAction(float seconds, Action action)
    {
        Timer.AddTimeInvoke(seconds, () => action?.Invoke());
    }

    public static void QuitApplication()
    {
        UnityEngine.Application.Quit();
    }

    private static IEnumerator DelayFrames(int frames, Action action)
    {
        for (int i = 0; i < frames; i++)
            yield return null;
        action?.Invoke();
    }
}
