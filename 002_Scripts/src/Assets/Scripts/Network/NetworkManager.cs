using System;
using Elravex.Client;
using UnityEngine;

/// <summary>
/// 断线原因
/// </summary>
public enum CloseReason
{
    NORMAL = 0,                   // 主动关闭
    LOST = 1,                     // 连接断开
    ERROR = 2,                    // 收发出错
    REUSE = 3,                    // 连接被复用
    ROUTE_CHANGE = 4,             // 切换线路
    RECV_TIMEOUT = 5,             // 接收超时
    ClientPassiveCloseSocket = 6, // 客户端被动关闭
}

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
