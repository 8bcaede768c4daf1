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
