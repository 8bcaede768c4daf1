/// <summary>
/// TeamManager.OnEvent的事件：MULTI是多开角色列表(MultiInfo)刷新
/// </summary>
public enum TEAM_TYPE_EVENT
{
    MULTI,
}
