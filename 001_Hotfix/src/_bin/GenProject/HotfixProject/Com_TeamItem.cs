/*
 * Controls one team slot: it fills the name, head, health, job and leader icon from a member
 * record, or hides the whole slot. A click on the slot works out which operations apply, based on
 * whether the local player leads the team and whether the slot is the local player. It passes
 * those flags and the slot's Uid to the callback given by SetData. References are bound by
 * InitGeneralObjects, and ClearGeneralObjects releases them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_TeamItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_teamitem.prefab";
    public ReferenceCollector collector = null;
    public GameObject m_Obj_Info;
    public GameObject m_Obj_Select;
    public Com_PlayerHead m_Com_PlayerHead;
    public Image m_Img_Status;
    public TextMeshProUGUI m_Txt_Name;
    public Image m_Img_Health;
    public TextMeshProUGUI m_Txt_Job;
    public GameObject m_Obj_Add;
    public Button Button;
    private System.Action<TEAM_OPERATION_TYPE, string> m_Callback;
    public string Uid;

    /// <summary>
    /// The click button sits on the collector's own GameObject rather than in the reference map.
    /// The selection highlight starts hidden.
    /// </summary>
    private void OnInit()
    {
        Button = collector.GetComponent<Button>();
        Button.onClick.AddListener(OnChangeTeam);
        m_Obj_Select.SetActive(false);
    }

    /// <summary>
    /// Resets Uid to an empty string and drops the callback, so a cleared slot cannot report a
    /// stale member.
    /// </summary>
    private void OnClear()
    {
        Button.onClick.RemoveListener(OnChangeTeam);
        Button = null;
        m_Callback = null;
        Uid = "";
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }

    /// <summary>
    /// Indices 0 to 7 of ReferenceMap must match the prefab's export order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Obj_Info = objs[0] as GameObject;
        m_Obj_Select = objs[1] as GameObject;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(objs[2] as ExportUI);
        m_Img_Status = objs[3] as Image;
        m_Txt_Name = objs[4] as TextMeshProUGUI;
        m_Img_Health = objs[5] as Image;
        m_Txt_Job = objs[6] as TextMeshProUGUI;
        m_Obj_Add = objs[7] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Info = null;
        m_Obj_Select = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Img_Status = null;
        m_Txt_Name = null;
        m_Img_Health = null;
        m_Txt_Job = null;
        m_Obj_Add = null;
    }

    private void OnChangeTeam()
    {
        // Every branch below adds at least one flag, so a click never produces NONE.
        var type = TEAM_OPERATION_TYPE.NONE;

        //队长操作
        if (Manager<TeamManager>.Instance.IsLeader(PlayerDataHolder.MainPlayerUid))
        {
            //点击自己
            if (PlayerDataHolder.MainPlayerUid == Uid)
            {
                type |= TEAM_OPERATION_TYPE.TEAM_SETUP;
                type |= TEAM_OPERATION_TYPE.TEAM_SETUP;
                type |= TEAM_OPERATION_TYPE.TEAM_DISMISS;
                type |= TEAM_OPERATION_TYPE.TEAM_OVERLAP;
            }
            //点击其他成员
            else
            {
                type |= TEAM_OPERATION_TYPE.TEAM_KICK;
                type |= TEAM_OPERATION_TYPE.TEAM_LEADER;
            }
        }
        //成员操作
        else
        {
            //点击自己
            if (Uid == PlayerDataHolder.MainPlayerUid)
            {
                type |= TEAM_OPERATION_TYPE.TEAM_LEAVE;
            }
            //点击其他队员
            else
            {
                type |= TEAM_OPERATION_TYPE.TEAM_INFO;
            }
        }
        // Nothing happens when no callback is set, for example after SetFamilyBattleData.
        m_Callback?.Invoke(type, Uid);
    }

    public void SetData(Proto_TeamInfo info, Action<TEAM_OPERATION_TYPE, string> _callback)
    {
        // Re-shows the slot root, which SetEmpty may have hidden.
        this.collector.gameObject.SetActive(true);
        m_Callback = _callback;
        Uid = info.Player.Uid;
        this.m_Obj_Info.SetActive(true);

        m_Obj_Add.SetActive(false);
        m_Com_PlayerHead.SetData(info.Player);
        m_Txt_Name.text = info.Player.Name;
        m_Img_Health.gameObject.SetActive(true);
        m_Img_Health.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Player.Injury));
        // The status image is shown only when this member is the team leader.
        var isLeader = Manager<TeamManager>.Instance.IsLeader(info.Player.Uid);
        m_Img_Status.gameObject.SetActive(isLeader);
        m_Txt_Job.text = info.Player.Job;
    }

    /// <summary>
    /// 设置家族战斗的数据
    /// </summary>
    /// <param name="info"></param>
    public void SetFamilyBattleData(Proto_PlayerInfo info)
    {
        // Clears the callback so clicks on this slot do nothing. The root's visibility and the
        // status image are not changed here.
        m_Callback = null;
        Uid = info.Uid;
        m_Obj_Info.SetActive(true);
        m_Obj_Add.SetActive(false);
        m_Com_PlayerHead.SetData(info);
        m_Txt_Name.text = info.Name;
        m_Img_Health.gameObject.SetActive(true);
        m_Img_Health.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury));
        m_Txt_Job.text = info.Job;
    }

    public void SetEmpty()
    {
        // Hides the entire slot, including the info and add objects.
        this.collector.gameObject.SetActive(false);
    }
}
