/*
 * Tips panel that shows the current in-game time section's name and icon, and a message giving the
 * time left until the next section. OnShow binds the background button to Close, sets up the
 * section, starts a repeating countdown timer sized to the real time left, and draws the message
 * once. UpdateStep checks the section on each update and calls setSection only when it has
 * changed. setSection updates the texts and icon and restarts the timer. The sections run in the
 * cycle Morning, Noon, Evening, Night, then back to Morning.
 */
using UnityEngine.UI;
using TMPro;
using UnityEngine;

/// <summary>
/// 游戏内时间的Tips
/// </summary>
public class GameTimeTipsPanel : UIPanel, IUIGeneral
{
    #region Prefab

    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/gametimetipspanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public RectTransform m_Tran_Main;
    public Image m_Img_Time;
    public TextMeshProUGUI m_Txt_Now;
    public TextMeshProUGUI m_Txt_Message;

    #endregion

    // 各阶段名字
    private const string SectionMorningName = "早晨";
    private const string SectionNoonName = "白天";
    private const string SectionEveningName = "傍晚";
    private const string SectionNightName = "夜晚";

    // 各阶段图片名称
    private const string SectionMorningIcon = "map_zc";
    private const string SectionNoonIcon = "map_baitian";
    private const string SectionEveningIcon = "map_bw";
    private const string SectionNightIcon = "map_yewan";

    /// <summary>
    /// The {0} slot takes the section icon name, and "01" is appended to select this panel's
    /// variant of the icon.
    /// </summary>
    private const string SectionAssetF = "assets/res/art/ui/atlastex/commoniconresource/{0}01.png";

    // 相隔多少时间
    private const string NextSectionTipF_HM = "距离 {0} 还有{1}小时{2}分钟";
    private const string NextSectionTipF_M = "距离 {0} 还有{1}分钟";

    /// <summary>
    /// Compared in UpdateStep to detect a change of section.
    /// </summary>
    private TimeSection m_NowTimeSection;

    private string curSctionName;

    private string nextSectionName;

    // 游戏内时间没经历一个阶段就会触发。
    private Timer m_Timer;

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
        // The ReferenceMap slots must follow this order in the prefab: background button, main
        // rect, icon, current-name text, message text.
        m_Btn_Bg = tempObjs[0] as Button;
        m_Tran_Main = tempObjs[1] as RectTransform;
        m_Img_Time = tempObjs[2] as Image;
        m_Txt_Now = tempObjs[3] as TextMeshProUGUI;
        m_Txt_Message = tempObjs[4] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Tran_Main = null;
        m_Img_Time = null;
        m_Txt_Now = null;
        m_Txt_Message = null;
    }

    /// <summary>
    /// Ctor
    /// </summary>
    public GameTimeTipsPanel() : base(EUILayer.Bottom, EUIRepelType.None)
    {

    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(this.Close);

        // This runs before m_Timer is created on first show, so setSection only updates the texts
        // and icon here.
        setSection(GameInnerTime.GetGameTimeSection());

        var delayTime = GameInnerTime.ToNextSectionLeftRealTime();

        m_Timer = Timer.Create(OnTimeCountDown, 1f, delayTime, false, 1f);
        m_Timer.Start();
        // Fills the message at once, without waiting for the first tick.
        OnTimeCountDown();
        
        NeedUpdate = true;

        if (AppManager.NeedsMainUIScale())
        {
            m_Tran_Main.localScale = AppManager.ScaleUI;
            // When the main UI is scaled, the panel is scaled too and moved to a fixed anchored
            // position.
            m_Tran_Main.transform.rectTransform().anchoredPosition = new Vector2(348, -57.6f);
        }
    }

    protected override void OnDestroy()
    {
        NeedUpdate = false;
        m_Timer?.Destroy();
        m_Timer = null;
    }

    protected override void UpdateStep()
    {
        var sectioin = GameInnerTime.GetGameTimeSection();

        // Only an actual change of section updates the UI and restarts the timer.
        if (m_NowTimeSection != sectioin)
        {
            setSection(sectioin);
        }
    }

    private void setSection(TimeSection section)
    {
        // The default case leaves the current and next names from the previous call unchanged.
        m_NowTimeSection = section;
        var iconName = string.Empty;
        switch (m_NowTimeSection)
        {
            case TimeSection.Morning:
                curSctionName = SectionMorningName;
                nextSectionName = SectionNoonName;
                iconName = SectionMorningIcon;
                break;
            case TimeSection.Noon:
                curSctionName = SectionNoonName;
                nextSectionName = SectionEveningName;
                iconName = SectionNoonIcon;
                break;
            case TimeSection.Evening:
                curSctionName = SectionEveningName;
                nextSectionName = SectionNightName;
                iconName = SectionEveningIcon;
                break;
            case TimeSection.Night:
                curSctionName = SectionNightName;
                nextSectionName = SectionMorningName;
                iconName = SectionNightIcon;
                break;
            default:
                break;
        }
        m_Txt_Now.text = curSctionName;
        m_Img_Time.LoadSpriteFromProject(string.Format(SectionAssetF, iconName), null, false, true);
        if (m_Timer != null)
        {
            if (m_Timer.IsRunning)
            {
                m_Timer.Stop();
            }
            // Resizes the countdown to the real time left in the new section, so the message
            // counts toward the next one.
            m_Timer.SetLoop(GameInnerTime.ToNextSectionLeftRealTime());
            m_Timer.Start();
        }
    }
    #region 倒计时

    private void OnTimeCountDown()
    {
        var countDownNum = m_Timer.CurLoopTimes;
        var hourNum = countDownNum / 3600;
        // With an integer count of 3725, hourNum is 1 and the remaining 125 seconds round up to 3
        // minutes; a count of 59 gives 0 hours and 1 minute.
        var minNum = Mathf.CeilToInt((countDownNum - (hourNum * 3600)) / 60f);

        // The hours-and-minutes format is used only when at least one whole hour remains;
        // otherwise only minutes are shown.
        m_Txt_Message.text = hourNum > 0 ? string.Format(NextSectionTipF_HM, nextSectionName, hourNum, minNum) : string.Format(NextSectionTipF_M, nextSectionName, minNum);
    }

    #endregion
}
