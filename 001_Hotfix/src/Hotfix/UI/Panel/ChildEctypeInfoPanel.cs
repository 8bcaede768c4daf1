/*
 * Shows the tower dungeon's current floor and a scrolling list of that floor's rewards. OnShow
 * subscribes to BountyOfferedManager events and fills the list through RefreshFloor, and a
 * matching tower message refreshes it again. The LoopGridScroll calls OnCellValid for each cell it
 * shows. One Com_PetAndItem wrapper is built per cell object and cached, so recycled cells reuse
 * it. OnDestroy removes the subscription and releases the wrappers.
 */
using System.Collections.Generic;
using cfg;
using cfg.Activity;
using Hotfix.Core;
using TMPro;
using UnityEngine;

public class ChildEctypeInfoPanel : UIChild, IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/panels/towerectypepanel/childectypeinfopanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_NowFloor;
    public Com_TipBtn m_Com_TipBtn;
    public CustomButton m_Btn_ShowAward;
    public Com_PetAndItem m_Com_PetAndItem;
    public LoopGridScroll m_GRoll_Main;
    public CustomButton m_Btn_Quit;

    /// <summary>
    /// Holds the current floor's rewards. OnCellValid indexes this list by cell index, so it must
    /// be refreshed before Load.
    /// </summary>
    List<TowerEctypeAwardsData> rewardListData;
    /// <summary>
    /// Keyed by the cell GameObject's hash code, with one wrapper per recycled cell.
    /// </summary>
    Dictionary<int, Com_PetAndItem> m_ShowAwardsDic; //物品+宠物

    /// <summary>
    /// Kept so OnDestroy can remove exactly the handler added in OnShow.
    /// </summary>
    private MEventHandle m_Handle;

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    /// <summary>
    /// Slots 1 and 3 are ExportUI objects wrapped in their own component classes, and the slot
    /// order must match the prefab.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_NowFloor = objs[0] as TextMeshProUGUI;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[1] as ExportUI);
        m_Btn_ShowAward = objs[2] as CustomButton;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[3] as ExportUI);
        m_GRoll_Main = objs[4] as LoopGridScroll;
        m_Btn_Quit = objs[5] as CustomButton;
    }

    public void ClearGeneralObjects() {
        collector = null;
        m_Txt_NowFloor = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Btn_ShowAward = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_GRoll_Main = null;
        m_Btn_Quit = null;
    }

    protected override void OnShow() {
        m_Handle = Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnEvent);
        m_ShowAwardsDic = new Dictionary<int, Com_PetAndItem>();
        m_Btn_Quit.onClick.AddListener(OnClickQuit);
        m_Btn_ShowAward.onClick.AddListener(OnShowAwards);
        m_GRoll_Main.OnCellValid = OnCellValid;
        RefreshFloor();
    }

    /// <summary>
    /// Removes the handler stored in OnShow, detaches the grid callback and clears every wrapper
    /// that OnCellValid built.
    /// </summary>
    protected override void OnDestroy() {
        Manager<BountyOfferedManager>.Instance.OnEvent.Remove(m_Handle);

        m_GRoll_Main.OnCellValid = null;
        rewardListData.Clear();
        rewardListData = null;
        foreach (var data in m_ShowAwardsDic.Values)
            data.ClearGeneralObjects();

        m_ShowAwardsDic.Clear();
        m_ShowAwardsDic = null;
    }

    /// <summary>
    /// If the floor has no config entry, the floor text keeps its previous value. A TowerMoneyType
    /// of 1 selects the gold rewards and any other value selects the crystal rewards. Load then
    /// sizes the grid to that list's count.
    /// </summary>
    void RefreshFloor() {
        int floor = Manager<BountyOfferedManager>.Instance.TowerNowFloor;
        MonsterTowerMonsterConfig cfgMonsterTowerMonster =
            Manager<ConfigManager>.Instance.GetTbMonsterTowerMonsterConfig().GetOrDefault(floor);
        if (cfgMonsterTowerMonster != null) {
            m_Txt_NowFloor.text = cfgMonsterTowerMonster.BtnName;
        }

        if (Manager<BountyOfferedManager>.Instance.TowerMoneyType == 1) {
            rewardListData = Manager<BountyOfferedManager>.Instance.GetTowerGoldAwardData(floor);
        }
        else {
            rewardListData = Manager<BountyOfferedManager>.Instance.GetTowerCrystalAwardData(floor);
        }

        m_GRoll_Main.Load(rewardListData.Count);
    }

    /// <summary>
    /// Reuses the cached wrapper for this cell object, or builds and caches one the first time the
    /// object appears. It then shows the reward and drop tag for the given index.
    /// </summary>
    void OnCellValid(int index, GameObject obj) {
        int hashCode = obj.GetHashCode();
        TowerEctypeAwardsData data = rewardListData[index];
        Com_PetAndItem bar;
        if (m_ShowAwardsDic.ContainsKey(hashCode)) {
            bar = m_ShowAwardsDic[hashCode];
        }
        else {
            bar = new Com_PetAndItem();
            bar.InitGeneralObjects(obj);
            m_ShowAwardsDic.Add(hashCode, bar);
        }

        bar.SetData(data.award);
        bar.SetDropTag(data.tagType);
    }

    /// <summary>
    /// Sends a fixed command string for the main player; the panel itself does not close here.
    /// </summary>
    void OnClickQuit() {
        Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(PlayerDataHolder.MainPlayerUid, "退出领奖");
    }


    /// <summary>
    /// Ignores all events except tower-dungeon ones, and among those refreshes only for one
    /// specific message type string.
    /// </summary>
    private void OnEvent(OtherFunctionType type, object obj) {
        if (type != OtherFunctionType.TowerEctype) return;

        Proto_SC_MonsterTower msg = obj as Proto_SC_MonsterTower;
        if (msg.Type == "副本信息") {
            RefreshFloor();
        }
    }

    void OnShowAwards() {
        UIManager.GetUIPanel<TowerEctypeViewAwardsPanel>().Open();
    }
}
