/*
 * Runs the refinement tab for one pet: shows before/after attributes, the cost, and the single or
 * continuous reset requests sent through PetManager. The Refinement button shows
 * PetResetConfirmPanel unless PlayerDataHolder.ResetPetTipFlag is set. Either way it reaches
 * ResetPet, which sends the request through Refinement and locks the controls. PlayAnimation plays
 * the after-panel animation, and OnComplete then reloads the data. If continuous mode is on, a
 * target is unmet and the cost is affordable, OnComplete schedules OnTimeInvoke 0.25s later to
 * send again. Every other path ends in OnClickCancel, which unlocks the controls and dispatches
 * RESETING false. m_IsContinuous and m_TimeId carry the loop state between these calls.
 */
using cfg;
using cfg.Item;
using cfg.Pet;
using Newtonsoft.Json;
using Proto;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class Com_PetRefinement : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petrefinement.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Show;
    public Com_RefinementBeforeBg m_Com_RefinementBeforeBg;
    public Com_RefinementAfterBg m_Com_RefinementAfterBg;
    public Toggle m_Tog_Continuous;
    public CustomButton m_Btn_Setting;
    public Toggle m_Tog_ShenMi;
    public CustomButton m_Btn_Replace;
    public GameObject m_Obj_Refinement;
    public CustomButton m_Btn_Refinement;
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_Cancel;
    public Com_TipBtn m_Com_TipBtn;
    public Com_PetRefinementTips m_Com_PetRefinementTips;
    public Com_Empty m_Com_Empty;


    private string m_Uid;
    public Proto_PetInfo m_Info;
    /// <summary>
    /// The pending timer's id, with 0 meaning none; OnClear and OnComplete kill it before it is
    /// reused.
    /// </summary>
    int m_TimeId;
    /// <summary>
    /// True while a continuous sequence runs; Refinement sets it from the toggle at each send, and
    /// OnClickCancel clears it.
    /// </summary>
    bool m_IsContinuous;
    private void OnInit()
    {
        m_Btn_Setting.onClick.AddListener(()=> {
            // The settings button only shows the tips panel, which hides itself on a click outside
            // it in its own OnUpdate.
            m_Com_PetRefinementTips.collector.gameObject.SetActive(true);
        });
        m_Btn_Replace.onClick.AddListener(OnClickReplace);
        m_Btn_Refinement.onClick.AddListener(OnClickRefinement);
        m_Btn_Cancel.onClick.AddListener(OnClickCancel);
        m_Tog_Continuous.isOn = false;
        // The ShenMi toggle only triggers a cost refresh here.
        m_Tog_ShenMi.onValueChanged.AddListener(OnToggleShenMi);
    }

    private void OnClear()
    {
        m_Uid = "";
        m_Info = null;
        // The pending timer is killed so the loop cannot fire on a cleared component.
        if(m_TimeId > 0) { Timer.KillInvoke(m_TimeId); m_TimeId = 0; }
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null) { InitGeneralObjects(referenceCollector); }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] mObjs = collector.ReferenceMap;
        m_Obj_Show = mObjs[0] as GameObject;
        m_Com_RefinementBeforeBg = new Com_RefinementBeforeBg();
        m_Com_RefinementBeforeBg.InitGeneralObjects(mObjs[1] as ExportUI);
        m_Com_RefinementAfterBg = new Com_RefinementAfterBg();
        m_Com_RefinementAfterBg.InitGeneralObjects(mObjs[2] as ExportUI);
        m_Tog_Continuous = mObjs[3] as Toggle;
        m_Btn_Setting = mObjs[4] as CustomButton;
        m_Tog_ShenMi = mObjs[5] as Toggle;
        m_Btn_Replace = mObjs[6] as CustomButton;
        m_Obj_Refinement = mObjs[7] as GameObject;
        m_Btn_Refinement = mObjs[8] as CustomButton;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(mObjs[9] as ExportUI);
        m_Btn_Cancel = mObjs[10] as CustomButton;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(mObjs[11] as ExportUI);
        m_Com_PetRefinementTips = new Com_PetRefinementTips();
        m_Com_PetRefinementTips.InitGeneralObjects(mObjs[12] as ExportUI);
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(mObjs[13] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Show = null;
        m_Com_RefinementBeforeBg.ClearGeneralObjects();
        m_Com_RefinementBeforeBg = null;
        m_Com_RefinementAfterBg.ClearGeneralObjects();
        m_Com_RefinementAfterBg = null;
        m_Tog_Continuous = null;
        m_Btn_Setting = null;
        m_Tog_ShenMi = null;
        m_Btn_Replace = null;
        m_Obj_Refinement = null;
        m_Btn_Refinement = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Cancel = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Com_PetRefinementTips.ClearGeneralObjects();
        m_Com_PetRefinementTips = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
    }

    public void OnClickCancel()  //点击取消
    {
        // This ends a sequence, whether the user pressed cancel or the loop stopped, and it undoes
        // every lock set by ResetPet.
        m_IsContinuous = false;
        m_Btn_Refinement.interactable = true;
        m_Btn_Replace.interactable = true;
        m_Tog_Continuous.interactable = true;
        m_Tog_ShenMi.interactable = true;
        m_Btn_Setting.interactable = true;
        Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.RESETING, false);
        RefreshBtn();
    }

     void OnToggleShenMi(bool ison)
    {
        RefreshMoney();
    }

    void OnClickReplace()  //替换
    {
        Manager<PetManager>.Instance.SendResetFile(m_Uid, "替换洗档", m_Info.Index);
    }

    void RefreshBtn()
    {
        // During a run, only cancel is offered, and only a stone cost is refreshed; a crystal cost
        // is left as shown.
        if (m_IsContinuous) //判断是否在洗炼
        {
            m_Btn_Cancel.gameObject.SetActive(true);
            m_Obj_Refinement.SetActive(false);
            m_Btn_Replace.gameObject.SetActive(false);
            var resetInfo = m_Info.ResetInfo;
            if (resetInfo.StoneItem > 0)
                m_Com_Money.SetItem(resetInfo.StoneItemid, resetInfo.StoneItem, "#77C200", "#FF7E56", true,m_Uid); //洗档棱晶 
        }
        else
        {
            m_Btn_Cancel.gameObject.SetActive(false);
            // Replace is offered only when ResetInfo.UseFlag is set.
            m_Btn_Replace.gameObject.SetActive(m_Info.ResetInfo.UseFlag);
            m_Obj_Refinement.SetActive(true);
            RefreshMoney();
        }
    }

    void RefreshMoney()  //刷新消耗的棱晶
    {
        var resetInfo = m_Info.ResetInfo;
        // Stone items win over crystal: with StoneItem 3 and Crystal 50, only the stone cost is
        // shown; with both at 0 the cost widget is hidden.
        if (resetInfo.StoneItem > 0)
        {
            m_Com_Money.collector.gameObject.SetActive(true);
            m_Com_Money.SetItem(resetInfo.StoneItemid, resetInfo.StoneItem, "#77C200", "#FF7E56", true,m_Uid);  //洗档棱晶
        }
        else if (resetInfo.Crystal > 0)
        {
            m_Com_Money.collector.gameObject.SetActive(true);
            m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, resetInfo.Crystal, true, "#77C200", "#FF7E56");  //非绑定棱晶
        }
        else
        {
            m_Com_Money.collector.gameObject.SetActive(false);
        }
    }


    private void OnClickRefinement()  //弹出提示
    {
        if (!PlayerDataHolder.ResetPetTipFlag)    //点击洗档的时候发送第二次才不会弹窗
        {
            var resetInfo = m_Info.ResetInfo;
            if (resetInfo.StoneItem > 0)
            {
                // Mode 1 with the stone item id for stone costs, mode 0 with -1 for crystal;
                // confirming calls ResetPet.
                UIManager.GetUIPanel<PetResetConfirmPanel>().Open(m_Info.Name, resetInfo.StoneItem, OnClickPetTipCallback, 1, resetInfo.StoneItemid);
            }
            else if (resetInfo.Crystal > 0)
            {
                UIManager.GetUIPanel<PetResetConfirmPanel>().Open(m_Info.Name, resetInfo.Crystal, OnClickPetTipCallback, 0, -1);
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("该宠物不可洗练", false);
            }
        }
        else
        {
            ResetPet();
        }
    }
    private void OnClickPetTipCallback()
    {
        ResetPet();
    }
    /// <summary>
    /// 洗档 发送数据
    /// </summary>
    private void ResetPet()
    {
        // On success, five controls are locked until OnClickCancel; on failure, OnClickCancel
        // restores the normal view right away.
        if (Refinement(true))
        {
            m_Btn_Refinement.interactable = false;
            m_Btn_Replace.interactable = false;
            m_Tog_Continuous.interactable = false;
            m_Btn_Setting.interactable = false;
            m_Tog_ShenMi.interactable = false;
            RefreshBtn();//刷新
            Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.RESETING, true);
            return;
        }
        else
        {
            
            OnClickCancel();
        }

    }

    /// <summary>
    /// 洗炼
    /// </summary>
    private bool Refinement(bool flg)
    {
        // Affordability is read from the money widget; flg only decides whether a shortage tip is
        // shown, and the timer loop passes false so it ends silently.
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
            Manager<PetManager>.Instance.SendResetFile(m_Uid, "宠物洗档", m_Info.Index);
            return true;
        }
        else
        {
            if (flg)
            {
                if (m_Info.ResetInfo.StoneItem > 0)
                {
                    ItemConfig itemConfig = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(m_Info.ResetInfo.StoneItemid);
                    // With no item config found, no tip is shown.
                    if (itemConfig != null)
                        Manager<NotifyManager>.Instance.Tip(string.Format("需要{0}个{1}才能洗练", m_Info.ResetInfo.StoneItem, itemConfig.Secretname), false);
                }
                else
                    Manager<NotifyManager>.Instance.NotCurrencyTip(PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, m_Info.ResetInfo.Crystal, m_Uid);
            }
            return false;
        }
    }

    public void PlayAnimation()  //播放动画
    {
        // OnComplete runs when the after-panel animation ends and decides whether the sequence
        // continues.
        m_Com_RefinementAfterBg.PlayAnimation(OnComplete);
    }

    private void OnTimeInvoke()  //判断循环结束
    {
        Timer.KillInvoke(m_TimeId);
        // Zeroing the id marks that no timer is pending.
        m_TimeId = 0;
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

    private void OnComplete()  //刷新动画
    {
        SetData(m_Uid, m_Info, true);
        if (m_IsContinuous)  //判断洗档是否自动开启
        {
            // Each gap is the reset base minus the current max base. For example, Vitalbase 120
            // and Maxvitalbase 100 give 20, and with VitalAuto 30 the loop goes on. It stops only
            // once all five gaps reach their thresholds.
            int vital = m_Info.ResetInfo.Vitalbase - m_Info.Maxvitalbase;
            int str = m_Info.ResetInfo.Strbase - m_Info.Maxstrbase;
            int tgh = m_Info.ResetInfo.Tghbase - m_Info.Maxtghbase;
            int quick = m_Info.ResetInfo.Quickbase - m_Info.Maxquickbase;
            int magic = m_Info.ResetInfo.Magicbase - m_Info.Maxmagicbase;
            if (vital < m_Info.ResetInfo.VitalAuto || str < m_Info.ResetInfo.StrAuto
                || tgh < m_Info.ResetInfo.TghAuto || quick < m_Info.ResetInfo.QuickAuto
                || magic < m_Info.ResetInfo.MagicAuto)   //判断洗档是否达到要求
            {
                // When the next reset is not affordable, control falls through to OnClickCancel.
                if (m_Com_Money.IsFlag)
                {
                    if (m_TimeId != 0)
                    {
                        Timer.KillInvoke(m_TimeId);
                    }
                    // Killing any earlier timer first keeps at most one pending.
                    m_TimeId = Timer.AddTimeInvoke(0.25f, OnTimeInvoke);
                    return;
                }
            }
        }
        OnClickCancel();
    }

    public void SetData(string uid, Proto_PetInfo info, bool flg)  //基础属性
    {
        m_Uid = uid;
        m_Info = info;
        // A missing or disabled ResetInfo returns early and skips the sub-views and buttons. Wild
        // above 1 shows its message but still fills them.
        if (info.ResetInfo == null || !info.ResetInfo.IsReset)
        {
            m_Obj_Show.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
            m_Com_Empty.m_Txt_Msg.text = "该宠物暂时无法洗练哦！";
            return;
        }
        else if (info.Wild > 1)
        {
            m_Obj_Show.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
            m_Com_Empty.m_Txt_Msg.text = "该宠物无法洗炼";
        }
        else
        {
            m_Obj_Show.SetActive(true);
            m_Com_Empty.collector.gameObject.SetActive(false);
        }
        m_Com_RefinementBeforeBg.SetData(info);
        if (flg)
            m_Com_RefinementAfterBg.SetData(uid, info);
        m_Com_PetRefinementTips.SetData(uid, info);
        RefreshBtn();
    }
    public void OnUpdate()
    {
        // Child updates run only while this tab is active.
        if (this.collector.gameObject.activeSelf)
        {
            m_Com_PetRefinementTips.OnUpdate();
            m_Com_RefinementAfterBg.OnUpdate();
        }
    }
}
