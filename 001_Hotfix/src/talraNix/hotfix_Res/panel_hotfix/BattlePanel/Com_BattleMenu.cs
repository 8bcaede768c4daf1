/*
 * Builds a slide-out battle menu. InitGeneralObjects takes the menu RectTransform and sixteen
 * buttons from a ReferenceCollector by fixed index, then OnInit creates one reusable position
 * tween, subscribes to activity events and wires each button. OnClickMenu toggles the menu by
 * playing that tween forward or backward, activating the root object before it slides in and
 * deactivating it after it slides out; HidePanel only closes it. Most button handlers open their
 * feature through a manager or UI panel and then play the tween backward to slide the menu away.
 * ClearGeneralObjects runs OnClear first, because killing the tween and unsubscribing need the
 * fields it then nulls.
 */
using DG.Tweening;

public class Com_BattleMenu : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battlemenu.prefab";
    public ReferenceCollector collector;
    public UnityEngine.RectTransform m_Tran_Menu;
    public CustomButton m_Btn_Store;
    public CustomButton m_Btn_Collection;
    public CustomButton m_Btn_Setup;
    public CustomButton m_Btn_Item;
    public CustomButton m_Btn_DailyTask;
    public CustomButton m_Btn_Manufacture;
    public CustomButton m_Btn_Activity;
    public CustomButton m_Btn_Custom;
    public CustomButton m_Btn_Upgrade;
    public CustomButton m_Btn_BountyOffered;
    public CustomButton m_Btn_Stall;
    public CustomButton m_Btn_BeStronger;
    public CustomButton m_Btn_Strategy;
    public CustomButton m_Btn_Trade;
    public CustomButton m_Btn_BlindboxDraw;
    public CustomButton m_Btn_Top;

    /// <summary>
    /// One tween serves both directions, and its isBackwards flag is the open/closed state that
    /// OnClickMenu and HidePanel read.
    /// </summary>
    private DG.Tweening.Tweener m_ShowPanel;
    private Hotfix.Core.MEventHandle mEvent;
    private void OnInit()
    {
        // The slid-in X target depends on main UI scale. The tween runs from the current anchored
        // X to that target over 0.15 s with linear easing. SetAutoKill(false) keeps it alive after
        // it completes so it can be replayed, and Pause stops it from running as soon as it is
        // created.
        if (AppManager.NeedsMainUIScale())
        {
            m_ShowPanel = m_Tran_Menu.DOAnchorPosX(917, 0.15f).SetAutoKill(false).SetEase(Ease.Linear).Pause();
        }
        else
        {
            m_ShowPanel = m_Tran_Menu.DOAnchorPosX(837, 0.15f).SetAutoKill(false).SetEase(Ease.Linear).Pause();
        }
        // Playing backward from the start leaves the menu in place but sets isBackwards to true,
        // so the first OnClickMenu call treats the menu as closed and slides it in.
        m_ShowPanel.PlayBackwards();
        // The returned handle is kept so OnClear can remove exactly this subscription.
        mEvent = Manager<ActivityManager>.Instance.OnEvent.Add(OnActivityEventCallback);
        m_Btn_Activity.onClick.AddListener(OnClickActivity);
        m_Btn_Stall.onClick.AddListener(OnClickStall);
        m_Btn_Top.onClick.AddListener(OnClickTop);
        m_Btn_Manufacture.onClick.AddListener(OnClickManufacture);
        m_Btn_Upgrade.onClick.AddListener(OnClickUpgrade);
        m_Btn_Store.onClick.AddListener(OnClickStore);
        m_Btn_BeStronger.onClick.AddListener(OnClickBeStronger);
        m_Btn_BountyOffered.onClick.AddListener(OnClickBountyOffered);
        m_Btn_Strategy.onClick.AddListener(OnClickStrategy);
        m_Btn_Custom.onClick.AddListener(OnClickCustom);
        m_Btn_Item.onClick.AddListener(OnClickItem);
        m_Btn_Setup.onClick.AddListener(OnClickSetup);
        m_Btn_Collection.onClick.AddListener(OnClickCollection);
        m_Btn_DailyTask.onClick.AddListener(OnClickDailyTask);
        m_Btn_Trade.onClick.AddListener(OnClickTrade);
        m_Btn_BlindboxDraw.onClick.AddListener(OnClickBlindboxDraw);
    }
    private void OnClear()
    {
        // Kill(false) stops the tween where it is, without jumping it to its end position.
        m_ShowPanel.Kill(false);
        m_ShowPanel = null;
        Manager<ActivityManager>.Instance.OnEvent.Remove(mEvent);
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// The ReferenceMap indices must match the prefab's reference order. A wrong type at an index
    /// becomes null through the as cast and then fails when OnInit wires that button. OnInit runs
    /// last because it needs every field assigned.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Tran_Menu = objs[0] as UnityEngine.RectTransform;
        m_Btn_Store = objs[1] as CustomButton;
        m_Btn_Collection = objs[2] as CustomButton;
        m_Btn_Setup = objs[3] as CustomButton;
        m_Btn_Item = objs[4] as CustomButton;
        m_Btn_DailyTask = objs[5] as CustomButton;
        m_Btn_Manufacture = objs[6] as CustomButton;
        m_Btn_Activity = objs[7] as CustomButton;
        m_Btn_Custom = objs[8] as CustomButton;
        m_Btn_Upgrade = objs[9] as CustomButton;
        m_Btn_BountyOffered = objs[10] as CustomButton;
        m_Btn_Stall = objs[11] as CustomButton;
        m_Btn_BeStronger = objs[12] as CustomButton;
        m_Btn_Strategy = objs[13] as CustomButton;
        m_Btn_Trade = objs[14] as CustomButton;
        m_Btn_BlindboxDraw = objs[15] as CustomButton;
        m_Btn_Top = objs[16] as CustomButton;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Tran_Menu = null;
        m_Btn_Store = null;
        m_Btn_Collection = null;
        m_Btn_Setup = null;
        m_Btn_Item = null;
        m_Btn_DailyTask = null;
        m_Btn_Manufacture = null;
        m_Btn_Activity = null;
        m_Btn_Custom = null;
        m_Btn_Upgrade = null;
        m_Btn_BountyOffered = null;
        m_Btn_Stall = null;
        m_Btn_BeStronger = null;
        m_Btn_Strategy = null;
        m_Btn_Trade = null;
        m_Btn_BlindboxDraw = null;
        m_Btn_Top = null;
    }

    private void OnClickBountyOffered()
    {
        // Below level 30 only a tip is shown instead of opening the feature. The menu slides back
        // in both cases.
        if (PlayerDataHolder.playerData.level < 30)
        {
            Manager<NotifyManager>.Instance.Tip("到达30级后开启此功能",false);
        }
        else
        {
            Manager<BountyOfferedManager>.Instance.OpenBountyOffered(PlayerDataHolder.SelectPlayerUid);
        }
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickActivity()
    {
        Manager<ActivityManager>.Instance.OpenActivity(-1);
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickStall()
    {
        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
        // The stall opens only when the selected character has mapId 0 and floor 1000. Otherwise a
        // tip is shown and the method returns early, so the menu stays open.
        if (playerData.mapId != 0 || playerData.floor != 1000)
        {
            Manager<NotifyManager>.Instance.Tip("当前选中的角色不在法兰城，不能摆摊",false);
            return;
        }
        Manager<StallManager>.Instance.OpenStall(PlayerDataHolder.SelectPlayerUid);
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickTop()
    {
        Manager<LeaderboardManager>.Instance.OpenLeaderboard(false);
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickManufacture()
    {
        Manager<MakeManager>.Instance.Open(0,-1);
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickUpgrade()
    {
        // Instead of opening a panel, this button sends an activity request with fixed arguments
        // for the selected player.
        Manager<ActivityManager>.Instance.SendActivity("活动信息",PlayerDataHolder.SelectPlayerUid,21,0,"",0);
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickStore()
    {
        Manager<ShopManager>.Instance.Open(PlayerDataHolder.SelectPlayerUid, 1, -1);
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickBeStronger()
    {
        UIManager.GetUIPanel<StrongerPanel>().Open();
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickStrategy()
    {
        UIManager.GetUIPanel<StrategyPanel>().Open();
        m_ShowPanel.PlayBackwards();
    }

    public void OnClickMenu()
    {
        // isBackwards true means the menu is closed or closing. The root is activated before
        // sliding in so the menu is visible while it animates.
        if (m_ShowPanel.isBackwards)
        {
            collector.gameObject.SetActive(true);
            m_ShowPanel.PlayForward();
        }
        else
        {
            m_ShowPanel.PlayBackwards();
            // The 0.2 s delay is longer than the 0.15 s tween, so the object is deactivated only
            // after the slide-out has finished.
            CommonUtils.DelaySecondDoAction(0.2f, () =>
            {
                collector.gameObject.SetActive(false);
            }, true);
        }
    }

    public void HidePanel()
    {
        // Calls that arrive while the tween is moving are ignored, so a hide requested during a
        // slide-in is dropped. The method also acts only when the menu is open.
        if (m_ShowPanel.IsPlaying()) return;
        if (!m_ShowPanel.isBackwards)
        {
            m_ShowPanel.PlayBackwards();
            CommonUtils.DelaySecondDoAction(0.2f, () =>
            {
                collector.gameObject.SetActive(false);
            }, true);
        }

    }

    private void OnClickCustom()
    {
        m_ShowPanel.PlayBackwards();
    }

    private void OnActivityEventCallback(ACTIVITY_TYPE_EVENT rType, object obj)
    {
        // LAYER_BOX and EASTER_EGG payloads are cast to their proto types, and the method returns
        // early unless they belong to the main player. A payload of another type throws
        // InvalidCastException. MagicalRuinsTime returns early unless the app is the advanced
        // version.
        if (rType == ACTIVITY_TYPE_EVENT.LAYER_BOX)
        {
            Proto_SC_LayerBox req = (Proto_SC_LayerBox)obj;
            if (req.KUid != PlayerDataHolder.MainPlayerUid) return;
        }
        else if (rType == ACTIVITY_TYPE_EVENT.MagicalRuinsTime)
        {
            if (AppManager.IsAdvancedVerSion == false) return;
        }
        else if (rType == ACTIVITY_TYPE_EVENT.EASTER_EGG)
        {
            Proto_SC_EasterEgg req = (Proto_SC_EasterEgg)obj;
            if (req.KUid != PlayerDataHolder.MainPlayerUid) return;
        }
    }

    private void OnClickMagicalRuinsCallback()
    {
        Manager<ActivityManager>.Instance.SendMagicalRuins(PlayerDataHolder.SelectPlayerUid, "活动信息", 0, 0);
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickItem()
    {
        var win = UIManager.GetUIPanel<BackPackPanel>();
        win.Open();
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickSetup()
    {
        var win = UIManager.GetUIPanel<SystemSettingPanel>();
        win.Open(PlayerDataHolder.SelectPlayerUid);
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickCollection()
    {
        Manager<CollectionManager>.Instance.Open(PlayerDataHolder.SelectPlayerUid);
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickDailyTask()
    {
        var win = UIManager.GetUIPanel<DailyActivityTaskPanel>();
        win.Open();
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickTrade()
    {
        Manager<TradeManager>.Instance.OpenExchange();
        m_ShowPanel.PlayBackwards();
    }

    private void OnClickBlindboxDraw()
    {
        Manager<ActivityManager>.Instance.SendBlindboxDraw("获取数据",PlayerDataHolder.SelectPlayerUid, null, null);
        m_ShowPanel.PlayBackwards();
    }
}
