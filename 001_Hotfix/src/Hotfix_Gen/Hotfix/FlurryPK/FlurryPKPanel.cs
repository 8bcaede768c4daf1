/*
 * Shows the activity's entry panel with the team-size and level requirement texts and four
 * buttons: close (also on the background), sign-up, notice and score shop. Open stores the server
 * message and then opens the panel. OnShow reads the main player uid, fills the level limit from
 * config and hooks the button listeners. Sign-up is sent only by the leader of a team with at
 * least five members.
 */
using UnityEngine;

public class FlurryPKPanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/flurrypkpanel/flurrypkpanel.prefab";
    #region 控件变量

    // 自动绑定0
		public ReferenceCollector collector;
    // 自动绑定1
		public CustomButton m_Btn_Bg;
    // 自动绑定2
		public TMPro.TextMeshProUGUI m_Txt_PlayerNum;
    // 自动绑定3
		public TMPro.TextMeshProUGUI m_Txt_Level;
    // 自动绑定4
		public CustomButton m_Btn_SiginIn;
    // 自动绑定5
		public CustomButton m_Btn_ScoreStore;
    // 自动绑定6
		public CustomButton m_Btn_Notice;
    // 自动绑定7
		public CustomButton m_Btn_Close;

    #endregion

    private Proto_SC_Flurry m_Info;

    private string m_Uid;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var go = collectorObj.GetComponent<ReferenceCollector>();
        if (go != null)
        {
            InitGeneralObjects(go);
        }
    }

    /// <summary>
    /// ReferenceMap indices 0 to 6 must follow the prefab's binding order. Unlike the row
    /// components, this panel has no OnInit step after binding.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        	m_Btn_Bg = objs[0] as CustomButton;
        	m_Txt_PlayerNum = objs[1] as TMPro.TextMeshProUGUI;
        	m_Txt_Level = objs[2] as TMPro.TextMeshProUGUI;
        	m_Btn_SiginIn = objs[3] as CustomButton;
        	m_Btn_ScoreStore = objs[4] as CustomButton;
        	m_Btn_Notice = objs[5] as CustomButton;
        	m_Btn_Close = objs[6] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        	m_Btn_Bg = null;
        	m_Txt_PlayerNum = null;
        	m_Txt_Level = null;
        	m_Btn_SiginIn = null;
        	m_Btn_ScoreStore = null;
        	m_Btn_Notice = null;
        	m_Btn_Close = null;
    }

    /// <summary>
    /// Places the panel on the Normal UI layer, with EUIRepelType.None for both repel arguments.
    /// </summary>
    public FlurryPKPanel() : base(
            EUILayer.Normal,
            EUIRepelType.None,
            EUIRepelType.None) { }

    public void Open(Proto_SC_Flurry info)
    {
        m_Info = info;
        this.Open();
    }

    protected override void OnShow()
    {
        // The uid is captured here and used later by the sign-up checks and the sign-up message.
        m_Uid = PlayerDataHolder.MainPlayerUid;
        var basecfg = Manager<cfg.ConfigManager>.Instance.GetTbFlurryPkBaseConfig();
        m_Txt_PlayerNum.text = string.Format("【人数限制】<color=#FBF4E1>5人组队</color>");
        m_Txt_Level.text = string.Format("【等级限制】<color=#FBF4E1>{0}级</color>", basecfg.LevelLimit);

        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_SiginIn.onClick.AddListener(OnClickSiginInBtn);
        m_Btn_Notice.onClick.AddListener(OnClickNoticeBtn);
        m_Btn_ScoreStore.onClick.AddListener(OnClickStoreBtn);
    }

    protected override void OnDestroy()
    {
        m_Info = null;
    }

    /// <summary>
    /// The checks run in order: team membership and size first, then leadership. Each failure shows
    /// a tip and sends nothing, and the panel closes only after the send call.
    /// </summary>
    private void OnClickSiginInBtn()
    {
        if(!Manager<TeamManager>.Instance.IsTeam(m_Uid)
            || Manager<TeamManager>.Instance.GetTeamNum() < 5)
        {
            Manager<NotifyManager>.Instance.Tip("必须要5人组队才能报名！");
            return;
        }
        if(!Manager<TeamManager>.Instance.IsLeader(m_Uid))
        {
            Manager<NotifyManager>.Instance.Tip("只有队长才能报名！");
            return;
        }
        Manager<PVPActivityManager>.Instance.SendFlurryPKMsg("比赛报名",m_Uid); // 填自己的uid
        this.Close();
    }

    private void OnClickNoticeBtn()
    {
        UIManager.GetUIPanel<TipsPanel>().Open(25);
    }

    private void OnClickStoreBtn()
    {
        // Uses PlayerDataHolder.SelectPlayerUid rather than the m_Uid captured in OnShow, then
        // closes this panel.
        Manager<ShopManager>.Instance.OpenShop(PlayerDataHolder.SelectPlayerUid, 8, -1);
        this.Close();
    }
}
