/*
 * Binds the GM chat panel prefab's view references. InitGeneralObjects reads the
 * ReferenceCollector's ReferenceMap at fixed positions 0 to 42, casting plain entries to their
 * widget types. It wraps each ExportUI entry in a newly created sub-component that binds its own
 * nested references the same way. ClearGeneralObjects reverses this, asking each sub-component to
 * release its references before dropping it. No listeners are attached and no data is loaded here,
 * and every field stays null until a bind succeeds.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GMChatPanel : IUIGeneral
{
    /// <summary>
    /// Asset path of the prefab whose ReferenceCollector layout the indices below assume;
    /// GetResPath returns it.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/gmchatpanel.prefab";
    /// <summary>
    /// Set by the ReferenceCollector overload of InitGeneralObjects and cleared first in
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
    /// <summary>
    /// Fields typed Com_ hold wrapper objects created with new during binding, so each bind
    /// replaces them with fresh instances.
    /// </summary>
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public Com_PlayerHeadToggle m_Com_PlayerHeadToggle;
    public ScrollRect m_URollv_PlayerList;
    public GameObject m_Obj_LeftEmpty;
    public GameObject m_Obj_Right;
    public Com_FriendChatTimeSplit m_Com_FriendChatTimeSplit;
    /// <summary>
    /// Bound from entry 15; as a Com_RightChatMessage it also registers its own link and image
    /// listeners while binding.
    /// </summary>
    public Com_RightChatMessage m_Com_RightChatMessage;
    public Com_LeftChatMessage m_Com_LeftChatMessage;
    public Com_NameTitle m_Com_NameTitle;
    public ScrollRect m_URollv_ChatScrollview;
    public GameObject m_Obj_Loading;
    public Com_Empty m_Com_ChatEmpty;
    public TMP_InputField m_ITxt_Input;
    public CustomButton m_Btn_ImageClipbord;
    public CustomButton m_Btn_Image;
    public CustomButton m_Btn_File;
    public CustomButton m_Btn_Emoj;
    public CustomButton m_Btn_Send;
    public TextMeshProUGUI m_Txt_InputStatus;
    public Com_Empty m_Com_Empty;
    public GameObject m_Obj_Emoj;
    public CustomButton m_Btn_CloseEmoj;
    public LoopGridScroll m_GRoll_Emoj;
    public Com_Emoji m_Com_Emoji;
    /// <summary>
    /// Bound from entry 33 into a Com_Currency wrapper, like the other Com_ fields.
    /// </summary>
    public Com_Currency m_Currency;
    public Button m_Btn_ShowImg;
    public Image m_Img_ShowImage;
    public Button m_Btn_MaskPage;
    public GameObject m_Obj_ShowClipbordImg;
    public Button m_Btn_ClipBG;
    public Button m_Btn_ClipImgSmall;
    public Image m_Img_ClipbordImgSmall;
    public Image m_Img_ClipbordImgBig;
    public CustomButton m_Btn_SendClipImg;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Looks up the ReferenceCollector on the object and delegates to the other overload. If the
    /// object has none, nothing is bound and every field keeps its previous value, which is null on
    /// a new instance.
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
    /// Each entry's position is the contract with the prefab: reordering the collector's entries
    /// without updating these indices binds the wrong objects. Because each cast uses 'as', an
    /// entry of another type yields null here instead of an exception, so a mismatch only surfaces
    /// later when that field is used.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var Objs = collector.ReferenceMap;
        m_Btn_Close = Objs[0] as CustomButton;              //m_Btn_Close
        m_Txt_Title = Objs[1] as TextMeshProUGUI;           //m_Txt_Title
        m_Obj_TabList = Objs[2] as GameObject;              //m_Obj_TabList
        m_Tog_Tab_1 = Objs[3] as CustomToggle;          //m_Tog_Tab_1
        m_Tog_Tab_2 = Objs[4] as CustomToggle;          //m_Tog_Tab_2
        m_Tog_Tab_3 = Objs[5] as CustomToggle;          //m_Tog_Tab_3
        m_Tog_Tab_4 = Objs[6] as CustomToggle;          //m_Tog_Tab_4
        m_Tog_Tab_5 = Objs[7] as CustomToggle;          //m_Tog_Tab_5
        // ExportUI entries are not kept directly; each is handed to a new wrapper that binds the
        // nested prefab's references, so entry 8 must hold an ExportUI for Com_Mulit to be filled.
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(Objs[8] as ExportUI);             //Com_Mulit
        m_Obj_Default = Objs[9] as GameObject;          //m_Obj_Default
        m_Com_PlayerHeadToggle = new Com_PlayerHeadToggle();
        m_Com_PlayerHeadToggle.InitGeneralObjects(Objs[10] as ExportUI);             //Com_PlayerHeadToggle
        m_URollv_PlayerList = Objs[11] as ScrollRect;        //m_URollv_PlayerList
        m_Obj_LeftEmpty = Objs[12] as GameObject;           //m_Obj_LeftEmpty
        m_Obj_Right = Objs[13] as GameObject;           //m_Obj_Right
        m_Com_FriendChatTimeSplit = new Com_FriendChatTimeSplit();
        m_Com_FriendChatTimeSplit.InitGeneralObjects(Objs[14] as ExportUI);             //Com_FriendChatTimeSplit
        m_Com_RightChatMessage = new Com_RightChatMessage();
        m_Com_RightChatMessage.InitGeneralObjects(Objs[15] as ExportUI);             //Com_RightChatMessage
        m_Com_LeftChatMessage = new Com_LeftChatMessage();
        m_Com_LeftChatMessage.InitGeneralObjects(Objs[16] as ExportUI);             //Com_LeftChatMessage
        m_Com_NameTitle = new Com_NameTitle();
        m_Com_NameTitle.InitGeneralObjects(Objs[17] as ExportUI);             //Com_NameTitle
        m_URollv_ChatScrollview = Objs[18] as ScrollRect;        //m_URollv_ChatScrollview
        m_Obj_Loading = Objs[19] as GameObject;         //m_Obj_Loading
        // Two separate Com_Empty wrappers are bound: entry 20 into m_Com_ChatEmpty and entry 28
        // into m_Com_Empty. They are distinct objects and each is cleared on its own.
        m_Com_ChatEmpty = new Com_Empty();
        m_Com_ChatEmpty.InitGeneralObjects(Objs[20] as ExportUI);             //Com_Empty
        m_ITxt_Input = Objs[21] as TMP_InputField;           //m_ITxt_Input
        m_Btn_ImageClipbord = Objs[22] as CustomButton;         //m_Btn_ImageClipbord
        m_Btn_Image = Objs[23] as CustomButton;         //m_Btn_Image
        m_Btn_File = Objs[24] as CustomButton;          //m_Btn_File
        m_Btn_Emoj = Objs[25] as CustomButton;          //m_Btn_Emoj
        m_Btn_Send = Objs[26] as CustomButton;          //m_Btn_Send
        m_Txt_InputStatus = Objs[27] as TextMeshProUGUI;          //m_Txt_InputStatus
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(Objs[28] as ExportUI);             //Com_Empty
        m_Obj_Emoj = Objs[29] as GameObject;            //m_Obj_Emoj
        m_Btn_CloseEmoj = Objs[30] as CustomButton;         //m_Btn_CloseEmoj
        m_GRoll_Emoj = Objs[31] as LoopGridScroll;        //m_GRoll_Emoj
        m_Com_Emoji = new Com_Emoji();
        m_Com_Emoji.InitGeneralObjects(Objs[32] as ExportUI);             //Com_Emoji
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(Objs[33] as ExportUI);             //Currency
        // Entries 34 to 41 are cast to Unity's own Button, Image and GameObject types rather than
        // CustomButton, and entry 42 back to CustomButton. The collector's entry types must match
        // these casts exactly.
        m_Btn_ShowImg = Objs[34] as Button;         //m_Btn_ShowImg
        m_Img_ShowImage = Objs[35] as Image;            //m_Img_ShowImage
        m_Btn_MaskPage = Objs[36] as Button;            //m_Btn_MaskPage
        m_Obj_ShowClipbordImg = Objs[37] as GameObject;         //m_Obj_ShowClipbordImg
        m_Btn_ClipBG = Objs[38] as Button;          //m_Btn_ClipBG
        m_Btn_ClipImgSmall = Objs[39] as Button;            //m_Btn_ClipImgSmall
        m_Img_ClipbordImgSmall = Objs[40] as Image;         //m_Img_ClipbordImgSmall
        m_Img_ClipbordImgBig = Objs[41] as Image;           //m_Img_ClipbordImgBig
        m_Btn_SendClipImg = Objs[42] as CustomButton;           //m_Btn_SendClipImg
    }

    /// <summary>
    /// Releases in the same order as binding. Each wrapper's ClearGeneralObjects runs before its
    /// field is nulled, so nested references are dropped too. This requires a prior successful
    /// bind, since calling a method on a still-null wrapper throws NullReferenceException.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;       
        m_Obj_TabList = null;       
        m_Tog_Tab_1 = null;       
        m_Tog_Tab_2 = null;       
        m_Tog_Tab_3 = null;       
        m_Tog_Tab_4 = null;       
        m_Tog_Tab_5 = null;       
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;       
        m_Obj_Default = null;       
        m_Com_PlayerHeadToggle.ClearGeneralObjects();
        m_Com_PlayerHeadToggle = null;       
        m_URollv_PlayerList = null;       
        m_Obj_LeftEmpty = null;       
        m_Obj_Right = null;       
        m_Com_FriendChatTimeSplit.ClearGeneralObjects();
        m_Com_FriendChatTimeSplit = null;       
        // Clearing this wrapper also runs its OnClear, which drops its cached message, label and
        // root transform.
        m_Com_RightChatMessage.ClearGeneralObjects();
        m_Com_RightChatMessage = null;       
        m_Com_LeftChatMessage.ClearGeneralObjects();
        m_Com_LeftChatMessage = null;       
        m_Com_NameTitle.ClearGeneralObjects();
        m_Com_NameTitle = null;       
        m_URollv_ChatScrollview = null;       
        m_Obj_Loading = null;       
        m_Com_ChatEmpty.ClearGeneralObjects();
        m_Com_ChatEmpty = null;       
        m_ITxt_Input = null;       
        m_Btn_ImageClipbord = null;       
        m_Btn_Image = null;       
        m_Btn_File = null;       
        m_Btn_Emoj = null;       
        m_Btn_Send = null;       
        m_Txt_InputStatus = null;       
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;       
        m_Obj_Emoj = null;       
        m_Btn_CloseEmoj = null;       
        m_GRoll_Emoj = null;       
        m_Com_Emoji.ClearGeneralObjects();
        m_Com_Emoji = null;       
        // The last wrapper released; the remaining fields are plain references and only need
        // nulling.
        m_Currency.ClearGeneralObjects();
        m_Currency = null;       
        m_Btn_ShowImg = null;       
        m_Img_ShowImage = null;       
        m_Btn_MaskPage = null;       
        m_Obj_ShowClipbordImg = null;       
        m_Btn_ClipBG = null;       
        m_Btn_ClipImgSmall = null;       
        m_Img_ClipbordImgSmall = null;       
        m_Img_ClipbordImgBig = null;       
        m_Btn_SendClipImg = null;       
    }
}
