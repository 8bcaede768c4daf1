/*
 * Provides the replay control bar: five buttons are wired in OnInit, alongside a countdown child.
 * Pause freezes every battle role by saving the global role time scale and setting it to 0, and
 * Play restores the saved scale. The two buttons swap visibility so that only one of them shows.
 * Backward and Forward step the replay manager by one round. They are refused with a tip while its
 * countdown is above zero, and they resume play first if the bar is paused.
 */
using DG.Tweening;
using Hotfix;
using UnityEngine;
using UnityEngine.UI;

public class Com_BattleReplay : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battlereplay.prefab";

    public ReferenceCollector collector;

    // 0
    public CustomButton m_Btn_Backward;

    // 1
    public CustomButton m_Btn_Pause;

    // 2
    public CustomButton m_Btn_Play;

    // 3
    public CustomButton m_Btn_Forward;

    // 4
    public CustomButton m_Btn_End;

    // 5
    public Com_BattleCountDown m_Com_BattleCountDown;

    void OnInit()
    {
        m_Btn_End.onClick.AddListener(OnClickEnd);
        m_Btn_Pause.onClick.AddListener(OnClickPause);
        m_Btn_Play.onClick.AddListener(OnClickPlay);
        m_Btn_Backward.onClick.AddListener(OnClickBackward);
        m_Btn_Forward.onClick.AddListener(OnClickForward);
    }

    void OnClear()
    {

    }
    #region 外部接口
    // 取得窗口资源路径
    public string GetResPath()
    {
        return RESPATH;
    }

    // 初始化组件（由gameobject获取组件）
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    // 初始化组件
    // 由外部通过代码的形式绑定,主要用于复合组件的形式
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var refMap = collector.ReferenceMap;
        this.m_Btn_Backward = refMap[0] as CustomButton;
        this.m_Btn_Pause = refMap[1] as CustomButton;
        this.m_Btn_Play = refMap[2] as CustomButton;
        this.m_Btn_Forward = refMap[3] as CustomButton;
        this.m_Btn_End = refMap[4] as CustomButton;
        this.m_Com_BattleCountDown = new Com_BattleCountDown();
        m_Com_BattleCountDown.InitGeneralObjects(refMap[5] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        this.m_Btn_Backward = null;
        this.m_Btn_Pause = null;
        this.m_Btn_Play = null;
        this.m_Btn_Forward = null;
        this.m_Btn_End = null;
        this.m_Com_BattleCountDown.ClearGeneralObjects();
        this.m_Com_BattleCountDown = null;
    }

    #endregion
    /// <summary>
    /// Holds the scale saved by Pause. Play resets it to 1, so a Play that follows no Pause sets
    /// roles to scale 1.
    /// </summary>
    float saveTimeScale = 1f;
    public void SetEnabled(bool flg, bool enterBattle = false)
    {
        collector.gameObject.SetActive(flg);
        // enterBattle only resets the buttons to the playing state. It leaves the roles' time
        // scale unchanged.
        if (enterBattle)
        {
            m_Btn_Pause.gameObject.SetActive(true);
            m_Btn_Play.gameObject.SetActive(false);
        }
    }

    void OnClickEnd()
    {
        // The end button sends FORCE_EXIT with no payload. Handling of the exit is left to the
        // battle event listeners.
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.FORCE_EXIT, null);
    }

    void OnClickPause()
    {
        m_Btn_Pause.gameObject.SetActive(false);
        m_Btn_Play.gameObject.SetActive(true);
        // The scale must be saved before zeroing. In the reverse order, Play would restore 0 and
        // the replay would stay frozen.
        saveTimeScale = BattleRoleContainer.GlobalTimeScale;
        BattleRoleContainer.SetAllRoleTimeScale(0);
    }

    void OnClickPlay()
    {
        m_Btn_Pause.gameObject.SetActive(true);
        m_Btn_Play.gameObject.SetActive(false);
        BattleRoleContainer.SetAllRoleTimeScale(saveTimeScale);
        saveTimeScale = 1;
    }

    void OnClickBackward()
    {
        if(Manager<BattleRelpayManager>.Instance.countDown > 0)
        {
            Manager<NotifyManager>.Instance.Tip("请等倒计时结束再进行下一步操作");
            return;
        }
        // A visible Play button means the replay is paused. Resuming first lets the previous round
        // play at the saved speed.
        if (m_Btn_Play.gameObject.activeSelf)
        {
            OnClickPlay();
        }
        Manager<BattleRelpayManager>.Instance.PlayPreviousRound();
    }

    void OnClickForward()
    {
        if (Manager<BattleRelpayManager>.Instance.countDown > 0)
        {
            Manager<NotifyManager>.Instance.Tip("请等倒计时结束再进行下一步操作");
            return;
        }
        // Same pause check as Backward, so the next round never starts while roles are frozen at
        // scale 0.
        if (m_Btn_Play.gameObject.activeSelf)
        {
            OnClickPlay();
        }
        Manager<BattleRelpayManager>.Instance.PlayNextRound();
    }
}
