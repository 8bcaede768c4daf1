/// <summary>
/// 公告状态（NotifyManager.BroadcastAdd）：START是新公告开始播放
/// </summary>
public enum PROTO_NOTICE_STATUS
{
    PROTO_NOTICE_STATUS_START = 0,
}
