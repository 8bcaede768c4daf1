/// <summary>
/// 队伍列表项上的操作类型
/// </summary>
public enum TEAM_OPERATION_TYPE
{
    NONE,
    TEAM_INFO,
    TEAM_SETUP,
    TEAM_LEADER,
    TEAM_KICK,
    TEAM_LEAVE,
    TEAM_DISMISS,
    TEAM_OVERLAP,
}
