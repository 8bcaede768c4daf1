using Hotfix.Core;

/// <summary>
/// 地图流程：跟踪切换地图（传送）是否完成——开始加载地图时未完成，地图加载结束后完成
/// </summary>
public class MapProcesser : ProcesserBase
{
    public bool warpCompleted { get; private set; } = true;

    private MEventHandle beginLoadHandle;
    private MEventHandle endLoadHandle;

    public MapProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
    {
        // the map (the game scene's object) is up from each entering of the game, before the server's first map message
        MonoSingleton<MapManager>.instance.Init();
    }

    public override void OnInit()
    {
        base.OnInit();
        beginLoadHandle = EventCenter.Instance.BeginLoadMap.Add(mapId => warpCompleted = false);
        endLoadHandle = EventCenter.Instance.EndLoadMap.Add(mapId => warpCompleted = true);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        beginLoadHandle?.Destroy();
        beginLoadHandle = null;
        endLoadHandle?.Destroy();
        endLoadHandle = null;
        warpCompleted = true;
    }
}
