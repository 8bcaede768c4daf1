/*
 * Shows a read-only info card for one pet config row and lets the user jump from it to places
 * where that pet can be obtained. InitGeneralObjects binds the prefab's references by position and
 * must run before anything else. Open stores the config and an optional callback and then opens
 * the panel. OnShow wires the buttons and calls RefreshUI, which fills every widget from m_Config
 * and the pet book table. OnClickSource builds the get-way buttons the first time they are needed
 * and caches them through sourceInited until OnDestroy resets it.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Item;
using cfg.Pet;
using DG.Tweening;
using Elravex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PetInfoTemplatePanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/petinfopanel/petinfotemplatepanel.prefab";

    #region 通用对象

    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public GameObject m_Obj_Main;
    public Image m_Img_Card;
    public Com_PetHead m_Com_PetHead;
    public TextMeshProUGUI m_Txt_Name;
    public Com_Race m_Com_Race;
    public TextMeshProUGUI m_Txt_Describe;
    public TextMeshProUGUI m_Txt_TotalGears;
    public Com_PetTempAttr m_Com_PetTempVITAL;
    public Com_PetTempAttr m_Com_PetTempSTR;
    public Com_PetTempAttr m_Com_PetTempTGH;
    public Com_PetTempAttr m_Com_PetTempQUICK;
    public Com_PetTempAttr m_Com_PetTempMAGIC;
    public Com_attrs m_Com_POISON;
    public Com_attrs m_Com_SLEEP;
    public Com_attrs m_Com_STONE;
    public Com_attrs m_Com_DRUNK;
    public Com_attrs m_Com_CONFUSION;
    public Com_attrs m_Com_AMNESIA;
    public Com_attrs m_Com_CRITICAL;
    public Com_attrs m_Com_COUNTER;
    public Com_attrs m_Com_HITRATE;
    public Com_attrs m_Com_AVOIDRATE;
    public Com_attrs m_Com_Slot;
    public CustomButton m_Btn_Source;
    public Com_PetAnimator m_Com_PetAnimator;
    public Image m_Img_PetFire;
    public TextMeshProUGUI m_Txt_PetFireNum;
    public Image m_Img_PetLand;
    public TextMeshProUGUI m_Txt_PetLandNum;
    public Image m_Img_PetWater;
    public TextMeshProUGUI m_Txt_PetWaterNum;
    public Image m_Img_PetWind;
    public TextMeshProUGUI m_Txt_PetWindNum;
    public Com_AttrFLWW m_Com_AttrFLWW;
    public CustomButton m_Btn_PetBook;
    public GameObject m_Obj_GetWay;
    public Button m_Btn_GetWaiBg;
    public CustomButton m_Btn_Store;
    public CustomButton m_Btn_Catch;
    public CustomButton m_Btn_Activity;
    public CustomButton m_Btn_Mission;
    public CustomButton m_Btn_SuperMarket;
    public CustomButton m_Btn_Convert;
    #region ReferenceCollector通用代码
    public string GetResPath()
    {
    	return RESPATH;
    }

    /// <summary>
    /// If the object has no ReferenceCollector nothing is bound, and every field stays null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
            InitGeneralObjects(referenceCollector);
    }

    /// <summary>
    /// Binds each field by its position in collector.ReferenceMap, so indexes 0 to 43 must match
    /// the order the prefab's collector stores them. Because every read uses an 'as' cast, a
    /// reordered or mistyped entry leaves the field null instead of throwing here; the failure
    /// appears later when the field is used. Composite widgets are created here and bound from the
    /// entry at their own index.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Obj_Main = objs[1] as GameObject;
        m_Img_Card = objs[2] as Image;
        m_Com_PetHead = new global::Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(objs[3] as ExportUI);
        m_Txt_Name = objs[4] as TextMeshProUGUI;
        m_Com_Race = new global::Com_Race();
        m_Com_Race.InitGeneralObjects(objs[5] as ExportUI);
        m_Txt_Describe = objs[6] as TextMeshProUGUI;
        m_Txt_TotalGears = objs[7] as TextMeshProUGUI;
        m_Com_PetTempVITAL = new global::Com_PetTempAttr();
        m_Com_PetTempVITAL.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_PetTempSTR = new global::Com_PetTempAttr();
        m_Com_PetTempSTR.InitGeneralObjects(objs[9] as ExportUI);
        m_Com_PetTempTGH = new global::Com_PetTempAttr();
        m_Com_PetTempTGH.InitGeneralObjects(objs[10] as ExportUI);
        m_Com_PetTempQUICK = new global::Com_PetTempAttr();
        m_Com_PetTempQUICK.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_PetTempMAGIC = new global::Com_PetTempAttr();
        m_Com_PetTempMAGIC.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_POISON = new global::Com_attrs();
        m_Com_POISON.InitGeneralObjects(objs[13] as ExportUI);
        m_Com_SLEEP = new global::Com_attrs();
        m_Com_SLEEP.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_STONE = new global::Com_attrs();
        m_Com_STONE.InitGeneralObjects(objs[15] as ExportUI);
        m_Com_DRUNK = new global::Com_attrs();
        m_Com_DRUNK.InitGeneralObjects(objs[16] as ExportUI);
        m_Com_CONFUSION = new global::Com_attrs();
        m_Com_CONFUSION.InitGeneralObjects(objs[17] as ExportUI);
        m_Com_AMNESIA = new global::Com_attrs();
        m_Com_AMNESIA.InitGeneralObjects(objs[18] as ExportUI);
        m_Com_CRITICAL = new global::Com_attrs();
        m_Com_CRITICAL.InitGeneralObjects(objs[19] as ExportUI);
        m_Com_COUNTER = new global::Com_attrs();
        m_Com_COUNTER.InitGeneralObjects(objs[20] as ExportUI);
        m_Com_HITRATE = new global::Com_attrs();
        m_Com_HITRATE.InitGeneralObjects(objs[21] as ExportUI);
        m_Com_AVOIDRATE = new global::Com_attrs();
        m_Com_AVOIDRATE.InitGeneralObjects(objs[22] as ExportUI);
        m_Com_Slot = new global::Com_attrs();
        m_Com_Slot.InitGeneralObjects(objs[23] as ExportUI);
        m_Btn_Source = objs[24] as CustomButton;
        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(objs[25] as ExportUI);
        m_Img_PetFire = objs[26] as Image;
        m_Txt_PetFireNum = objs[27] as TextMeshProUGUI;
        m_Img_PetLand = objs[28] as Image;
        m_Txt_PetLandNum = objs[29] as TextMeshProUGUI;
        m_Img_PetWater = objs[30] as Image;
        m_Txt_PetWaterNum = objs[31] as TextMeshProUGUI;
        m_Img_PetWind = objs[32] as Image;
        m_Txt_PetWindNum = objs[33] as TextMeshProUGUI;
        m_Com_AttrFLWW = new global::Com_AttrFLWW();
        m_Com_AttrFLWW.InitGeneralObjects(objs[34] as ExportUI);
        m_Btn_PetBook = objs[35] as CustomButton;
        m_Obj_GetWay = objs[36] as GameObject;
        m_Btn_GetWaiBg = objs[37] as Button;
        m_Btn_Store = objs[38] as CustomButton;
        m_Btn_Catch = objs[39] as CustomButton;
        m_Btn_Activity = objs[40] as CustomButton;
        m_Btn_Mission = objs[41] as CustomButton;
        m_Btn_SuperMarket = objs[42] as CustomButton;
        m_Btn_Convert = objs[43] as CustomButton;
    }

    /// <summary>
    /// Valid only after InitGeneralObjects has run: each composite child gets ClearGeneralObjects
    /// called on it before its field is nulled, and that call throws on a child that was never
    /// created.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_Main = null;
        m_Img_Card = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Txt_Name = null;
        m_Com_Race.ClearGeneralObjects();
        m_Com_Race = null;
        m_Txt_Describe = null;
        m_Txt_TotalGears = null;
        m_Com_PetTempVITAL.ClearGeneralObjects();
        m_Com_PetTempVITAL = null;
        m_Com_PetTempSTR.ClearGeneralObjects();
        m_Com_PetTempSTR = null;
        m_Com_PetTempTGH.ClearGeneralObjects();
        m_Com_PetTempTGH = null;
        m_Com_PetTempQUICK.ClearGeneralObjects();
        m_Com_PetTempQUICK = null;
        m_Com_PetTempMAGIC.ClearGeneralObjects();
        m_Com_PetTempMAGIC = null;
        m_Com_POISON.ClearGeneralObjects();
        m_Com_POISON = null;
        m_Com_SLEEP.ClearGeneralObjects();
        m_Com_SLEEP = null;
        m_Com_STONE.ClearGeneralObjects();
        m_Com_STONE = null;
        m_Com_DRUNK.ClearGeneralObjects();
        m_Com_DRUNK = null;
        m_Com_CONFUSION.ClearGeneralObjects();
        m_Com_CONFUSION = null;
        m_Com_AMNESIA.ClearGeneralObjects();
        m_Com_AMNESIA = null;
        m_Com_CRITICAL.ClearGeneralObjects();
        m_Com_CRITICAL = null;
        m_Com_COUNTER.ClearGeneralObjects();
        m_Com_COUNTER = null;
        m_Com_HITRATE.ClearGeneralObjects();
        m_Com_HITRATE = null;
        m_Com_AVOIDRATE.ClearGeneralObjects();
        m_Com_AVOIDRATE = null;
        m_Com_Slot.ClearGeneralObjects();
        m_Com_Slot = null;
        m_Btn_Source = null;
        m_Com_PetAnimator.ClearGeneralObjects();
        m_Com_PetAnimator = null;
        m_Img_PetFire = null;
        m_Txt_PetFireNum = null;
        m_Img_PetLand = null;
        m_Txt_PetLandNum = null;
        m_Img_PetWater = null;
        m_Txt_PetWaterNum = null;
        m_Img_PetWind = null;
        m_Txt_PetWindNum = null;
        m_Com_AttrFLWW.ClearGeneralObjects();
        m_Com_AttrFLWW = null;
        m_Btn_PetBook = null;
        m_Obj_GetWay = null;
        m_Btn_GetWaiBg = null;
        m_Btn_Store = null;
        m_Btn_Catch = null;
        m_Btn_Activity = null;
        m_Btn_Mission = null;
        m_Btn_SuperMarket = null;
        m_Btn_Convert = null;
    }
    #endregion

    #endregion
	
    #region Model
    
    
    
    /// <summary>
    /// The row being displayed. Open sets it, and RefreshUI, OnClickPetBook and OnClickSource read
    /// it; all three dereference it, so it must be non-null once the panel is shown.
    /// </summary>
    private cfg.Pet.EnemyCommBaseConfig m_Config;
    private UICharacterEntity mCharacterEntity;
    /// <summary>
    /// Maps a resource entry's SourceId to the button that represents that kind of source. It is
    /// rebuilt on every OnShow.
    /// </summary>
    private Dictionary<int, CustomButton> m_GetWayBtn;

    /// <summary>
    /// Holds the gotoSourceCallback passed to Open. Only OnClickGoto invokes it; closing through
    /// the background, the race widget or the pet book does not.
    /// </summary>
    private Action m_CloseCallback;
    /// <summary>
    /// True once the get-way buttons have been bound for the current config. OnDestroy clears it so
    /// a later opening binds them again.
    /// </summary>
    private bool sourceInited = false;
	#endregion
    public PetInfoTemplatePanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None)
    {
    }

    /// <summary>
    /// Both fields are assigned before the parameterless Open() so they are already in place for
    /// whatever that call triggers. RefreshUI reads m_Config without a null check.
    /// </summary>
    public void Open(EnemyCommBaseConfig config, Action gotoSourceCallback = null)
    {
        m_Config = config;
        m_CloseCallback = gotoSourceCallback;
        Open();
    }

    protected override void OnShow()
    {
        // Only these six SourceId keys have buttons. OnClickSource skips a resource whose SourceId
        // is not among them.
        m_GetWayBtn = new Dictionary<int, CustomButton>();
        m_GetWayBtn.Add(0, m_Btn_Store);
        m_GetWayBtn.Add(4, m_Btn_Mission);
        m_GetWayBtn.Add(5, m_Btn_Activity);
        m_GetWayBtn.Add(6, m_Btn_Catch);
        m_GetWayBtn.Add(7, m_Btn_SuperMarket);
        m_GetWayBtn.Add(11, m_Btn_Convert);
        // A new entity is created on each show and destroyed in OnDestroy. RefreshUI calls SetData
        // on it, so it must exist before RefreshUI runs.
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        m_Btn_PetBook.onClick.AddListener(OnClickPetBook);
        m_Btn_Source.onClick.AddListener(OnClickSource);
        // The background button and the race widget's callback both close the panel.
        m_Btn_Bg.onClick.AddListener(Close);
        m_Com_Race.SetCallback(Close);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        m_CloseCallback = null;
        sourceInited = false;
    }

    private void RefreshUI()
    {
        m_Com_PetHead.SetData(m_Config, false);
        m_Txt_Name.text = m_Config.ETNAME;
        m_Com_Race.SetData(m_Config.ETTRIBE);
        // ETRARE selects the card background: 0 gives one sprite, 1 a second, and any other value,
        // negatives included, the third.
        if (m_Config.ETRARE == 0)
        {
            m_Img_Card.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/d_pu.png");
        }
        else if (m_Config.ETRARE == 1)
        {
            m_Img_Card.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/d_yin.png");
        }
        else
        {
            m_Img_Card.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/d_jin.png");
        }

        // The pet book row is looked up by ETTEMPNO. When none exists the description falls back
        // to a fixed text, and OnClickSource later shows a tip instead of the get-way list.
        cfg.Pet.PetBookConfig petBookConfig =
            Manager<ConfigManager>.Instance.GetTbPetBookConfig().GetOrDefault(m_Config.ETTEMPNO);
        if (petBookConfig != null)
        {
            // Config text stores line breaks as a literal backslash followed by n, and this turns
            // them into real newlines.
            m_Txt_Describe.text = petBookConfig.Desc.Replace("\\n", "\n");
        }
        else
        {
            m_Txt_Describe.text = "暂未开放捕捉";
        }

        // The total is the five base values plus 10. For bases 20, 25, 30, 15 and 10 the label
        // reads 110. That equals the sum of the five caps below, because each cap is its base plus
        // 2.
        m_Txt_TotalGears.text = (m_Config.ETBASEVITAL + m_Config.ETBASESTR + m_Config.ETBASETGH + m_Config.ETBASEQUICK +
                                 m_Config.ETBASEMAGIC + 10).ToString();
        m_Com_PetTempVITAL.SetData("体力档上限", m_Config.ETBASEVITAL + 2);
        m_Com_PetTempSTR.SetData("力量档上限", m_Config.ETBASESTR + 2);
        m_Com_PetTempTGH.SetData("防御档上限", m_Config.ETBASETGH + 2);
        m_Com_PetTempQUICK.SetData("速度档上限", m_Config.ETBASEQUICK + 2);
        m_Com_PetTempMAGIC.SetData("魔力档上限", m_Config.ETBASEMAGIC + 2);
        m_Com_POISON.SetData("中毒", m_Config.ETPOISON);
        m_Com_SLEEP.SetData("昏睡", m_Config.ETSLEEP);
        m_Com_STONE.SetData("石化", m_Config.ETSTONE);
        m_Com_DRUNK.SetData("醉酒", m_Config.ETDRUNK);
        m_Com_CONFUSION.SetData("混乱", m_Config.ETCONFUSION);
        m_Com_AMNESIA.SetData("遗忘", m_Config.ETAMNESIA);
        m_Com_CRITICAL.SetData("必杀", m_Config.ETCRITICAL);
        m_Com_COUNTER.SetData("反击", m_Config.ETCOUNTER);
        m_Com_HITRATE.SetData("命中", m_Config.ETHITRATE);
        m_Com_AVOIDRATE.SetData("躲闪", m_Config.ETAVOIDRATE);
        m_Com_Slot.SetData("技能栏", m_Config.ETSLOT);
        // The element values are passed in tenths. SetPetAttr divides each by 10 for display.
        SetPetAttr(m_Config.ETFIREAT, m_Config.ETEARTHAT, m_Config.ETWATERAT, m_Config.ETWINDAT);
        mCharacterEntity.SetData(m_Config.ETIMGNUMBER);
    }

    private void SetPetAttr(int fire, int land, int water, int wind)
    {
        // 35 becomes "3.5" and 30 becomes "3", since the float is formatted without trailing
        // zeros.
        if (fire > 0)
            m_Txt_PetFireNum.text = $"{fire / 10f}";
        if (land > 0)
            m_Txt_PetLandNum.text = $"{land / 10f}";
        if (water > 0)
            m_Txt_PetWaterNum.text = $"{water / 10f}";
        if (wind > 0)
            m_Txt_PetWindNum.text = $"{wind / 10f}";

        // A value of zero or less hides the icon together with its number. The text keeps whatever
        // it showed before, but it is not visible.
        m_Img_PetFire.gameObject.SetActive(fire > 0);
        m_Img_PetLand.gameObject.SetActive(land > 0);
        m_Img_PetWater.gameObject.SetActive(water > 0);
        m_Img_PetWind.gameObject.SetActive(wind > 0);
    }

    private void OnClickPetBook()
    {
        // The pet book is opened on the same ETTEMPNO before this panel closes itself.
        UIManager.GetUIPanel<PetBookPanel>().Open(m_Config.ETTEMPNO);
        Close();
    }

    private void OnClickSource()
    {
        // The button acts as a toggle. A second click while the list is open only hides it.
        if (m_Obj_GetWay.activeSelf)
        {
            m_Obj_GetWay.SetActive(false);
            return;
        }

        // The bound state persists across hide and show of the list, so the lookups run once per
        // opening of the panel.
        if (!sourceInited)
        {
            PetBookConfig petBookConfig =
                Manager<ConfigManager>.Instance.GetTbPetBookConfig().GetOrDefault(m_Config.ETTEMPNO);

            // Every button is hidden first, so only sources matched below become visible.
            foreach (var btn in m_GetWayBtn.Values)
            {
                btn.gameObject.SetActive(false);
            }

            if (petBookConfig != null)
            {
                List<int> sources = petBookConfig.GetWay;
                Dictionary<int, ItemResourceConfig> sourceDic = Manager<ConfigManager>.Instance
                    .GetTbItemResourceConfig()
                    .DataMap;
                // Each GetWay id is resolved through the item resource table. Ids missing from the
                // table, or whose SourceId has no button, are ignored.
                for (int i = 0; i < sources.Count; i++)
                {
                    if (sourceDic.TryGetValue(sources[i], out var source))
                    {
                        if (m_GetWayBtn.ContainsKey(source.SourceId))
                        {
                            var button = m_GetWayBtn[source.SourceId];
                            // Clearing first keeps a single listener per button even when the same
                            // button is bound again.
                            button.onClick.RemoveAllListeners();
                            // The lambda captures this iteration's source and passes its Id, not
                            // its SourceId, to OnClickGoto. When two entries share a SourceId, the
                            // later entry's listener replaces the earlier one.
                            button.onClick.AddListener(() => { OnClickGoto(source.Id); });
                            m_GetWayBtn[source.SourceId].gameObject.SetActive(true);
                        }
                    }
                }
                
                // This is set only when a book row exists. The list opens even if no button
                // matched, in which case it shows no buttons.
                sourceInited = true;
                m_Obj_GetWay.SetActive(true);
            }
            else
            {
                // Without a book row sourceInited stays false, so every click repeats the lookup
                // and shows the tip again.
                Manager<NotifyManager>.Instance.Tip("该宠物暂无获取途径！", false);
            }
        }
        else
        {
            // The buttons are already bound, so the cached list is simply shown again.
            m_Obj_GetWay.SetActive(true);
        }
    }

    private void OnClickGoto(int sourceId)
    {
        // The order is navigate, then run the caller's callback if one was given, then close this
        // panel.
        Manager<ItemManager>.Instance.GoToSource(sourceId);
        if (m_CloseCallback != null)
        {
            m_CloseCallback.Invoke();
        }

        Close();
    }
}
