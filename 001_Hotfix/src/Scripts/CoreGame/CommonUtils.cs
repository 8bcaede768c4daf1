using System;
using UniRx;
using UnityEngine;

/// <summary>
/// 通用工具：延时若干帧/若干秒执行（返回的IDisposable可取消），退出游戏
/// </summary>
public static class CommonUtils
{
    /// <summary>
    /// frameCount帧之后执行action
    /// </summary>
    public static IDisposable DelayFrameDoAction(int frameCount, Action action)
    {
        int frames = 0;
        IDisposable disposable = null;
        disposable = Observable.EveryUpdate().Subscribe(_ =>
        {
            if (++frames < frameCount)
            {
                return;
            }
            disposable?.Dispose();
            action?.Invoke();
        });
        return disposable;
    }

    /// <summary>
    /// seconds秒之后执行action；ignoreTimeScale为true时按真实时间计
    /// </summary>
    public static IDisposable DelaySecondDoAction(float seconds, Action action, bool ignoreTimeScale = false)
    {
        return Observable.Timer(TimeSpan.FromSeconds(seconds), ignoreTimeScale ? Scheduler.MainThreadIgnoreTimeScale : Scheduler.MainThread)
            .Subscribe(_ => action?.Invoke());
    }

    public static void QuitApplication()
    {
        Application.Quit();
    }
}
