/*
 * Drives a lockable attribute bar: it writes a min/max label and star fill, disables the lock
 * button while PetManager reports a reset, and runs a timed callback. OnInit subscribes to
 * PetManager events and OnClear unsubscribes, so InitGeneralObjects and ClearGeneralObjects must
 * be called in pairs. The owner has to call OnUpdate every frame, because that is where the timer
 * started by SetPlay runs and fires its callback once after animationDuration.
 */
using System;
using System.Collections.Generic;

using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Events;
using UnityEngine.EventSystems;

using TMPro;


//------------------------------------------------------------------------------
//------------------- ！！工具生成代码！！ ---------------------
//----------------------- ！！不要修改！！ ---------------------
//------------------------------------------------------------------------------

public class Com_AttributeBar2 : IUIGeneral
{
    public string GetResPath() { return RESPATH; }

    public const string RESPATH = "assets/res/prefabs/ui/common/com_attributebar2.prefab";

    // 栏位 > 参考收集器
    public ReferenceCollector collector;
    public Button m_Btn_Lock;
    public GameObject m_Obj_Select;
    public TextMeshProUGUI m_Txt_Value;
    public Image m_Img_Value;
    public Image m_Img_star;
    #region Local Method
    
    /// <summary>
    /// Seconds from SetPlay to the callback, measured with Time.deltaTime inside OnUpdate.
    /// </summary>
    public float animationDuration = 0.25f;
    public float targetValue = 1f;
    
    private bool m_AniFlag = false;
    private float timer = 0f;
    private Action m_Callback;
    private int m_Min;
    private int m_Max;

    private MEventHandle m_EventHandle;

    private void OnEvent(PET_TYPE_EVENT type, object _obj)
    {
        if (type == PET_TYPE_EVENT.RESETING)
        {
            // The event payload is a bool. True makes the lock button non-interactable, and false
            // enables it again.
            m_Btn_Lock.interactable = !(bool)_obj;
        }
    }
    
    public void SetPlay(int min, int max, Action _callback = null)
    {
        m_Min = min;
        m_Max = max;
        m_AniFlag = true;
        timer = 0f;
        // Ratio of min to max, for example 3 of 4 gives 0.75.
        targetValue = (float)min / (float)max;
        m_Callback = _callback;
    }
    public void SetData(int min, int max, int status, int star)
    {
        m_Txt_Value.text = min + "/" + max;
        // Uses the same five-step fill as the other attribute bar, so min 4 of 6 gives (5-2)/5 =
        // 0.6.
        m_Img_star.fillAmount = (5 - (max - min)) / 5f;
    }

    public void OnUpdate()
    {
        if (m_AniFlag)
        {
            timer += Time.deltaTime;
            if (timer >= animationDuration)
            {
                // The callback runs once and is then cleared, so later OnUpdate calls cannot
                // repeat it. A new SetPlay restarts the timer.
                m_AniFlag = false;
                m_Callback?.Invoke();
                m_Callback = null;
            }
        }
    }
    #endregion

    #region interface
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector reference = collectorObj.GetComponent<ReferenceCollector>();
        if (reference != null)
        {
            InitGeneralObjects(reference);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Lock = objs[0] as Button;
        m_Obj_Select = objs[1] as GameObject;
        m_Txt_Value = objs[2] as TextMeshProUGUI;
        m_Img_Value = objs[3] as Image;
        m_Img_star = objs[4] as Image;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Btn_Lock = null;
        m_Obj_Select = null;
        m_Txt_Value = null;
        m_Img_Value = null;
        m_Img_star = null;
    }
    #endregion

    #region 脚本工具生成的代码
    private void OnInit ()
    {
        // The handle is kept so OnClear can remove this exact handler.
        m_EventHandle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);
    }

    private void OnClear ()
    {
        m_Callback = null;
        if (m_EventHandle != null)
        {
            // Removing the handler stops PetManager from calling into a bar whose references are
            // about to be cleared.
            Manager<PetManager>.Instance.OnEvent.Remove(m_EventHandle);
            m_EventHandle = null;
        }
    }
    #endregion
}
