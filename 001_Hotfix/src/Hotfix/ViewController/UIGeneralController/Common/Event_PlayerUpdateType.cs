/// <summary>
/// 请求服务端推送玩家数据的类型（RoleManager.SendPlayerUpdate的id，Proto_CS_UpdatePlayer.id）
/// </summary>
public enum Event_PlayerUpdateType
{
    /// <summary>货币栏打开时请求刷新加成数据（0是协议的默认值，不用）</summary>
    Boost = 1,
}
