/*
 * Loads world map entries into per-map lists at init. Minimap generation runs as a coroutine
 * hosted on GameManager.Launcher, and the manager keeps at most one such coroutine of its own
 * alive at a time.
 */
using System.Collections;
using System.Collections.Generic;
using cfg;
using cfg.Map;
using Hotfix.Core;
using UnityEngine;

public class MiniMapManager : Manager<MiniMapManager>
{
    /// <summary>
    /// Key:MapId
    /// NPC信息字典
    /// </summary>
    public Dictionary<int, List<WorldMapInfoConfig>> MapInfoDic;
    /// <summary>
    /// 是否可以绘制小地图。
    /// </summary>
    public bool CanDrawMinimap { get; set; }
    public MEvent<MINI_MAP_TYPE_EVENT,object> OnEvent;

    public MiniMapGenerator MiniMapGenerator;

    /// <summary>
    /// Handle of the running generation coroutine, or null when none is running; GenerateMinMap and
    /// OnDestroy stop the coroutine through it.
    /// </summary>
    Coroutine m_MiniMapCoroutine;
    protected override void OnInit()
    {
        base.OnInit();

        OnEvent = MEvent<MINI_MAP_TYPE_EVENT, object>.Create();
        MiniMapGenerator = new MiniMapGenerator();

        InitMapConfig();
    }

 
    protected override void OnDisConnect()
    {        
    }

    protected override void OnDestroy()
    {
        MiniMapGenerator.CancelDrawing();
        MiniMapGenerator = null;
        foreach (KeyValuePair<int, List<WorldMapInfoConfig>> keyValuePair in MapInfoDic)
        {
            keyValuePair.Value.Clear();                
        }
        MapInfoDic.Clear();
        MapInfoDic = null;
        OnEvent.Destroy();
        OnEvent = null;

        // The handle is set to null when generation finishes, so only a coroutine that is still
        // running gets stopped here.
        if (m_MiniMapCoroutine != null)
            GameManager.Launcher.StopCoroutine(m_MiniMapCoroutine);
        m_MiniMapCoroutine = null;
    }

    private void InitMapConfig()
    {
        MapInfoDic = new Dictionary<int, List<WorldMapInfoConfig>>();
        
        List<WorldMapInfoConfig> WorldMapInfo = Manager<ConfigManager>.Instance.GetTbWorldMapInfoConfig().DataList;
        for (int i = 0; i < WorldMapInfo.Count; i++)
        {
            if (!MapInfoDic.ContainsKey(WorldMapInfo[i].MapId))
                MapInfoDic.Add(WorldMapInfo[i].MapId, new List<WorldMapInfoConfig>());
            // Entries with the same MapId are appended in config order.
            MapInfoDic[WorldMapInfo[i].MapId].Add(WorldMapInfo[i]);
        }
    }
    
    
    public void GenerateMinMap(MAP_MIN_TYPE type)
    {
        // The previous run is stopped first, so a repeated call restarts generation with the new
        // type instead of running two generations at once.
        if (m_MiniMapCoroutine != null)
            GameManager.Launcher.StopCoroutine(m_MiniMapCoroutine);
        
        m_MiniMapCoroutine = GameManager.Launcher.StartCoroutine(_GenerateMinMap(type));
    }

    IEnumerator _GenerateMinMap(MAP_MIN_TYPE type)
    {
        yield return MiniMapGenerator.GenerateMiniMap(type);
        m_MiniMapCoroutine = null;
    }
}
