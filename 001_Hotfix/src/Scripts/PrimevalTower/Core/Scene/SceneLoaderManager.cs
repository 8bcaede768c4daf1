/*
 * Starts an asynchronous scene load by the file name taken from an asset path and reports
 * completion through callbacks, optionally unloading unused assets first.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景加载：按场景资源路径异步加载，完成后回调场景句柄
/// </summary>
public static class SceneLoaderManager
{
    /// <param name="scenePath">场景资源路径（assets/res/art/scenes/xxx.unity）</param>
    /// <param name="single">替换当前场景（否则叠加）</param>
    /// <param name="releaseUnused">加载完成后释放不再使用的资源</param>
    public static void LoadScene(string scenePath, bool single, bool releaseUnused, Action<float> onProgress = null, Action<int> onComplete = null)
    {
        string sceneName = Path.GetFileNameWithoutExtension(scenePath);
        // Only the file name without extension is passed, so 'assets/res/art/scenes/town.unity'
        // loads the scene named 'town'.
        AsyncOperation op = SceneManager.LoadSceneAsync(sceneName, single ? LoadSceneMode.Single : LoadSceneMode.Additive);
        op.completed += _ =>
        {
            if (releaseUnused)
            {
                Resources.UnloadUnusedAssets();
            }
            // Progress is reported once, as 1, on completion; no intermediate values are sent.
            onProgress?.Invoke(1f);
            onComplete?.Invoke(SceneManager.GetSceneByName(sceneName).handle);
        };
    }
}
