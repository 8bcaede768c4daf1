/*
 * Sidebar widget that shows the current in-game time section as an icon, with a ring image that
 * fills as the section runs out; clicking it opens GameTimeTipsPanel. InitGeneralObjects binds the
 * two images and then calls OnInit. OnInit reads the section length and starts a repeating timer
 * whose loop count is the real time left in the section. Each tick, OnTimeCountDown sets the ring
 * fill from that timer. ChangeState must be called from outside when the section changes: it swaps
 * both sprites, resets the fill and the section length, and restarts the timer.
 */
using cfg.Map;
using SuperScrollView;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class Com_GameTime : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/com_gametime.prefab";

    #region 成员变量

    private const string IconPath      = "assets/res/art/ui/atlastex/commoniconresource/{0}.png";
    private const string IconNight     = "map_yewan";      // 夜晚
    private const string IconMorning   = "map_zc";         // 早晨
    private const string IconNoon      = "map_baitian";    // 中午
    private const string IconEvening   = "map_bw";         // 傍晚
    private const string RingNight     = "map_time_yewan"; // 夜晚
    private const string RingDayTime   = "map_time_baitian"; // 白天

    public ReferenceCollector collector;
    public Image              m_Img_Ring;
    public Image              m_Img_Time;
    private CustomButton      m_Button;

    private Timer m_Timer;
    /// <summary>
    /// Length of the current section, used as the denominator of the ring fill; it is read again on
    /// every ChangeState.
    /// </summary>
    private float m_NowNRTotleTime;
    private string timeIcon;
    private string ringIcon;

    #endregion

    #region 界面事件

    private void OnInit()
    {
        m_Button = collector.gameObject.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtn);

        var delayTime = GameInnerTime.ToNextSectionLeftRealTime();
        // This must be set before the OnTimeCountDown call below, because that call divides by it.
        m_NowNRTotleTime = GameInnerTime.GetCurSectionDelayTime();
        m_Timer = Timer.Create(OnTimeCountDown, 1f, delayTime, false, 1f);
        m_Timer.Start();
        // Runs one update at once so the ring is correct before the first timer tick; m_Timer has
        // to exist by now because OnTimeCountDown reads it.
        OnTimeCountDown();
    }

    private void OnClear()
    {
        m_Button = null;
        m_Timer?.Destroy();
        m_Timer = null;
    }

    #endregion

    #region 接口

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var tempObjs = collector.ReferenceMap;
        // The ReferenceMap slot order must match the prefab: slot 0 is the ring and slot 1 is the
        // time icon.
        m_Img_Ring = tempObjs[0] as Image;
        m_Img_Time = tempObjs[1] as Image;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Ring = null;
        m_Img_Time = null;
    }
    #endregion

    #region 按钮回调

    private void OnClickBtn()
    {
        UIManager.GetUIPanel<GameTimeTipsPanel>().Open();
    }

    #endregion

    #region 倒计时

    private void OnTimeCountDown()
    {
        var countDownNum = m_Timer.CurLoopTimes;

        // For example, a CurLoopTimes of 30 in a section of length 120 gives a fill of 1 - 0.25 =
        // 0.75.
        var masterNum= 1-(countDownNum / m_NowNRTotleTime);

        m_Img_Ring.fillAmount = masterNum;
    }
    #endregion
    /// <summary>
    /// Any section not listed here keeps the icon names from the previous call. The fill is set to
    /// 0 so the ring starts empty for the new section.
    /// </summary>
    public void ChangeState(TimeSection timeSection)
    {
        switch (timeSection)
        {
            case TimeSection.Night:
                timeIcon = IconNight;
                ringIcon = RingNight;
                break;
            case TimeSection.Morning:
                timeIcon = IconMorning;
                ringIcon = RingDayTime;
                break;
            case TimeSection.Noon:
                timeIcon = IconNoon;
                ringIcon = RingDayTime;
                break;
            case TimeSection.Evening:
                timeIcon = IconEvening;
                ringIcon = RingDayTime;
                break;
        }
        m_Img_Time.LoadSpriteFromProject(string.Format(IconPath, timeIcon), null, false, true);
        m_Img_Ring.LoadSpriteFromProject(string.Format(IconPath, ringIcon), null, false, true);
        m_Img_Ring.fillAmount = 0;
        m_NowNRTotleTime = GameInnerTime.GetCurSectionDelayTime();
        // m_Timer is null before InitGeneralObjects and after ClearGeneralObjects; in that case
        // only the sprites change.
        if (m_Timer != null)
        {
            if (m_Timer.IsRunning)
            {
                m_Timer.Stop();
            }
            // The loop count is reset to the real time left until the next section, so the
            // countdown spans only the new section.
            m_Timer.SetLoop(GameInnerTime.ToNextSectionLeftRealTime());
            m_Timer.Start();
        }
    }
}
