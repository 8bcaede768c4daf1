/*
 * Holds per-channel hotfix switches. Assigning list forwards the items into DataCenterHotfix's
 * hotFixList rather than keeping them here.
 */
using System.Collections.Generic;

/// <summary>
/// 热更配置
/// </summary>
public class HotfixConfig
{
    List<HotfixConfigItem> List;

    public List<HotfixConfigItem> list
    {
        get { return List; }
        set
        {
            Singleton<DataCenterHotfix>.Instance.hotFixList = value;
        }
    }
}

public class HotfixConfigItem
{
    public string ChannelID;
    public string ChannelVersion;
    public string ChannelPlatform;
    public bool CanHotfix;
}
