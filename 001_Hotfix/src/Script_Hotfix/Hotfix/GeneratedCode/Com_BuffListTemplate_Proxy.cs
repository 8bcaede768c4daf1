/*
 * Fills one reused buff row from a player-buff message and wires its controls. SetData first hides
 * every optional widget and destroys any running countdown timers. It then turns on the widgets
 * for the buff id: a toggle whose pointer sends an on or off request through RoleManager, HP, MP
 * or pet-experience bars, or a per-second countdown that rewrites the description. The slider's
 * value-changed listener, added once in OnInit, keeps the on, off and background visuals in step
 * with the toggle value. OnClear stops both timers when the row is released.
 */
using System;
using Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buff
/// </summary>
public partial class Com_BuffListTemplate
{
    /// <summary>
    /// Description text before the countdown suffix is added, kept so each tick rebuilds the text
    /// instead of appending to it.
    /// </summary>
    private string m_limitedTemp;
    private Timer m_LimitedAttrTime;

    /// <summary>
    /// Same saved base description as m_limitedTemp, used by the month-card countdown.
    /// </summary>
    private string m_cradTemp;
    private Timer m_cradTime;

    /// <summary>
    /// The entry of the message this row shows; the panel reads its Id to find the row to scroll
    /// to.
    /// </summary>
    public Proto_BuffInfo m_buffInfo;

    private void OnInit()
    {
        // Registered once per binding, so a reused row never gets a second listener.
        m_USld_TimeSwitch.onValueChanged.AddListener(OnSwitchChange);
    }
    
    private void OnClear()
    {
        m_LimitedAttrTime?.Destroy();
        m_LimitedAttrTime = null;
        m_cradTime?.Destroy();
        m_cradTime = null;
        m_buffInfo = null;
    }

    /// <summary>
    /// Buff信息
    /// </summary>
    public void SetData(Proto_SC_PlayerBuff info, int index,string uid, bool cardFlag, bool stoneSwitch, bool battleSpeed)
    {
        m_buffInfo = info.Info[index];
        m_LimitedAttrTime?.Destroy();
        m_LimitedAttrTime = null;
        m_cradTime?.Destroy();
        m_cradTime = null;
        // The icon is loaded from a path built from the entry's Icon value.
        m_Com_ListBuff.m_Img_Icon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/{m_buffInfo.Icon}.png");
        m_Txt_Buff.text = m_buffInfo.Str;
        m_Txt_Describe.text = m_buffInfo.Str2;
        m_USld_TimeSwitch.gameObject.SetActive(false);
        m_Btn_ReplenishBtn.gameObject.SetActive(false);
        m_USld_Bar.gameObject.SetActive(false);
        m_Obj_HpBar.SetActive(false);
        m_Obj_MpBar.SetActive(false);
        // In each toggle block, setting the slider to 0 or 1 drives OnSwitchChange through
        // onValueChanged when the value changes. Assigning onClickUp replaces the handler left by
        // an earlier use of the row, so the pointer never fires two requests.
        if (m_buffInfo.Id == 1)
        {
            m_USld_TimeSwitch.gameObject.SetActive(true);
            if (cardFlag)
            {
                m_USld_TimeSwitch.value = 1;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendMenu(2, "停止打卡", uid, "");
                };
            }
            else
            {
                m_USld_TimeSwitch.value = 0;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendMenu(2, "确定打卡", uid, "");
                };
            }
        }
        //血池衰减计数
        if (m_buffInfo.Id == 5)
        {
            m_USld_TimeSwitch.gameObject.SetActive(true);
            // HpStatus true shows the toggle as on, and clicking sends the close request; false
            // shows it off and sends the open request.
            if (info.HpStatus)
            {
                m_USld_TimeSwitch.value = 1;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendHpFp("关闭血池", uid, 0);
                };
            }
            else
            {
                m_USld_TimeSwitch.value = 0;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendHpFp("开启血池", uid, 0);
                };
            }
            m_Obj_HpBar.gameObject.SetActive(true);
            // The float cast avoids integer division; HpfpHp 450 and HpfpMaxhp 900 give 0.5 and
            // the label "450/900".
            m_USld_HpBar.value = (float) info.HpfpHp / info.HpfpMaxhp;
            m_Txt_HpBarValue.text = string.Format("{0}/{1}", info.HpfpHp, info.HpfpMaxhp);
            // Listeners are removed first because the same row may be filled many times.
            m_Btn_HpReplenishBtn.onClick.RemoveAllListeners();
            m_Btn_HpReplenishBtn.onClick.AddListener(() =>
            {
                Manager<RoleManager>.Instance.SendHpFp("获取血池道具", uid, 0);
                // Requesting replenish items also closes the whole buff panel.
                UIManager.GetUIPanel<PlayerBuffPanel>().Close();
            });
        }
        //魔池衰减计数
        if (m_buffInfo.Id == 6)
        {
            m_USld_TimeSwitch.gameObject.SetActive(true);
            if (info.FpStatus)
            {
                m_USld_TimeSwitch.value = 1;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendHpFp("关闭魔池", uid, 0);
                };
            }
            else
            {
                m_USld_TimeSwitch.value = 0;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendHpFp("开启魔池", uid, 0);
                };
            }
            m_Obj_MpBar.gameObject.SetActive(true);
            // Same ratio as the HP bar; HpfpFp 120 of 480 gives 0.25 and the label "120/480".
            m_USld_MpBar.value = (float) info.HpfpFp / info.HpfpMaxfp;
            m_Txt_MpBarValue.text = string.Format("{0}/{1}", info.HpfpFp, info.HpfpMaxfp);
            m_Btn_MpReplenishBtn.onClick.RemoveAllListeners();
            m_Btn_MpReplenishBtn.onClick.AddListener(() =>
            {
                Manager<RoleManager>.Instance.SendHpFp("获取魔池道具", uid, 0);
                UIManager.GetUIPanel<PlayerBuffPanel>().Close();
            });
        }
        //捡取魔石
        if (m_buffInfo.Id == 10)
        {
            m_USld_TimeSwitch.gameObject.SetActive(true);
            if (stoneSwitch)
            {
                m_USld_TimeSwitch.value = 1;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    // Both toggle states send the same menu 4 request; only the shown switch
                    // position differs.
                    Manager<RoleManager>.Instance.SendMenu(4, "", uid, "");
                };
            }
            else
            {
                m_USld_TimeSwitch.value = 0;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendMenu(4, "", uid, "");
                };
            }
            // Tip config 29 is set and the tip button is shown for this buff only.
            m_Com_TipBtn.Button.ConfigId = 29;
            m_Com_TipBtn.collector.gameObject.SetActive(true);
        }
        //限时属性
        if (m_buffInfo.Id == 103 || m_buffInfo.Id == 16 || m_buffInfo.Id == 17 || m_buffInfo.Id == 18 || m_buffInfo.Id == 19)
        {
            // Remaining seconds are the entry's Time minus server time; for example, 3725 seconds
            // renders as 01:02:05. When the value is zero or less, the plain description stays and
            // no timer starts.
            int totalSeconds = m_buffInfo.Time - TimeManager.GetServerTime();
            if (totalSeconds > 0)
            {
                TimeSpan tsLimit = TimeSpan.FromSeconds(totalSeconds);
                m_limitedTemp = m_Txt_Describe.text;
                m_Txt_Describe.text = string.Format("{0}\n剩余时间：<color=#35D5D7>{1:D2}:{2:D2}:{3:D2}</color>", m_limitedTemp, tsLimit.Hours, tsLimit.Minutes
                    , tsLimit.Seconds);
                if (m_LimitedAttrTime == null)
                {
                    // Ticks call OnLimitedAttrTimeCall, which formats the timer's CurLoopTimes as
                    // the remaining time.
                    m_LimitedAttrTime = Timer.Create(OnLimitedAttrTimeCall, 1f, totalSeconds, false);
                }
                else
                {
                    m_LimitedAttrTime.SetLoop(totalSeconds);
                }
                m_LimitedAttrTime.ReStart();
            }
        }
        //经验池
        if (m_buffInfo.Id == 12)
        {
            m_USld_TimeSwitch.gameObject.SetActive(true);
            // The switch is shown on when Petexppool is 0 and off for any other value.
            if (info.Petexppool == 0)
            {
                m_USld_TimeSwitch.value = 1;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendMenu(12, "关闭宠物经验池", uid, "");
                };
            }
            else
            {
                m_USld_TimeSwitch.value = 0;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendMenu(12, "开启宠物经验池", uid, "");
                };
            }
            m_USld_Bar.gameObject.SetActive(true);
            // Float ratio of experience left to limit; 300 of 1000 gives 0.3 and the label
            // "300/1000".
            m_USld_Bar.value = (float) info.Petexpleft / info.Petexplimit;
            m_Txt_BarValue.text = string.Format("{0}/{1}", info.Petexpleft, info.Petexplimit);
        }
        //加速5倍
        if (m_buffInfo.Id == 14)
        {
            m_USld_TimeSwitch.gameObject.SetActive(true);
            if (battleSpeed)
            {
                m_USld_TimeSwitch.value = 1;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendSetSpeedFlg("关闭加速", uid);
                };
            }
            else
            {
                m_USld_TimeSwitch.value = 0;
                m_Obj_Pointer.GetComponent<PointerClickListener>().onClickUp = (go) =>
                {
                    Manager<RoleManager>.Instance.SendSetSpeedFlg("开启加速", uid);
                };
            }
        }
        //月卡
        if (m_buffInfo.Id == 15)
        {
            // The month card uses the same remaining-seconds rule but includes days; 90061 seconds
            // renders as "1天 01:01:01".
            int totalSeconds = m_buffInfo.Time - TimeManager.GetServerTime();
            if (totalSeconds > 0)
            {
                TimeSpan tsLimit = TimeSpan.FromSeconds(totalSeconds);
                m_cradTemp = m_Txt_Describe.text;
                m_Txt_Describe.text = string.Format("{0}\n剩余时间：<color=#35D5D7>{1}天 {2:D2}:{3:D2}:{4:D2}</color>", m_cradTemp, tsLimit.Days, tsLimit.Hours, tsLimit.Minutes
                    , tsLimit.Seconds);
                if (m_cradTime == null)
                {
                    m_cradTime = Timer.Create(OnMonthCardTimeCall, 1f, totalSeconds, false);
                }
                else
                {
                    m_cradTime.SetLoop(totalSeconds);
                }
                m_cradTime.ReStart();
            }
        }
    }
    
    private void OnLimitedAttrTimeCall()
    {
        // Rebuilds from the saved base text so the suffix never stacks up.
        TimeSpan tsLimit = TimeSpan.FromSeconds(m_LimitedAttrTime.CurLoopTimes);
        m_Txt_Describe.text = string.Format("{0}\n剩余时间：<color=#35D5D7>{1:D2}:{2:D2}:{3:D2}</color>", m_limitedTemp, tsLimit.Hours, tsLimit.Minutes
            , tsLimit.Seconds);
    }
    
    private void OnMonthCardTimeCall()
    {
        TimeSpan tsLimit = TimeSpan.FromSeconds(m_cradTime.CurLoopTimes);
        m_Txt_Describe.text = string.Format("{0}\n剩余时间：<color=#35D5D7>{1}天 {2:D2}:{3:D2}:{4:D2}</color>", m_cradTemp, tsLimit.Days, tsLimit.Hours, tsLimit.Minutes
            , tsLimit.Seconds);
    }

    /// <summary>
    /// Only the exact values 0 and 1 match, so a value in between would hide both the on and off
    /// objects.
    /// </summary>
    private void OnSwitchChange(float value)
    {
        m_Obj_Off.SetActive(value == 0);
        m_Obj_On.SetActive(value == 1);
        m_Obj_Bg.SetActive(value == 0);
    }
}
