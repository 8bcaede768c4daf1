/*
 * Disposes every tracked request in one call and empties the tracking list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 网页请求管理：记录进行中的请求，启动器销毁时统一释放
/// </summary>
public static class WebRequestManager
{
    private static readonly List<IDisposable> requests = new List<IDisposable>();

    public static void DisposeAll()
    {
        // The list is copied and cleared before disposing, so a Dispose that touches the list
        // cannot disturb the loop; null entries are skipped.
        var list = requests.ToArray();
        requests.Clear();
        for (int i = 0; i < list.Length; i++)
        {
            list[i]?.Dispose();
        }
    }
}
