/*
 * Shows a toolbar strip with the clock, battery level, charging icon and the player's experience
 * progress. InitGeneralObjects binds the seven UI references by index from the collector, then
 * OnInit draws the experience bar once, subscribes to player-data changes and starts a timer that
 * refreshes the clock and battery. ClearGeneralObjects must run before the widget is dropped,
 * because it destroys the timer and unsubscribes before nulling the references those callbacks
 * use.
 */
using UnityEngine.UI;
using TMPro;
using System;
using UnityEngine;
using Elravex;

public class Com_BarExp : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/toolbarpanel/com_barexp.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Time;
    public Slider m_USld_Batterey;
    public Image m_Img_Charging;
    public GameObject m_Obj_Wifi;
    public Image m_Img_Wifi;
    public TextMeshProUGUI m_Txt_Exp;
    public Slider m_USld_Exp;

    /// <summary>
    /// Created in OnInit and destroyed in OnClear; the clock and battery refresh only while it
    /// exists.
    /// </summary>
    Timer m_Time;

    void OnInit()
    {
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        // Draws the experience bar right away rather than waiting for the first change event.
        OnPlayerDataChanged(PlayerDataHolder.MainPlayerUid);
        m_Time = Timer.Create(OnTimeCall,  1f, -1, true, 1f);
        m_Time.Start();
    }

    void OnClear()
    {
        m_Time.Destroy();
        m_Time = null;

        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        // Indices must match the reference order in the prefab's collector; a wrong type yields
        // null through the as cast.
        this.m_Txt_Time = data[0] as TextMeshProUGUI;
        this.m_USld_Batterey = data[1] as Slider;
        this.m_Img_Charging = data[2] as Image;
        this.m_Obj_Wifi = data[3] as GameObject;
        this.m_Img_Wifi = data[4] as Image;
        this.m_Txt_Exp = data[5] as TextMeshProUGUI;
        this.m_USld_Exp = data[6] as Slider;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // Runs first so the timer and event handler stop before the fields they touch are nulled.
        OnClear();
        this.collector = null;
        this.m_Txt_Time = null;
        this.m_USld_Batterey = null;
        this.m_Img_Charging = null;
        this.m_Obj_Wifi = null;
        this.m_Img_Wifi = null;
        this.m_Txt_Exp = null;
        this.m_USld_Exp = null;
    }
    void OnTimeCall()
    {
        // Battery widgets are refreshed only while visible; the clock below updates on every tick.
        if (m_USld_Batterey.gameObject.activeInHierarchy)
        {
            var battery = SystemInfo.batteryLevel;
            m_USld_Batterey.value = battery;
            m_Img_Charging.enabled = SystemInfo.batteryStatus == BatteryStatus.Charging;
        }
        // "HH:mm" gives 24-hour time, e.g. 14:05.
        m_Txt_Time.text = System.DateTime.Now.ToString("HH:mm");
    }

    void OnPlayerDataChanged(string uid)
    {
        // Updates for other players, or any update during battle, leave the bar as it was.
        if (uid == PlayerDataHolder.MainPlayerUid && !BattleDataHolder.IsInBattle)
        {
            var playerData = PlayerDataHolder.playerData;
            if (playerData != null)
            {
                if (playerData.maxExp > 0)
                {
                    // The configured Exp for the current level is used as the level's starting
                    // threshold. For example, with Exp 100, maxExp 300 and exp 250, the bar is
                    // (250-100)/(300-100) = 0.75 and the text is "75%".
                    var levelExp = Manager<cfg.ConfigManager>.Instance.GetTbExpConfig().GetOrDefault(playerData.level);
                    // A missing entry, or one whose Exp is 1, falls back to the plain exp/maxExp
                    // ratio.
                    if (levelExp != null && levelExp.Exp != 1)
                    {
                        // When maxExp is not above the threshold, nothing is updated, which avoids
                        // a zero or negative divisor.
                        if (playerData.maxExp - levelExp.Exp > 0)
                        {
                            var value = (float)(playerData.exp - levelExp.Exp) / (float)(playerData.maxExp - levelExp.Exp);
                            m_USld_Exp.value = value;
                            // The f0 format rounds to a whole percent.
                            m_Txt_Exp.text = $"{(playerData.exp - levelExp.Exp) * 1d / (playerData.maxExp - levelExp.Exp) * 100d:f0}%";
                            return;
                        }
                    }
                    else 
                    {
                        if (playerData.maxExp > 0)
                        {
                            // For example, exp 30 and maxExp 120 give 0.25 and "25%".
                            var value = (float)playerData.exp / (float)playerData.maxExp;
                            m_USld_Exp.value = value;
                            m_Txt_Exp.text = $"{playerData.exp * 1d / playerData.maxExp * 100d:f0}%";
                            return;
                        }
                    }
                }
                else
                {
                    // A maxExp of zero or less is shown as a full bar.
                    m_USld_Exp.value = 1;
                    m_Txt_Exp.text = "100%";
                }
            }
        }
    }
}
