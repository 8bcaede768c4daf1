/*
 * Pops up the details of one daily task config: name, activity points earned against the total,
 * icon, descriptions and its award list. Open stores the config, the finish count and a callback,
 * then opens the panel, and OnShow fills the view from those values. Award entries are cloned from
 * a template item and cached by position. The go-to button navigates to the task's source, runs
 * the callback and closes the popup.
 */
using cfg;
using cfg.Active;
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class DailyTaskInfoPanel : UIPanel, IUIGeneral
{
    #region UI
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/dailytaskinfopanel.prefab";// 脚本搜索路径(勿动)
    public ReferenceCollector collector;//Panel收集器引用
    public Button m_Btn_MaskBg;
    public Com_Item m_Com_Item;
    public GameObject m_Obj_Main;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Liveness;
    public TextMeshProUGUI m_Txt_Time;
    public TextMeshProUGUI m_Txt_Type;
    public TextMeshProUGUI m_Txt_Level;
    public TextMeshProUGUI m_Txt_Describe;
    public GameObject m_Obj_NoAwards;
    public ScrollRect m_URollv_Award;
    public CustomButton m_Btn_Goto;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Binds fields by fixed position in ReferenceMap, so the order must match the prefab's
    /// collector list. Only the item template is wrapped in a helper object.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_MaskBg = objs[0] as Button;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[1] as ExportUI);
        m_Obj_Main = objs[2] as GameObject;
        m_Img_Icon = objs[3] as Image;
        m_Txt_Name = objs[4] as TextMeshProUGUI;
        m_Txt_Liveness = objs[5] as TextMeshProUGUI;
        m_Txt_Time = objs[6] as TextMeshProUGUI;
        m_Txt_Type = objs[7] as TextMeshProUGUI;
        m_Txt_Level = objs[8] as TextMeshProUGUI;
        m_Txt_Describe = objs[9] as TextMeshProUGUI;
        m_Obj_NoAwards = objs[10] as GameObject;
        m_URollv_Award = objs[11] as ScrollRect;
        m_Btn_Goto = objs[12] as CustomButton;
    }

    /// <summary>
    /// Clears the wrapped item template first, so this must follow InitGeneralObjects.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_MaskBg = null;
        m_Com_Item.ClearGeneralObjects(); m_Com_Item = null;
        m_Obj_Main = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Txt_Liveness = null;
        m_Txt_Time = null;
        m_Txt_Type = null;
        m_Txt_Level = null;
        m_Txt_Describe = null;
        m_Obj_NoAwards = null;
        m_URollv_Award = null;
        m_Btn_Goto = null;
    }
    #endregion

    public DailyTaskInfoPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
    {

    }

    private DailyActivityTaskConfig m_Config;
    private Action m_Action;

    /// <summary>
    /// OnShow reads m_Config and m_FinishTimes, and only this overload sets them, so it has to be
    /// used to open the popup.
    /// </summary>
    public void Open(DailyActivityTaskConfig config, int finishTimes, Action gotoCallback)
    {
        m_Config = config;
        m_Action = gotoCallback;
        m_FinishTimes = finishTimes;
        Open();
    }


    /// <summary>
    /// Award widgets keyed by position in TaskAwards, reused when the popup shows another config.
    /// </summary>
    Dictionary<int, Com_Item> m_AwardsItem;

    private int m_FinishTimes;
    protected override void OnShow()
    {
        m_AwardsItem = new Dictionary<int, Com_Item>();

        if (m_Config.ShowGoBtn)
        {
            m_Btn_Goto.gameObject.SetActive(true);
            m_Btn_Goto.onClick.AddListener(OnClickGoTo);
        }
        else
        {
            m_Btn_Goto.gameObject.SetActive(false);
        }
        m_Btn_MaskBg.onClick.AddListener(Close);
        m_Txt_Name.text = m_Config.TaskName;
        // Earned and total values are both counts times the per-completion points. For example, 2
        // of 3 completions at 10 points each show 20/30.
        m_Txt_Liveness.text = string.Format("活跃度：<color=#f3fbff>{0}/{1}</color>", m_FinishTimes * m_Config.ActivePointAward, m_Config.FinishCnt * m_Config.ActivePointAward);
        if (!string.IsNullOrEmpty(m_Config.Icon))
        {
            // The sprite path is built from the config icon name. When the name is empty, the icon
            // is left as it is.
            m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/CommonIconResource/" + m_Config.Icon + ".png").SetNativeSize(true);
        }
        m_Txt_Time.text = m_Config.TaskTimeDescribe;
        m_Txt_Type.text = m_Config.TaskTypeDescribe;
        // Empty level text shows a fixed placeholder. Otherwise a level suffix is appended.
        m_Txt_Level.text = string.IsNullOrEmpty(m_Config.TaskLevelDescribe) ? "无" : m_Config.TaskLevelDescribe + "级";
        m_Txt_Describe.text = m_Config.TaskDescribe;

        ShowAwards();
    }

    protected override void OnDestroy()
    {
        m_Action = null;
        foreach (var v in m_AwardsItem.Values)
        {
            v.ClearGeneralObjects();
        }
        m_AwardsItem.Clear(); m_AwardsItem = null;
    }

    /// <summary>
    /// A null or empty award list shows the no-awards object and hides the scroll view. Otherwise
    /// each entry reuses or clones the widget at its index. Item entries (type 1) open an item tip
    /// on click, and the captured `index` keeps each lambda on its own entry. Currency entries
    /// (type 3) set currency data.
    /// </summary>
    void ShowAwards()
    {
        var awardsData = m_Config.TaskAwards;
        if (m_Config.TaskAwards == null || m_Config.TaskAwards.Count < 1)
        {
            m_Obj_NoAwards.gameObject.SetActive(true);
            m_URollv_Award.gameObject.SetActive(false);
            return;
        }
        m_Obj_NoAwards.gameObject.SetActive(false);
        m_URollv_Award.gameObject.SetActive(true);

        for (int i = 0; i < awardsData.Count; i++)
        {
            int index = i;
            Com_Item com;
            if (!m_AwardsItem.ContainsKey(index))
            {
                var obj = GameObject.Instantiate(m_Com_Item.collector.gameObject, m_URollv_Award.content);
                com = new Com_Item();
                com.InitGeneralObjects(obj);
                m_AwardsItem.Add(index, com);
            }
            else
            {
                com = m_AwardsItem[index];
            }
            com.collector.gameObject.SetActive(true);
            if (awardsData[i].Type == 1)
            {
                com.SetDataById(awardsData[i].Id, awardsData[i].Count, false, false, true);
                com.m_Button.onClick.AddListener(() =>
                {
                    Manager<ItemManager>.Instance.ShowItemTemplate(awardsData[index].Id, new Vector2(409, -74), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
                });
            }
            else if (awardsData[i].Type == 3)
            {
                //货币
                com.SetCurrencyData((PROTO_CURRENCY)awardsData[i].Id, awardsData[i].Count);
                // Removes listeners a reused slot may still hold from an earlier item entry, so a
                // currency slot does not open an item tip.
                com.m_Button.onClick.RemoveAllListeners();
            }
        }
    }

    /// <summary>
    /// Navigates first, then lets the caller react through the callback, then closes this popup.
    /// </summary>
    private void OnClickGoTo()
    {
        Manager<ItemManager>.Instance.GoToSource(m_Config.Gototarget);
        m_Action?.Invoke();
        Close();
    }
}
