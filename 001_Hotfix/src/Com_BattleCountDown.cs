/*
 * Shows the round countdown and a status line saying whether the character or the pet is choosing
 * an action. Everything is driven by BattleManager events, subscribed in InitGeneralObjects and
 * removed in ClearGeneralObjects.
 */
using UnityEngine;
using Hotfix.Core;
using UnityEngine.UI;
using TMPro;

public class Com_BattleCountDown : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battlecountdown.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Time;//倒计时
    public GameObject m_Obj_Top;
    public TextMeshProUGUI m_Txt_Status;

    private MEventHandle m_Event;

    private void OnInit()
    {
        m_Event = Manager<BattleManager>.Instance.OnEvent.Add(OnEvent);
    }

    private void OnClear()
    {
        Manager<BattleManager>.Instance.OnEvent.Remove(m_Event);
        m_Event = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] referenceMap = collector.ReferenceMap;
        m_Txt_Time = referenceMap[0] as TextMeshProUGUI;
        m_Obj_Top = referenceMap[1] as GameObject;
        m_Txt_Status = referenceMap[2] as TextMeshProUGUI;
        // Subscribes only after all references are assigned, so OnEvent can use them.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Txt_Time = null;
        m_Obj_Top = null;
        m_Txt_Status = null;
    }

    private void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
    {
        if (type == BATTLE_TYPE_EVENT.COUNTDOWN)
        {
            // Each tick also stores the value as BattleManager.RoundRemainTime. The widget hides
            // at 0 or below, so 0 hides it while 5 shows "5".
            int time = (int)_obj;
            Manager<BattleManager>.Instance.RoundRemainTime = time;
            m_Txt_Time.text = time.ToString();
            SetVisible(time > 0);
        }
        else if (type == BATTLE_TYPE_EVENT.SHOW_PLAYER_UI || type == BATTLE_TYPE_EVENT.SHOW_SKILL_PLAYER || type == BATTLE_TYPE_EVENT.SHOW_SKILL_ITEM)
        {
            // Player UI events and player or item skill events all show the character prompt.
            m_Txt_Status.text = "选择角色行动";
        }
        else if (type == BATTLE_TYPE_EVENT.SHOW_PET_UI || type == BATTLE_TYPE_EVENT.SHOW_SKILL_PET)
        {
            // Pet UI and pet skill events show the pet prompt; any other event leaves the text as
            // it was.
            m_Txt_Status.text = "选择宠物行动";
        }
    }

    /// <summary>
    /// Toggles the root object that holds the ReferenceCollector.
    /// </summary>
    public void SetVisible(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }
}
