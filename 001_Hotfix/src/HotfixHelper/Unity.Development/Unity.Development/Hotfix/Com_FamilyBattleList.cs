/*
 * Shows a family battle summary: the two family names with their camp head counts, and a looped
 * grid of player rows. OnInit subscribes to FamilyManager events and hooks the grid's cell
 * callback. A FamilyBattle event runs RefreshData, which reads FamilyManager.FamilyBattleInfo into
 * the four labels. Grid cells are wrapped in Com_TeamItem objects, cached by the cell GameObject's
 * hash code so that a recycled cell reuses one wrapper. Clicking a row opens PlayerInfoPanel for
 * that row's player. ClearGeneralObjects releases the cached wrappers, the template item and the
 * event subscription.
 */
using Hotfix;
using cfg;
using Elravex;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Core;


public class Com_FamilyBattleList : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_familybattlelist.prefab";


    public ReferenceCollector collector;
    
    public LoopGridScroll m_GRoll_Main;

    public Com_TeamItem m_Com_TeamItem;

    public TextMeshProUGUI m_Txt_BlueName;

    public TextMeshProUGUI m_Txt_BluePeopleNum;

    public TextMeshProUGUI m_Txt_RedName;

    public TextMeshProUGUI m_Txt_RedPeopleNum;


    #region PrivateData
    /// <summary>
    /// Player rows indexed by grid cell index. GRollCellValid and the click handler both read from
    /// this list.
    /// </summary>
    List<Proto_PlayerInfo> m_Infos;

    /// <summary>
    /// One wrapper per pooled cell object, keyed by that GameObject's hash code.
    /// </summary>
    Dictionary<int, Com_TeamItem> m_Items;

    /// <summary>
    /// Handle returned by OnEvent.Add. It is kept so OnClear can remove exactly this subscription.
    /// </summary>
    MEventHandle m_Mevent;

    Proto_SC_FamilyBattle m_battleInfo;
    #endregion
    #region Internal
    void OnInit()
    {
        m_Mevent = Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent);

        m_Items = new Dictionary<int, Com_TeamItem>();
        // The grid calls GRollCellValid with the row index and the cell object whenever a cell is
        // bound.
        m_GRoll_Main.OnCellValid = GRollCellValid;
    }

    void OnClear()
    {
        // Each cached wrapper is cleared before the dictionary is dropped.
        foreach (var item in m_Items)
        {
            item.Value.ClearGeneralObjects();
        }
        m_Items.Clear();
        m_Items = null;

        Manager<FamilyManager>.Instance.OnEvent.Remove(m_Mevent);
        m_Mevent = null;

        m_battleInfo = null;
    }
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;

        m_GRoll_Main = objs[0] as LoopGridScroll;
        m_Com_TeamItem = new Com_TeamItem();
        // Slot 1 is an ExportUI for the nested team item, which is wrapped in its own
        // Com_TeamItem.
        m_Com_TeamItem.InitGeneralObjects(objs[1] as ExportUI);
        m_Txt_BlueName = objs[2] as TextMeshProUGUI;
        m_Txt_BluePeopleNum = objs[3] as TextMeshProUGUI;
        m_Txt_RedName = objs[4] as TextMeshProUGUI;
        m_Txt_RedPeopleNum = objs[5] as TextMeshProUGUI;



        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_GRoll_Main = null;
        m_Com_TeamItem.ClearGeneralObjects();
        m_Com_TeamItem = null;
        m_Txt_BlueName = null;
        m_Txt_BluePeopleNum = null;
        m_Txt_RedName = null;
        m_Txt_RedPeopleNum = null;
    }

    #endregion

    public void RefreshData()
    {
        m_battleInfo = Manager<FamilyManager>.Instance.FamilyBattleInfo;

        // Only battle info whose Type is "战场信息" updates the labels; otherwise the previous text
        // stays. BattleFamily[0] is paired with ACampCount on the blue side and BattleFamily[1]
        // with BCampCount on the red side, so the list needs at least two entries.
        if(m_battleInfo != null && m_battleInfo.Type == "战场信息")
        {
            m_Txt_BlueName.text = m_battleInfo.BattleFamily[0].FamilyName;
            m_Txt_BluePeopleNum.text = m_battleInfo.ACampCount.ToString();
            m_Txt_RedName.text = m_battleInfo.BattleFamily[1].FamilyName;
            m_Txt_RedPeopleNum.text = m_battleInfo.BCampCount.ToString();
        }

        
    }


    #region API
    private void GRollCellValid(int rIndex, GameObject rObj)
    {
        int index = rIndex;

        // A pooled cell always has the same hash code, so the same wrapper is found again when the
        // cell is rebound to another row.
        int hash = rObj.GetHashCode();
        Com_TeamItem item;
        if (m_Items.ContainsKey(hash))
            item = m_Items[hash];
        else
        {
            item = new Com_TeamItem();
            item.InitGeneralObjects(rObj);
            m_Items.Add(hash, item);
        }

        item.SetFamilyBattleData(m_Infos[index]);

        // Removes the listener left by an earlier binding of this recycled cell, so a click opens
        // only the current row's player.
        item.Button.onClick.RemoveAllListeners();
        item.Button.onClick.AddListener(() =>
        {
            var data = new PlayerInfoData();
            // The lambda reads m_Infos[index] when the click happens, not when the cell was bound.
            data.info = m_Infos[index];
            data.ismid = true;

            UIManager.GetUIPanel<PlayerInfoPanel>().Open(data, "");
        });
    }
    #endregion

    private void OnEvent(FamilyEventType type, object _obj)
    {
        // Other family event types are ignored.
        if(type == FamilyEventType.FamilyBattle)
        {
            RefreshData();
        }
    }
}
