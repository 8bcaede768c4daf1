/*
 * Shows one row of a daily or weekly task list from a DailyActivityTaskConfig and a completion
 * count. InitGeneralObjects binds seven references by index, then OnInit hooks both the go button
 * and the Button on the collector's own object, so clicking the row opens the task info. SetData
 * must run before SetState, because SetState reads the config's counts and the go button's active
 * state set there. The go button jumps through ItemManager and then runs the caller's callback. A
 * row click opens DailyTaskInfoPanel with the config, the last count and that same callback.
 */
using System;
using cfg.Active;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_DailyTaskItem:IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_dailytaskitem.prefab";
    
    public ReferenceCollector collector;
    public Image m_Img_Icon;
    //每日vs每周
    public TextMeshProUGUI m_Txt_TaskType;
    public TextMeshProUGUI m_Txt_Name;
    //0/3
    public TextMeshProUGUI m_Txt_Times;
    public TextMeshProUGUI m_Txt_Liveness;
    public GameObject m_Obj_Finish;
    public CustomButton m_Btn_Go;
    
    
    
    private string m_Uid;
    private DailyActivityTaskConfig m_Config;
    private Action m_Action;

    private Button m_Button;

    private int m_FinishTimes;
    private GameObject redDot;
    /// <summary>
    /// The red dot must be a child named "dot" under the go button; if it is absent, Find returns
    /// null and reading gameObject throws.
    /// </summary>
    private void OnInit()
    {
        m_Button = collector.GetComponent<Button>();
        m_Btn_Go.onClick.AddListener(OnClickGo);
        m_Button.onClick.AddListener(ShowTaskInfo);
        redDot = m_Btn_Go.transform.Find("dot").gameObject;
        
    }

    private void OnClear()
    {
        m_Config = null;
        m_Action = null;
        m_Button = null;
    }
    
    #region 通用接口
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Img_Icon = objs[0] as Image;
        m_Txt_TaskType = objs[1] as TextMeshProUGUI;
        m_Txt_Name = objs[2] as TextMeshProUGUI;
        m_Txt_Times = objs[3] as TextMeshProUGUI;
        m_Txt_Liveness = objs[4] as TextMeshProUGUI;
        m_Obj_Finish = objs[5] as GameObject;
        m_Btn_Go=objs[6] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Img_Icon = null;
        m_Txt_TaskType = null;
        m_Txt_Name = null;
        m_Txt_Times = null;
        m_Txt_Liveness = null;
        m_Obj_Finish = null;
        m_Btn_Go = null;
    }
    #endregion
    
    
    public void SetData(DailyActivityTaskConfig config,Action gotoCallback)
    {
        m_Config = config;
        m_Action = gotoCallback;

        // ResetType 0 shows the daily label; any other value shows the weekly one.
        string taskTypeStr = config.ResetType == 0 ? "每日" : "每周";
        m_Txt_TaskType.text = taskTypeStr;
        m_Txt_Name.text = config.TaskName;

        // An empty Icon leaves whatever sprite the image already had.
        if (!string.IsNullOrEmpty(config.Icon))
        {
            m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/CommonIconResource/" + config.Icon+".png").SetNativeSize(true);
        }
        
        // SetState later uses this visibility to place the finished badge.
        m_Btn_Go.gameObject.SetActive(m_Config.ShowGoBtn);
    }
    
    
    public void SetState(int times,string uid)
    {
        m_Uid = uid;
        m_FinishTimes = times;
        // Example: times 2, FinishCnt 3 and ActivePointAward 10 show "2/3" and liveness "20/30".
        m_Txt_Times.text = $"次数：<color=#8E460F>{times}/{m_Config.FinishCnt}</color>";
        m_Txt_Liveness.text = $"活跃度：<color=#8E460F>{times*m_Config.ActivePointAward}/{m_Config.FinishCnt*m_Config.ActivePointAward}</color>";

        // The dot starts from the config flag and is forced off once the count reaches FinishCnt.
        var showDot = m_Config.NeedReddot;
        if (times < m_Config.FinishCnt)
        {
            m_Obj_Finish.SetActive(false);
        }
        else
        {
            m_Obj_Finish.SetActive(true);
            RectTransform rect = m_Obj_Finish.transform.rectTransform();
            // With the go button visible, the badge moves to y 33.1 and keeps its x; otherwise it
            // is centred at zero.
            if (m_Btn_Go.gameObject.activeSelf)
            {
                rect.anchoredPosition = new Vector2(rect.anchoredPosition.x,33.1f);
            }
            else
            {
                rect.anchoredPosition = Vector2.zero;
            }

            showDot = false;
        }
        redDot.SetActive(showDot);
    }

    private void OnClickGo()
    {
        Manager<ItemManager>.Instance.GoToSource(m_Config.Gototarget, -1);
        m_Action?.Invoke();
    }

    private void ShowTaskInfo()
    {
        // Passes the count from the most recent SetState, or 0 before any call.
        UIManager.GetUIPanel<DailyTaskInfoPanel>().Open(m_Config,m_FinishTimes,m_Action);
    }
}
