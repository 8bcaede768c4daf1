/*
 * Shows a popup with a pet's full details: portrait, level, quality art, race, element values,
 * wash counts, bond level, derived stats, resistances, up to ten skill slots and an optional
 * personality list. InitGeneralObjects binds every widget by its position in a ReferenceCollector.
 * An Open overload stores a PetInfoData, and OnShow then wires the buttons, subscribes to
 * PetManager events, opens a trade child panel in trade modes and calls RefreshUI, which hands the
 * data to SetData. A SHOW_PETINFO event also reaches SetData, so an open panel can be refilled in
 * place. The deposit and withdraw buttons report the pet's Index through the stored callback and
 * then close, and Close runs the stored hide callback, if any, before the base close.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Collections.Generic;

public class PetInfoPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath for loading this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petinfopanel/petinfopanel.prefab";
    public string GetResPath()
    {
        return RESPATH;
    }
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public GameObject m_Obj_Main;
    public GameObject m_Obj_Bottom;
    public CustomButton m_Btn_Deposit;
    public CustomButton m_Btn_Withdraw;
    public Image m_Img_Card;
    public Com_PetHead m_Com_PetHead;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Level;
    public Com_Race m_Com_Race;
    public Button m_Btn_Presonality;
    public TextMeshProUGUI m_Txt_Power;
    public Image m_Img_Quality;
    public Com_attrs m_Com_WashCount;
    public GameObject m_Obj_WashBaseCount;
    public Com_attrs m_Com_WashBaseCount;
    public GameObject m_Obj_Bund;
    public Toggle m_Tog_Bund1;
    public Toggle m_Tog_Bund2;
    public Toggle m_Tog_Bund3;
    public Toggle m_Tog_Bund4;
    public Com_attrs m_Com_SkillMaxCount;
    public Com_PetAttributeBar m_Com_PetAttributeBar;
    public ScrollRect m_URollv_Skills;
    public Com_Skill m_Com_Skill1;
    public Com_Skill m_Com_Skill2;
    public Com_Skill m_Com_Skill3;
    public Com_Skill m_Com_Skill4;
    public Com_Skill m_Com_Skill5;
    public Com_Skill m_Com_Skill6;
    public Com_Skill m_Com_Skill7;
    public Com_Skill m_Com_Skill8;
    public Com_Skill m_Com_Skill9;
    public Com_Skill m_Com_Skill10;
    public Toggle m_UTog_Bag1;
    public Toggle m_UTog_Bag2;
    public TextMeshProUGUI m_Txt_Hp;
    public TextMeshProUGUI m_Txt_Mp;
    public TextMeshProUGUI m_Txt_AttackPower;
    public TextMeshProUGUI m_Txt_Vital;
    public TextMeshProUGUI m_Txt_DefencePower;
    public TextMeshProUGUI m_Txt_Atk;
    public TextMeshProUGUI m_Txt_Agility;
    public TextMeshProUGUI m_Txt_Def;
    public TextMeshProUGUI m_Txt_MagicPower;
    public TextMeshProUGUI m_Txt_Quick;
    public TextMeshProUGUI m_Txt_Recovery;
    public TextMeshProUGUI m_Txt_Magic;
    public TextMeshProUGUI m_Txt_Critical;
    public TextMeshProUGUI m_Txt_Counter;
    public TextMeshProUGUI m_Txt_HitRate;
    public TextMeshProUGUI m_Txt_Avoid;
    public TextMeshProUGUI m_Txt_Poison;
    public TextMeshProUGUI m_Txt_Sleep;
    public TextMeshProUGUI m_Txt_Stone;
    public TextMeshProUGUI m_Txt_Drunk;
    public TextMeshProUGUI m_Txt_Confusion;
    public TextMeshProUGUI m_Txt_Amnesia;
    public TextMeshProUGUI m_Txt_Ai;
    public TextMeshProUGUI m_Txt_MaxSkill;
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
    public GameObject m_Obj_PresonalityTip;
    public Button m_Btn_PresonalityClose;
    public RectTransform m_Tran_PresonalityRoot;
    public Com_PetPresonalityTemp m_Com_PetPresonalityTemp;
    public TextMeshProUGUI m_Txt_PresonalityDetail;

    /// <summary>
    /// Replaced on each SetData; receives the action type and the pet's Index when deposit or
    /// withdraw is clicked.
    /// </summary>
    private Action<PET_INFO_CLICK_TYPE, int> m_Callback;
    /// <summary>
    /// Invoked by Close before the base close, so the caller is told whichever route closed the
    /// panel.
    /// </summary>
    private Action m_HideCallback;
    /// <summary>
    /// The pet currently shown; read by the click handlers and by GetPetPresonality for its flag
    /// fields.
    /// </summary>
    private Proto_PetInfo m_Info;
    /// <summary>
    /// The ten skill widgets in slot order, built in OnShow so SetData can address them by index.
    /// </summary>
    private Com_Skill[] m_Skills;
    /// <summary>
    /// Selection marker of the skill clicked last, hidden again when another skill is clicked.
    /// </summary>
    private GameObject m_NowSelect;
    /// <summary>
    /// Data given to Open; read by OnShow's trade check and by RefreshUI.
    /// </summary>
    private PetInfoData m_Data;
    /// <summary>
    /// Pool of personality entries cloned from the template; entries are reused across openings of
    /// the tip and hidden rather than removed.
    /// </summary>
    private List<Com_PetPresonalityTemp> m_presonalityList;
    /// <summary>
    /// Selection marker of the personality entry picked last.
    /// </summary>
    private GameObject m_lastSelectPresonlity;
    /// <summary>
    /// Only set by the two-argument Open; passed to the trade child panel for TRADE_BUY and
    /// TRADE_SELL.
    /// </summary>
    private TradeData m_TradeData;

    /// <summary>
    /// Drives the pet model shown through m_Com_PetAnimator; created in OnShow and destroyed in
    /// OnDestroy.
    /// </summary>
    private UICharacterEntity mCharacterEntity;

    /// <summary>
    /// The four bond toggles in order, so toggle i can be lit when the bond level exceeds i.
    /// </summary>
    private Toggle[] m_bundTog;
    /// <summary>
    /// Convenience overload that does nothing when the object carries no ReferenceCollector.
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
    /// Binds widgets by their position in ReferenceMap, so the order here must match the order
    /// stored on the prefab's collector; a slot holding the wrong type becomes null through the as
    /// cast. Composite widgets are created here and bound from their own ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Obj_Main = objs[1] as GameObject;
        m_Obj_Bottom = objs[2] as GameObject;
        m_Btn_Deposit = objs[3] as CustomButton;
        m_Btn_Withdraw = objs[4] as CustomButton;
        m_Img_Card = objs[5] as Image;
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(objs[6] as ExportUI);
        m_Txt_Name = objs[7] as TextMeshProUGUI;
        m_Txt_Level = objs[8] as TextMeshProUGUI;
        m_Com_Race = new Com_Race();
        m_Com_Race.InitGeneralObjects(objs[9] as ExportUI);
        m_Btn_Presonality = objs[10] as Button;
        m_Txt_Power = objs[11] as TextMeshProUGUI;
        m_Img_Quality = objs[12] as Image;
        m_Com_WashCount = new Com_attrs();
        m_Com_WashCount.InitGeneralObjects(objs[13] as ExportUI);
        m_Obj_WashBaseCount = objs[14] as GameObject;
        m_Com_WashBaseCount = new Com_attrs();
        m_Com_WashBaseCount.InitGeneralObjects(objs[15] as ExportUI);
        m_Obj_Bund = objs[16] as GameObject;
        m_Tog_Bund1 = objs[17] as Toggle;
        m_Tog_Bund2 = objs[18] as Toggle;
        m_Tog_Bund3 = objs[19] as Toggle;
        m_Tog_Bund4 = objs[20] as Toggle;
        m_Com_SkillMaxCount = new Com_attrs();
        m_Com_SkillMaxCount.InitGeneralObjects(objs[21] as ExportUI);
        m_Com_PetAttributeBar = new Com_PetAttributeBar();
        m_Com_PetAttributeBar.InitGeneralObjects(objs[22] as ExportUI);
        m_URollv_Skills = objs[23] as ScrollRect;
        m_Com_Skill1 = new Com_Skill();
        m_Com_Skill1.InitGeneralObjects(objs[24] as ExportUI);
        m_Com_Skill2 = new Com_Skill();
        m_Com_Skill2.InitGeneralObjects(objs[25] as ExportUI);
        m_Com_Skill3 = new Com_Skill();
        m_Com_Skill3.InitGeneralObjects(objs[26] as ExportUI);
        m_Com_Skill4 = new Com_Skill();
        m_Com_Skill4.InitGeneralObjects(objs[27] as ExportUI);
        m_Com_Skill5 = new Com_Skill();
        m_Com_Skill5.InitGeneralObjects(objs[28] as ExportUI);
        m_Com_Skill6 = new Com_Skill();
        m_Com_Skill6.InitGeneralObjects(objs[29] as ExportUI);
        m_Com_Skill7 = new Com_Skill();
        m_Com_Skill7.InitGeneralObjects(objs[30] as ExportUI);
        m_Com_Skill8 = new Com_Skill();
        m_Com_Skill8.InitGeneralObjects(objs[31] as ExportUI);
        m_Com_Skill9 = new Com_Skill();
        m_Com_Skill9.InitGeneralObjects(objs[32] as ExportUI);
        m_Com_Skill10 = new Com_Skill();
        m_Com_Skill10.InitGeneralObjects(objs[33] as ExportUI);
        m_UTog_Bag1 = objs[34] as Toggle;
        m_UTog_Bag2 = objs[35] as Toggle;
        m_Txt_Hp = objs[36] as TextMeshProUGUI;
        m_Txt_Mp = objs[37] as TextMeshProUGUI;
        m_Txt_AttackPower = objs[38] as TextMeshProUGUI;
        m_Txt_Vital = objs[39] as TextMeshProUGUI;
        m_Txt_DefencePower = objs[40] as TextMeshProUGUI;
        m_Txt_Atk = objs[41] as TextMeshProUGUI;
        m_Txt_Agility = objs[42] as TextMeshProUGUI;
        m_Txt_Def = objs[43] as TextMeshProUGUI;
        m_Txt_MagicPower = objs[44] as TextMeshProUGUI;
        m_Txt_Quick = objs[45] as TextMeshProUGUI;
        m_Txt_Recovery = objs[46] as TextMeshProUGUI;
        m_Txt_Magic = objs[47] as TextMeshProUGUI;
        m_Txt_Critical = objs[48] as TextMeshProUGUI;
        m_Txt_Counter = objs[49] as TextMeshProUGUI;
        m_Txt_HitRate = objs[50] as TextMeshProUGUI;
        m_Txt_Avoid = objs[51] as TextMeshProUGUI;
        m_Txt_Poison = objs[52] as TextMeshProUGUI;
        m_Txt_Sleep = objs[53] as TextMeshProUGUI;
        m_Txt_Stone = objs[54] as TextMeshProUGUI;
        m_Txt_Drunk = objs[55] as TextMeshProUGUI;
        m_Txt_Confusion = objs[56] as TextMeshProUGUI;
        m_Txt_Amnesia = objs[57] as TextMeshProUGUI;
        m_Txt_Ai = objs[58] as TextMeshProUGUI;
        m_Txt_MaxSkill = objs[59] as TextMeshProUGUI;
        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(objs[60] as ExportUI);
        m_Img_PetFire = objs[61] as Image;
        m_Txt_PetFireNum = objs[62] as TextMeshProUGUI;
        m_Img_PetLand = objs[63] as Image;
        m_Txt_PetLandNum = objs[64] as TextMeshProUGUI;
        m_Img_PetWater = objs[65] as Image;
        m_Txt_PetWaterNum = objs[66] as TextMeshProUGUI;
        m_Img_PetWind = objs[67] as Image;
        m_Txt_PetWindNum = objs[68] as TextMeshProUGUI;
        m_Com_AttrFLWW = new Com_AttrFLWW();
        m_Com_AttrFLWW.InitGeneralObjects(objs[69] as ExportUI);
        m_Btn_PetBook = objs[70] as CustomButton;
        m_Obj_PresonalityTip = objs[71] as GameObject;
        m_Btn_PresonalityClose = objs[72] as Button;
        m_Tran_PresonalityRoot = objs[73] as RectTransform;
        m_Com_PetPresonalityTemp = new Com_PetPresonalityTemp();
        m_Com_PetPresonalityTemp.InitGeneralObjects(objs[74] as ExportUI);
        m_Txt_PresonalityDetail = objs[75] as TextMeshProUGUI;
    }

    /// <summary>
    /// Releases every binding. The composite widgets are cleared before being dropped, so this must
    /// follow InitGeneralObjects while those widgets are still set.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_Main = null;
        m_Obj_Bottom = null;
        m_Btn_Deposit = null;
        m_Btn_Withdraw = null;
        m_Img_Card = null;
        this.m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Txt_Name = null;
        m_Txt_Level = null;
        this.m_Com_Race.ClearGeneralObjects();
        m_Com_Race = null;
        m_Btn_Presonality = null;
        m_Txt_Power = null;
        m_Img_Quality = null;
        this.m_Com_WashCount.ClearGeneralObjects();
        m_Com_WashCount = null;
        m_Obj_WashBaseCount = null;
        this.m_Com_WashBaseCount.ClearGeneralObjects();
        m_Com_WashBaseCount = null;
        m_Obj_Bund = null;
        m_Tog_Bund1 = null;
        m_Tog_Bund2 = null;
        m_Tog_Bund3 = null;
        m_Tog_Bund4 = null;
        this.m_Com_SkillMaxCount.ClearGeneralObjects();
        m_Com_SkillMaxCount = null;
        this.m_Com_PetAttributeBar.ClearGeneralObjects();
        m_Com_PetAttributeBar = null;
        m_URollv_Skills = null;
        this.m_Com_Skill1.ClearGeneralObjects();
        m_Com_Skill1 = null;
        this.m_Com_Skill2.ClearGeneralObjects();
        m_Com_Skill2 = null;
        this.m_Com_Skill3.ClearGeneralObjects();
        m_Com_Skill3 = null;
        this.m_Com_Skill4.ClearGeneralObjects();
        m_Com_Skill4 = null;
        this.m_Com_Skill5.ClearGeneralObjects();
        m_Com_Skill5 = null;
        this.m_Com_Skill6.ClearGeneralObjects();
        m_Com_Skill6 = null;
        this.m_Com_Skill7.ClearGeneralObjects();
        m_Com_Skill7 = null;
        this.m_Com_Skill8.ClearGeneralObjects();
        m_Com_Skill8 = null;
        this.m_Com_Skill9.ClearGeneralObjects();
        m_Com_Skill9 = null;
        this.m_Com_Skill10.ClearGeneralObjects();
        m_Com_Skill10 = null;
        m_UTog_Bag1 = null;
        m_UTog_Bag2 = null;
        m_Txt_Hp = null;
        m_Txt_Mp = null;
        m_Txt_AttackPower = null;
        m_Txt_Vital = null;
        m_Txt_DefencePower = null;
        m_Txt_Atk = null;
        m_Txt_Agility = null;
        m_Txt_Def = null;
        m_Txt_MagicPower = null;
        m_Txt_Quick = null;
        m_Txt_Recovery = null;
        m_Txt_Magic = null;
        m_Txt_Critical = null;
        m_Txt_Counter = null;
        m_Txt_HitRate = null;
        m_Txt_Avoid = null;
        m_Txt_Poison = null;
        m_Txt_Sleep = null;
        m_Txt_Stone = null;
        m_Txt_Drunk = null;
        m_Txt_Confusion = null;
        m_Txt_Amnesia = null;
        m_Txt_Ai = null;
        m_Txt_MaxSkill = null;
        this.m_Com_PetAnimator.ClearGeneralObjects();
        m_Com_PetAnimator = null;
        m_Img_PetFire = null;
        m_Txt_PetFireNum = null;
        m_Img_PetLand = null;
        m_Txt_PetLandNum = null;
        m_Img_PetWater = null;
        m_Txt_PetWaterNum = null;
        m_Img_PetWind = null;
        m_Txt_PetWindNum = null;
        this.m_Com_AttrFLWW.ClearGeneralObjects();
        m_Com_AttrFLWW = null;
        m_Btn_PetBook = null;
        m_Obj_PresonalityTip = null;
        m_Btn_PresonalityClose = null;
        m_Tran_PresonalityRoot = null;
        this.m_Com_PetPresonalityTemp.ClearGeneralObjects();
        m_Com_PetPresonalityTemp = null;
        m_Txt_PresonalityDetail = null;
    }

    /// <summary>
    /// Registers the panel on the PopUp layer with None passed for both repel types.
    /// </summary>
    public PetInfoPanel():base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
    {
    
    }

    /// <summary>
    /// Stores the display data before the base Open call because OnShow reads m_Data through
    /// RefreshUI; m_TradeData is left as it was.
    /// </summary>
    public void Open(PetInfoData info)
    {
        this.m_Data = info;
        Open();
    }

    /// <summary>
    /// Same as the single-argument overload, but also keeps the trade data used by the trade child
    /// panels.
    /// </summary>
    public void Open(PetInfoData info, TradeData tradeData)
    {
        this.m_Data = info;
        m_TradeData = tradeData;
        Open();
    }

    

    /// <summary>
    /// Builds the skill and bond arrays before RefreshUI because SetData indexes both. Each showing
    /// wires the button listeners, subscribes OnEvent to PetManager events, and creates a new
    /// character entity and an empty personality pool.
    /// </summary>
    protected override void OnShow()
    {
        m_Skills = new Com_Skill[10];
        m_Skills[0] = this.m_Com_Skill1;
        m_Skills[1] = this.m_Com_Skill2;
        m_Skills[2] = this.m_Com_Skill3;
        m_Skills[3] = this.m_Com_Skill4;
        m_Skills[4] = this.m_Com_Skill5;
        m_Skills[5] = this.m_Com_Skill6;
        m_Skills[6] = this.m_Com_Skill7;
        m_Skills[7] = this.m_Com_Skill8;
        m_Skills[8] = this.m_Com_Skill9;
        m_Skills[9] = this.m_Com_Skill10;
        m_bundTog = new Toggle[] { m_Tog_Bund1, m_Tog_Bund2, m_Tog_Bund3, m_Tog_Bund4 };
        // OnEvent lets other code refill or close this panel while it stays open.
        TrustEventHandle(Manager<PetManager>.Instance.OnEvent.Add(OnEvent));
        this.mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        m_presonalityList = new List<Com_PetPresonalityTemp>();

        m_Btn_Deposit.onClick.AddListener(OnClickDeposit);
        m_Btn_Withdraw.onClick.AddListener(OnClickWithdraw);
        m_Btn_PetBook.onClick.AddListener(OnClickPetBook);
        // Clicking the background closes the panel, which also runs the hide callback.
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Presonality.onClick.AddListener(OnClickPresonalityCallback);
        m_Btn_PresonalityClose.onClick.AddListener(OnClickPresonalityCloseCallback);

        // Hands the race widget a way to close this panel.
        this.m_Com_Race.SetCallback(this.Close);

        // Trade modes place a child panel under m_Obj_Main; SetData hides the bottom button row
        // for these same modes.
        if (m_Data.type == PET_INFO_CLICK_TYPE.TRADE_BUY)
        {
            UIManager.GetChildPanel<TradeBuyChildPanel>().Open(this, m_Obj_Main.transform, m_TradeData);
        }
        else if (m_Data.type == PET_INFO_CLICK_TYPE.TRADE_SELL)
        {
            UIManager.GetChildPanel<TradeSellChildPanel>().Open(this, m_Obj_Main.transform, m_TradeData);
        }

        RefreshUI();
    }

    /// <summary>
    /// Drops references and callbacks, clears the bindings of every pooled personality entry, and
    /// destroys the character entity.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Callback = null;
        m_HideCallback = null;
        m_Info = null;
        m_Skills = null;
        m_NowSelect = null;
        m_Data = null;
        foreach (var item in m_presonalityList) {
            item.ClearGeneralObjects();
        }
        m_presonalityList.Clear();
        m_presonalityList = null;
        m_lastSelectPresonlity = null;
        mCharacterEntity?.Destroy();
        mCharacterEntity = null;
    }

    /// <summary>
    /// Runs the hide callback stored by SetData, then the base close; the background, deposit,
    /// withdraw and pet book clicks all end here.
    /// </summary>
    public override void Close()
    {
        m_HideCallback?.Invoke();
        base.Close();
    }

    /// <summary>
    /// SHOW_PETINFO expects a PetInfoData payload and rebinds the panel to it, replacing the
    /// callbacks and position; CLOSE_PET_INFO closes the panel. Other event types are ignored.
    /// </summary>
    private void OnEvent(PET_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case PET_TYPE_EVENT.SHOW_PETINFO:
                var v = (PetInfoData)_obj;
                SetData(v.info, v.anchoredPosition, v.type, v._callback, v._hidecallback);
                break;
            case PET_TYPE_EVENT.CLOSE_PET_INFO:
                Close();
                break;
        }
    }

    /// <summary>
    /// Re-applies the stored PetInfoData; called once per OnShow.
    /// </summary>
    private void RefreshUI()
    {
        var v = m_Data;
        SetData(v.info, v.anchoredPosition, v.type, v._callback, v._hidecallback);
    }

    /// <summary>
    /// Rebuilds every field from info. The callbacks are replaced, not merged, so a later
    /// SHOW_PETINFO event redirects deposit and withdraw results to the new caller.
    /// </summary>
    private void SetData(Proto_PetInfo info, Vector2 anchoredPosition, PET_INFO_CLICK_TYPE type, Action<PET_INFO_CLICK_TYPE, int> _callback, Action _hidecallback)
    {
        m_Info = info;
        m_Callback = _callback;
        m_HideCallback = _hidecallback;

        // Anchors are forced to the parent's centre so anchoredPosition becomes an offset from
        // that centre; for example (0, 0) centres the main block.
        RectTransform mainTransform = m_Obj_Main.GetComponent<RectTransform>();
        mainTransform.anchorMin = new Vector2(0.5f, 0.5f);
        mainTransform.anchorMax = new Vector2(0.5f, 0.5f);
        mainTransform.anchoredPosition = anchoredPosition;

        // Only PUTIN and TAKEOUT show the bottom row, each with just its own button; any other
        // value leaves the row as it was.
        switch (type)
        {
            case PET_INFO_CLICK_TYPE.NONE:
            case PET_INFO_CLICK_TYPE.TRADE_BUY:
            case PET_INFO_CLICK_TYPE.TRADE_SELL:
                m_Obj_Bottom.SetActive(false);
                break;
            case PET_INFO_CLICK_TYPE.PUTIN:
                m_Obj_Bottom.SetActive(true);
                m_Btn_Deposit.gameObject.SetActive(true);
                m_Btn_Withdraw.gameObject.SetActive(false);
                break;
            case PET_INFO_CLICK_TYPE.TAKEOUT:
                m_Obj_Bottom.SetActive(true);
                m_Btn_Withdraw.gameObject.SetActive(true);
                m_Btn_Deposit.gameObject.SetActive(false);
                break;
        }

        m_Com_PetHead.SetData(info);
        m_Txt_Name.text = info.Name;
        m_Txt_Level.text = string.Format("LV.{0}", info.Level);
        // The character entity takes a PetData wrapper, so the proto is wrapped here rather than
        // passed directly.
        var tmp = new PetData();
        tmp.data = info;
        mCharacterEntity.SetPetData(tmp);
        // The config looked up by the pet's Id picks the card and quality art: ETRARE 0 and ETRARE
        // 1 each have their own pair, and any other value uses the third pair.
        var typeCfg = Manager<PetManager>.Instance.EnemyData.GetValueOrDefault(info.Id);
        if (typeCfg.ETRARE == 0)
        {
            m_Img_Card.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/d_pu.png");
            m_Img_Quality.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/card_pu.png");
        }
        else if (typeCfg.ETRARE == 1)
        {
            m_Img_Card.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/d_yin.png");
            m_Img_Quality.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/card_yin.png");
        }
        else
        {
            m_Img_Card.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/d_jin.png");
            m_Img_Quality.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/card_jin.png");
        }

        // Power is rendered through FormatNumToSpriteNum rather than as plain digits.
        m_Txt_Power.text = CommonUtils.FormatNumToSpriteNum(info.Power);
        m_Com_Race.SetData(info.Tribe);
        SetPetAttr(info.Fire, info.Earth, info.Water, info.Wind);
        // Each of the three counters takes a label string and a count; a missing ResetBaseInfo
        // shows a count of 0.
        m_Com_WashCount.SetData("洗档次数", info.PetResetTime);
        if (info.ResetBaseInfo != null)
        {
            m_Com_WashBaseCount.SetData("随机洗档次数", info.ResetBaseInfo.Count);
        }
        else
        {
            m_Com_WashBaseCount.SetData("随机洗档次数", 0);
        }        
        m_Com_SkillMaxCount.SetData("技能栏", info.Slot);

        // The bond row only appears when Wild is 1 or less.
        m_Obj_Bund.SetActive(info.Wild <= 1);

        // Toggle i is on when i is below the bond level: level 2 lights the first two, and any
        // level of 4 or more lights all four. Without BondInfo all four are off.
        if (info.BondInfo != null)
        {
            for (int i = 0; i < m_bundTog.Length; ++i)
            {
                m_bundTog[i].isOn = i < info.BondInfo.Level;
            }
        }
        else
        {
            for (int i = 0; i < m_bundTog.Length; ++i)
            {
                m_bundTog[i].isOn = false;
            }
        }

        // The attribute bar receives the whole proto; the false flag is passed as is.
        m_Com_PetAttributeBar.SetData(info, false);

        m_Txt_Hp.text = info.MaxHp.ToString();
        m_Txt_Mp.text = info.MaxMp.ToString();
        // The five base stats share one pattern. The stored value is divided by 100 for display,
        // and a positive bonus is appended in green brackets: Atk 2500 with BpAtk 3 shows 25
        // followed by (+3). A bonus of 0 or less shows the quotient alone.
        if (info.BpAtk > 0)
        {
            m_Txt_Atk.text = string.Format("{0}<color=#0CB008>(+{1})</color>", info.Atk / 100, info.BpAtk);
        }
        else
        {
            m_Txt_Atk.text = (info.Atk / 100).ToString();
        }
        m_Txt_AttackPower.text = info.AttackPower.ToString();


        if (info.BpDef > 0)
        {
            m_Txt_Def.text = string.Format("{0}<color=#0CB008>(+{1})</color>", info.Def / 100, info.BpDef);
        }
        else
        {
            m_Txt_Def.text = (info.Def / 100).ToString();
        }
        m_Txt_DefencePower.text = info.DefencePower.ToString();


        if (info.BpQuick > 0)
        {
            m_Txt_Quick.text = string.Format("{0}<color=#0CB008>(+{1})</color>", info.Quick / 100, info.BpQuick);
        }
        else
        {
            m_Txt_Quick.text = (info.Quick / 100).ToString();
        }
        m_Txt_Agility.text = info.Agility.ToString();


        if (info.BpVital > 0)
        {
            m_Txt_Vital.text = string.Format("{0}<color=#0CB008>(+{1})</color>", info.Vital / 100, info.BpVital);
        }
        else
        {
            m_Txt_Vital.text = (info.Vital / 100).ToString();
        }
        m_Txt_Recovery.text = info.Recovery.ToString();

        if (info.BpMagic > 0)
        {
            m_Txt_Magic.text = string.Format("{0}<color=#0CB008>(+{1})</color>", info.Magic / 100, info.BpMagic);
        }
        else
        {
            m_Txt_Magic.text = (info.Magic / 100).ToString();
        }
        m_Txt_MagicPower.text = info.MagicPower.ToString();

        

        // Modifier, resistance and slot values are shown without scaling.
        m_Txt_Critical.text = info.ModCritical.ToString();
        m_Txt_Counter.text = info.ModCounter.ToString();
        m_Txt_HitRate.text = info.ModHitRate.ToString();
        m_Txt_Avoid.text = info.ModAvoid.ToString();


        m_Txt_Poison.text = info.Poison.ToString();        
        m_Txt_Sleep.text = info.Sleep.ToString();
        m_Txt_Stone.text = info.Stone.ToString();
        m_Txt_Drunk.text = info.Drunk.ToString();
        m_Txt_Confusion.text = info.Confusion.ToString();
        m_Txt_Amnesia.text = info.Amnesia.ToString();
        m_Txt_Ai.text = info.Ai.ToString();
        m_Txt_MaxSkill.text = info.Slot.ToString();

        // All ten skill slots are hidden first, so no slot stays visible from a pet shown earlier.
        for (int i = 0; i < m_Skills.Length; ++i)
        {
            m_Skills[i].collector.gameObject.SetActive(false);
        }
        // num counts only the skills whose Use flag is set, and it decides the paging below.
        int num = 0;
        for (int i = 0; i < info.PetSkills.Count; i++)
        {
            // A per-iteration copy is captured because the closure would otherwise see the final
            // value of the shared loop variable i.
            var index = i;
            // The click handler moves the single selection marker to this slot, then opens the
            // skill detail at Vector2.zero using the Proto_TechData the widget hands back.
            m_Skills[i].SetData(info.PetSkills[i],
            (object _param) =>
            {
                if (m_NowSelect != null)
                {
                    m_NowSelect.SetActive(false);
                }
                m_NowSelect = m_Skills[index].m_Obj_Select;
                m_NowSelect.SetActive(true);
                Proto_TechData sInfo = (Proto_TechData)_param;
                Manager<SkillManager>.Instance.ShowSkill(sInfo, Vector2.zero);
            });
                                 
            if (info.PetSkills[i].Use)
            {
                num++;
            }
        }

        // Five or fewer used skills fit one page, so the second page toggle is hidden and
        // horizontal scrolling is turned off; six or more turn both on.
        if (num <= 5)
        {
            m_UTog_Bag2.gameObject.SetActive(false);
            m_URollv_Skills.horizontal = false;
        }
        else
        {
            m_URollv_Skills.horizontal = true;
            m_UTog_Bag2.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the personality tip from the pet's flag bits. Pooled entries are hidden first; then
    /// for each tag an existing entry is reused, or a new one is cloned from the template under
    /// m_Tran_PresonalityRoot, so the pool only grows. Each entry's description comes from the
    /// config row keyed by its tag. With no tags set, a notice is shown and the tip stays hidden.
    /// </summary>
    private void SetPresonalityTip()
    {
        foreach (var item in m_presonalityList)
        {
            item.collector.gameObject.SetActive(false);
        }
        var presonalityList = GetPetPresonality();
        if (presonalityList.Count > 0)
        {
            for (int i = 0; i < presonalityList.Count; ++i)
            {
                var info = Manager<cfg.ConfigManager>.Instance.GetTbPetAdvAttrAListConfig().DataMap[presonalityList[i]];
                Com_PetPresonalityTemp temp;
                if (m_presonalityList.Count > i)
                {
                    temp = m_presonalityList[i];
                }
                else
                {
                    temp = new Com_PetPresonalityTemp();
                    var obj = GameObject.Instantiate(m_Com_PetPresonalityTemp.collector.gameObject, m_Tran_PresonalityRoot);
                    temp.InitGeneralObjects(obj);
                    m_presonalityList.Add(temp);
                }
                temp.collector.gameObject.SetActive(true);
                temp.SetData(info, OnClikTempCallback);
                // The background art cycles through four images by tag: tag 6 gives 6 % 4 + 1 = 3,
                // and tag 8 gives 1.
                temp.m_Img_Bg.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/Pet/icon_label0{0}.png", presonalityList[i] % 4 + 1));
            }
            // Invoking the first entry's button selects it, so the tip opens with a description
            // already filled in.
            if (m_presonalityList.Count > 0)
            {
                m_presonalityList[0].m_Btn_Click.onClick?.Invoke();
            }            
            m_Obj_PresonalityTip.SetActive(true);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("此宠物无性格！", false);
        }        
    }

    /// <summary>
    /// Keeps a single selection marker visible at a time and shows the chosen description.
    /// </summary>
    private void OnClikTempCallback(string desc, GameObject selectObj)
    {
        if (m_lastSelectPresonlity != null)
        {
            m_lastSelectPresonlity.SetActive(false);
        }
        m_lastSelectPresonlity = selectObj;
        m_lastSelectPresonlity.SetActive(true);
        m_Txt_PresonalityDetail.text = desc;
    }
    //获取宠物性格
    private List<int> GetPetPresonality()
    {
        // Tags are read as bits, 31 per field: tags 1 to 31 use bits 0 to 30 of Entry1, tags 32 to
        // 62 use Entry2, and tags 63 to 93 use Entry3; for example tag 33 tests Entry2 with mask
        // 2. The size of PetPresonality bounds how many tags are tested, tags above 93 are never
        // tested, and the result is in ascending tag order.
        List<int> ownPresonalityTag = new List<int>();
        var presonalityList = Manager<PetManager>.Instance.PetPresonality;
        for (int i = 1; i <= presonalityList.Count; ++i)
        {            
            if (i <= 31)
            {
                uint mask = (uint)(1 << (i - 1));
                if ((m_Info.Entry1 & mask) != 0)
                {
                    ownPresonalityTag.Add(i);
                }
            }
            else if (i <= 62)
            {
                uint mask = (uint)(1 << (i - 32));
                if ((m_Info.Entry2 & mask) != 0)
                {
                    ownPresonalityTag.Add(i);
                }
            }
            else if (i <= 93)
            {
                uint mask = (uint)(1 << (i - 63));
                if ((m_Info.Entry3 & mask) != 0)
                {
                    ownPresonalityTag.Add(i);
                }
            }
        }
        return ownPresonalityTag;
    }

    /// <summary>
    /// Reports PUTIN with the pet's Index to the caller and closes, which also fires the hide
    /// callback.
    /// </summary>
    private void OnClickDeposit()
    {
        m_Callback?.Invoke(PET_INFO_CLICK_TYPE.PUTIN, m_Info.Index);
        Close();
    }

    /// <summary>
    /// Reports TAKEOUT with the pet's Index to the caller and closes, which also fires the hide
    /// callback.
    /// </summary>
    private void OnClickWithdraw()
    {
        m_Callback?.Invoke(PET_INFO_CLICK_TYPE.TAKEOUT, m_Info.Index);
        Close();
    }

    private void OnClickPresonalityCallback()
    {
        SetPresonalityTip();
    }

    /// <summary>
    /// Hides the tip only if it is showing.
    /// </summary>
    private void OnClickPresonalityCloseCallback()
    {
        if (m_Obj_PresonalityTip.activeSelf)
        {
            m_Obj_PresonalityTip.SetActive(false);
        }
    }

    /// <summary>
    /// Element values are stored in tenths, so 35 displays as 3.5. A value of 0 or less hides its
    /// icon and leaves that number text unchanged.
    /// </summary>
    private void SetPetAttr(int fire, int land, int water, int wind)
    {
        if (fire > 0)
        {
            m_Txt_PetFireNum.text = string.Format("{0}", fire / 10.0f);
        }
        if(land > 0)
        {
            m_Txt_PetLandNum.text = string.Format("{0}", land / 10.0f);
        }
        if (water > 0)
        {
            m_Txt_PetWaterNum.text = string.Format("{0}", water / 10.0f);
        }
        if(wind > 0)
        {
            m_Txt_PetWindNum.text = string.Format("{0}", wind / 10.0f);
        }
        m_Img_PetFire.gameObject.SetActive(fire > 0);
        m_Img_PetLand.gameObject.SetActive(land > 0);
        m_Img_PetWater.gameObject.SetActive(water > 0);
        m_Img_PetWind.gameObject.SetActive(wind > 0);
    }

    /// <summary>
    /// Opens the pet book at this pet's Id and closes this panel.
    /// </summary>
    private void OnClickPetBook()
    {
        UIManager.GetUIPanel<PetBookPanel>().Open(m_Info.Id);
        Close();
    }

}
