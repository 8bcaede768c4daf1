using cfg.Title;

/// <summary>
/// 玩家拥有的称号/框架：ID 为服务端记录号（0 为玩家自定义称号），config 为称号配置
/// </summary>
public struct TitleStructData
{
    public int ID;
    public TitleMapConfig config;
    public string customName;
}
