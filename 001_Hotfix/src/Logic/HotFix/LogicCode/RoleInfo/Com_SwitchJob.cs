/*
 * Drives one slot in a list of job schemes: either a filled entry showing a job's flag, name,
 * current marker and delete button, or a locked placeholder that offers to open a new scheme.
 * InitGeneralObjects binds the prefab's widgets and wires the three buttons. SetData then fills
 * the slot from the server list. Clicks either report back through the owner's callback or ask
 * RoleManager to open or delete a scheme, after a confirmation box where one applies.
 */
using cfg;
using cfg.Skill;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_SwitchJob : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_switchjob.prefab";
    public ReferenceCollector collector;

    public GameObject m_Obj_Info; 
    public Image m_Img_Selected; 
    public Image m_Img_JobFlg; 
    public TextMeshProUGUI m_Txt_Name; 
    public Button m_Btn_Selected; 
    public CustomButton m_Btn_Delete;
    public Image m_Img_Curr;
    public GameObject m_Obj_Lock;
    public CustomButton m_Btn_Lock;

    private Action<int, int> m_action;
    private int m_JobId;
    private string m_Uid;
    private int m_Index;
    private string m_name;
    private int m_SchemeId;
    private bool m_Detele;

    private void OnInit()
    {
        m_Btn_Selected.onClick.AddListener(OnClickItemCallback); 
        m_Btn_Lock.onClick.AddListener(OnClickLockCallback);
        m_Btn_Delete.onClick.AddListener(OnClickDeleteCallback);
    }
    private void OnClear()
    { 
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) { InitGeneralObjects(collector); }
    }

    /// <summary>
    /// Widgets are read by position from ReferenceMap, so these indices must match the order of
    /// references stored on the prefab. Listeners are attached only after every field is assigned.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiObjs = collector.ReferenceMap;
        this.m_Obj_Info = uiObjs[0] as GameObject;
		this.m_Img_Selected = uiObjs[1] as Image;
		this.m_Img_JobFlg = uiObjs[2] as Image;
		this.m_Txt_Name = uiObjs[3] as TextMeshProUGUI;
		this.m_Btn_Selected = uiObjs[4] as Button;
		this.m_Btn_Delete = uiObjs[5] as CustomButton;
		this.m_Img_Curr = uiObjs[6] as Image;
		this.m_Obj_Lock = uiObjs[7] as GameObject;
		this.m_Btn_Lock = uiObjs[8] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Obj_Info = null;
		this.m_Img_Selected = null;
		this.m_Img_JobFlg = null;
		this.m_Txt_Name = null;
		this.m_Btn_Selected = null;
		this.m_Btn_Delete = null;
		this.m_Img_Curr = null;
		this.m_Obj_Lock = null;
		this.m_Btn_Lock = null;
    }

    /// <summary>
    /// A slot whose index is past the end of joblist becomes the locked "open new scheme"
    /// placeholder. For example, with two schemes, index 2 shows the lock. The current marker
    /// compares nowId with the scheme's Index, not with its job id.
    /// </summary>
    public void SetData(string uid, int index, List<Proto_SwitchJob> joblist, int nowId, Action<int, int> action)
    {
        m_Uid = uid;
        m_action = action;
        m_Index = index;

        if (joblist.Count > index)
        {
            m_JobId = joblist[index].Jbid;
            m_SchemeId = joblist[index].Index;
            m_Detele = joblist[index].Del;

            JobsConfig config = Manager<ConfigManager>.Instance.GetTbJobsConfig().GetOrDefault(m_JobId);
            if (!string.IsNullOrEmpty(config.JOBFLG))
            {
                // An empty JOBFLG clears the sprite instead, so a reused slot does not keep the
                // previous job's flag.
                m_Img_JobFlg.LoadSpriteFromProject($"assets/res/art/ui/atlastex/common_elravex/{config.JOBFLG}.png");
            }
            else
            {
                SpriteLoader.Get(m_Img_JobFlg.gameObject).SetToNull();
            }
            m_Txt_Name.text = config.JOBSNAME;
            m_name = config.JOBSNAME;

            m_Btn_Delete.gameObject.SetActive(m_Detele);
            m_Img_Curr.gameObject.SetActive(nowId == m_SchemeId);
            m_Obj_Info.SetActive(true);
            m_Obj_Lock.SetActive(false);

            return;
        }

        m_Obj_Info.SetActive(false);
        m_Obj_Lock.SetActive(true);
    }

    void OnClickItemCallback()
    {
        // Passes the scheme id first and the slot position second, matching the Action<int, int>
        // given to SetData.
        m_action?.Invoke(m_SchemeId, m_Index);
    }

    void OnClickLockCallback()
    {
        // At jobRank 3 or above the open request is sent straight away. Below that, the same
        // request is only sent after the player confirms the info box. Scheme id -1 is passed
        // because no scheme exists yet.
        if (PlayerDataHolder.playerData.jobRank >= 3)
        {
            Manager<RoleManager>.Instance.SendChangeJob("开通储存", m_Uid, -1);
        }
        else
        {
            string info = "开通 <color=#00FFFF><b>第二职业</b></color>：将复制 <color=#00FF00><b>第一职业</b></color>\n开通 <color=#00FFFF><b>第三职业</b></color>：将复制 <color=#00FF00><b>第二职业</b></color>\n副职业 <color=#FF4500><b>声望需单独养成</b></color>\n<color=#ADFF2F>官方建议</color>：<color=#FFFFFF>三转</color> 且 <color=#FFD700><b>声望 ≥ 100,000</b></color> 再开通\n<color=#AAAAAA>(仅供参考，是否开通请自行决定)</color>";
            Manager<NotifyManager>.Instance.ShowMessageBox(info, "开通方案", () =>
            {
                Manager<RoleManager>.Instance.SendChangeJob("开通储存", m_Uid, -1);
            }, "", "");
        }
    }

    void OnClickDeleteCallback()
    {
        // m_Detele comes from the scheme's Del flag. Schemes without it only get a tip and no
        // request.
        if (m_Detele)
        {
            // m_Index is zero-based, so slot 0 is shown to the player as the 1st.
            string info = string.Format("您是否删除第{0}个{1}职业 ? (删除后该职业将消失)", m_Index + 1, m_name);
            Manager<NotifyManager>.Instance.ShowMessageBox(info, "确认删除", () =>
            {
                Manager<RoleManager>.Instance.SendChangeJob("删除职业", m_Uid, m_SchemeId);
            }, "", "");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("默认职业方案不可以删除哦！");
        }
    }

    public void ShowSelected(bool show)
    {
        m_Img_Selected.gameObject.SetActive(show);
    }
}
