namespace Hotfix
{
    /// <summary>
    /// 队伍跟随的配置（GroupManager持有，尚无字段被读取）
    /// </summary>
    public class GroupManagementConfig
    {
    }
}
