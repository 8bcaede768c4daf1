public partial class PlayerInfoPanel : UIPanel, IUIGeneral {

    public const string RESPATH = "assets/res/prefabs/ui/panels/playerinfopanel/playerinfopanel.prefab";
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_Main;
    public UnityEngine.GameObject m_Obj_Up;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public Com_PlayerHead m_Com_PlayerHead;
    public TMPro.TextMeshProUGUI m_Txt_Profession;
    public TMPro.TextMeshProUGUI m_Txt_Guild;
    public TMPro.TextMeshProUGUI m_Txt_Route;
    public CustomButton m_Btn_Status;
    public UnityEngine.UI.Image m_Img_Status;
    public CustomButton m_Btn_Switch;
    public UnityEngine.GameObject m_Obj_NomalPlayer;
    public CustomButton m_Btn_AddFriend;
    public CustomButton m_Btn_Private;
    public CustomButton m_Btn_Team;
    public UnityEngine.GameObject m_Obj_Teams;
    public CustomToggle m_Tog_Team1;
    public CustomToggle m_Tog_Team2;
    public CustomToggle m_Tog_Team3;
    public CustomToggle m_Tog_Team4;
    public CustomToggle m_Tog_Team5;
    public CustomButton m_Btn_Transaction;
    public CustomButton m_Btn_Pk;
    public CustomButton m_Btn_FamilyBattlePk;
    public CustomButton m_Btn_Item;
    public CustomButton m_Btn_AddGuild;
    public CustomButton m_Btn_Blacklist;
    public CustomButton m_Btn_InviteFamilyBattle;
    public UnityEngine.GameObject m_Obj_Gm;
    public CustomButton m_Btn_GiveItem;
    public CustomButton m_Btn_GiveCoin;
    public CustomButton m_Btn_Warp;
    public CustomButton m_Btn_SeeInfo;
    public CustomButton m_Btn_ShutUp;
    public CustomButton m_Btn_KickOff;
    public CustomButton m_Btn_ShutUpInWorld;
    public CustomButton m_Btn_LockAccount;

    /// <summary>
    /// Root RectTransform of the panel, fetched in OnShow. RefreshUI moves it by changing its
    /// anchors, pivot and anchored position.
    /// </summary>
    UnityEngine.RectTransform m_MainRect;

    /// <summary>
    /// backMin, backMax and backPos hold the rect's anchors and position as read in OnShow before
    /// RefreshUI runs. Data with ismid set puts the panel back to that layout.
    /// </summary>
    UnityEngine.Vector2 backMin;

    UnityEngine.Vector2 backMax;

    UnityEngine.Vector2 backPos;


    private System.Action m_HideCallBack;
    /// <summary>
    /// Array position is the index passed to the click handler: m_Btns feeds OnClickAttrs and
    /// m_GmBtns feeds OnClickGmBtns. Both are built in OnShow, so reordering them changes which
    /// action each button fires.
    /// </summary>
    private CustomButton[] m_Btns;
    private CustomButton[] m_GmBtns;
    private UnityEngine.UI.Toggle[] m_TogTeams;
    /// <summary>
    /// Record of the shown player, taken from m_Data.info in RefreshUI. The click handlers read its
    /// Uid, Name, Family and status fields.
    /// </summary>
    private Proto_PlayerInfo m_Info;
    private PlayerInfoData m_Data;
    /// <summary>
    /// Uid is the shown player's Uid, copied from m_Info in RefreshUI. m_Uid is the uid passed to
    /// Open, or the main player's uid when none was given. Friend requests send both.
    /// </summary>
    private string Uid;
    private string m_Uid;

    public string GetResPath() {
        return RESPATH;
    }

    /// <summary>
    /// Looks up a ReferenceCollector on the given object and binds the fields from it; if the
    /// object has none, nothing is bound and every field keeps its previous value.
    /// </summary>
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj) {
        ReferenceCollector c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) {
            InitGeneralObjects(c);
        }
    }

    /// <summary>
    /// Binds each field by its fixed slot in ReferenceMap, so the map must hold at least 36 entries
    /// in exactly this order. A slot of the wrong type gives null through the as cast rather than
    /// throwing. Slot 3 is wrapped in a new Com_PlayerHead, which binds its own children.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        this.m_Obj_Main = objs[0] as UnityEngine.GameObject;
        this.m_Obj_Up = objs[1] as UnityEngine.GameObject;
        this.m_Txt_Name = objs[2] as TMPro.TextMeshProUGUI;
        this.m_Com_PlayerHead = new Com_PlayerHead();
        this.m_Com_PlayerHead.InitGeneralObjects(objs[3] as ExportUI);
        this.m_Txt_Profession = objs[4] as TMPro.TextMeshProUGUI;
        this.m_Txt_Guild = objs[5] as TMPro.TextMeshProUGUI;
        this.m_Txt_Route = objs[6] as TMPro.TextMeshProUGUI;
        this.m_Btn_Status = objs[7] as CustomButton;
        this.m_Img_Status = objs[8] as UnityEngine.UI.Image;
        this.m_Btn_Switch = objs[9] as CustomButton;
        this.m_Obj_NomalPlayer = objs[10] as UnityEngine.GameObject;
        this.m_Btn_AddFriend = objs[11] as CustomButton;
        this.m_Btn_Private = objs[12] as CustomButton;
        this.m_Btn_Team = objs[13] as CustomButton;
        this.m_Obj_Teams = objs[14] as UnityEngine.GameObject;
        this.m_Tog_Team1 = objs[15] as CustomToggle;
        this.m_Tog_Team2 = objs[16] as CustomToggle;
        this.m_Tog_Team3 = objs[17] as CustomToggle;
        this.m_Tog_Team4 = objs[18] as CustomToggle;
        this.m_Tog_Team5 = objs[19] as CustomToggle;
        this.m_Btn_Transaction = objs[20] as CustomButton;
        this.m_Btn_Pk = objs[21] as CustomButton;
        this.m_Btn_FamilyBattlePk = objs[22] as CustomButton;
        this.m_Btn_Item = objs[23] as CustomButton;
        this.m_Btn_AddGuild = objs[24] as CustomButton;
        this.m_Btn_Blacklist = objs[25] as CustomButton;
        this.m_Btn_InviteFamilyBattle = objs[26] as CustomButton;
        this.m_Obj_Gm = objs[27] as UnityEngine.GameObject;
        this.m_Btn_GiveItem = objs[28] as CustomButton;
        this.m_Btn_GiveCoin = objs[29] as CustomButton;
        this.m_Btn_Warp = objs[30] as CustomButton;
        this.m_Btn_SeeInfo = objs[31] as CustomButton;
        this.m_Btn_ShutUp = objs[32] as CustomButton;
        this.m_Btn_KickOff = objs[33] as CustomButton;
        this.m_Btn_ShutUpInWorld = objs[34] as CustomButton;
        this.m_Btn_LockAccount = objs[35] as CustomButton;
    }

    /// <summary>
    /// Drops every bound reference, letting the head component clear its own first. It calls into
    /// m_Com_PlayerHead, so it throws if InitGeneralObjects never ran.
    /// </summary>
    public void ClearGeneralObjects() {
        this.collector = null;
        this.m_Obj_Main = null;
        this.m_Obj_Up = null;
        this.m_Txt_Name = null;
        this.m_Com_PlayerHead.ClearGeneralObjects();
        this.m_Com_PlayerHead = null;
        this.m_Txt_Profession = null;
        this.m_Txt_Guild = null;
        this.m_Txt_Route = null;
        this.m_Btn_Status = null;
        this.m_Img_Status = null;
        this.m_Btn_Switch = null;
        this.m_Obj_NomalPlayer = null;
        this.m_Btn_AddFriend = null;
        this.m_Btn_Private = null;
        this.m_Btn_Team = null;
        this.m_Obj_Teams = null;
        this.m_Tog_Team1 = null;
        this.m_Tog_Team2 = null;
        this.m_Tog_Team3 = null;
        this.m_Tog_Team4 = null;
        this.m_Tog_Team5 = null;
        this.m_Btn_Transaction = null;
        this.m_Btn_Pk = null;
        this.m_Btn_FamilyBattlePk = null;
        this.m_Btn_Item = null;
        this.m_Btn_AddGuild = null;
        this.m_Btn_Blacklist = null;
        this.m_Btn_InviteFamilyBattle = null;
        this.m_Obj_Gm = null;
        this.m_Btn_GiveItem = null;
        this.m_Btn_GiveCoin = null;
        this.m_Btn_Warp = null;
        this.m_Btn_SeeInfo = null;
        this.m_Btn_ShutUp = null;
        this.m_Btn_KickOff = null;
        this.m_Btn_ShutUpInWorld = null;
        this.m_Btn_LockAccount = null;
    }
}
