/*
 * Starts outgoing traffic once connected. StartSend queues the connect packet if one exists, marks
 * encryption as authenticated, turns sending on and flushes once. From then on, Update flushes the
 * client every frame while it is connected.
 */
using Elravex.Client;

/// <summary>
/// 发送：连上后先发连接包（账号、令牌），再按顺序每帧发出队列里的消息
/// </summary>
public class NetSend : MonoSingleton<NetSend>
{
    private bool m_Sending;

    public void StartSend()
    {
        var client = NetworkManager.Client;
        var packet = EncryptionManager.Instance.ConnectPacket;
        if (packet != null)
            client.Enqueue(NetworkClient.Pack(EncryptionManager.ConnectPacketId, packet), true);
        EncryptionManager.IsAuth = true;
        m_Sending = true;
        client.Flush();
    }

    private void Update()
    {
        if (m_Sending && NetworkManager.Client.isConnected)
            NetworkManager.Client.Flush();
    }
}
