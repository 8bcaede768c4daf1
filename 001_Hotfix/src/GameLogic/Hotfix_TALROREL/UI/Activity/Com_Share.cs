/*
 * Drives the share and invite activity view. InitGeneralObjects binds eighteen references by
 * index, including a nested Com_Line1 built from element 12, and OnInit attaches the click
 * handlers. SetShareView fills the view from a Proto_SC_Activity and stores the uid and activity
 * id. The store, reward and rank handlers read those stored values when clicked, so they send
 * nothing meaningful until it runs. The invite window is opened and closed locally. Rules and
 * sharing open other panels.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_Share:IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_share.prefab";
    
    public ReferenceCollector collector;

    public Image m_Img_Back;
    public CustomButton m_Btn_Rule;
    public CustomButton m_Btn_SeeInvite;
    public CustomButton m_Btn_Store;
    public CustomButton m_Btn_Share;
    public Image m_Img_Integral;
    public TextMeshProUGUI m_Txt_Integral;
    public CustomButton m_Btn_Reward;
    public GameObject m_Obj_RewardDot;
    public CustomButton m_Btn_Rank;
    public GameObject m_Obj_RuleWin;
    public UnityEngine.UI.Button m_Btn_CloseRuleWin;
    public Com_Line1 m_Com_Line1;
    public TextMeshProUGUI m_Txt_ShareRule;
    
    public GameObject m_Obj_SeeInviteWin;
    public UnityEngine.UI.Button m_Btn_CloseSeeInviteWin;
    public TextMeshProUGUI m_Txt_Title;
    public TextMeshProUGUI m_Txt_InviteDetail;
    
    
    private string m_Uid;
    
    private void OnInit()
    {
        m_Btn_Rule.onClick.AddListener((OnClickRuleCallback));
        // Showing or hiding the invite window sends no request.
        m_Btn_SeeInvite.onClick.AddListener((() =>
        {
            m_Obj_SeeInviteWin.SetActive(true);
        }));
        m_Btn_CloseSeeInviteWin.onClick.AddListener(() =>
        {
            m_Obj_SeeInviteWin.SetActive(false);
        });
        m_Btn_Share.onClick.AddListener((OnClickShareCallback));
        // Requests the store list for the stored uid, passing 6 as it stands.
        m_Btn_Store.onClick.AddListener((() =>
        {
            //打开商店
            Manager<ShopManager>.Instance.SendGetStoreList("商店列表",m_Uid,6);

        }));
        m_Btn_Reward.onClick.AddListener((OnClickReward));
        m_Btn_Rank.onClick.AddListener((OnClickRank));
    }

    private void OnClear()
    {
        
    }
    #region 通用接口
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Img_Back = objs[0] as Image;
        m_Btn_Rule=objs[1] as CustomButton;
        m_Btn_SeeInvite = objs[2] as CustomButton;
        m_Btn_Store = objs[3] as CustomButton;
        m_Btn_Share = objs[4] as CustomButton;
        m_Img_Integral = objs[5] as Image;
        m_Txt_Integral = objs[6] as TextMeshProUGUI;
        m_Btn_Reward = objs[7] as CustomButton;
        m_Obj_RewardDot = objs[8] as GameObject;
        m_Btn_Rank = objs[9] as CustomButton;
        m_Obj_RuleWin = objs[10] as GameObject;
        m_Btn_CloseRuleWin = objs[11] as Button;
        m_Com_Line1 = new Com_Line1();
        // The nested component is created here and owned by this object, so ClearGeneralObjects
        // clears it before dropping the reference.
        m_Com_Line1.InitGeneralObjects(objs[12] as ExportUI);
        m_Txt_ShareRule = objs[13] as TextMeshProUGUI;
        
        m_Obj_SeeInviteWin = objs[14] as GameObject;
        m_Btn_CloseSeeInviteWin = objs[15] as Button;
        m_Txt_Title = objs[16] as TextMeshProUGUI;
        m_Txt_InviteDetail = objs[17] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Img_Back = null;
        m_Btn_Rule = null;
        m_Btn_SeeInvite = null;
        m_Btn_Store = null;
        m_Btn_Share = null;
        m_Img_Integral = null;
        m_Txt_Integral = null;
        m_Btn_Reward = null;
        m_Obj_RewardDot = null;
        m_Btn_Rank = null;
        m_Obj_RuleWin = null;
        m_Btn_CloseRuleWin = null;
        m_Com_Line1.ClearGeneralObjects();
        m_Com_Line1 = null;
        m_Txt_ShareRule = null;
        
        m_Obj_SeeInviteWin = null;
        m_Btn_CloseSeeInviteWin = null;
        m_Txt_Title = null;
        m_Txt_InviteDetail = null;
    }
    #endregion

    /// <summary>
    /// Stays -1 until SetShareView runs; the reward and rank requests send this value.
    /// </summary>
    private int m_activityId = -1;

    public void SetShareView(Proto_SC_Activity rInfo,string rUid)
    {
        m_Uid = rUid;
        m_activityId = rInfo.ActivityId;
        var m_Data = rInfo.ShareInfo;
        
        // The total adds both invite counters: for example, ScoreShare 3 and MoneyShare 2 show 5,
        // while the approved count comes from ScoreShareCheck alone.
        m_Txt_InviteDetail.text = $"总共邀请好友：<color=#DDDF06>{m_Data.ScoreShare + m_Data.MoneyShare}个</color>\r\n" +
                                  $"有效邀请好友（审核通过）：<color=#DDDF06>{m_Data.ScoreShareCheck}个</color>\r\n";

        // The rule text is fixed and does not depend on rInfo.
        m_Txt_ShareRule.text = $"1.推荐一个账号注册即算推荐成功。\r\n" +
                               $"2.推荐成功后即可获得<color=#DDDF06>5点积分</color>。\n\r" +
                               $"3.积分可在积分商城<color=#DDDF06>购买任意道具</color>(不绑定)\r\n" +
                               $"4.同一名玩家<color=#DDDF06>仅有一个</color>账号参与本活动。\n\r" +
                               $"5.<color=#DDDF06>严禁自刷</color>发现一律清空。\r\n" +
                               $"6.<color=#DDDF06>次日中午12:00</color>即可自动到账。\r\n" +
                               $"7.本活动最终解释权归官方。";
        // The point balance comes from the local player record for this uid, not from rInfo.
        m_Txt_Integral.text = PlayerDataHolder.GetPlayerFromUid(m_Uid).integralNum.ToString();
        m_Img_Integral.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT));

        // The reward button is shown only when DayGotAward is true and hidden otherwise.
        if (rInfo.ShareInfo.DayGotAward)
        {
            m_Btn_Reward.gameObject.SetActive(true);
        }
        else
        {
            m_Btn_Reward.gameObject.SetActive(false);
        }
    }

    private void OnClickShareCallback()
    {
        UIManager.GetUIPanel<ShareSavePanel>().Open(m_Uid);
    }

    private void OnClickReward()
    {
        Manager<ActivityManager>.Instance.SendActivity("每日奖励",m_Uid,0,m_activityId);
    }

    private void OnClickRuleCallback()
    {
        UIManager.GetUIPanel<TipsPanel>().Open(3);
    }

    private void OnClickRank()
    {
        Manager<ActivityManager>.Instance.SendActivity("分享排行榜",m_Uid,0,m_activityId);
    }
}
