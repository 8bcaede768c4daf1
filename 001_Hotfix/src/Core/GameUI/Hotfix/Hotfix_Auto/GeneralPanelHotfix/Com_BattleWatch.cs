/*
 * Binds the end button of the battle-watch prefab. Clicking it raises FORCE_EXIT on the battle
 * event channel, then sends the battle command "U".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Com_BattleWatch : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battlewatch.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_End;
    public CustomButton m_Btn_End;

    void OnInit()
    {
        m_Btn_End.onClick.AddListener(OnClickEnd);
    }

    void OnClear()
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector reference = collectorObj.GetComponent<ReferenceCollector>();
        if (reference != null)
        {
            InitGeneralObjects(reference);
        }
    }

    /// <summary>
    /// ReferenceMap index 0 must be the end object and index 1 the button. OnInit hooks the click
    /// only after both are bound.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        UnityEngine.Object[] objArray = collector.ReferenceMap;
        m_Obj_End = objArray[0] as GameObject;
        m_Btn_End = objArray[1] as CustomButton;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Obj_End = null;
        m_Btn_End = null;
    }


    public void SetEnabled(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }

    void OnClickEnd()
    {
        // The local exit event is dispatched before the command is sent.
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.FORCE_EXIT);
        Manager<BattleManager>.Instance.SendBattleCommond("U");
    }
}
