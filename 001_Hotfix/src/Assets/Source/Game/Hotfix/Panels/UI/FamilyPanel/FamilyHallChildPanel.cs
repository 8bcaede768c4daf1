/*
 * Shows the current family's hall tab: its name, president, number, member count, recruiting
 * state, badge, manifesto, daily upkeep, funds and news log, plus a subpanel for choosing a new
 * badge. Open stores the uid and the server snapshot in fields and then hands over to base.Open.
 * OnShow wires the listeners, creates the cell caches, loads the badge grid and calls RefreshUI,
 * which fills every label from the snapshot. RefreshUI(uid, info) swaps in a newer snapshot and
 * redraws. Both scroll grids recycle cell objects, and edits are sent through
 * FamilyManager.SendFamily.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using System;
using System.Collections.Generic;
using DG.Tweening;
using Hotfix;
using Proto;
using System.Linq;
using Random = UnityEngine.Random;
using cfg.Family;

public class FamilyHallChildPanel : UIChild, IUIGeneral
{
    #region IUIGeneral

    /// <summary>
    /// Prefab path that GetResPath returns for loading this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familyhallchildpanel.prefab";

    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_FamilyName;
    public TextMeshProUGUI m_Txt_Manifesto;

    public TMP_InputField m_ITxt_Manifesto;

    public TextMeshProUGUI m_Txt_President;
    public TextMeshProUGUI m_Txt_Number;

    public TextMeshProUGUI m_Txt_Member;
    public TextMeshProUGUI m_Txt_State;

    public Image m_Img_MaintenanceMoneyIcon;
    public TextMeshProUGUI m_Txt_MaintenanceMoney;

    public Image m_Img_GuildFundsMoneyIcon;
    public TextMeshProUGUI m_Txt_GuildFundsMoney;

    public CustomButton m_Btn_Detial;

    public LoopGridScroll m_GRoll_ScrollView;
    public Com_FamilyNewsTemplate m_Com_FamilyNewsTemplate;

    public Com_Empty m_Com_Empty;

    public CustomButton m_Btn_GoFamily;

    public CustomButton m_Btn_ChangeFamily;

    public Com_TipBtn m_Com_TipBtn;

    public GameObject m_Obj_ChangeFamily;

    public CustomButton m_Btn_ChangeClose;

    public TextMeshProUGUI m_Txt_ChangeName;

    public TextMeshProUGUI m_Txt_ChangeManifesto;

    public LoopGridScroll m_GRoll_ChangeBadgeScrollView;

    public Com_FamilyBadgeTemplate m_Com_FamilyBadgeTemplate;

    public CustomButton m_Btn_SumbitChange;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tmpCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (null != tmpCollector)
        {
            InitGeneralObjects(tmpCollector);
        }
    }

    /// <summary>
    /// Binds fields by fixed position in ReferenceMap, so the prefab's entries must stay in the
    /// order 0 to 24; a type mismatch gives null through "as" instead of throwing. Template entries
    /// get new wrapper objects initialised from their ExportUI entries.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var tmpObjs = collector.ReferenceMap;

        m_Txt_FamilyName = tmpObjs[0] as TextMeshProUGUI;
        m_Txt_Manifesto = tmpObjs[1] as TextMeshProUGUI;
        m_ITxt_Manifesto = tmpObjs[2] as TMP_InputField;

        m_Txt_President = tmpObjs[3] as TextMeshProUGUI;
        m_Txt_Number = tmpObjs[4] as TextMeshProUGUI;

        m_Txt_Member = tmpObjs[5] as TextMeshProUGUI;
        m_Txt_State = tmpObjs[6] as TextMeshProUGUI;

        m_Img_MaintenanceMoneyIcon = tmpObjs[7] as Image;
        m_Txt_MaintenanceMoney = tmpObjs[8] as TextMeshProUGUI;

        m_Img_GuildFundsMoneyIcon = tmpObjs[9] as Image;
        m_Txt_GuildFundsMoney = tmpObjs[10] as TextMeshProUGUI;

        m_Btn_Detial = tmpObjs[11] as CustomButton;

        m_GRoll_ScrollView = tmpObjs[12] as LoopGridScroll;
        m_Com_FamilyNewsTemplate = new Com_FamilyNewsTemplate();
        m_Com_FamilyNewsTemplate.InitGeneralObjects(tmpObjs[13] as ExportUI);

        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(tmpObjs[14] as ExportUI);

        m_Btn_GoFamily = tmpObjs[15] as CustomButton;

        m_Btn_ChangeFamily = tmpObjs[16] as CustomButton;

        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(tmpObjs[17] as ExportUI);

        m_Obj_ChangeFamily = tmpObjs[18] as GameObject;

        m_Btn_ChangeClose = tmpObjs[19] as CustomButton;

        m_Txt_ChangeName = tmpObjs[20] as TextMeshProUGUI;

        m_Txt_ChangeManifesto = tmpObjs[21] as TextMeshProUGUI;

        m_GRoll_ChangeBadgeScrollView = tmpObjs[22] as LoopGridScroll;

        m_Com_FamilyBadgeTemplate = new Com_FamilyBadgeTemplate();
        m_Com_FamilyBadgeTemplate.InitGeneralObjects(tmpObjs[23] as ExportUI);

        m_Btn_SumbitChange = tmpObjs[24] as CustomButton;
    }

    /// <summary>
    /// Clears each nested wrapper before dropping it, so this assumes InitGeneralObjects has run;
    /// otherwise those calls hit null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;

        m_Txt_FamilyName = null;
        m_Txt_Manifesto = null;
        m_ITxt_Manifesto = null;

        m_Txt_President = null;
        m_Txt_Number = null;

        m_Txt_Member = null;
        m_Txt_State = null;

        m_Img_MaintenanceMoneyIcon = null;
        m_Txt_MaintenanceMoney = null;

        m_Img_GuildFundsMoneyIcon = null;
        m_Txt_GuildFundsMoney = null;

        m_Btn_Detial = null;

        m_GRoll_ScrollView = null;
        m_Com_FamilyNewsTemplate.ClearGeneralObjects();
        m_Com_FamilyNewsTemplate = null;

        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;

        m_Btn_GoFamily = null;   

        m_Btn_ChangeFamily = null;

        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;

        m_Obj_ChangeFamily = null;

        m_Btn_ChangeClose = null;

        m_Txt_ChangeName = null;

        m_Txt_ChangeManifesto = null;

        m_GRoll_ChangeBadgeScrollView = null;

        m_Com_FamilyBadgeTemplate.ClearGeneralObjects();
        m_Com_FamilyBadgeTemplate = null;

        m_Btn_SumbitChange = null;
    }

    #endregion

    private string m_Uid;
    /// <summary>
    /// Server snapshot that every display method reads from; it is replaced as a whole by
    /// RefreshUI(uid, info).
    /// </summary>
    private Proto_SC_Family m_Info;

    /// <summary>
    /// Keyed by GameObject instance ID because the grids reuse cell objects: each object gets
    /// exactly one wrapper, created on first bind and rebound afterwards.
    /// </summary>
    private Dictionary<int, Com_FamilyNewsTemplate> m_ItemDic;
    private Dictionary<int, Com_FamilyBadgeTemplate> m_ItemChangeBadgeDic;

    private int m_firstId;
    /// <summary>
    /// Position in canUseFamilyImg of the chosen badge; it starts at 0, so the first badge is
    /// highlighted until the player picks another.
    /// </summary>
    private int m_badgeIndex;

    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_Family info)
    {
        m_Uid = uid;
        m_Info = info;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        // The callbacks are assigned before either Load call so that cells bound by the load are
        // filled.
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;

        m_ITxt_Manifesto.onEndEdit.AddListener(OnEndEditManifestoCallback);

        m_Btn_GoFamily.onClick.AddListener(OnClickGoFamilyCallback);
        m_Btn_ChangeFamily.onClick.AddListener(OnClickChangeFamilyCallback);
        m_Btn_ChangeClose.onClick.AddListener(OnClickChangeCloseCallback);
        m_Btn_SumbitChange.onClick.AddListener(OnClickCreateCallback);

        m_ItemDic = new Dictionary<int, Com_FamilyNewsTemplate>();
        m_ItemChangeBadgeDic = new Dictionary<int, Com_FamilyBadgeTemplate>();
        m_GRoll_ChangeBadgeScrollView.OnCellValid = OnCellChangeBadgeValidCallback;

        // The badge grid is loaded only here, with one cell per usable badge; RefreshUI does not
        // reload it.
        m_GRoll_ChangeBadgeScrollView.Load(PlayerDataHolder.playerData.canUseFamilyImg.Count, 0);

        RefreshUI();
    }

    /// <summary>
    /// Lets each cached wrapper release its references before the caches themselves are dropped.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Info = null;

        foreach (var tmpItem in m_ItemDic)
        {
            tmpItem.Value.ClearGeneralObjects();
        }

        m_ItemDic.Clear();
        m_ItemDic = null;

        foreach (var tmpItem in m_ItemChangeBadgeDic)
        {
            tmpItem.Value.ClearGeneralObjects();
        }

        m_ItemChangeBadgeDic.Clear();
        m_ItemChangeBadgeDic = null;
    }

    public void RefreshUI(string uid, Proto_SC_Family info)
    {
        m_Uid = uid;
        m_Info = info;
        RefreshUI();
    }

    private void RefreshUI()
    {
        m_Txt_FamilyName.text = m_Info.SelfInfo.FamilyName;
        m_Txt_President.text = m_Info.SelfInfo.PresidentName;
        m_Txt_Number.text = m_Info.SelfInfo.Id.ToString();

        m_Txt_Member.text = string.Format("{0}/{1}", m_Info.SelfInfo.Num, m_Info.SelfInfo.Maxnum);
        // Status 1 selects the first label; any other value selects the second.
        m_Txt_State.text = m_Info.SelfInfo.Status == 1 ? "招募中" : "未招募";

        // The change button's own image shows the family's current badge.
        m_Btn_ChangeFamily.GetComponent<Image>().LoadSpriteFromProject(GetBadgePath(m_Info.SelfInfo.Badge), null, false, true);

        // familyJob 3 or higher makes the badge button clickable; only 4 swaps the read-only
        // manifesto for the editable input, prefilled with the current memo.
        if (PlayerDataHolder.playerData.familyJob >= 3)
        {
            m_Btn_ChangeFamily.enabled = true;
        }
        else
        {
            m_Btn_ChangeFamily.enabled = false;
        }

        if (PlayerDataHolder.playerData.familyJob == 4)
        {
            m_Txt_Manifesto.gameObject.SetActive(false);
            m_ITxt_Manifesto.gameObject.SetActive(true);
            m_ITxt_Manifesto.text = m_Info.SelfInfo.Memo;
        }
        else
        {
            m_Txt_Manifesto.text = m_Info.SelfInfo.Memo;
            m_Txt_Manifesto.gameObject.SetActive(true);
            m_ITxt_Manifesto.gameObject.SetActive(false);
        }

        SetMaintenanceMoney();
        SetGuildFunds();
        RefreshNews();
    }

    /// <summary>
    /// Adds the daily fees of five level tables, the family level and four buildings, each indexed
    /// by its current level, then lowers the sum by the percentage held in the tech table entry
    /// with Id 2 at the family's Tech2Level.
    /// </summary>
    private void SetMaintenanceMoney()
    {
        var tmpMaintenance = Manager<FamilyManager>.Instance.UplevelConfig[m_Info.SelfInfo.Level].DailyFee;
        var tmpCommunity = Manager<FamilyManager>.Instance.CommunityLevelConfig[m_Info.BuildingInfo.CommunityLevel].DailyFee;
        var tmpBank = Manager<FamilyManager>.Instance.BankLevelConfig[m_Info.BuildingInfo.BankLevel].DailyFee;
        var tmpTrain = Manager<FamilyManager>.Instance.TrainLevelConfig[m_Info.BuildingInfo.TrainLevel].DailyFee;
        var tmpInstitute = Manager<FamilyManager>.Instance.InstituteLevelConfig[m_Info.BuildingInfo.InstituteLevel].DailyFee;

        float tmpRatio = 0;
        // When several entries match, the last one wins; when none matches, the ratio stays 0 and
        // the full fee is shown.
        foreach (var item in Manager<FamilyManager>.Instance.TechConfig)
        {
            if (item.Id == 2 && item.Level == m_Info.SelfInfo.Tech2Level)
            {
                tmpRatio = item.Effect;
            }
        }

        // Example: fees 100 + 20 + 30 + 40 + 10 = 200 and ratio 15 give 200 × 0.85 = 170; the int
        // cast truncates any fraction.
        int tmpFinalValue = (int)((tmpMaintenance + tmpCommunity + tmpBank + tmpTrain + tmpInstitute) * ((100 - tmpRatio) / 100));
        m_Txt_MaintenanceMoney.text = string.Format("{0}/天", tmpFinalValue);
    }

    private void SetGuildFunds()
    {
        // Funds are shown against the cap of the current bank level, e.g. Money 500 and MaxMoney
        // 2000 give "500/2000".
        var tmpMax = Manager<FamilyManager>.Instance.BankLevelConfig[m_Info.BuildingInfo.BankLevel].MaxMoney;
        m_Txt_GuildFundsMoney.text = string.Format("{0}/{1}", m_Info.SelfInfo.Money, tmpMax);
    }


    private void RefreshNews()
    {
        // An empty log hides the grid and shows the empty placeholder instead.
        if (m_Info.SelfInfo.Logs.Count > 0)
        {
            m_GRoll_ScrollView.Load(m_Info.SelfInfo.Logs.Count, 0);
            m_GRoll_ScrollView.gameObject.SetActive(true);
            m_Com_Empty.collector.gameObject.SetActive(false);
        }
        else
        {
            m_GRoll_ScrollView.gameObject.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Called for each cell the grid binds; rIndex indexes directly into the snapshot's Logs.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var tmpInstanceId = rObj.GetInstanceID();

        if (!m_ItemDic.ContainsKey(tmpInstanceId))
        {
            var tmpTemp = new Com_FamilyNewsTemplate();
            tmpTemp.InitGeneralObjects(rObj);
            m_ItemDic.Add(tmpInstanceId, tmpTemp);
        }

        var tmpInfo = m_Info.SelfInfo.Logs[rIndex];
        m_ItemDic[tmpInstanceId].SetData(tmpInfo);
    }

    private void OnClickGoFamilyCallback()
    {
        // Sends the request, then closes FamilyMainPanel if it is currently shown.
        Manager<FamilyManager>.Instance.SendFamily("NPC传送", 0, "1", "", "", 0);
        var tmpPanel = UIManager.GetUIPanel<FamilyMainPanel>();
        if (tmpPanel.eUIState == EUIState.Show)
        {
            tmpPanel.Close();
        }
    }

    private void OnClickChangeFamilyCallback()
    {
        // Copies the current name and memo into the subpanel each time before showing it.
        m_Txt_ChangeName.text = m_Info.SelfInfo.FamilyName;
        m_Txt_ChangeManifesto.text = m_Info.SelfInfo.Memo;
        m_Obj_ChangeFamily.SetActive(true);
    }

    private void OnClickChangeCloseCallback()
    {
        m_Obj_ChangeFamily.SetActive(false);
    }

    /// <summary>
    /// Builds the icon path from the badge number at rIndex and highlights the cell only if rIndex
    /// equals m_badgeIndex, so a recycled cell never keeps an old highlight.
    /// </summary>
    private void OnCellChangeBadgeValidCallback(int rIndex, GameObject rObj)
    {
        var tmpInstanceId = rObj.GetInstanceID();

        if (!m_ItemChangeBadgeDic.ContainsKey(tmpInstanceId))
        {
            var tmpTemp = new Com_FamilyBadgeTemplate();
            tmpTemp.InitGeneralObjects(rObj);
            m_ItemChangeBadgeDic.Add(tmpInstanceId, tmpTemp);
        }

        var tmpPath = GetBadgePath(PlayerDataHolder.playerData.canUseFamilyImg[rIndex]);
        m_ItemChangeBadgeDic[tmpInstanceId].SetData(tmpPath, rIndex, OnClickItemCallabck);
        m_ItemChangeBadgeDic[tmpInstanceId].SetSelect(m_badgeIndex == rIndex);
        if(rIndex == 0)
        {
            m_firstId = tmpInstanceId;
        }
    }

    private string GetBadgePath(int rIndex)
    {
        // Takes a badge number, not a list position; e.g. 5 gives ".../familyIcon_5.png".
        return string.Format("assets/res/art/ui/atlastex/family/familyIcon_{0}.png", rIndex);
    }

    /// <summary>
    /// An empty entry is refused with a tip and the input is reset to the stored memo. A non-empty
    /// text is sent only if it differs from the snapshot's memo; the snapshot itself is not changed
    /// here.
    /// </summary>
    private void OnEndEditManifestoCallback(string rStr)
    {
        if (string.IsNullOrEmpty(rStr))
        {
            Manager<NotifyManager>.Instance.Tip("公会介绍不能为空",false);
            m_ITxt_Manifesto.text = m_Info.SelfInfo.Memo;
            return;
        }

        if (m_Info.SelfInfo.Memo != rStr)
        {
            Manager<FamilyManager>.Instance.SendFamily("修改工会介绍", 0, "", "", rStr, 0);
        }
    }

    private void OnClickItemCallabck(int rIndex)
    {
        // Only wrappers already created are updated; cells bound later take their highlight from
        // m_badgeIndex.
        foreach (var tmpItem in m_ItemChangeBadgeDic.Values)
        {
            tmpItem.SetSelect(tmpItem.m_Index == rIndex);
        }

        m_badgeIndex = rIndex;
    }

    private void OnClickCreateCallback()
    {
        // Turns the chosen position into its badge number and sends it as a string, then closes
        // this panel.
        Manager<FamilyManager>.Instance.SendFamily("修改图标", 0, PlayerDataHolder.playerData.canUseFamilyImg[m_badgeIndex].ToString(), "", "", 0);

        Close();
    }
}
