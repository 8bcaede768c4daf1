/*
 * Keeps audio playback state by name without producing sound: the current background music name
 * and a set of looping effects. Non-looping effects leave no state. Stopping an effect removes its
 * name, and StopAll resets both. PlaySASE goes through AudioUtil, which turns a table id into a
 * name.
 */
using System.Collections.Generic;

/// <summary>
/// 声音输出：背景音乐与音效按名字播放；这里的宿主没有声卡，只记录正在播放的背景音乐与循环音效（及音量）
/// </summary>
public static class AudioManager
{
    /// <summary>音效音量（0-100）</summary>
    public static int SEVolume = 100;
    /// <summary>背景音乐音量（0-100）</summary>
    public static int BGMVolume = 100;

    /// <summary>正在播放的背景音乐</summary>
    public static string currentBGMName { get; private set; } = "";

    /// <summary>
    /// A set, so starting the same looping effect twice records it once, and a single StopSE
    /// removes it.
    /// </summary>
    private static readonly HashSet<string> s_LoopSE = new HashSet<string>();

    /// <summary>正在循环播放的音效</summary>
    public static IReadOnlyCollection<string> LoopSE => s_LoopSE;

    public static void PlayBGM(string name)
    {
        currentBGMName = name ?? "";
    }

    public static void StopBGM()
    {
        currentBGMName = "";
    }

    public static void PlaySE(string name, bool loop)
    {
        if (loop && !string.IsNullOrEmpty(name))
            s_LoopSE.Add(name);
    }

    public static void StopSE(string name)
    {
        s_LoopSE.Remove(name);
    }

    /// <summary>动画帧上的音效（音效表id）</summary>
    public static void PlaySASE(int soundId)
    {
        Singleton<AudioUtil>.Instance.PlaySE(soundId);
    }

    public static void StopAll()
    {
        StopBGM();
        s_LoopSE.Clear();
    }
}
