/*
 * Drives a coin-priced reroll of a pet's base attributes, either once or repeated until the
 * targets set in the nested popup are reached. A click on refinement is checked against the toggle
 * and targets, may go through a confirmation panel, and reaches ResetPet, which sends the request
 * through Refinement and locks the controls. When SetData is called again with fromPage false,
 * OnComplete checks whether any temp value is still below its target and, if so, schedules
 * OnTimeInvoke one second later to send the next request. Every exit from the loop goes through
 * OnClickCancel, which unlocks the controls and dispatches RESETING false. m_IsContinuous and
 * m_TimeId are the state shared across these steps.
 */
using cfg;
using Proto;
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class Com_PetRefRandom : IUIGeneral
{
    /// <summary>
    /// Currency used both for the money display and for the shortage tip.
    /// </summary>
    private PROTO_CURRENCY moneyType = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
    private string m_Uid;
    public Proto_PetInfo m_Info;
    /// <summary>
    /// Id of the pending continuation timer; 0 means none is pending.
    /// </summary>
    private int m_TimeId;
    // 是否连续洗档的标记
    private bool m_IsContinuous = false;
    /// <summary>
    /// Price of one reroll, read once from config in OnInit.
    /// </summary>
    private int cost;

    /// <summary>
    /// 是否自动洗档
    /// </summary>
    public bool IsAutoWashing
    {
        get { return m_IsContinuous; }
    }

    private void OnInit()
    {
        cost = Manager<ConfigManager>.Instance.GetTbPetResetBaseConfig().ResetBasePointCost;
        m_Btn_Setting.onClick.AddListener(() =>
        {
            // The setting button only shows the popup; the popup's own OnUpdate hides it and sends
            // the targets.
            m_Com_PetReRandomTips.collector.gameObject.SetActive(true);
        });
        m_Btn_Replace.onClick.AddListener(OnClickReplace);
        m_Btn_Refinement.onClick.AddListener(OnClickRefinement);
        m_Btn_Cancel.onClick.AddListener(OnClickCancel);
        m_Tog_Continuous.isOn = false;
    }
    private void OnClear()
    {
        m_Uid = "";
        m_Info = null;
        // Killing the timer keeps a pending continuation from firing after the panel has been
        // cleared.
        if (m_TimeId > 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
    }
    /// <summary>
    /// 停止洗档
    /// </summary>
    public void OnClickCancel()
    {
        // A timer that is still pending is not killed here; when it fires, OnTimeInvoke sees the
        // flag cleared and simply calls this method again.
        m_IsContinuous = false;
        m_Btn_Refinement.interactable = true;
        m_Btn_Replace.interactable = true;
        m_Tog_Continuous.interactable = true;
        m_Btn_Setting.interactable = true;
        Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.RESETING, false);
        RefreshBtn();
    }

    /// <summary>
    /// 替换天资
    /// </summary>
    private void OnClickReplace()
    {
        // Sends the replace request with all five values set to zero.
        Manager<PetManager>.Instance.SendResetBaseAttr("替换洗档", m_Info.Index, m_Uid,0,0,0,0,0);
    }

    /// <summary>
    /// 刷新按钮
    /// </summary>
    private void RefreshBtn()
    {
        // While rerolling continuously, only the cancel button is visible.
        if (m_IsContinuous)
        {
            m_Btn_Cancel.gameObject.SetActive(true);
            m_Obj_Refinement.SetActive(false);
            m_Btn_Replace.gameObject.SetActive(false);
            return;
        }
        Proto_PetResetBaseInfo ResetBaseInfo = m_Info.ResetBaseInfo;
        // Replace is offered when any temp value is above zero, for example Vitaltemp 2 with all
        // others 0.
        bool b = ResetBaseInfo.Vitaltemp > 0 || ResetBaseInfo.Strtemp > 0 || ResetBaseInfo.Tghtemp > 0
         || ResetBaseInfo.Quicktemp > 0 || ResetBaseInfo.Magictemp > 0;
        m_Btn_Cancel.gameObject.SetActive(false);
        m_Btn_Replace.gameObject.SetActive(b);
        m_Obj_Refinement.SetActive(true);
    }

    /// <summary>
    /// 洗档
    /// </summary>
    private void OnClickRefinement()
    {
        Proto_PetResetBaseInfo ResetBaseInfo = m_Info.ResetBaseInfo;

        // Continuous mode with all five targets at zero is refused: a tip is shown and the toggle
        // is switched off.
        if (m_Tog_Continuous.isOn && ResetBaseInfo.MagicAuto == 0 && ResetBaseInfo.QuickAuto == 0 && ResetBaseInfo.StrAuto == 0
            && ResetBaseInfo.TghAuto == 0 && ResetBaseInfo.VitalAuto == 0)
        {
            Manager<NotifyManager>.Instance.Tip("请先设置连续洗档的目标哦！", false);
            m_Tog_Continuous.isOn = false;
            return;
        }
        if (!PlayerDataHolder.ResetPetTipFlag)
        {
            // ResetPet is passed as the confirm callback, so nothing is sent until the player
            // confirms.
            UIManager.GetUIPanel<PetResetConfirmPanel>().Open(m_Info.Name, cost, ResetPet, 2, -1);
            return;
        }
        ResetPet();
    }
    private void ResetPet()
    {
        // On failure, OnClickCancel restores the unlocked state and dispatches RESETING false.
        if (Refinement(true))
        {
            m_Btn_Refinement.interactable = false;
            m_Btn_Replace.interactable = false;
            m_Tog_Continuous.interactable = false;
            m_Btn_Setting.interactable = false;
            RefreshBtn();
            Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.RESETING, true);
        }
        else
        {
            OnClickCancel();
        }
    }
    /// <summary>
    /// 洗档
    /// </summary>
    /// <param name="flg">true:不够钱提示 false：什么都不处理</param>
    /// <returns>是否洗档成功 flg为true：可以洗档则返回true，反之返回flase， flg为false：直接返回洗档结果</returns>
    private bool Refinement(bool flg)
    {
        // The toggle is copied into m_IsContinuous only when a request is actually sent, so later
        // toggle changes do not affect a loop already running.
        if (m_Com_Money.IsFlag)
        {
            if (m_Tog_Continuous.isOn)
            {
                m_IsContinuous = true;
            }
            else
            {
                m_IsContinuous = false;
            }
            Manager<PetManager>.Instance.SendResetBaseAttr("宠物洗档", m_Info.Index, m_Uid,0,0,0,0,0);
            return true;
        }
        // With flg false, used by the timer loop, no tip is shown and the caller cancels instead.
        if (flg)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(moneyType, cost, m_Uid);
        }
        return false;
    }
    private void OnTimeInvoke()
    {
        // The timer is killed and its id reset first, so m_TimeId is 0 while the next request is
        // in flight.
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        // 是否继续洗档
        if (m_IsContinuous)
        {
            if (!Refinement(false))
            {
                OnClickCancel();
            }
        }
        else
        {
            OnClickCancel();
        }
    }

    private void OnComplete()
    {
        if (m_IsContinuous)
        {
            Proto_PetResetBaseInfo ResetBaseInfo = m_Info.ResetBaseInfo;
            // The loop goes on while any temp value is below its target; with VitalAuto 3 and
            // Vitaltemp 2 it goes on, and a target of 0 is always met.
            if (ResetBaseInfo.Vitaltemp < ResetBaseInfo.VitalAuto || ResetBaseInfo.Strtemp < ResetBaseInfo.StrAuto || ResetBaseInfo.Tghtemp < ResetBaseInfo.TghAuto
            || ResetBaseInfo.Quicktemp < ResetBaseInfo.QuickAuto || ResetBaseInfo.Magictemp < ResetBaseInfo.MagicAuto)
            {
                if (m_Com_Money.IsFlag)
                {
                    // Any earlier timer is killed before a new one is scheduled, so at most one
                    // continuation is pending.
                    if (m_TimeId!= 0)
                        {
                            Timer.KillInvoke(m_TimeId);
                        }
                        m_TimeId = Timer.AddTimeInvoke(1f, OnTimeInvoke);
                    return;
                }
            }
        }
        // This is reached when the loop is off, all targets are met, or IsFlag is false.
        OnClickCancel();
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="info"></param>
    public void SetData(string uid, Proto_PetInfo info,bool fromPage)
    {
        m_Uid = uid;
        m_Info = info;
        // The money display is refreshed even when ResetBaseInfo is null; the rest of the panel is
        // not.
        m_Com_Money.SetData(m_Uid, moneyType, cost, true, "#77C200", "#FF7E56");
        if (info.ResetBaseInfo != null)
        {
            m_Com_RefRandomSelf.SetData(info, true);
            m_Com_RefRandomNew.SetData(info, false);
            m_Com_PetReRandomTips.SetData(uid, info.ResetBaseInfo, info.Index);
            RefreshBtn();
            // With fromPage true the call only refreshes the display and never continues or ends a
            // running loop.
            if (!fromPage)
            {
                OnComplete();
            }
        }
    }
    /// <summary>
    /// 每帧刷新
    /// </summary>
    public void OnUpdate()
    {
        // Forwards the frame update so the popup can detect clicks outside it.
        m_Com_PetReRandomTips.OnUpdate();
    }
}
