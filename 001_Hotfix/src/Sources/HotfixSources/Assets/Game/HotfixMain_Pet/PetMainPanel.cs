/*
 * Shows one character's pets in five head slots and lets the player inspect and manage the
 * selected pet across five tabs. InitGeneralObjects must run first, because it binds every field
 * by position from the prefab's ReferenceCollector. OnShow then wires all listeners and hands
 * OnChangeUid to the multi-character selector. That callback, and pet-data change events, feed
 * RefreshPet, which fills the head slots and switches a toggle on. Head toggles set m_CurrentPet
 * and m_Index, tab toggles set m_Type, and both call RefreshUI to fill the matching sub-component.
 * OnDestroy removes the PetManager event handle and the static PlayerDataHolder subscriptions that
 * OnShow added.
 */
using cfg.Pet;
using Hotfix.Core;
using Elravex;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PetMainPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath, so whoever loads the panel can find its layout.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petmainpanel.prefab";
    /// <summary>
    /// Holds every bound reference; set by InitGeneralObjects and set back to null by
    /// ClearGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public GameObject m_Obj_Show;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain1;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain2;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain3;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain4;
    public Com_PetHeadBtn m_Com_PetHeadBtn_PetMain5;
    public Image m_Img_Drag;
    public GameObject m_Obj_Basic;
    public Com_PetAnimator m_Com_PetAnimator;
    public TextMeshProUGUI m_Txt_PetName;
    public CustomButton m_Btn_Downarrow;
    public Image m_Img_Healthy;
    public Image m_Img_PetFire;
    public TextMeshProUGUI m_Txt_PetFireNum;
    public Image m_Img_PetLand;
    public TextMeshProUGUI m_Txt_PetLandNum;
    public Image m_Img_PetWater;
    public TextMeshProUGUI m_Txt_PetWaterNum;
    public Image m_Img_PetWind;
    public TextMeshProUGUI m_Txt_PetWindNum;
    public Com_AttrFLWW m_Com_AttrFLWW;
    public Com_Attribute m_Com_AttributeLand;
    public Com_Attribute m_Com_AttributeWater;
    public Com_Attribute m_Com_AttributeFire;
    public Com_Attribute m_Com_AttributeWind;
    public Com_GostEquip m_Com_GostEquip;
    public CustomButton m_Btn_Ride;
    public CustomButton m_Btn_Bond;
    public Com_Race m_Com_Race;
    public TextMeshProUGUI m_Txt_Rate;
    public TextMeshProUGUI m_Txt_Loyalty;
    public CustomButton m_Btn_Add;
    public Button m_Btn_Presonality;
    public GameObject m_Obj_Downarrow;
    public CustomButton m_Btn_ChangeName;
    public CustomButton m_Btn_Discard;
    public Btn_DownarrowList m_Com_Lock;
    public Com_PetAttribute m_Com_PetAttribute;
    public Com_PetAttributeBar m_Com_PetAttributeBar;
    public Com_PetSkill m_Com_PetSkill;
    public GameObject m_Obj_Bottom;
    public GameObject m_Obj_More;
    public CustomButton m_Btn_Wander;
    public CustomButton m_Btn_Rest;
    public CustomButton m_Btn_Riding;
    public CustomButton m_Btn_Battle;
    public TextMeshProUGUI m_Txt_All;
    public TextMeshProUGUI m_Txt_physical;
    public TextMeshProUGUI m_Txt_Strength;
    public TextMeshProUGUI m_Txt_Intensity;
    public TextMeshProUGUI m_Txt_Speed;
    public TextMeshProUGUI m_Txt_Magic;
    public TextMeshProUGUI m_Txt_Fatal;
    public TextMeshProUGUI m_Txt_Counterattack;
    public TextMeshProUGUI m_Txt_Hit;
    public TextMeshProUGUI m_Txt_Dodge;
    public TextMeshProUGUI m_Txt_Skill;
    public TextMeshProUGUI m_Txt_RefreshPrice;
    public TextMeshProUGUI m_Txt_Poisoning;
    public TextMeshProUGUI m_Txt_Unconscious;
    public TextMeshProUGUI m_Txt_Petrification;
    public TextMeshProUGUI m_Txt_Drunk;
    public TextMeshProUGUI m_Txt_Chaos;
    public TextMeshProUGUI m_Txt_Forget;
    public CustomButton m_Btn_Go;
    public CustomButton m_Btn_LeftMore;
    public CustomButton m_Btn_Bp;
    public CustomButton m_Btn_More;
    public GameObject m_Obj_LeftMore;
    public CustomButton m_Btn_ResetMutation;
    public Com_PetRefinement m_Com_PetRefinement;
    public Com_PetRefRandom m_Com_PetRefRandom;
    public Com_Empty m_Com_Empty;
    public CustomButton m_Btn_PetBook;
    public CustomButton m_Btn_WareHouse;
    public GameObject m_Obj_Rare;
    public TextMeshProUGUI m_Txt_RareAttack;
    public TextMeshProUGUI m_Txt_RareDefense;
    public GameObject m_Obj_PresonalityTip;
    public Button m_Btn_PresonalityClose;
    public RectTransform m_Tran_PresonalityRoot;
    public Com_PetPresonalityTemp m_Com_PetPresonalityTemp;
    public TextMeshProUGUI m_Txt_PresonalityDetail;
    public Com_Currency m_Currency;
    /// <summary>
    /// The tab toggle listener casts the toggle's position to this enum, so the enum order must
    /// match the order of m_Tog_Tab_1 to m_Tog_Tab_5. For example, the third toggle gives SKILL.
    /// OnDestroy resets it to BASIC, so a reopened panel starts on the first tab's content.
    /// </summary>
    private PET_TYPE m_Type = PET_TYPE.BASIC;
    /// <summary>
    /// Kept so OnDestroy can remove the exact subscription that OnShow added to PetManager's
    /// OnEvent.
    /// </summary>
    private MEventHandle m_EventHandle;
    /// <summary>
    /// Values are used as positions 0 to 4 of the tab toggles, so inserting or reordering members
    /// changes which tab shows which sub-panel.
    /// </summary>
    public enum PET_TYPE
    {
        BASIC,
        FILEVALUE,
        SKILL,
        RESET,
        RESET_BASE
    }
    /// <summary>
    /// The five head slots, in the same order as the pet list returned by PlayerDataHolder. Slot i
    /// always shows entry i, and m_Index points into both.
    /// </summary>
    private Com_PetHeadBtn[] m_ComPetHeads;
    private CustomToggle[] m_TabToggles;
    /// <summary>
    /// The character whose pets are displayed. PlayerDataHolder events for any other uid are
    /// ignored by comparing against it.
    /// </summary>
    private string m_Uid;
    private GameObject m_MoreUp;
    private GameObject m_MoreDown;
    private GameObject m_LeftMoreUp;
    private GameObject m_LeftMoreDown;
    /// <summary>
    /// Changed only by a head toggle turning on for a slot whose pet has useFlag 1. Every action
    /// button reads its data.Index.
    /// </summary>
    private PetData m_CurrentPet;
    /// <summary>
    /// Label inside the More button that shows the selected pet's status; looked up by child name
    /// in OnShow.
    /// </summary>
    private TextMeshProUGUI m_Txt_Status;
    /// <summary>
    /// Slot position 0 to 4 of the selected pet, not the pet's data.Index. RefreshPet uses it to
    /// reselect the same slot, OnPetSkillChanged uses it to index the fresh pet list, and the
    /// mutation request sends it.
    /// </summary>
    private int m_Index;
    /// <summary>
    /// True when RefreshPet found no usable pet. RefreshUI uses it to choose between the pet view
    /// and the empty view.
    /// </summary>
    private bool m_isHideShowWin = false;
    /// <summary>
    /// Argument stored by Open and cleared in OnDestroy.
    /// </summary>
    private OpenPetData m_Info;
    /// <summary>
    /// Renders the selected pet's model through the animator sub-component. It is created in
    /// OnShow, given data in RefreshMiddle and destroyed in OnDestroy.
    /// </summary>
    private UICharacterEntity mCharacterEntity;
    /// <summary>
    /// Number of usable pets counted by the last RefreshPet that found at least one. A changed
    /// count makes RefreshPet drop the old slot selection.
    /// </summary>
    private int m_lastPetCount;
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// Accepts a GameObject and looks up its ReferenceCollector. If the object has none, nothing is
    /// bound and every field stays as it was.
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
    /// Binds fields strictly by position in ReferenceMap, so the prefab's collector order is a
    /// contract. Each "as" cast yields null on a type mismatch instead of throwing. Composite parts
    /// are created here and bound to their own ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Positions 0 to 93 are consumed in field declaration order; adding a reference to the
        // prefab means shifting every later position here.
        var objs = collector.ReferenceMap;
        this.m_Btn_Close = objs[0] as CustomButton;
        this.m_Txt_Title = objs[1] as TextMeshProUGUI;
        this.m_Obj_TabList = objs[2] as GameObject;
        this.m_Tog_Tab_1 = objs[3] as CustomToggle;
        this.m_Tog_Tab_2 = objs[4] as CustomToggle;
        this.m_Tog_Tab_3 = objs[5] as CustomToggle;
        this.m_Tog_Tab_4 = objs[6] as CustomToggle;
        this.m_Tog_Tab_5 = objs[7] as CustomToggle;
        // Sub-components are plain objects that bind themselves from an ExportUI entry, so each
        // needs both construction and its own InitGeneralObjects call.
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        this.m_Obj_Default = objs[9] as GameObject;
        this.m_Obj_Show = objs[10] as GameObject;
        this.m_Com_PetHeadBtn_PetMain1 = new Com_PetHeadBtn();
        this.m_Com_PetHeadBtn_PetMain1.InitGeneralObjects(objs[11] as ExportUI);
        this.m_Com_PetHeadBtn_PetMain2 = new Com_PetHeadBtn();
        this.m_Com_PetHeadBtn_PetMain2.InitGeneralObjects(objs[12] as ExportUI);
        this.m_Com_PetHeadBtn_PetMain3 = new Com_PetHeadBtn();
        this.m_Com_PetHeadBtn_PetMain3.InitGeneralObjects(objs[13] as ExportUI);
        this.m_Com_PetHeadBtn_PetMain4 = new Com_PetHeadBtn();
        this.m_Com_PetHeadBtn_PetMain4.InitGeneralObjects(objs[14] as ExportUI);
        this.m_Com_PetHeadBtn_PetMain5 = new Com_PetHeadBtn();
        this.m_Com_PetHeadBtn_PetMain5.InitGeneralObjects(objs[15] as ExportUI);
        this.m_Img_Drag = objs[16] as Image;
        this.m_Obj_Basic = objs[17] as GameObject;
        this.m_Com_PetAnimator = new Com_PetAnimator();
        this.m_Com_PetAnimator.InitGeneralObjects(objs[18] as ExportUI);
        this.m_Txt_PetName = objs[19] as TextMeshProUGUI;
        this.m_Btn_Downarrow = objs[20] as CustomButton;
        this.m_Img_Healthy = objs[21] as Image;
        this.m_Img_PetFire = objs[22] as Image;
        this.m_Txt_PetFireNum = objs[23] as TextMeshProUGUI;
        this.m_Img_PetLand = objs[24] as Image;
        this.m_Txt_PetLandNum = objs[25] as TextMeshProUGUI;
        this.m_Img_PetWater = objs[26] as Image;
        this.m_Txt_PetWaterNum = objs[27] as TextMeshProUGUI;
        this.m_Img_PetWind = objs[28] as Image;
        this.m_Txt_PetWindNum = objs[29] as TextMeshProUGUI;
        this.m_Com_AttrFLWW = new Com_AttrFLWW();
        this.m_Com_AttrFLWW.InitGeneralObjects(objs[30] as ExportUI);
        this.m_Com_AttributeLand = new Com_Attribute();
        this.m_Com_AttributeLand.InitGeneralObjects(objs[31] as ExportUI);
        this.m_Com_AttributeWater = new Com_Attribute();
        this.m_Com_AttributeWater.InitGeneralObjects(objs[32] as ExportUI);
        this.m_Com_AttributeFire = new Com_Attribute();
        this.m_Com_AttributeFire.InitGeneralObjects(objs[33] as ExportUI);
        this.m_Com_AttributeWind = new Com_Attribute();
        this.m_Com_AttributeWind.InitGeneralObjects(objs[34] as ExportUI);
        this.m_Com_GostEquip = new Com_GostEquip();
        this.m_Com_GostEquip.InitGeneralObjects(objs[35] as ExportUI);
        this.m_Btn_Ride = objs[36] as CustomButton;
        this.m_Btn_Bond = objs[37] as CustomButton;
        this.m_Com_Race = new Com_Race();
        this.m_Com_Race.InitGeneralObjects(objs[38] as ExportUI);
        this.m_Txt_Rate = objs[39] as TextMeshProUGUI;
        this.m_Txt_Loyalty = objs[40] as TextMeshProUGUI;
        this.m_Btn_Add = objs[41] as CustomButton;
        this.m_Btn_Presonality = objs[42] as Button;
        this.m_Obj_Downarrow = objs[43] as GameObject;
        this.m_Btn_ChangeName = objs[44] as CustomButton;
        this.m_Btn_Discard = objs[45] as CustomButton;
        this.m_Com_Lock = new Btn_DownarrowList();
        this.m_Com_Lock.InitGeneralObjects(objs[46] as ExportUI);
        this.m_Com_PetAttribute = new Com_PetAttribute();
        this.m_Com_PetAttribute.InitGeneralObjects(objs[47] as ExportUI);
        this.m_Com_PetAttributeBar = new Com_PetAttributeBar();
        this.m_Com_PetAttributeBar.InitGeneralObjects(objs[48] as ExportUI);
        this.m_Com_PetSkill = new Com_PetSkill();
        this.m_Com_PetSkill.InitGeneralObjects(objs[49] as ExportUI);
        this.m_Obj_Bottom = objs[50] as GameObject;
        this.m_Obj_More = objs[51] as GameObject;
        this.m_Btn_Wander = objs[52] as CustomButton;
        this.m_Btn_Rest = objs[53] as CustomButton;
        this.m_Btn_Riding = objs[54] as CustomButton;
        this.m_Btn_Battle = objs[55] as CustomButton;
        this.m_Txt_All = objs[56] as TextMeshProUGUI;
        this.m_Txt_physical = objs[57] as TextMeshProUGUI;
        this.m_Txt_Strength = objs[58] as TextMeshProUGUI;
        this.m_Txt_Intensity = objs[59] as TextMeshProUGUI;
        this.m_Txt_Speed = objs[60] as TextMeshProUGUI;
        this.m_Txt_Magic = objs[61] as TextMeshProUGUI;
        this.m_Txt_Fatal = objs[62] as TextMeshProUGUI;
        this.m_Txt_Counterattack = objs[63] as TextMeshProUGUI;
        this.m_Txt_Hit = objs[64] as TextMeshProUGUI;
        this.m_Txt_Dodge = objs[65] as TextMeshProUGUI;
        this.m_Txt_Skill = objs[66] as TextMeshProUGUI;
        this.m_Txt_RefreshPrice = objs[67] as TextMeshProUGUI;
        this.m_Txt_Poisoning = objs[68] as TextMeshProUGUI;
        this.m_Txt_Unconscious = objs[69] as TextMeshProUGUI;
        this.m_Txt_Petrification = objs[70] as TextMeshProUGUI;
        this.m_Txt_Drunk = objs[71] as TextMeshProUGUI;
        this.m_Txt_Chaos = objs[72] as TextMeshProUGUI;
        this.m_Txt_Forget = objs[73] as TextMeshProUGUI;
        this.m_Btn_Go = objs[74] as CustomButton;
        this.m_Btn_LeftMore = objs[75] as CustomButton;
        this.m_Btn_Bp = objs[76] as CustomButton;
        this.m_Btn_More = objs[77] as CustomButton;
        this.m_Obj_LeftMore = objs[78] as GameObject;
        this.m_Btn_ResetMutation = objs[79] as CustomButton;
        this.m_Com_PetRefinement = new Com_PetRefinement();
        this.m_Com_PetRefinement.InitGeneralObjects(objs[80] as ExportUI);
        this.m_Com_PetRefRandom = new Com_PetRefRandom();
        this.m_Com_PetRefRandom.InitGeneralObjects(objs[81] as ExportUI);
        this.m_Com_Empty = new Com_Empty();
        this.m_Com_Empty.InitGeneralObjects(objs[82] as ExportUI);
        this.m_Btn_PetBook = objs[83] as CustomButton;
        this.m_Btn_WareHouse = objs[84] as CustomButton;
        this.m_Obj_Rare = objs[85] as GameObject;
        this.m_Txt_RareAttack = objs[86] as TextMeshProUGUI;
        this.m_Txt_RareDefense = objs[87] as TextMeshProUGUI;
        this.m_Obj_PresonalityTip = objs[88] as GameObject;
        this.m_Btn_PresonalityClose = objs[89] as Button;
        this.m_Tran_PresonalityRoot = objs[90] as RectTransform;
        this.m_Com_PetPresonalityTemp = new Com_PetPresonalityTemp();
        this.m_Com_PetPresonalityTemp.InitGeneralObjects(objs[91] as ExportUI);
        this.m_Txt_PresonalityDetail = objs[92] as TextMeshProUGUI;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(objs[93] as ExportUI);
    }
    /// <summary>
    /// Releases all bindings and cascades ClearGeneralObjects into each sub-component before
    /// dropping it. Calling it before InitGeneralObjects would throw, because the sub-component
    /// fields would still be null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Obj_Show = null;
        this.m_Com_PetHeadBtn_PetMain1.ClearGeneralObjects();
        this.m_Com_PetHeadBtn_PetMain1 = null;
        this.m_Com_PetHeadBtn_PetMain2.ClearGeneralObjects();
        this.m_Com_PetHeadBtn_PetMain2 = null;
        this.m_Com_PetHeadBtn_PetMain3.ClearGeneralObjects();
        this.m_Com_PetHeadBtn_PetMain3 = null;
        this.m_Com_PetHeadBtn_PetMain4.ClearGeneralObjects();
        this.m_Com_PetHeadBtn_PetMain4 = null;
        this.m_Com_PetHeadBtn_PetMain5.ClearGeneralObjects();
        this.m_Com_PetHeadBtn_PetMain5 = null;
        this.m_Img_Drag = null;
        this.m_Obj_Basic = null;
        this.m_Com_PetAnimator.ClearGeneralObjects();
        this.m_Com_PetAnimator = null;
        this.m_Txt_PetName = null;
        this.m_Btn_Downarrow = null;
        this.m_Img_Healthy = null;
        this.m_Img_PetFire = null;
        this.m_Txt_PetFireNum = null;
        this.m_Img_PetLand = null;
        this.m_Txt_PetLandNum = null;
        this.m_Img_PetWater = null;
        this.m_Txt_PetWaterNum = null;
        this.m_Img_PetWind = null;
        this.m_Txt_PetWindNum = null;
        this.m_Com_AttrFLWW.ClearGeneralObjects();
        this.m_Com_AttrFLWW = null;
        this.m_Com_AttributeLand.ClearGeneralObjects();
        this.m_Com_AttributeLand = null;
        this.m_Com_AttributeWater.ClearGeneralObjects();
        this.m_Com_AttributeWater = null;
        this.m_Com_AttributeFire.ClearGeneralObjects();
        this.m_Com_AttributeFire = null;
        this.m_Com_AttributeWind.ClearGeneralObjects();
        this.m_Com_AttributeWind = null;
        this.m_Com_GostEquip.ClearGeneralObjects();
        this.m_Com_GostEquip = null;
        this.m_Btn_Ride = null;
        this.m_Btn_Bond = null;
        this.m_Com_Race.ClearGeneralObjects();
        this.m_Com_Race = null;
        this.m_Txt_Rate = null;
        this.m_Txt_Loyalty = null;
        this.m_Btn_Add = null;
        this.m_Btn_Presonality = null;
        this.m_Obj_Downarrow = null;
        this.m_Btn_ChangeName = null;
        this.m_Btn_Discard = null;
        this.m_Com_Lock.ClearGeneralObjects();
        this.m_Com_Lock = null;
        this.m_Com_PetAttribute.ClearGeneralObjects();
        this.m_Com_PetAttribute = null;
        this.m_Com_PetAttributeBar.ClearGeneralObjects();
        this.m_Com_PetAttributeBar = null;
        this.m_Com_PetSkill.ClearGeneralObjects();
        this.m_Com_PetSkill = null;
        this.m_Obj_Bottom = null;
        this.m_Obj_More = null;
        this.m_Btn_Wander = null;
        this.m_Btn_Rest = null;
        this.m_Btn_Riding = null;
        this.m_Btn_Battle = null;
        this.m_Txt_All = null;
        this.m_Txt_physical = null;
        this.m_Txt_Strength = null;
        this.m_Txt_Intensity = null;
        this.m_Txt_Speed = null;
        this.m_Txt_Magic = null;
        this.m_Txt_Fatal = null;
        this.m_Txt_Counterattack = null;
        this.m_Txt_Hit = null;
        this.m_Txt_Dodge = null;
        this.m_Txt_Skill = null;
        this.m_Txt_RefreshPrice = null;
        this.m_Txt_Poisoning = null;
        this.m_Txt_Unconscious = null;
        this.m_Txt_Petrification = null;
        this.m_Txt_Drunk = null;
        this.m_Txt_Chaos = null;
        this.m_Txt_Forget = null;
        this.m_Btn_Go = null;
        this.m_Btn_LeftMore = null;
        this.m_Btn_Bp = null;
        this.m_Btn_More = null;
        this.m_Obj_LeftMore = null;
        this.m_Btn_ResetMutation = null;
        this.m_Com_PetRefinement.ClearGeneralObjects();
        this.m_Com_PetRefinement = null;
        this.m_Com_PetRefRandom.ClearGeneralObjects();
        this.m_Com_PetRefRandom = null;
        this.m_Com_Empty.ClearGeneralObjects();
        this.m_Com_Empty = null;
        this.m_Btn_PetBook = null;
        this.m_Btn_WareHouse = null;
        this.m_Obj_Rare = null;
        this.m_Txt_RareAttack = null;
        this.m_Txt_RareDefense = null;
        this.m_Obj_PresonalityTip = null;
        this.m_Btn_PresonalityClose = null;
        this.m_Tran_PresonalityRoot = null;
        this.m_Com_PetPresonalityTemp.ClearGeneralObjects();
        this.m_Com_PetPresonalityTemp = null;
        this.m_Txt_PresonalityDetail = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }
    /// <summary>
    /// Places the panel on the PopUp layer with no repel types, and puts it in the SecondPop repel
    /// group.
    /// </summary>
    public PetMainPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.SecondPop;
    }
    #region romote
    /// <summary>
    /// Keeps the caller's data, then defers to the base class to open the panel.
    /// </summary>
    public void Open(OpenPetData info)
    {
        m_Info = info;
        base.Open();
    }
    /// <summary>
    /// Rebuilds all per-show state, because OnDestroy nulls arrays, the character entity and the
    /// personality pool. Listeners are attached here on each show.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = "宠 物";

        // Pool of cloned personality entries. It must exist before SetPresonalityTip runs, and
        // OnDestroy disposes of it.
        presonalityList = new List<Com_PetPresonalityTemp>();
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        m_Btn_Close.onClick.AddListener(Close);
        // Status label is found by the child name "Text" under the More button, so renaming that
        // child breaks this lookup.
        m_Txt_Status = m_Btn_More.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        // Static events; OnDestroy removes these same two handlers so a closed panel no longer
        // refreshes.
        PlayerDataHolder.OnPetDataChanged += OnPetDataChanged;
        PlayerDataHolder.OnPetSkillChanged += OnPetSkillChanged;
        m_EventHandle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);
        ///伙伴
        m_ComPetHeads = new Com_PetHeadBtn[5];
        // Gathering the five heads and five tabs into arrays lets loops and the RESETING lock
        // treat them uniformly, with the position doubling as the slot or tab index.
        m_ComPetHeads[0] = m_Com_PetHeadBtn_PetMain1;
        m_ComPetHeads[1] = m_Com_PetHeadBtn_PetMain2;
        m_ComPetHeads[2] = m_Com_PetHeadBtn_PetMain3;
        m_ComPetHeads[3] = m_Com_PetHeadBtn_PetMain4;
        m_ComPetHeads[4] = m_Com_PetHeadBtn_PetMain5;
        m_TabToggles = new CustomToggle[5];
        m_TabToggles[0] = m_Tog_Tab_1;
        m_TabToggles[1] = m_Tog_Tab_2;
        m_TabToggles[2] = m_Tog_Tab_3;
        m_TabToggles[3] = m_Tog_Tab_4;
        m_TabToggles[4] = m_Tog_Tab_5;

        // The options dropdown starts closed. Its button toggles it, and Update closes it on a
        // press outside its rectangle.
        m_Obj_Downarrow.gameObject.SetActive(false);
        m_Btn_Downarrow.onClick.AddListener(() =>
        {
            m_Obj_Downarrow.gameObject.SetActive(!m_Obj_Downarrow.activeSelf);
        });
        // Closes the dropdown and asks for confirmation with the pet's name in red. Only the
        // confirm callback sends the drop request for the current character and the pet's
        // data.Index.
        m_Btn_Discard.onClick.AddListener(() =>
        {
            m_Obj_Downarrow.SetActive(false);
            Manager<NotifyManager>.Instance.ShowMessageBox("您确定丢弃[<color=#FF0000>" + m_CurrentPet.data.Name + "</color>]宠物吗？", "", () =>
            {
                Manager<PetManager>.Instance.SendDropPet(m_Uid, m_CurrentPet.data.Index);
            }, "丢 弃");
        });
        // Pre-fills the rename box with FreeName when set, otherwise Name, which is the same rule
        // RefreshMiddle uses for the displayed name.
        m_Btn_ChangeName.onClick.AddListener(() =>
        {
            m_Obj_Downarrow.SetActive(false);
            Manager<NotifyManager>.Instance.ShowChangeName("请输入宠物名", "名字更改", string.IsNullOrEmpty(m_CurrentPet.data.FreeName) ? m_CurrentPet.data.Name : m_CurrentPet.data.FreeName, (string name) =>
            {
                Manager<PetManager>.Instance.SendChangePetName(m_Uid, m_CurrentPet.data.Index, name);
            }, ChangeNameData.ChangeNameType.Pet);
        });
        // Copying i into index gives each closure its own value. Without the copy, every tab would
        // see the final loop value 5, which is not a PET_TYPE member.
        for (int i = 0; i < m_TabToggles.Length; i++)
        {
            int index = i;
            m_TabToggles[i].onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    // Only the toggle turning on acts, so the toggle turning off in the same group
                    // does not trigger a second refresh.
                    m_Type = (PET_TYPE)index;
                    RefreshUI(m_CurrentPet, true, true);
                }
            });
        }
        // A slot reacts only when it turns on and holds a pet with useFlag 1. Empty or unusable
        // slots leave m_CurrentPet and m_Index unchanged.
        for (int i = 0; i < m_ComPetHeads.Length; i++)
        {
            int index = i;
            Com_PetHeadBtn petBtn = m_ComPetHeads[i];
            petBtn.Toggle.onValueChanged.AddListener((bool ison) =>
            {
                if (ison && petBtn.Info != null && petBtn.Info.useFlag == 1)
                {
                    // This listener is the only place in this class that changes m_CurrentPet and
                    // m_Index, so every selection change, including the ones RefreshPet makes
                    // through IsOn, goes through here.
                    m_CurrentPet = petBtn.Info;
                    m_Index = index;
                    RefreshUI(petBtn.Info, true);
                }
            });
        }

        m_Btn_Bp.onClick.AddListener(OnClickBPCallback);
        // Arrow children are cached once per show, because RefreshBtnStatus and RefreshLeftMoreBtn
        // swap them on every toggle.
        m_MoreUp = m_Btn_More.transform.Find("ArrowUp").gameObject;
        m_MoreDown = m_Btn_More.transform.Find("ArrowDown").gameObject;
        m_LeftMoreUp = m_Btn_LeftMore.transform.Find("ArrowUp").gameObject;
        m_LeftMoreDown = m_Btn_LeftMore.transform.Find("ArrowDown").gameObject;
        // Initial state is More popup closed with the up arrow showing, matching what
        // RefreshBtnStatus produces for a closed popup.
        m_MoreUp.SetActive(true);
        m_MoreDown.SetActive(false);
        m_Obj_More.SetActive(false);
        // The warehouse needs an active month card. If MonthCardTime minus server time is zero or
        // less, a prompt opens with Close as its callback. Otherwise the bank-from-pet flag is set
        // before the activity request is sent.
        m_Btn_WareHouse.onClick.AddListener(() => 
        {
            if (PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
            {
                string showStr = "该角色尚未开通月卡功能，无法使用随身银行仓库";
                Manager<ActivityManager>.Instance.ShowActiveMonthCard(1, showStr, Close);
                return;
            }
            Manager<RoleManager>.Instance.OpenBankFromPet = true;
            Manager<ActivityManager>.Instance.SendActivity("远程个人宠物仓库", m_Uid, 0, 19, "");
        });
        // Toggles the status popup and keeps the arrow icons in step with it.
        m_Btn_More.onClick.AddListener(() =>
        {
            m_Obj_More.SetActive(!m_Obj_More.activeSelf);
            RefreshBtnStatus();
        });
        // The four status buttons share one pattern: close the popup, fix the arrows, then request
        // a status. Rest maps to para0, Riding to Wait, Battle to Battle and Wander to March, the
        // same values RefreshUI turns into label text.
        m_Btn_Rest.onClick.AddListener(() =>
        {
            m_Obj_More.SetActive(false);
            RefreshBtnStatus();
            Manager<PetManager>.Instance.ChangePetStatus(m_Uid, m_CurrentPet.data.Index, (int)Proto_Pet_DepartureBattleStatus.para0);
        });
        m_Btn_Riding.onClick.AddListener(() =>
        {
            m_Obj_More.SetActive(false);
            RefreshBtnStatus();
            Manager<PetManager>.Instance.ChangePetStatus(m_Uid, m_CurrentPet.data.Index, (int)Proto_Pet_DepartureBattleStatus.Wait);
        });
        m_Btn_Battle.onClick.AddListener(() =>
        {
            m_Obj_More.SetActive(false);
            RefreshBtnStatus();
            Manager<PetManager>.Instance.ChangePetStatus(m_Uid, m_CurrentPet.data.Index, (int)Proto_Pet_DepartureBattleStatus.Battle);
        });
        m_Btn_Wander.onClick.AddListener(() =>
        {
            m_Obj_More.SetActive(false);
            RefreshBtnStatus();
            Manager<PetManager>.Instance.ChangePetStatus(m_Uid, m_CurrentPet.data.Index, (int)Proto_Pet_DepartureBattleStatus.March);
        });
        // Opens the item chooser for the current character and the selected pet's data.Index.
        m_Btn_Add.onClick.AddListener(() =>
        {
            Manager<ItemManager>.Instance.OpenChoseItem("筛选道具", 1, m_Uid, m_CurrentPet.data.Index);
        });
        // The rarity overlay closes itself when clicked; SetRare also hides it on every refresh.
        m_Obj_Rare.GetComponent<Button>().onClick.AddListener(() =>
        {
            m_Obj_Rare.SetActive(false);
        });
        m_Btn_ResetMutation.onClick.AddListener(OnClickResetMutationCallback);
        m_Btn_LeftMore.onClick.AddListener(OnClickLeftMoreCallback);
        m_Btn_Presonality.onClick.AddListener(OnClickPresonalityCallback);
        m_Btn_PresonalityClose.onClick.AddListener(OnClickPresonalityCloseCallback);
        this.m_Btn_Ride.onClick.AddListener(OnClickRide);
        m_Btn_PetBook.onClick.AddListener(OnClickPetBookBtn);
        m_Btn_Bond.onClick.AddListener(OnClickBondCallback);
        // Turned on so that Update does its per-frame work: ticking the two refinement components
        // and closing popups on outside presses.
        NeedUpdate = true;

        // Clearing the count and slot makes the first RefreshPet after the selector initialises
        // treat the roster as new. When the uid is unchanged, a count of 0 differs from any
        // nonzero row, so the first usable slot is chosen.
        m_lastPetCount = 0;
        m_Index = 0;
        // Registers OnChangeUid as the character-switch callback, which is the entry point that
        // loads pets into the panel.
        m_Com_Mulit.Init(OnChangeUid, string.Empty, true);

        // Builds without the advanced flag show the ShenMi currency button in place of Vigor.
        if (!AppManager.IsAdvancedVerSion)
        {
            m_Currency.m_Btn_ShenMi.gameObject.SetActive(true);
            m_Currency.m_Btn_Vigor.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Undoes OnShow. It removes the PetManager handle and the static subscriptions, destroys the
    /// character entity and releases each pooled personality entry's bindings. It also resets the
    /// tab, count and slot so the next show starts fresh.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Type = PET_TYPE.BASIC;
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        m_TabToggles = null;
        m_ComPetHeads = null;
        m_MoreUp = null;
        m_MoreDown = null;
        m_LeftMoreUp = null;
        m_LeftMoreDown = null;
        if (m_EventHandle != null)
        {
            Manager<PetManager>.Instance.OnEvent.Remove(m_EventHandle);
            m_EventHandle = null;
        }
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChanged;
        PlayerDataHolder.OnPetSkillChanged -= OnPetSkillChanged;
        m_Info = null;
        m_lastPetCount = 0;

        m_Index = 0;
        // Each clone made in SetPresonalityTip has its own bindings, so each is cleared
        // individually before the pool list itself is dropped.
        foreach (Com_PetPresonalityTemp com in presonalityList)
        {
            com.ClearGeneralObjects();
        }
        presonalityList.Clear();
        presonalityList = null;
        lastSelectPresonlity = null;
    }
    /// <summary>
    /// Each frame ticks the two refinement components. On a left mouse press, it closes any open
    /// popup when the press lands outside that popup's area.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        m_Com_PetRefinement.OnUpdate();
        m_Com_PetRefRandom.OnUpdate();
        if (Input.GetMouseButtonDown(0))
        {
            if (m_Obj_More.activeSelf)
            {
                // A press on the More button counts as inside. Otherwise this check would close
                // the popup in the same frame the button's own handler toggles it, and the two
                // would fight.
                RectTransform rect = m_Btn_More.GetComponent<RectTransform>();
                RectTransform morerect = m_Obj_More.GetComponent<RectTransform>();
                if (RectTransformUtility.RectangleContainsScreenPoint(rect, Input.mousePosition, UIManager.UICamera) == false &&
                      RectTransformUtility.RectangleContainsScreenPoint(morerect, Input.mousePosition, UIManager.UICamera) == false)
                {
                    m_Obj_More.SetActive(false);
                    RefreshBtnStatus();
                }
            }
            // The options dropdown tests only its own rectangle, not the button that opens it.
            if (m_Obj_Downarrow.activeSelf)
            {
                RectTransform morerect = m_Obj_Downarrow.GetComponent<RectTransform>();
                if (RectTransformUtility.RectangleContainsScreenPoint(morerect, Input.mousePosition, UIManager.UICamera) == false)
                {
                    m_Obj_Downarrow.SetActive(false);
                }                
            }
            // Same rule as the More popup, including the LeftMore button in the inside area, with
            // the left arrows refreshed afterwards.
            if (m_Obj_LeftMore.activeSelf)
            {
                RectTransform rect = m_Btn_LeftMore.GetComponent<RectTransform>();
                RectTransform leftMorerect = m_Obj_LeftMore.GetComponent<RectTransform>();
                if (RectTransformUtility.RectangleContainsScreenPoint(rect, Input.mousePosition, UIManager.UICamera) == false &&
                      RectTransformUtility.RectangleContainsScreenPoint(leftMorerect, Input.mousePosition, UIManager.UICamera) == false)
                {
                    m_Obj_LeftMore.SetActive(false);
                    RefreshLeftMoreBtn();
                }
            }

        }
    }
    #endregion
    /// <summary>
    /// Handles PetManager events that drive refinement animation, reload, input locking and
    /// mutation results.
    /// </summary>
    private void OnEvent(PET_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            //洗点随机属性动画
            case PET_TYPE_EVENT.RESET_FILE:
                {
                    m_Com_PetRefinement.PlayAnimation();
                }
                break;
            //洗点替换刷子
            case PET_TYPE_EVENT.REPLACE:
                {
                    // After a replacement, the refinement view is reloaded from the current pet
                    // with flg true.
                    m_Com_PetRefinement.SetData(m_Uid, m_CurrentPet.data, true);
                }
                break;
            //洗点中
            case PET_TYPE_EVENT.RESETING:
                {
                    // The payload must be a bool, or the cast throws. True disables head slots,
                    // tabs and Close so the selection cannot change during a wash; false enables
                    // them again.
                    bool star = (bool)_obj;
                    for (int i = 0; i < m_ComPetHeads.Length; i++)
                    {
                        m_ComPetHeads[i].Toggle.interactable = !star;
                    }
                    for (int i = 0; i < m_TabToggles.Length; i++)
                    {
                        m_TabToggles[i].interactable = !star;
                    }
                    m_Btn_Close.interactable = !star;
                }
                break;
            //变异开始
            case PET_TYPE_EVENT.RESETMUTATION:
                // The payload is cast with "as", so a payload of another type reaches
                // SetMutationData as null.
                OnRefreshMutationPetAttribute(_obj as Proto_SC_PetMutation);
                break;
            // BOOK events are accepted and ignored.
            case PET_TYPE_EVENT.BOOK:
                break;
        }
    }
    /// <summary>
    /// Up arrow while the More popup is closed, down arrow while it is open.
    /// </summary>
    private void RefreshBtnStatus()
    {
        m_MoreUp.SetActive(!m_Obj_More.activeSelf);
        m_MoreDown.SetActive(m_Obj_More.activeSelf);
    }
    /// <summary>
    /// Cancels any open refinement or auto-wash before switching, so neither continues against the
    /// previous character. RefreshPet runs while m_Uid still holds the old value, which is how it
    /// detects the switch and picks the first usable slot. The assignment after it is then a
    /// repeat.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        if (m_Com_PetRefinement.m_Info != null)
        {
            m_Com_PetRefinement.OnClickCancel();
        }
        if (m_Com_PetRefRandom.IsAutoWashing)
        {
            m_Com_PetRefRandom.OnClickCancel();
        }
        RefreshPet(uid);
        m_Uid = uid;   
        m_Currency.SetUid(m_Uid);
    }
    /// <summary>
    /// Ignores other characters. RefreshPet may re-fire a head toggle, and the explicit RefreshUI
    /// with flg false then redraws the current pet.
    /// </summary>
    private void OnPetDataChanged(string uid)
    {
        if (uid != m_Uid)
        {
            return;
        }
        RefreshPet(uid);
        RefreshUI(m_CurrentPet, false);
    }
    /// <summary>
    /// Reads the fresh entry at slot m_Index and redraws only the middle area and the skill list,
    /// leaving the other tabs' components untouched.
    /// </summary>
    private void OnPetSkillChanged(string uid)
    {
        if (uid != m_Uid)
        {
            return;
        }
        PetData info = PlayerDataHolder.GetPetDatasFromUid(uid)[m_Index];
        RefreshMiddle(info);
        m_Com_PetSkill.SetData(info, uid);
    }

    /// <summary>
    /// Fills all five head slots from the character's pet list, which is read at positions 0 to 4.
    /// It counts usable pets (non-null with useFlag 1) into row, then chooses which slot to switch
    /// on.
    /// </summary>
    private void RefreshPet(string uid)
    {
        var infos = PlayerDataHolder.GetPetDatasFromUid(uid);
        int row = 0;
        // Moving the drag image to the last sibling makes it render above the head slots, because
        // later siblings draw on top in Unity UI.
        m_Img_Drag.transform.SetAsLastSibling();
        for (int i = 0; i < m_ComPetHeads.Length; i++)
        {
            m_ComPetHeads[i].SetData(infos[i], true, m_Img_Drag);
            m_ComPetHeads[i].ShowRedPoint(infos[i].data.Pointvalue);
            if (infos[i] != null && infos[i].useFlag == 1)
                row++;
        }

        // For example, if slots 0 and 2 hold usable pets, row is 2 and the pet view stays visible.
        // If row is 0, nothing is selected and RefreshUI will show the empty view.
        m_isHideShowWin = row == 0;
        if (row > 0)
        {
            // New character: select the first usable slot. Same character with the same count, say
            // 2 and 2: reselect slot m_Index. Count changed, say 2 to 1 after a drop: m_Index may
            // now point at an empty slot, so select the first usable one.
            if (m_Uid != uid)
            {
                m_Uid = uid;
                foreach (Com_PetHeadBtn petBtn in m_ComPetHeads)
                {
                    if (petBtn.Info != null && petBtn.Info.useFlag == 1)
                    {
                        petBtn.Toggle.IsOn = true;
                        break;
                    }
                }
            }
            else if (m_lastPetCount == row)
            {
                m_ComPetHeads[m_Index].Toggle.IsOn = true;
            }
            else
            {
                foreach (Com_PetHeadBtn petBtn in m_ComPetHeads)
                {
                    if (petBtn.Info != null && petBtn.Info.useFlag == 1)
                    {
                        petBtn.Toggle.IsOn = true;
                        break;
                    }
                }
            }
            // Updated only when at least one pet exists, so an empty roster keeps the previous
            // count.
            m_lastPetCount = row;
        }
        // Empty and pet views are set as opposites of each other.
        m_Com_Empty.collector.gameObject.SetActive(row == 0);
        m_Obj_Show.SetActive(row >= 1 ? true : false);
    }
    /// <summary>
    /// A null pet shows the empty view and returns. Otherwise it sets the status label, shows
    /// exactly the sub-panel for m_Type and fills it. flg is passed through to the refinement
    /// components.
    /// </summary>
    private void RefreshUI(PetData info, bool flg, bool ispage = false)
    {
        if (info == null)
        {
            if (m_Obj_Show.activeSelf)
                m_Obj_Show.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
            return;
        }

        // The red dot on the BP button appears while the pet has unspent points (Pointvalue above
        // zero).
        m_Btn_Bp.transform.Find("dot").gameObject.SetActive(info.data.Pointvalue > 0);
        // Status values other than these four leave the label text from the previous pet.
        switch (info.data.DepartureBattleStatus)
        {
            case (int)Proto_Pet_DepartureBattleStatus.para0:
                m_Txt_Status.text = "休 息";
                break;
            case (int)Proto_Pet_DepartureBattleStatus.Wait:
                m_Txt_Status.text = "等 待";
                break;
            case (int)Proto_Pet_DepartureBattleStatus.Battle:
                m_Txt_Status.text = "战 斗";
                break;
            case (int)Proto_Pet_DepartureBattleStatus.March:
                m_Txt_Status.text = "散 步";
                break;
        }

        // The basic info area is hidden on both reset tabs, because those tabs use their own full
        // layouts.
        m_Obj_Basic.SetActive(m_Type != PET_TYPE.RESET && m_Type != PET_TYPE.RESET_BASE);

        // Each comparison is true for exactly one PET_TYPE, so exactly one of these five
        // sub-panels is active at a time.
        m_Com_PetAttribute.collector.gameObject.SetActive(m_Type == PET_TYPE.BASIC);
        m_Com_PetAttributeBar.collector.gameObject.SetActive(m_Type == PET_TYPE.FILEVALUE);
        m_Com_PetSkill.collector.gameObject.SetActive(m_Type == PET_TYPE.SKILL);
        m_Com_PetRefinement.collector.gameObject.SetActive(m_Type == PET_TYPE.RESET);
        m_Com_PetRefRandom.collector.gameObject.SetActive(m_Type == PET_TYPE.RESET_BASE);
        // The three info tabs all refresh the middle area. The two reset tabs skip it because
        // m_Obj_Basic is hidden for them.
        switch (m_Type)
        {
            //面板
            case PET_TYPE.BASIC:
                m_Com_PetAttribute.SetData(info);
                RefreshMiddle(info);
                break;
            //属性
            case PET_TYPE.FILEVALUE:
                RefreshMiddle(info);
                m_Com_PetAttributeBar.SetData(info, true);
                break;
            //技能
            case PET_TYPE.SKILL:
                RefreshMiddle(info);
                m_Com_PetSkill.SetData(info, m_Uid);
                break;
            //洗点成长
            case PET_TYPE.RESET:
                m_Com_PetRefinement.SetData(m_Uid, info.data, flg);
                break;
            //洗点基础
            case PET_TYPE.RESET_BASE:
                m_Com_PetRefRandom.SetData(m_Uid, info.data, flg);
                break;
        }

        // The final visibility comes from RefreshPet's count, so a non-null pet with no usable
        // roster still shows the empty view.
        m_Obj_Show.SetActive(!m_isHideShowWin);
        m_Com_Empty.collector.gameObject.SetActive(m_isHideShowWin);
    }
    /// <summary>
    /// Fills the shared middle area: name (FreeName over Name), health sprite, model, lock button,
    /// power, loyalty, race, element values, rarity, equipment, ride button, mutation layout and
    /// bond button.
    /// </summary>
    private void RefreshMiddle(PetData info)
    {
        string name = "";
        if (string.IsNullOrEmpty(info.data.FreeName))
        {
            name = info.data.Name;
        }
        else
        {
            name = info.data.FreeName;
        }
        m_Txt_PetName.text = name;
        SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Healthy, Manager<PetManager>.Instance.GetHealthyStatus(info.data.Injury));
        mCharacterEntity.SetPetData(info);
        // LockStatus 0 means unlocked: it shows the unlock icon, and the button text offers
        // locking.
        SpriteLoaderExtension.LoadSpriteFromProject(m_Com_Lock.m_Img_Icon, info.data.LockStatus == 0 ? "Assets/Res/Art/UI/AtlasTex/PetResource/unlock.png" : "Assets/Res/Art/UI/AtlasTex/PetResource/lock.png");
        m_Com_Lock.m_Txt_Text.text = info.data.LockStatus == 0 ? "锁定" : "解锁";
        // Clearing listeners first keeps exactly one handler, bound to this refresh's pet. Without
        // it, every refresh would add another and one click would send several requests.
        CustomButton button = m_Com_Lock.collector.GetComponent<CustomButton>();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            OnClickSecurityCallback(info.data.LockStatus, info.data.Index);
        });
        m_Txt_Rate.text = CommonUtils.FormatNumToSpriteNum(info.data.Power);
        m_Txt_Loyalty.text = info.data.Ai.ToString();
        m_Com_Race.SetData(info.data.Tribe);
        // Passes fire, earth, water and wind; the earth value feeds the land slot.
        SetPetAttr(info.data.Fire, info.data.Earth, info.data.Water, info.data.Wind);
        SetRare(info.data);
        m_Com_GostEquip.SetData(info.data.Equip, m_Uid, info.data.Index);
        m_Btn_Ride.gameObject.SetActive(info.data.CanRide);

        if (info.data.Mutation)
        {
            m_Btn_LeftMore.gameObject.SetActive(true);
            m_LeftMoreDown.SetActive(true);
            m_LeftMoreUp.SetActive(false);
            // A mutated pet moves the BP button into the LeftMore popup and shows the LeftMore
            // button with its down arrow. Otherwise BP returns to the bottom bar and the popup is
            // hidden. SetAsFirstSibling puts BP first in either parent.
            m_Btn_Bp.transform.parent = m_Obj_LeftMore.transform;
            m_Btn_Bp.transform.SetAsFirstSibling();
        }
        else
        {
            m_Btn_LeftMore.gameObject.SetActive(false);
            m_Obj_LeftMore.SetActive(false);
            m_Btn_Bp.transform.parent = m_Obj_Bottom.transform;
            m_Btn_Bp.transform.SetAsFirstSibling();
        }
        // The bond button shows only when Wild is 1 or less.
        m_Btn_Bond.gameObject.SetActive(info.data.Wild <= 1);       
    }
    /// <summary>
    /// Element values are stored in tenths: fire 35 displays as 3.5. A value of zero or less hides
    /// that element's icon and leaves its number text unchanged.
    /// </summary>
    private void SetPetAttr(int fire, int land, int water, int wind)
    {
        if (fire > 0)
            m_Txt_PetFireNum.text = string.Format("{0}", fire / 10f);
        if (land > 0)
            m_Txt_PetLandNum.text = string.Format("{0}", land / 10f);
        if (water > 0)
            m_Txt_PetWaterNum.text = string.Format("{0}", water / 10f);
        if (wind > 0)
            m_Txt_PetWindNum.text = string.Format("{0}", wind / 10f);

        m_Img_PetFire.gameObject.SetActive(fire > 0);
        m_Img_PetLand.gameObject.SetActive(land > 0);
        m_Img_PetWater.gameObject.SetActive(water > 0);
        m_Img_PetWind.gameObject.SetActive(wind > 0);

    }
    /// <summary>
    /// Without a security code (lockFlag 0), it opens the security panel in mode 1 for index 0.
    /// With a code, locking an unlocked pet (state 0) sends the lock request directly, and
    /// unlocking opens the panel in mode 0 for that pet's index. state and haveIndex are the values
    /// captured when RefreshMiddle bound the button.
    /// </summary>
    private void OnClickSecurityCallback(int state, int haveIndex)
    {
        m_Obj_Downarrow.SetActive(false);
        SecurityCodePanel panel = UIManager.GetUIPanel<SecurityCodePanel>();
        if (PlayerDataHolder.GetPlayerFromUid(m_Uid).lockFlag == 0)
        {
            panel.Open(m_Uid, 1, true, 0);
            return;
        }
        if (state == 0)
        {
            Proto_CS_Lock proto = new Proto_CS_Lock();
            proto.Type = "上锁宠物";
            proto.Index = haveIndex;
            proto.KUid = m_Uid;
            Manager<RoleManager>.Instance.SendSecurityInfo(proto);
        }
        else
        {
            panel.Open(m_Uid, 0, true, haveIndex);
        }
    }
    /// <summary>
    /// Hides the rarity overlay, then passes the current base value minus the total base value,
    /// with Rare, to the status component. For example, now 90 and total 100 give -10.
    /// </summary>
    private void SetRare(Proto_PetInfo data)
    {
        m_Obj_Rare.SetActive(false);
        int nowvalue = Manager<PetManager>.Instance.GetPetNowBaseValue(data);
        int totalvalue = Manager<PetManager>.Instance.GetPetTotalBaseValue(data);
        m_Com_PetAttribute.m_Com_PetAttrStatus.SetData(nowvalue - totalvalue, data.Rare);
    }

    /// <summary>
    /// Uses integer division, so num 35 shows "3". A value of zero or less hides the entry.
    /// </summary>
    private void SetAttribute(Com_Attribute com, int num)
    {
        if (num > 0)
        {
            com.collector.gameObject.SetActive(true);
            com.m_Txt_Value.text = (num / 10).ToString();
        }
        else
        {
            com.collector.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reused across openings of the tip. Entries are cloned only when a pet has more personalities
    /// than earlier ones, and surplus entries are just hidden.
    /// </summary>
    private List<Com_PetPresonalityTemp> presonalityList;
    /// <summary>
    /// Highlight object of the selected personality entry, so OnClikTempCallback can turn the
    /// previous one off.
    /// </summary>
    private GameObject lastSelectPresonlity;
    /// <summary>
    /// 点击性格btn打开性格面板
    /// </summary>
    private void SetPresonalityTip()
    {
        foreach (Com_PetPresonalityTemp com in presonalityList)
        {
            com.collector.gameObject.SetActive(false);
        }
        List<int> presonalityID = m_CurrentPet.PetPresonality;
        if (presonalityID.Count > 0)
        {
            for (int i = 0; i < presonalityID.Count; i++)
            {
                PetAdvAttrAListConfig petAdVAttrCfg = Manager<cfg.ConfigManager>.Instance.GetTbPetAdvAttrAListConfig().DataMap[presonalityID[i]];
                Com_PetPresonalityTemp presonailityTemp;
                if (presonalityList.Count > i)
                {
                    presonailityTemp = presonalityList[i];
                }
                else
                {
                    presonailityTemp = new Com_PetPresonalityTemp();
                    // Clones are parented under the tip's root and bound from the template's
                    // collector object, so each clone has its own references.
                    GameObject temp = GameObject.Instantiate(m_Com_PetPresonalityTemp.collector.gameObject, m_Tran_PresonalityRoot);
                    presonailityTemp.InitGeneralObjects(temp);
                    presonalityList.Add(presonailityTemp);
                }
                presonailityTemp.collector.gameObject.SetActive(true);
                presonailityTemp.SetData(petAdVAttrCfg, OnClikTempCallback);
                SpriteLoaderExtension.LoadSpriteFromProject(presonailityTemp.m_Img_Bg, "assets/res/art/ui/atlastex/Pet/icon_label0" + (presonalityID[i] % 4 + 1) + ".png");
            }
            if (presonalityList.Count > 0)
            {
                // Invoking the first entry's click runs OnClikTempCallback through the entry,
                // selecting it and filling the detail text. The pool is non-empty here, because at
                // least one entry was just shown.
                presonalityList[0].m_Btn_Click.onClick?.Invoke();
            }
            m_Obj_PresonalityTip.SetActive(true);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("此宠物无性格！");
        }
    }
    /// <summary>
    /// Keeps a single highlighted entry: it turns the previous highlight off, turns the new one on
    /// and shows its description.
    /// </summary>
    private void OnClikTempCallback(string desc, GameObject selectObj)
    {
        if (lastSelectPresonlity != null)
        {
            lastSelectPresonlity.SetActive(false);
        }
        lastSelectPresonlity = selectObj;
        lastSelectPresonlity.SetActive(true);
        m_Txt_PresonalityDetail.text = desc;
    }
    /// <summary>
    /// Searches the character's bag for the first item whose Id matches the config's mutation item.
    /// On a match it sends the mutation request with slot m_Index and that item's bag index, closes
    /// the popup and returns. With no match, or an empty bag, it shows a tip, and the popup closes
    /// either way.
    /// </summary>
    private void OnClickResetMutationCallback()
    {
        var infos = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        int itemId = Manager<cfg.ConfigManager>.Instance.GetTbPetResetBaseConfig().MutationItem;
        if (infos.Count > 0)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].data != null && infos[i].data.Id == itemId)
                {
                    Proto_CS_PetMutation proto = new Proto_CS_PetMutation();
                    proto.Type = "面板宠物变异";
                    proto.Index = m_Index;
                    proto.BagIndex = infos[i].data.Index;
                    proto.KUid = m_Uid;
                    Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_Mutation_FUNC, proto);
                    m_Obj_LeftMore.SetActive(false);
                    RefreshLeftMoreBtn();
                    return;
                }
            }
            Manager<NotifyManager>.Instance.Tip("您的背包没有变异重置药水");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("您的背包没有变异重置药水");
        }
        m_Obj_LeftMore.SetActive(false);
        RefreshLeftMoreBtn();
    }
    private void OnRefreshMutationPetAttribute(Proto_SC_PetMutation info)
    {
        m_Com_PetAttribute.SetMutationData(info);
    }
    /// <summary>
    /// Toggles the LeftMore popup and then swaps its arrows to match.
    /// </summary>
    private void OnClickLeftMoreCallback()
    {
        m_Obj_LeftMore.SetActive(!m_Obj_LeftMore.activeSelf);
        RefreshLeftMoreBtn();
    }
    private void OnClickPresonalityCallback()
    {
        SetPresonalityTip();
    }
    private void OnClickPresonalityCloseCallback()
    {
        m_Obj_PresonalityTip.SetActive(false);
    }

    /// <summary>
    /// Sends a ride-state change for the selected pet of the current character.
    /// </summary>
    private void OnClickRide()
    {
        Manager<PetManager>.Instance.SendRidePetMsg("改变骑乘状态", m_Uid, -2, m_CurrentPet.data.Index);
    }

    /// <summary>
    /// Opens the pet book with -1 as its argument.
    /// </summary>
    private void OnClickPetBookBtn()
    {
        UIManager.GetUIPanel<PetBookPanel>().Open(-1);
    }

    /// <summary>
    /// Opens the bond panel for the current character.
    /// </summary>
    private void OnClickBondCallback()
    {
        UIManager.GetUIPanel<PetBondPanel>().Open(m_Uid);
    }

    /// <summary>
    /// The arrows here are the reverse of the More button's: down while the popup is closed, up
    /// while it is open.
    /// </summary>
    private void RefreshLeftMoreBtn()
    {
        m_LeftMoreDown.SetActive(!m_Obj_LeftMore.activeSelf);
        m_LeftMoreUp.SetActive(m_Obj_LeftMore.activeSelf);
    }
    /// <summary>
    /// Opens the BP panel for the selected pet's data.Index. It closes the LeftMore popup because,
    /// for mutated pets, the BP button lives inside that popup.
    /// </summary>
    private void OnClickBPCallback()
    {
        PetBpData data = new PetBpData();
        data.uid = this.m_Uid;
        data.index = m_CurrentPet.data.Index;
        UIManager.GetUIPanel<PetBpPanel>().Open(data);
        m_Obj_LeftMore.SetActive(false);
        RefreshLeftMoreBtn();
    }
}
