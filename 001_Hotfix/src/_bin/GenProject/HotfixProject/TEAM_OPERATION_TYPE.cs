/// <summary>
/// 队伍列表项上的操作类型（可组合：Com_TeamItem按位或，Com_Team用HasFlag逐个判断）
/// </summary>
[System.Flags]
public enum TEAM_OPERATION_TYPE
{
    /// <summary>
    /// HasFlag(NONE) is true for any value, since zero has no bits set.
    /// </summary>
    NONE = 0,
    TEAM_INFO = 1,
    TEAM_SETUP = 2,
    TEAM_LEADER = 4,
    TEAM_KICK = 8,
    TEAM_LEAVE = 16,
    TEAM_DISMISS = 32,
    TEAM_OVERLAP = 64,
}
