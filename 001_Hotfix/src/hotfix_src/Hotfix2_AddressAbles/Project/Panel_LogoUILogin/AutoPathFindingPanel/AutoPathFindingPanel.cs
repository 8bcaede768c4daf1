/*
 * Shows this panel only when the walk system's current request matches the request id a caller
 * asked to display, and hides it during map loads and battles. Open(requestId) stores the wanted
 * id, and onRequestBegin stores the current one. tryOpen unhides the panel when the two are equal
 * and non-zero. Map-end and battle-exit events call tryOpen again, so the panel comes back if the
 * match still holds. When the wanted request ends, the stored id is cleared and the panel is
 * hidden.
 */
using UnityEngine;


public class AutoPathFindingPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/autopathfindingpanel.prefab";
    public ReferenceCollector collector;

    /// <summary>
    /// Id of the request the walk system last began; stays 0 if walkSystem was null at
    /// construction.
    /// </summary>
    private int curRequestId = 0;
    /// <summary>
    /// Id a caller asked to display; 0 means none, and tryOpen then never unhides.
    /// </summary>
    private int wantToOpenRequestId = 0;
    
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collecorBase = collectorObj.GetComponent<ReferenceCollector>();
        if (collecorBase != null)
        {
            InitGeneralObjects(collecorBase);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        object[] objs = collector.ReferenceMap;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
    }
    public AutoPathFindingPanel() : base(EUILayer.Middle)
    {
        if (Manager<PlayerManager>.Instance.walkSystem != null)
        {
            TrustEventHandle(Manager<PlayerManager>.Instance.walkSystem.OnBeginRequest.Add(onRequestBegin));
            TrustEventHandle(Manager<PlayerManager>.Instance.walkSystem.OnEndRequest.Add(onReqestEnd));
        }
        TrustEventHandle(SingletonExt<EventCenter>.Instance.BeginLoadMap.Add(onMapBeginLoad));
        TrustEventHandle(SingletonExt<EventCenter>.Instance.EndLoadMap.Add(onMapEndLoad));
        TrustEventHandle(SingletonExt<EventCenter>.Instance.EnterBattle.Add(onEnterBattle));
        TrustEventHandle(SingletonExt<EventCenter>.Instance.ExitBattle.Add(onExitBattle));
    }
    

    /// <summary>
    /// If the panel is already open, the match is checked at once; otherwise the base Open runs and
    /// OnShow does the check.
    /// </summary>
    public void Open(int requestId)
    {
        wantToOpenRequestId = requestId;
        if (eUIState == EUIState.Open)
        {
            tryOpen();
        }
        else
        {
            Open();
        }
    }

    /// <summary>
    /// Returns the wanted id, not curRequestId.
    /// </summary>
    public int GetCurRequestId()
    {
        return wantToOpenRequestId;
    }

    /// <summary>
    /// Example: after Open(5), a begin event for request 5 unhides the panel and returns true. A
    /// begin event for 7 returns false and leaves visibility unchanged.
    /// </summary>
    bool tryOpen()
    {
        if (wantToOpenRequestId != 0 && curRequestId == wantToOpenRequestId)
        {
            SetHide(false);
            return true;
        }

        return false;
    }

    void onRequestBegin(int requestId)
    {
        curRequestId = requestId;
        tryOpen();
    }

    /// <summary>
    /// Only the end of the wanted request clears it; ends of other ids are ignored. Clearing to 0
    /// stops later map-end or battle-exit events from showing the panel again.
    /// </summary>
    void onReqestEnd(int requestId, bool isReached)
    {
        if (wantToOpenRequestId == requestId)
        {
            wantToOpenRequestId = 0;
            SetHide(true);
        }
    }

    void onMapBeginLoad(int mapId)
    {
        SetHide(true);
    }

    void onMapEndLoad(int mapId)
    {
        tryOpen();
    }

    void onEnterBattle()
    {
        SetHide(true);
    }

    void onExitBattle()
    {
        tryOpen();
    }

    /// <summary>
    /// On show, the panel is hidden straight away unless the ids already match.
    /// </summary>
    protected override void OnShow()
    {
        if (!tryOpen())
        {
            SetHide(true);
        }
    }

    protected override void OnDestroy()
    {

    }
}
