/*
 * Client lazily creates the single NetworkClient together with a GameObject, kept across scene
 * loads, whose NetworkManagerUpdater calls Update every frame on the main thread. Update drains
 * the client's queued actions, then polls internet reachability and raises OnNetworkStatusChanged
 * only when it differs from the last seen value.
 */
using System;
using Elravex.Client;
using UnityEngine;

/// <summary>
/// 网络入口：游戏服务器连接（Client），每帧在主线程派发网络事件，并通知网络状态变化
/// </summary>
public static class NetworkManager
{
    private static NetworkClient s_Client;
    private static NetworkReachability s_Reachability;

    public static event Action<NetworkReachability> OnNetworkStatusChanged;

    public static NetworkClient Client
    {
        get
        {
            if (s_Client == null)
            {
                s_Client = new NetworkClient();
                // The baseline is taken here, so a change before the first Client read is not
                // reported.
                s_Reachability = Application.internetReachability;
                var go = new GameObject("NetworkManager");
                UnityEngine.Object.DontDestroyOnLoad(go);
                go.AddComponent<NetworkManagerUpdater>();
            }
            return s_Client;
        }
    }

    /// <summary>已连上游戏服务器，可以发消息</summary>
    public static bool isAvaliable
    {
        // Does not create the client; false until Client has been read and connected.
        get { return s_Client != null && s_Client.isConnected; }
    }

    internal static void Update()
    {
        s_Client?.Update();
        var reachability = Application.internetReachability;
        if (reachability != s_Reachability)
        {
            s_Reachability = reachability;
            OnNetworkStatusChanged?.Invoke(reachability);
        }
    }
}

internal class NetworkManagerUpdater : MonoBehaviour
{
    private void Update()
    {
        NetworkManager.Update();
    }
}
