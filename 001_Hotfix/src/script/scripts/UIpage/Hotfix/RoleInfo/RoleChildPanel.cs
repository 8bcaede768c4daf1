/*
 * Displays one player's role sheet and sends that player's change requests to the server. Prefab
 * references are bound by position from a ReferenceCollector. LoadPlayerDataChange copies the
 * stored PlayerData into texts, bars and sliders, and it runs again whenever PlayerDataHolder
 * reports a change for the same uid. Job switching is a round trip: OnClickChangeJob asks
 * RoleManager for data, and the CHANGE_JOB reply reaches OnEvent and then ShowJobList. The loop
 * grid then fills each cell through OnJobListCallback, and OnClickSwitchJob sends the chosen
 * scheme. OnShow reads m_playerData and m_Uid at once, so they must be set through the
 * four-argument Open or SetPlayerData before the panel shows.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.Events;
using System.Linq;
using System;
using cfg;
using cfg.Title;
using UnityEngine;

/// <summary>
/// Implements IUIGeneral. GetResPath names the prefab, InitGeneralObjects binds its references, and
/// ClearGeneralObjects releases them; UIChild supplies the show and destroy lifecycle that the
/// overrides below hook into.
/// </summary>
public class RoleChildPanel : UIChild, IUIGeneral
{
    /// <summary>
    /// Prefab asset path returned by GetResPath; the index layout in InitGeneralObjects must match
    /// this prefab's ReferenceMap.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/rolechildpanel.prefab";
    /// <summary>
    /// Kept from InitGeneralObjects so the bound collector stays reachable; set back to null in
    /// ClearGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;

    public Com_Character m_Com_Character;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public CustomButton m_Btn_ChangeName;
    public Com_PlayerHead m_Com_PlayerHead;
    public TMPro.TextMeshProUGUI m_Txt_JobText;
    public CustomButton m_Btn_ChangeJob;
    public TMPro.TextMeshProUGUI m_Txt_RoleTitle;
    public CustomButton m_Btn_OpenTitle;
    public CustomButton m_Btn_HealthyState;
    public UnityEngine.UI.Image m_Img_HealthyState;
    public TMPro.TextMeshProUGUI m_Txt_HealthyState;
    public GameObject m_Obj_DiaoHun;
    public UnityEngine.UI.Image m_Img_DiaoHun;
    public TMPro.TextMeshProUGUI m_Txt_DiaoHun;
    public CustomButton m_Btn_QiYuan;
    public CustomButton m_Btn_SetPosBack;
    public CustomButton m_Btn_SetPosBefore;
    public Com_RoleBar m_Com_RoleLevelBar;
    public Com_RoleBar m_Com_RoleFameBar;
    public Com_RoleBar m_Com_RoleHpBar;
    public Com_RoleBar m_Com_RoleMpBar;
    public Com_TipBtn m_Com_TipBtn;
    public CustomButton m_Btn_Element;
    public UnityEngine.UI.Image m_Img_AttributeEarth;
    public UnityEngine.UI.Slider m_Sld_AttributeEarth;
    public UnityEngine.UI.Image m_Img_AttributeWater;
    public UnityEngine.UI.Slider m_Sld_AttributeWater;
    public UnityEngine.UI.Image m_Img_AttributeFire;
    public UnityEngine.UI.Slider m_Sld_AttributeFire;
    public UnityEngine.UI.Image m_Img_AttributeWind;
    public UnityEngine.UI.Slider m_Sld_AttributeWind;
    public GameObject m_Obj_PrimaryAttr;
    public TMPro.TextMeshProUGUI m_Txt_AttackPower;
    public TMPro.TextMeshProUGUI m_Txt_Vital;
    public TMPro.TextMeshProUGUI m_Txt_DefencePower;
    public TMPro.TextMeshProUGUI m_Txt_Str;
    public TMPro.TextMeshProUGUI m_Txt_Agility;
    public TMPro.TextMeshProUGUI m_Txt_Tgh;
    public TMPro.TextMeshProUGUI m_Txt_Recovery;
    public TMPro.TextMeshProUGUI m_Txt_Dex;
    public TMPro.TextMeshProUGUI m_Txt_Magic;
    public TMPro.TextMeshProUGUI m_Txt_MagicPower;
    public GameObject m_Obj_AmendAttr;
    public TMPro.TextMeshProUGUI m_Txt_ModCritical;
    public TMPro.TextMeshProUGUI m_Txt_ModHitRate;
    public TMPro.TextMeshProUGUI m_Txt_ModCounter;
    public TMPro.TextMeshProUGUI m_Txt_ModAvoid;
    public TMPro.TextMeshProUGUI m_Txt_Drunk;
    public TMPro.TextMeshProUGUI m_Txt_Poison;
    public TMPro.TextMeshProUGUI m_Txt_Stone;
    public TMPro.TextMeshProUGUI m_Txt_Sleep;
    public TMPro.TextMeshProUGUI m_Txt_Confusion;
    public TMPro.TextMeshProUGUI m_Txt_Amnesia;
    public GameObject m_Obj_ProductionAttr;
    public TMPro.TextMeshProUGUI m_Txt_DuelPoint;
    public TMPro.TextMeshProUGUI m_Txt_Race;
    public TMPro.TextMeshProUGUI m_Txt_MagicStr;
    public TMPro.TextMeshProUGUI m_Txt_MagicResistance;
    public TMPro.TextMeshProUGUI m_Txt_Charm;
    public TMPro.TextMeshProUGUI m_Txt_ModDex;
    public TMPro.TextMeshProUGUI m_Txt_ModStamina;
    public TMPro.TextMeshProUGUI m_Txt_ModIntelligence;
    public CustomToggle m_Tog_PrimaryAttr;
    public CustomToggle m_Tog_AmendAttr;
    public CustomToggle m_Tog_ProductionAttr;
    public CustomToggle m_Tog_Class4;
    public GameObject m_Obj_ChangeJob;
    public UnityEngine.UI.Button m_Btn_ChangeJobBg;
    public CustomButton m_Btn_CloseEx;
    public LoopGridScroll m_GRoll_SavedJobList;
    public CustomButton m_Btn_Switch;
    public Com_SwitchJob m_Com_SwitchJob;
    /// <summary>
    /// Scheme id chosen in the job-switch popup, or -1 for none. OnClickSwitchJob refuses to send
    /// while it is -1, and sending, closing the popup and OnDestroy all reset it to -1.
    /// </summary>
    private int nowSelectJob = -1;

    private PlayerData m_playerData;
    private string m_Uid;
    /// <summary>
    /// Created in OnShow from the Com_Character displayer and destroyed in OnDestroy;
    /// LoadPlayerDataChange pushes the player data into it.
    /// </summary>
    private UICharacterEntity mCharacterEntity;
    /// <summary>
    /// Caches a Com_SwitchJob wrapper for each recycled grid cell, keyed by the cell GameObject's
    /// hash code, so a reused cell is bound only once.
    /// </summary>
    private Dictionary<int, Com_SwitchJob> switchJobBtnDict;
    /// <summary>
    /// Grid index of the highlighted job cell. It starts at 0, OnClickJobBtn sets it, and
    /// CloseChangeJob puts it back to 0.
    /// </summary>
    private int m_Index;
    /// <summary>
    /// Saved job entries from the last job-switch reply, sorted by Sort; every cell receives the
    /// whole list.
    /// </summary>
    private List<Proto_SwitchJob> jobList;
    /// <summary>
    /// Id from the last job-switch reply, passed unchanged to every cell in OnJobListCallback.
    /// </summary>
    private int m_SchemeId;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Overload for a raw GameObject. If the object has no ReferenceCollector, nothing is bound and
    /// every field stays as it was.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Binds fields strictly by position in ReferenceMap (slots 0 to 71), so reordering the
    /// prefab's collector silently mismatches them; an "as" cast on a wrong type yields null rather
    /// than throwing. Composite widgets (character, head, four role bars, tip button, switch-job
    /// sample) are new wrapper objects initialised from their ExportUI slot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] array = collector.ReferenceMap;
        m_Com_Character = new Com_Character();
        m_Com_Character.InitGeneralObjects(array[0] as ExportUI);
        m_Txt_Name = array[1] as TMPro.TextMeshProUGUI;
        m_Btn_ChangeName = array[2] as CustomButton;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(array[3] as ExportUI);
        m_Txt_JobText = array[4] as TMPro.TextMeshProUGUI;
        m_Btn_ChangeJob = array[5] as CustomButton;
        m_Txt_RoleTitle = array[6] as TMPro.TextMeshProUGUI;
        m_Btn_OpenTitle = array[7] as CustomButton;
        m_Btn_HealthyState = array[8] as CustomButton;
        m_Img_HealthyState = array[9] as UnityEngine.UI.Image;
        m_Txt_HealthyState = array[10] as TMPro.TextMeshProUGUI;
        m_Obj_DiaoHun = array[11] as GameObject;
        m_Img_DiaoHun = array[12] as UnityEngine.UI.Image;
        m_Txt_DiaoHun = array[13] as TMPro.TextMeshProUGUI;
        m_Btn_QiYuan = array[14] as CustomButton;
        m_Btn_SetPosBack = array[15] as CustomButton;
        m_Btn_SetPosBefore = array[16] as CustomButton;
        m_Com_RoleLevelBar = new Com_RoleBar();
        m_Com_RoleLevelBar.InitGeneralObjects(array[17] as ExportUI);
        m_Com_RoleFameBar = new Com_RoleBar();
        m_Com_RoleFameBar.InitGeneralObjects(array[18] as ExportUI);
        m_Com_RoleHpBar = new Com_RoleBar();
        m_Com_RoleHpBar.InitGeneralObjects(array[19] as ExportUI);
        m_Com_RoleMpBar = new Com_RoleBar();
        m_Com_RoleMpBar.InitGeneralObjects(array[20] as ExportUI);
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(array[21] as ExportUI);
        m_Btn_Element = array[22] as CustomButton;
        m_Img_AttributeEarth = array[23] as UnityEngine.UI.Image;
        m_Sld_AttributeEarth = array[24] as UnityEngine.UI.Slider;
        m_Img_AttributeWater = array[25] as UnityEngine.UI.Image;
        m_Sld_AttributeWater = array[26] as UnityEngine.UI.Slider;
        m_Img_AttributeFire = array[27] as UnityEngine.UI.Image;
        m_Sld_AttributeFire = array[28] as UnityEngine.UI.Slider;
        m_Img_AttributeWind = array[29] as UnityEngine.UI.Image;
        m_Sld_AttributeWind = array[30] as UnityEngine.UI.Slider;
        m_Obj_PrimaryAttr = array[31] as GameObject;
        m_Txt_AttackPower = array[32] as TMPro.TextMeshProUGUI;
        m_Txt_Vital = array[33] as TMPro.TextMeshProUGUI;
        m_Txt_DefencePower = array[34] as TMPro.TextMeshProUGUI;
        m_Txt_Str = array[35] as TMPro.TextMeshProUGUI;
        m_Txt_Agility = array[36] as TMPro.TextMeshProUGUI;
        m_Txt_Tgh = array[37] as TMPro.TextMeshProUGUI;
        m_Txt_Recovery = array[38] as TMPro.TextMeshProUGUI;
        m_Txt_Dex = array[39] as TMPro.TextMeshProUGUI;
        m_Txt_Magic = array[40] as TMPro.TextMeshProUGUI;
        m_Txt_MagicPower = array[41] as TMPro.TextMeshProUGUI;
        m_Obj_AmendAttr = array[42] as GameObject;
        m_Txt_ModCritical = array[43] as TMPro.TextMeshProUGUI;
        m_Txt_ModHitRate = array[44] as TMPro.TextMeshProUGUI;
        m_Txt_ModCounter = array[45] as TMPro.TextMeshProUGUI;
        m_Txt_ModAvoid = array[46] as TMPro.TextMeshProUGUI;
        m_Txt_Drunk = array[47] as TMPro.TextMeshProUGUI;
        m_Txt_Poison = array[48] as TMPro.TextMeshProUGUI;
        m_Txt_Stone = array[49] as TMPro.TextMeshProUGUI;
        m_Txt_Sleep = array[50] as TMPro.TextMeshProUGUI;
        m_Txt_Confusion = array[51] as TMPro.TextMeshProUGUI;
        m_Txt_Amnesia = array[52] as TMPro.TextMeshProUGUI;
        m_Obj_ProductionAttr = array[53] as GameObject;
        m_Txt_DuelPoint = array[54] as TMPro.TextMeshProUGUI;
        m_Txt_Race = array[55] as TMPro.TextMeshProUGUI;
        m_Txt_MagicStr = array[56] as TMPro.TextMeshProUGUI;
        m_Txt_MagicResistance = array[57] as TMPro.TextMeshProUGUI;
        m_Txt_Charm = array[58] as TMPro.TextMeshProUGUI;
        m_Txt_ModDex = array[59] as TMPro.TextMeshProUGUI;
        m_Txt_ModStamina = array[60] as TMPro.TextMeshProUGUI;
        m_Txt_ModIntelligence = array[61] as TMPro.TextMeshProUGUI;
        m_Tog_PrimaryAttr = array[62] as CustomToggle;
        m_Tog_AmendAttr = array[63] as CustomToggle;
        m_Tog_ProductionAttr = array[64] as CustomToggle;
        m_Tog_Class4 = array[65] as CustomToggle;
        m_Obj_ChangeJob = array[66] as GameObject;
        m_Btn_ChangeJobBg = array[67] as UnityEngine.UI.Button;
        m_Btn_CloseEx = array[68] as CustomButton;
        m_GRoll_SavedJobList = array[69] as LoopGridScroll;
        m_Btn_Switch = array[70] as CustomButton;
        m_Com_SwitchJob = new Com_SwitchJob();
        m_Com_SwitchJob.InitGeneralObjects(array[71] as ExportUI);
    }

    /// <summary>
    /// Calls ClearGeneralObjects on each wrapper built in InitGeneralObjects before dropping it, so
    /// it must run only after InitGeneralObjects has created them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_Character.ClearGeneralObjects();
        m_Com_Character = null;
        m_Txt_Name = null;
        m_Btn_ChangeName = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Txt_JobText = null;
        m_Btn_ChangeJob = null;
        m_Txt_RoleTitle = null;
        m_Btn_OpenTitle = null;
        m_Btn_HealthyState = null;
        m_Img_HealthyState = null;
        m_Txt_HealthyState = null;
        m_Obj_DiaoHun = null;
        m_Img_DiaoHun = null;
        m_Txt_DiaoHun = null;
        m_Btn_QiYuan = null;
        m_Btn_SetPosBack = null;
        m_Btn_SetPosBefore = null;
        m_Com_RoleLevelBar.ClearGeneralObjects();
        m_Com_RoleLevelBar = null;
        m_Com_RoleFameBar.ClearGeneralObjects();
        m_Com_RoleFameBar = null;
        m_Com_RoleHpBar.ClearGeneralObjects();
        m_Com_RoleHpBar = null;
        m_Com_RoleMpBar.ClearGeneralObjects();
        m_Com_RoleMpBar = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Btn_Element = null;
        m_Img_AttributeEarth = null;
        m_Sld_AttributeEarth = null;
        m_Img_AttributeWater = null;
        m_Sld_AttributeWater = null;
        m_Img_AttributeFire = null;
        m_Sld_AttributeFire = null;
        m_Img_AttributeWind = null;
        m_Sld_AttributeWind = null;
        m_Obj_PrimaryAttr = null;
        m_Txt_AttackPower = null;
        m_Txt_Vital = null;
        m_Txt_DefencePower = null;
        m_Txt_Str = null;
        m_Txt_Agility = null;
        m_Txt_Tgh = null;
        m_Txt_Recovery = null;
        m_Txt_Dex = null;
        m_Txt_Magic = null;
        m_Txt_MagicPower = null;
        m_Obj_AmendAttr = null;
        m_Txt_ModCritical = null;
        m_Txt_ModHitRate = null;
        m_Txt_ModCounter = null;
        m_Txt_ModAvoid = null;
        m_Txt_Drunk = null;
        m_Txt_Poison = null;
        m_Txt_Stone = null;
        m_Txt_Sleep = null;
        m_Txt_Confusion = null;
        m_Txt_Amnesia = null;
        m_Obj_ProductionAttr = null;
        m_Txt_DuelPoint = null;
        m_Txt_Race = null;
        m_Txt_MagicStr = null;
        m_Txt_MagicResistance = null;
        m_Txt_Charm = null;
        m_Txt_ModDex = null;
        m_Txt_ModStamina = null;
        m_Txt_ModIntelligence = null;
        m_Tog_PrimaryAttr = null;
        m_Tog_AmendAttr = null;
        m_Tog_ProductionAttr = null;
        m_Tog_Class4 = null;
        m_Obj_ChangeJob = null;
        m_Btn_ChangeJobBg = null;
        m_Btn_CloseEx = null;
        m_GRoll_SavedJobList = null;
        m_Btn_Switch = null;
        m_Com_SwitchJob.ClearGeneralObjects();
        m_Com_SwitchJob = null;
    }

    /// <summary>
    /// Stores the player and uid before the base Open(ui, trans), so OnShow and
    /// LoadPlayerDataChange find them already in place.
    /// </summary>
    public void Open(UIBase ui, Transform trans, PlayerData info, string uid)
    {
        this.m_playerData = info;
        this.m_Uid = uid;
        Open(ui, trans);
    }


    protected override void OnShow()
    {
        // Static event subscription; OnDestroy removes it, otherwise the static event would keep a
        // reference to this panel and keep calling it.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        // Routes RoleManager events to OnEvent, which is where job-switch replies arrive.
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        mCharacterEntity = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
        // A fresh cache for each show; OnDestroy clears the wrappers and drops the dictionary.
        switchJobBtnDict = new Dictionary<int, Com_SwitchJob>();
        m_Btn_SetPosBefore.onClick.AddListener(OnClickSetPosBeforeCallback);
        m_Btn_SetPosBack.onClick.AddListener(OnClickSetPosBackCallback);
        m_Btn_Element.onClick.AddListener(OnClickElementCallback);
        m_Btn_HealthyState.onClick.AddListener(OnClickHealthy);
        // Opens the rename dialog; its callback sends the typed name together with m_Uid, so the
        // rename applies to the player this panel shows.
        m_Btn_ChangeName.onClick.AddListener(() =>
        {
            Manager<NotifyManager>.Instance.ShowChangeName("请输入新的名字:", "修改名字", "请输入名字",
                                                            (Str) => {
                                                                Manager<RoleManager>.Instance.SendChangeName("修改名字", Str, m_Uid);
                                                            }, ChangeNameData.ChangeNameType.Player, "", "");
        });
        // Each of the three page toggles acts only when it turns on, showing its own page and
        // hiding the other two; the off event is ignored, so the page is chosen only by the toggle
        // that turns on.
        m_Tog_PrimaryAttr.onValueChanged.AddListener((bool ison) => {
            if (ison)
            {
                m_Obj_PrimaryAttr.SetActive(true);
                m_Obj_AmendAttr.SetActive(false);
                m_Obj_ProductionAttr.SetActive(false);
            }
        });
        m_Tog_AmendAttr.onValueChanged.AddListener((bool ison) => {
            if (ison)
            {
                m_Obj_PrimaryAttr.SetActive(false);
                m_Obj_AmendAttr.SetActive(true);
                m_Obj_ProductionAttr.SetActive(false);
            }
        });
        m_Tog_ProductionAttr.onValueChanged.AddListener((bool ison) => {
            if (ison)
            {
                m_Obj_PrimaryAttr.SetActive(false);
                m_Obj_AmendAttr.SetActive(false);
                m_Obj_ProductionAttr.SetActive(true);
            }
        });
        m_Btn_ChangeJobBg.onClick.AddListener(CloseChangeJob);
        m_Btn_ChangeJob.onClick.AddListener(OnClickChangeJob);
        m_Btn_Switch.onClick.AddListener(OnClickSwitchJob);
        m_Btn_QiYuan.onClick.AddListener(OnClickPray);
        m_Btn_OpenTitle.onClick.AddListener(OnClickOpenTitleCallback);

        // The grid calls OnJobListCallback for every cell it needs to draw, passing the cell index
        // and its GameObject.
        m_GRoll_SavedJobList.OnCellValid = OnJobListCallback;
        NeedUpdate = true;

        // Set after the toggle listeners are attached, so the primary page handler is in place
        // when the toggle turns on.
        m_Tog_PrimaryAttr.isOn = true;
        // First fill of the sheet; later refreshes come from OnPlayerDataChanged.
        LoadPlayerDataChange(m_Uid);
    }


    /// <summary>
    /// Undoes OnShow: unsubscribes from the static event, destroys the character entity, clears
    /// every cached cell wrapper and drops the job list, leaving no selection behind.
    /// </summary>
    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        nowSelectJob = -1;
        foreach (var item in switchJobBtnDict)
        {
            item.Value.ClearGeneralObjects();
        }
        switchJobBtnDict.Clear();
        switchJobBtnDict = null;
        if (jobList != null) { jobList.Clear(); jobList = null; }
        
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Does nothing unless uid equals the stored PlayerData's Uid, so a stale or foreign uid leaves
    /// the display untouched.
    /// </summary>
    public void LoadPlayerDataChange(string uid)
    {
        if (uid == m_playerData.Uid)
        {
            mCharacterEntity.SetPlayerData(m_playerData);
            m_Txt_JobText.text = m_playerData.JobName;
            // A positive titleID is looked up in the title config table, and "暂无" is shown when
            // the id is missing there; a zero or negative id shows the titleName text stored on
            // the player.
            if (m_playerData.titleID > 0)
            {
                TitleMapConfig titleConfig;
                if (Manager<ConfigManager>.Instance.GetTbTitleMapConfig().DataMap.TryGetValue(m_playerData.titleID, out titleConfig))
                {
                    m_Txt_RoleTitle.text = titleConfig.Name;
                }
                else
                {
                    m_Txt_RoleTitle.text = "暂无";
                }
            }
            else
            {
                m_Txt_RoleTitle.text = m_playerData.titleName;
            }

            m_Com_RoleLevelBar.m_Txt_Title.text = string.Format("LV.{0}", m_playerData.level);
            // Shows fame against fame plus DailyFame; for example, fame 30 and DailyFame 70 give
            // "30/100" and a slider of 0.3. A sum of 0 sets the slider to 0 instead of dividing.
            m_Com_RoleFameBar.m_Txt_Value.text = string.Format("{0}/{1}", m_playerData.fame, m_playerData.DailyFame + m_playerData.fame);
            if ((m_playerData.DailyFame + m_playerData.fame) != 0)
            {
                m_Com_RoleFameBar.m_USld_Slider.value = (float)m_playerData.fame / (float)(m_playerData.DailyFame + m_playerData.fame);
            }
            else
            {
                m_Com_RoleFameBar.m_USld_Slider.value = 0;
            }

            // maxExp -1 marks the level cap, which shows a full bar and "MAX".
            if (m_playerData.maxExp == -1)
            {
                m_Com_RoleLevelBar.m_USld_Slider.value = 1;
                m_Com_RoleLevelBar.m_Txt_Value.text = "MAX";
            }
            else
            {
                // Progress is measured from the Exp value that the exp table holds for the current
                // level. For example, a table value of 1000, exp 1500 and maxExp 3000 give
                // 500/2000 and a slider of 0.25.
                long expValue = Manager<ConfigManager>.Instance.GetTbExpConfig().GetOrDefault(m_playerData.level).Exp;
                long curLevelExp = m_playerData.exp - expValue;
                long maxLevelExp = m_playerData.maxExp - expValue;
                m_Com_RoleLevelBar.m_USld_Slider.value = (float)curLevelExp / (float)maxLevelExp;
                m_Com_RoleLevelBar.m_Txt_Value.text = string.Format("{0}/{1}", curLevelExp, maxLevelExp);
            }

            m_Txt_Name.text = m_playerData.name;
            m_Com_RoleHpBar.m_Txt_Value.text = string.Format("{0}/{1}", m_playerData.hp, m_playerData.maxHp);
            m_Com_RoleHpBar.m_USld_Slider.value = (float)m_playerData.hp / (float)m_playerData.maxHp;
            m_Com_RoleMpBar.m_Txt_Value.text = string.Format("{0}/{1}", m_playerData.mp, m_playerData.maxMp);
            m_Com_RoleMpBar.m_USld_Slider.value = (float)m_playerData.mp / (float)m_playerData.maxMp;
            m_Com_PlayerHead.SetData(m_playerData);

            // PetManager maps the Injury value to both a sprite and a word; SetNativeSize runs
            // after the sprite load so the image takes that sprite's size.
            m_Img_HealthyState.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(m_playerData.Injury)); 
            m_Img_HealthyState.SetNativeSize();
            m_Txt_HealthyState.text = Manager<PetManager>.Instance.GetHealthyWord(m_playerData.Injury);
            ShowAttribute();
            m_Txt_Race.text = Manager<PetManager>.Instance.GetTribe(m_playerData.Tribe);
            m_Txt_ModStamina.text = m_playerData.ModStamina.ToString();
            m_Txt_ModDex.text = m_playerData.ModDex.ToString();
            m_Txt_ModIntelligence.text = m_playerData.ModIntelligence.ToString();
            m_Txt_Charm.text = m_playerData.charm.ToString();
            m_Txt_DuelPoint.text = m_playerData.DuelPoint.ToString();
            m_Txt_MagicStr.text = m_playerData.magicStr.ToString();
            m_Txt_MagicResistance.text = m_playerData.magicResistance.ToString();

            m_Txt_AttackPower.text = m_playerData.AttackPower.ToString();
            // vital, str, tgh, dex and magic are shown divided by 100 and floored; for example,
            // vital 1234 becomes 12.34 and then "12". The other stats are printed as stored.
            m_Txt_Vital.text = Math.Floor(m_playerData.vital / 100f).ToString();
            m_Txt_DefencePower.text = m_playerData.DefencePower.ToString();
            m_Txt_Str.text = Math.Floor(m_playerData.str / 100f).ToString();
            m_Txt_Agility.text = m_playerData.Agility.ToString();
            m_Txt_Tgh.text = Math.Floor(m_playerData.tgh / 100f).ToString();
            m_Txt_Recovery.text = m_playerData.Recovery.ToString();
            m_Txt_Dex.text = Math.Floor(m_playerData.dex / 100f).ToString();
            m_Txt_Magic.text = m_playerData.MagicPower.ToString();
            m_Txt_MagicPower.text = Math.Floor(m_playerData.magic / 100f).ToString();
            m_Txt_Poison.text = m_playerData.Poison.ToString();
            m_Txt_Sleep.text = m_playerData.Sleep.ToString();
            m_Txt_Stone.text = m_playerData.Stone.ToString();
            m_Txt_Drunk.text = m_playerData.Drunk.ToString();
            m_Txt_Confusion.text = m_playerData.Confusion.ToString();
            m_Txt_Amnesia.text = m_playerData.Amnesia.ToString();
            m_Txt_ModCounter.text = m_playerData.ModCounter.ToString();
            m_Txt_ModHitRate.text = m_playerData.ModHitRate.ToString();
            m_Txt_ModAvoid.text = m_playerData.ModAvoid.ToString();
            m_Txt_ModCritical.text = m_playerData.ModCritical.ToString();

            // Only one position button is visible at a time. pos 0 shows SetPosBack, and any other
            // value shows SetPosBefore, matching the pos checks in the two click callbacks.
            if (m_playerData.pos == 0)
            {
                //转换为前排
                m_Btn_SetPosBefore.gameObject.SetActive(false);
                m_Btn_SetPosBack.gameObject.SetActive(true);
            }
            else
            {
                m_Btn_SetPosBefore.gameObject.SetActive(true);
                m_Btn_SetPosBack.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Replaces the data and uid without redrawing anything; call LoadPlayerDataChange afterwards
    /// to show the new player.
    /// </summary>
    public void SetPlayerData(PlayerData playerData)
    {
        this.m_playerData = playerData;
        this.m_Uid = m_playerData.Uid;
    }

    /// <summary>
    /// Hides all four element icons and then shows only those with a positive value, setting each
    /// slider to value/100; for example, fire 70 shows the fire icon with a slider of 0.7. A zero
    /// element leaves its slider at its previous value behind the hidden icon.
    /// </summary>
    private void ShowAttribute()
    {
        m_Img_AttributeEarth.gameObject.SetActive(false);
        m_Img_AttributeWater.gameObject.SetActive(false);
        m_Img_AttributeFire.gameObject.SetActive(false);
        m_Img_AttributeWind.gameObject.SetActive(false);
        if (m_playerData.earth > 0)
        {
            m_Img_AttributeEarth.gameObject.SetActive(true);
            m_Sld_AttributeEarth.value = m_playerData.earth / 100f;
        }

        if (m_playerData.water > 0)
        {
            m_Img_AttributeWater.gameObject.SetActive(true);
            m_Sld_AttributeWater.value = m_playerData.water / 100f;
        }

        if (m_playerData.fire > 0)
        {
            m_Img_AttributeFire.gameObject.SetActive(true);
            m_Sld_AttributeFire.value = m_playerData.fire / 100f;
        }

        if (m_playerData.wind > 0)
        {
            m_Img_AttributeWind.gameObject.SetActive(true);
            m_Sld_AttributeWind.value = m_playerData.wind / 100f;
        }
    }

    /// <summary>
    /// Sends -1 as the job id to request the job-switch data; the reply comes back as a CHANGE_JOB
    /// event and opens the list through ShowJobList.
    /// </summary>
    private void OnClickChangeJob()
    {
        Manager<RoleManager>.Instance.SendChangeJob("请求数据", m_Uid, -1);
    }

    /// <summary>
    /// Requires a selected scheme. After sending, it clears the selection and hides the popup
    /// without waiting for the server reply.
    /// </summary>
    private void OnClickSwitchJob()
    {
        if (nowSelectJob == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请选择要切换的职业");
            return;
        }
        Manager<RoleManager>.Instance.SendChangeJob("职业切换", m_Uid, nowSelectJob);
        nowSelectJob = -1;
        m_Obj_ChangeJob.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reuses the cached wrapper for a recycled cell or creates and caches one. Every call rebinds
    /// the cell's data and highlights it only when index equals m_Index.
    /// </summary>
    private void OnJobListCallback(int index, GameObject obj)
    {
        Com_SwitchJob jobBtn = null;
        int hashCode = obj.GetHashCode();
        if (switchJobBtnDict.ContainsKey(hashCode))
        {
            jobBtn = switchJobBtnDict[hashCode];
        }
        else
        {
            jobBtn = new Com_SwitchJob();
            jobBtn.InitGeneralObjects(obj);
            switchJobBtnDict.Add(hashCode, jobBtn);
        }

        jobBtn.SetData(m_Uid, index, jobList, m_SchemeId, OnClickJobBtn);
        jobBtn.ShowSelected(index == m_Index);
    }

    /// <summary>
    /// Sorts the saved jobs by Sort, and takes info.Id as the default selection only when nothing
    /// is selected yet. The cell count is one more than the saved entries, capped at MaxCount: 3
    /// entries with MaxCount 5 give 4 cells, while 5 entries with MaxCount 5 give 5.
    /// </summary>
    public void ShowJobList(Proto_SC_JobSwitch info)
    {
        jobList = info.JobList.OrderBy(x => x.Sort).ToList();
        if (nowSelectJob == -1)
        {
            nowSelectJob = info.Id;
        }
        m_SchemeId = info.Id;
        int totalItems = jobList.Count + 1;
        if (info.MaxCount <= jobList.Count)
        {
            totalItems = info.MaxCount;
        }
        m_GRoll_SavedJobList.Load(totalItems, 0);
        // A hidden popup is simply activated; when it is already open, the grid is refreshed so
        // the visible cells redraw with the new list.
        if (!m_Obj_ChangeJob.activeSelf)
        {
            m_Obj_ChangeJob.SetActive(true);
        }
        else
        {
            m_GRoll_SavedJobList.Refresh();
        }
    }

    /// <summary>
    /// Cell click callback handed to each Com_SwitchJob. It records the scheme and index, then
    /// refreshes the grid so the highlight moves to the clicked cell.
    /// </summary>
    private void OnClickJobBtn(int schemeId, int index)
    {
        nowSelectJob = schemeId;
        m_Index = index;
        m_GRoll_SavedJobList.Refresh();
    }

    /// <summary>
    /// Hides the popup and resets both the highlighted index and the selected scheme, so reopening
    /// starts again from the reply's Id.
    /// </summary>
    private void CloseChangeJob()
    {
        m_Obj_ChangeJob.SetActive(false);
        m_Index = 0;
        nowSelectJob = -1;
    }

    /// <summary>
    /// Handler for PlayerDataHolder's static event; it ignores changes for any other player.
    /// </summary>
    void OnPlayerDataChanged(string uid)
    {
        if (m_Uid == uid)
        {
            LoadPlayerDataChange(uid);
        }
    }

    /// <summary>
    /// Only CHANGE_JOB replies are handled. A reply of type "切换成功" is skipped, and any other type
    /// reloads the job list and opens the popup if it is closed.
    /// </summary>
    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        if (type == ROLE_TYPE_EVENT.CHANGE_JOB)
        {
            Proto_SC_JobSwitch data = _obj as Proto_SC_JobSwitch;//SC_JobSwitch
            if (data.Type != "切换成功")
            {
                ShowJobList(data);
            }
        }
    }

    /// <summary>
    /// Acts only when pos is 1, sending pos 0 for this uid; the displayed pos updates only when
    /// refreshed data arrives.
    /// </summary>
    private void OnClickSetPosBeforeCallback()
    {
        if (m_playerData.pos == 1)
        {
            Manager<RoleManager>.Instance.SendPos(0, m_Uid);
            Manager<NotifyManager>.Instance.Tip("战斗下角色位置调整至后排");
        }
    }
    /// <summary>
    /// Mirror of the callback above: acts only when pos is 0 and sends pos 1.
    /// </summary>
    private void OnClickSetPosBackCallback()
    {
        if (m_playerData.pos == 0)
        {
            Manager<RoleManager>.Instance.SendPos(1, m_Uid);
            Manager<NotifyManager>.Instance.Tip("战斗下角色位置调整至前排");
        }
    }

    /// <summary>
    /// Sends the PetManager pray request with -1 as the index, for the uid this panel shows.
    /// </summary>
    private void OnClickPray()
    {
        Manager<PetManager>.Instance.SendPrayMsg("获取数据", m_Uid, -1);
    }

    /// <summary>
    /// Sends the title data request with 0 and an empty string as the other arguments, for the uid
    /// this panel shows.
    /// </summary>
    private void OnClickOpenTitleCallback()
    {
        Manager<SkinManager>.Instance.SendTitleEx("获取称号数据", m_Uid, 0, "");
    }

    private void OnClickElementCallback()
    {
        UIManager.GetUIPanel<ElementRestrainTipPanel>().Open();
    }

    /// <summary>
    /// Reads the player again from PlayerDataHolder by uid instead of using m_playerData. Healing
    /// needs a month card that runs past the current server time and an Injury above 0; each failed
    /// check shows a tip and returns before anything is sent.
    /// </summary>
    private void OnClickHealthy()
    {
        var selectPlayer = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        string tipMessage;
        if (selectPlayer.MonthCardTime - TimeManager.GetServerTime() <= 0)
        {
            tipMessage ="需要先开通月卡才能治疗哦！";
            Manager<NotifyManager>.Instance.Tip(tipMessage);
            return;
        }

        if (selectPlayer.Injury <= 0)
        {
            Manager<NotifyManager>.Instance.Tip("不需要治疗");
            return;
        }

        // The heal request is a select-object message of type "月卡治疗" carrying this panel's uid.
        Proto_CS_SelectObj cs = new Proto_CS_SelectObj();
        cs.Type = "月卡治疗";
        cs.KUid = m_Uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, cs);
    }
}
