/*
 * Shows the monster tower floors: a left list of toggles built from MonsterTowerMonsterConfig
 * rows, and a right side with the selected floor's name, advice, rewards, boss figure and
 * remaining attempts. It also has a race-strategy popup and a confirmation dialog for buying
 * attempts. Open(info) stores the server tower state in m_Info and raises isOpen. OnShow wires the
 * listeners, builds the list with RefreshLeft and hands OnChangeUid to m_Com_Mulit. Requests go
 * out through BountyOfferedManager.TowerEctypeMsg tagged with a type string, and replies come back
 * through OnEvent. Two loop-grid scrolls reuse one wrapper per pooled cell, keyed by the cell
 * GameObject's hash code.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using Proto;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cfg;
using cfg.Activity;
using TMPro;
using cfg.Pet;

/// <summary>
/// Implements IUIGeneral, so prefab references are bound by InitGeneralObjects and released by
/// ClearGeneralObjects.
/// </summary>
public class TowerEctypePanel : UIPanel, IUIGeneral
{
    public string GetResPath() => RESPATH;

    public const string RESPATH = "assets/res/prefabs/ui/panels/towerectypepanel/towerectypepanel.prefab";

    /// <summary>
    /// Binds only when the object carries a ReferenceCollector; if it has none, every field keeps
    /// its previous value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Fields are read by fixed position in ReferenceMap, so the order here must match the prefab's
    /// collector order; for example, slot 23 must hold the enter button. An `as` cast gives null
    /// when a slot has the wrong type. Each Com_* field is a fresh wrapper initialized from its
    /// ExportUI slot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objectArray = collector.ReferenceMap;
        m_Btn_Background = objectArray[0] as Button;
        m_Btn_Close = objectArray[1] as CustomButton;
        m_Txt_Title = objectArray[2] as TextMeshProUGUI;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objectArray[3] as ExportUI);
        m_Obj_TabList = objectArray[4] as GameObject;
        m_Tog_Tab_1 = objectArray[5] as CustomToggle;
        m_Tog_Tab_2 = objectArray[6] as CustomToggle;
        m_Tog_Tab_3 = objectArray[7] as CustomToggle;
        m_Tog_Tab_4 = objectArray[8] as CustomToggle;
        m_Tog_Tab_5 = objectArray[9] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objectArray[10] as ExportUI);
        m_Obj_Default = objectArray[11] as GameObject;
        m_Com_RedPageToggle = new Com_RedPageToggle();
        m_Com_RedPageToggle.InitGeneralObjects(objectArray[12] as ExportUI);
        m_URollv_LeftScrollView = objectArray[13] as ScrollRect;
        m_Txt_DungeonName = objectArray[14] as TextMeshProUGUI;
        m_Txt_PlayerNum = objectArray[15] as TextMeshProUGUI;
        m_Txt_PlayerLevel = objectArray[16] as TextMeshProUGUI;
        m_GRoll_DungeonReward = objectArray[17] as LoopGridScroll;
        m_Com_RewardPetAndItem = new Com_PetAndItem();
        m_Com_RewardPetAndItem.InitGeneralObjects(objectArray[18] as ExportUI);
        m_Com_BossFigure = new Com_UICharacterDisplay();
        m_Com_BossFigure.InitGeneralObjects(objectArray[19] as ExportUI);
        m_Txt_BossName = objectArray[20] as TextMeshProUGUI;
        m_Txt_EnterNum = objectArray[21] as TextMeshProUGUI;
        m_Btn_RaceBuff = objectArray[22] as CustomButton;
        m_Btn_Enter = objectArray[23] as CustomButton;
        m_Btn_BuyNum = objectArray[24] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objectArray[25] as ExportUI);
        m_Obj_Strategy = objectArray[26] as GameObject;
        m_Btn_StrategyBg = objectArray[27] as Button;
        m_Com_Stronger1 = new Com_Race();
        m_Com_Stronger1.InitGeneralObjects(objectArray[28] as ExportUI);
        m_Com_Stronger2 = new Com_Race();
        m_Com_Stronger2.InitGeneralObjects(objectArray[29] as ExportUI);
        m_Com_Stronger3 = new Com_Race();
        m_Com_Stronger3.InitGeneralObjects(objectArray[30] as ExportUI);
        m_Com_Normal1 = new Com_Race();
        m_Com_Normal1.InitGeneralObjects(objectArray[31] as ExportUI);
        m_Com_Normal2 = new Com_Race();
        m_Com_Normal2.InitGeneralObjects(objectArray[32] as ExportUI);
        m_Com_Normal3 = new Com_Race();
        m_Com_Normal3.InitGeneralObjects(objectArray[33] as ExportUI);
        m_Com_Weaker1 = new Com_Race();
        m_Com_Weaker1.InitGeneralObjects(objectArray[34] as ExportUI);
        m_Com_Weaker2 = new Com_Race();
        m_Com_Weaker2.InitGeneralObjects(objectArray[35] as ExportUI);
        m_Com_Weaker3 = new Com_Race();
        m_Com_Weaker3.InitGeneralObjects(objectArray[36] as ExportUI);
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(objectArray[37] as ExportUI);
        m_GRoll_NotWeakPet = objectArray[38] as LoopGridScroll;
        m_Obj_BuyTimesConfirm = objectArray[39] as GameObject;
        m_Btn_BuyTimesBg = objectArray[40] as Button;
        m_Btn_BuyConfirmClose = objectArray[41] as CustomButton;
        m_Txt_CardNum = objectArray[42] as TextMeshProUGUI;
        m_Tog_Selected = objectArray[43] as Toggle;
        m_Btn_Cancel = objectArray[44] as CustomButton;
        m_Btn_Confirm = objectArray[45] as CustomButton;
    }

    /// <summary>
    /// Calls ClearGeneralObjects on each nested wrapper before dropping it, so this requires
    /// InitGeneralObjects to have run first.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Com_RedPageToggle.ClearGeneralObjects();
        m_Com_RedPageToggle = null;
        m_URollv_LeftScrollView = null;
        m_Txt_DungeonName = null;
        m_Txt_PlayerNum = null;
        m_Txt_PlayerLevel = null;
        m_GRoll_DungeonReward = null;
        m_Com_RewardPetAndItem.ClearGeneralObjects();
        m_Com_RewardPetAndItem = null;
        m_Com_BossFigure.ClearGeneralObjects();
        m_Com_BossFigure = null;
        m_Txt_BossName = null;
        m_Txt_EnterNum = null;
        m_Btn_RaceBuff = null;
        m_Btn_Enter = null;
        m_Btn_BuyNum = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
        m_Obj_Strategy = null;
        m_Btn_StrategyBg = null;
        m_Com_Stronger1.ClearGeneralObjects();
        m_Com_Stronger1 = null;
        m_Com_Stronger2.ClearGeneralObjects();
        m_Com_Stronger2 = null;
        m_Com_Stronger3.ClearGeneralObjects();
        m_Com_Stronger3 = null;
        m_Com_Normal1.ClearGeneralObjects();
        m_Com_Normal1 = null;
        m_Com_Normal2.ClearGeneralObjects();
        m_Com_Normal2 = null;
        m_Com_Normal3.ClearGeneralObjects();
        m_Com_Normal3 = null;
        m_Com_Weaker1.ClearGeneralObjects();
        m_Com_Weaker1 = null;
        m_Com_Weaker2.ClearGeneralObjects();
        m_Com_Weaker2 = null;
        m_Com_Weaker3.ClearGeneralObjects();
        m_Com_Weaker3 = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_GRoll_NotWeakPet = null;
        m_Obj_BuyTimesConfirm = null;
        m_Btn_BuyTimesBg = null;
        m_Btn_BuyConfirmClose = null;
        m_Txt_CardNum = null;
        m_Tog_Selected = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;
    }

    public ReferenceCollector collector;
    public Button m_Btn_Background;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public Com_TipBtn m_Com_TipBtn;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public Com_RedPageToggle m_Com_RedPageToggle;
    public ScrollRect m_URollv_LeftScrollView;
    public TextMeshProUGUI m_Txt_DungeonName;
    public TextMeshProUGUI m_Txt_PlayerNum;
    public TextMeshProUGUI m_Txt_PlayerLevel;
    public LoopGridScroll m_GRoll_DungeonReward;
    public Com_PetAndItem m_Com_RewardPetAndItem;
    public Com_UICharacterDisplay m_Com_BossFigure;
    public TextMeshProUGUI m_Txt_BossName;
    public TextMeshProUGUI m_Txt_EnterNum;
    public CustomButton m_Btn_RaceBuff;
    public CustomButton m_Btn_Enter;
    public CustomButton m_Btn_BuyNum;
    public Com_Currency m_Currency;
    public GameObject m_Obj_Strategy;
    public Button m_Btn_StrategyBg;
    public Com_Race m_Com_Stronger1;
    public Com_Race m_Com_Stronger2;
    public Com_Race m_Com_Stronger3;
    public Com_Race m_Com_Normal1;
    public Com_Race m_Com_Normal2;
    public Com_Race m_Com_Normal3;
    public Com_Race m_Com_Weaker1;
    public Com_Race m_Com_Weaker2;
    public Com_Race m_Com_Weaker3;
    public Com_PetHead m_Com_PetHead;
    public LoopGridScroll m_GRoll_NotWeakPet;
    public GameObject m_Obj_BuyTimesConfirm;
    public Button m_Btn_BuyTimesBg;
    public CustomButton m_Btn_BuyConfirmClose;
    public TextMeshProUGUI m_Txt_CardNum;
    public Toggle m_Tog_Selected;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;

    /// <summary>
    /// Floor toggle wrappers; index i corresponds to m_FloorConfig[i]. They are reused across
    /// RefreshLeft calls rather than recreated.
    /// </summary>
    private List<Com_RedPageToggle> m_leftPage;
    private List<MonsterTowerMonsterConfig> m_FloorConfig;
    /// <summary>
    /// -1 means no floor is chosen. RefreshRightInfo sets it to the config Id, and the
    /// start-challenge and reward requests send it.
    /// </summary>
    private int selectedFloor = -1;
    /// <summary>
    /// Server tower state. Layer is compared with config Ids to lock floors, Times is the remaining
    /// attempts, and Cycle is the key into the attribute cycle config.
    /// </summary>
    private Proto_SC_MonsterTower m_Info;
    /// <summary>
    /// Keyed by the hash code of the pooled cell GameObject, so each recycled cell gets its wrapper
    /// once and then only has its data reset.
    /// </summary>
    private Dictionary<int, Com_PetAndItem> m_rewardDic;
    private Dictionary<int, Com_PetHead> m_PetHeadDic;
    private List<TowerEctypeAwardsData> rewardListData;
    private string m_Uid;
    /// <summary>
    /// Boss model display; it is created in OnShow and destroyed in OnDestroy.
    /// </summary>
    private UICharacterDisplay mBossFigureAnimEnity;
    /// <summary>
    /// Three-slot groups filled by position in OnClickRaceBuff; the slot order comes from the
    /// arrays built in OnShow.
    /// </summary>
    private Com_Race[] stronger;
    private Com_Race[] weaker;
    private Com_Race[] normal;
    /// <summary>
    /// Backing list for m_GRoll_NotWeakPet; the grid's cell count is taken from its Count.
    /// </summary>
    private List<int> notWeakPet;

    /// <summary>
    /// Sits on the middle UI layer and uses the ALL repel group.
    /// </summary>
    public TowerEctypePanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// True from Open(info) until the end of OnShow. While it is set, OnChangeUid skips its
    /// player-data request.
    /// </summary>
    bool isOpen = false;
    /// <summary>
    /// Must be called with the tower info before showing, because OnShow and RefreshLeft read
    /// m_Info.Layer.
    /// </summary>
    public void Open(Proto_SC_MonsterTower info)
    {
        m_Info = info;
        isOpen = true;
        Open();
    }

    protected override void OnShow()
    {
        // Title text comes from the tower base config, not from the prefab.
        string clause = Manager<ConfigManager>.Instance.GetTbMonsterTowerBaseConfig().EctypeName;
        m_Txt_Title.text = clause;
        mBossFigureAnimEnity = UICharacterDisplay.Create(m_Com_BossFigure, true);

        m_Btn_Background.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);

        m_FloorConfig = Manager<ConfigManager>.Instance.GetTbMonsterTowerMonsterConfig().DataList;
        // Subscribes OnEvent to the manager's event so that server replies reach this panel.
        TrustEventHandle(Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnEvent));
        m_leftPage = new List<Com_RedPageToggle>();
        m_rewardDic = new Dictionary<int, Com_PetAndItem>();
        m_PetHeadDic = new Dictionary<int, Com_PetHead>();
        // Groups the fixed strategy slots so they can be filled by index.
        stronger = new Com_Race[] { m_Com_Stronger1, m_Com_Stronger2, m_Com_Stronger3 };
        weaker = new Com_Race[] { m_Com_Weaker1, m_Com_Weaker2, m_Com_Weaker3 };
        normal = new Com_Race[] { m_Com_Normal1, m_Com_Normal2, m_Com_Normal3 };
        // The scrolls call these callbacks per visible cell with the data index and the cell
        // object.
        m_GRoll_DungeonReward.OnCellValid = OnItemByIndex;
        m_GRoll_NotWeakPet.OnCellValid = OnPetCellValid;
        m_Btn_Enter.onClick.AddListener(OnClickEnterCallback);
        m_Btn_BuyNum.onClick.AddListener(OnClickBuyNumCallback);
        m_Btn_RaceBuff.onClick.AddListener(OnClickRaceBuff);
        m_Btn_StrategyBg.onClick.AddListener(() => { m_Obj_Strategy.SetActive(false); });
        m_Btn_Cancel.onClick.AddListener(() => { m_Obj_BuyTimesConfirm.SetActive(false); });
        m_Btn_BuyConfirmClose.onClick.AddListener(() => { m_Obj_BuyTimesConfirm.SetActive(false); });
        m_Btn_Confirm.onClick.AddListener(OnBuyTimesConfirm);
        // The toggle stores the "don't ask again" choice on the manager. OnClickBuyNumCallback
        // reads it to skip the dialog.
        m_Tog_Selected.onValueChanged.AddListener((bool ison) => { Manager<BountyOfferedManager>.Instance.DontShowEctypeConfirm = ison; });
        // Needs m_leftPage and m_FloorConfig set just above. It selects the first floor, which can
        // fill the right side.
        RefreshLeft();
        m_Com_Mulit.Init(OnChangeUid, m_Uid, true);
        isOpen = false;
    }

    /// <summary>
    /// Unhooks the scroll callbacks before the wrappers are cleared, so that no cell callback
    /// touches released wrappers.
    /// </summary>
    protected override void OnDestroy()
    {
        m_GRoll_NotWeakPet.OnCellValid = null;
        m_GRoll_DungeonReward.OnCellValid = null;
        mBossFigureAnimEnity.Destroy();
        mBossFigureAnimEnity = null;

        foreach (var item in m_leftPage)
        {
            item.ClearGeneralObjects();
        }
        m_leftPage.Clear();
        m_leftPage = null;
        foreach (var item in m_rewardDic.Values)
        {
            item.ClearGeneralObjects();
        }
        m_rewardDic.Clear();
        m_rewardDic = null;
        foreach (var item in m_PetHeadDic.Values)
        {
            item.ClearGeneralObjects();
        }
        m_PetHeadDic.Clear();
        m_PetHeadDic = null;
        m_FloorConfig = null;
        selectedFloor = -1;
        notWeakPet = null;
        rewardListData.Clear();
        rewardListData = null;
    }

    /// <summary>
    /// Records the selected uid, points the currency display at it and, outside the opening window,
    /// asks the server for that player's data; the reply updates Times in OnEvent.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        if (!isOpen)
            Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(uid, "玩家数据");
    }

    /// <summary>
    /// First hides and unlocks every existing row. It then reuses or creates one row per config
    /// entry and locks rows whose Id is above m_Info.Layer. For example, with Layer 3 and Ids 1 to
    /// 5, rows 4 and 5 are locked. Rows beyond the config count stay hidden.
    /// </summary>
    private void RefreshLeft()
    {
        if (m_leftPage.Count > 0)
        {
            foreach (var item in m_leftPage)
            {
                item.collector.gameObject.SetActive(false);
                item.SetLock(false);
            }
        }

        if (m_FloorConfig != null)
        {
            for (int i = 0; i < m_FloorConfig.Count; i++)
            {
                var data = m_FloorConfig[i];
                Com_RedPageToggle item;
                if (m_leftPage.Count > i)
                {
                    item = m_leftPage[i];
                }
                else
                {
                    item = new Com_RedPageToggle();
                    // Clones the template toggle into the scroll content; the template itself
                    // stays as it is.
                    GameObject newObj = GameObject.Instantiate(m_Com_RedPageToggle.collector.gameObject, m_URollv_LeftScrollView.content);
                    item.InitGeneralObjects(newObj);
                    m_leftPage.Add(item);
                    // The listener is added only when the wrapper is created. It therefore keeps
                    // the config row captured at that time, and reused wrappers are not rebound.
                    item.Toggle.onValueChanged.AddListener((bool ison) =>
                    {
                        if (ison)
                            RefreshRightInfo(data);
                    });
                }
                if (data.Id > m_Info.Layer)
                {
                    item.SetLock(true);
                }
                item.SetName(data.BtnName);
                item.collector.gameObject.SetActive(true);
            }
            // Selecting the first row fires its listener and refreshes the right side. Unity
            // raises onValueChanged only when isOn actually changes, so an already-on toggle does
            // not refresh. This line also requires at least one config row.
            m_leftPage[0].Toggle.isOn = true;
        }
    }

    /// <summary>
    /// Fills the right side for one floor and records it as selectedFloor. The reward list, the
    /// boss, the attempt count and the button states are all derived from rInfo and m_Info.
    /// </summary>
    private void RefreshRightInfo(MonsterTowerMonsterConfig rInfo)
    {
        selectedFloor = rInfo.Id;
        m_Txt_DungeonName.text = rInfo.FloorName;
        m_Txt_PlayerNum.text = rInfo.AdviceMenber;
        // For example, AdviceLevel 30 is shown as "Lv.30".
        m_Txt_PlayerLevel.text = string.Format("Lv.{0}", rInfo.AdviceLevel);
        //奖励
        RefreshReward();
        //挑战的boss信息 
        var b = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(rInfo.BossId);
        mBossFigureAnimEnity.SetCharacter((uint)b.ETIMGNUMBER, 0u, 0u);
        m_Txt_BossName.text = b.ETNAME;

        m_Txt_EnterNum.text = string.Format("今日剩余挑战：{0}次", m_Info.Times);
        // Enter is shown only while Times > 0, and the buy button only when Times <= 0, so exactly
        // one of the two is visible.
        m_Btn_Enter.gameObject.SetActive(m_Info.Times > 0);
        // A floor above the unlocked Layer keeps Enter visible but grays it out.
        if (m_Info.Layer < rInfo.Id)
        {
            m_Btn_Enter.SetGray();
        }
        else
        {
            m_Btn_Enter.SetNormal();
        }
        m_Btn_BuyNum.gameObject.SetActive(m_Info.Times <= 0);
    }

    private void RefreshReward()
    {
        // Gets the reward entries for the selected floor and sizes the grid to their count. The
        // grid then calls OnItemByIndex for each visible cell.
        rewardListData = Manager<BountyOfferedManager>.Instance.GetTowerCrystalAwardData(selectedFloor);
        m_GRoll_DungeonReward.Load(rewardListData.Count);
    }

    /// <summary>
    /// Reuses or creates the wrapper for this cell, then applies the drop tag and the award of
    /// entry rIndex.
    /// </summary>
    private void OnItemByIndex(int rIndex, GameObject rObj)
    {
        TowerEctypeAwardsData info = rewardListData[rIndex];
        int id = rObj.GetHashCode();
        Com_PetAndItem item;
        if (m_rewardDic.ContainsKey(id))
        {
            item = m_rewardDic[id];
        }
        else
        {
            item = new Com_PetAndItem();
            item.InitGeneralObjects(rObj);
            m_rewardDic.Add(id, item);
        }
        item.SetDropTag(info.tagType);
        item.SetData(info.award);
    }

	/// <summary>
	/// Only TowerEctype events are handled. A "玩家数据" reply refreshes Times and the Enter/buy
	/// visibility in the same way as RefreshRightInfo, and a "副本信息" reply closes the panel.
	/// </summary>
	private void OnEvent(OtherFunctionType type, object obj)
	{
		if (type == OtherFunctionType.TowerEctype)
		{
            Proto_SC_MonsterTower monsterTower = obj as Proto_SC_MonsterTower;
            if (monsterTower.Type == "玩家数据")
            {
                m_Info.Times = monsterTower.Times;
                m_Txt_EnterNum.text = string.Format("当日挑战剩余次数：{0}次", m_Info.Times);
                m_Btn_Enter.gameObject.SetActive(m_Info.Times > 0);
                m_Btn_BuyNum.gameObject.SetActive(m_Info.Times <= 0);
            }
            else if (monsterTower.Type == "副本信息")
            {
                Close();
            }
		}
	}

    /// <summary>
    /// With attempts left, the team slot at index 0 must exist and be in use, and its player uid
    /// must equal the uid chosen in m_Com_Mulit. Otherwise a tip is shown and nothing is sent. When
    /// Times &lt;= 0 these checks are skipped, and the start request with selectedFloor is sent
    /// directly.
    /// </summary>
    private void OnClickEnterCallback()
    {
        if (m_Info.Times > 0)
        {
            if (PlayerDataHolder.teamData == null || PlayerDataHolder.teamData[0] == null || PlayerDataHolder.teamData[0].UseFlag == 0)
            {
                Manager<NotifyManager>.Instance.Tip("需要组队才能进入");
                return;
            }
            else if (PlayerDataHolder.teamData[0].Player.Uid != m_Uid)
            {
                Manager<NotifyManager>.Instance.Tip("队长才可以确认进入");
                return;
            }
        }
        Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(m_Uid, "开启挑战", selectedFloor);
    }

    /// <summary>
    /// If the player chose to skip confirmation, the activation request is sent at once. Otherwise
    /// the dialog opens showing the card-day cost.
    /// </summary>
    private void OnClickBuyNumCallback()
    {
        if (Manager<BountyOfferedManager>.Instance.DontShowEctypeConfirm)
        {
            Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(m_Uid, "激活次数");
        }
        else
        {
            var cost = Manager<ConfigManager>.Instance.GetTbMonsterTowerBaseConfig().VipCardCost;
            // The cost is wrapped in a TextMeshPro color rich-text tag.
            m_Txt_CardNum.text = string.Format("您是否消耗<color=#F6DC64>{0}</color>天月卡时间增加挑战次数？", cost);
            m_Obj_BuyTimesConfirm.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the strategy popup from the attribute cycle entry for m_Info.Cycle. The Add keys fill
    /// the stronger slots and the Dec keys fill the weaker slots, in enumeration order and capped
    /// at three each. The normal slots take ids from 1 to petBookData.Count that appear in neither
    /// map, again capped at three. For example, with Add {1,4}, Dec {2} and six book entries,
    /// normal gets 3, 5 and 6. Slots beyond the available ids keep their previous data.
    /// </summary>
    private void OnClickRaceBuff()
    {
        var data = Manager<ConfigManager>.Instance.GetTbMonsterTowerAttrCycleConfig().GetOrDefault(m_Info.Cycle);
        if (data != null)
        {
            int a = 0;
            foreach (var item in data.Add.Keys)
            {
                stronger[a].SetData(item);
                a++;
                if (a >= stronger.Length) break;
            }
            a = 0;
            foreach (var item in data.Dec.Keys)
            {
                weaker[a].SetData(item);
                a++;
                if (a >= weaker.Length) break;
            }
            a = 0;
            for (int i = 1; i <= Manager<PetManager>.Instance.petBookData.Count; i++)
            {
                if (!data.Add.ContainsKey(i) && !data.Dec.ContainsKey(i))
                {
                    normal[a].SetData(i);
                    a++;
                    if (a >= normal.Length) break;
                }
            }
            // Excluded pet ids become the grid's backing list.
            notWeakPet = data.Except;
        }
        // With no cycle entry and no earlier list, the grid loads zero cells instead of reading a
        // null list.
        if (notWeakPet == null)
            notWeakPet = new List<int>();
        m_GRoll_NotWeakPet.Load(notWeakPet.Count);
        m_Obj_Strategy.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reuses or creates the head wrapper for the cell and shows the enemy config for the pet id.
    /// Listeners are removed before one is added, so a recycled cell does not stack handlers. A
    /// click opens the pet template and passes Close as its callback.
    /// </summary>
    private void OnPetCellValid(int index, GameObject obj)
    {
        var petId = notWeakPet[index];
        int id = obj.GetHashCode();
        Com_PetHead item;
        if (m_PetHeadDic.ContainsKey(id))
        {
            item = m_PetHeadDic[id];
        }
        else
        {
            item = new Com_PetHead();
            item.InitGeneralObjects(obj);
            m_PetHeadDic.Add(id, item);
        }
        EnemyCommBaseConfig enemyCommBaseConfig = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(petId);
        item.SetData(enemyCommBaseConfig, false);
        item.Button.onClick.RemoveAllListeners();
        item.Button.onClick.AddListener(() =>
        {
            Manager<PetManager>.Instance.ShowPetTemplate(petId, Close);
        });
    }

    /// <summary>
    /// Sends the activation request and hides the dialog. The new Times value arrives later through
    /// OnEvent.
    /// </summary>
    private void OnBuyTimesConfirm()
    {
        Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(m_Uid, "激活次数");
        m_Obj_BuyTimesConfirm.SetActive(false);
    }
}
