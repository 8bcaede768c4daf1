/*
 * Shows a list of notices, with one title toggle per notice and the selected notice's text beside
 * them. Open casts its argument to NoticeList and RefreshUI builds the titles from it. A
 * REFRESH_NOTICE event from LoginManager replaces the list and rebuilds it. A "don't show today"
 * toggle is kept in PlayerPrefs, and closing with it set stores today's date under ShowNoticeTime.
 */
using DG.Tweening;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class NoticePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/noticepanel.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_BG;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_Default;
    public ScrollRect m_URollv_TitleList;
    public Com_TitleToggle m_Com_TitleToggle;
    public Toggle m_UTog_NotShowToday;
    public GameObject m_Obj_Notice;
    public GameObject m_Obj_scrollview;
    public TMPro.TextMeshProUGUI m_Txt_NoticeMsg;
    public Com_Empty m_Com_Empty;

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector ui_collector = collectorObj.GetComponent<ReferenceCollector>();
		if (ui_collector != null)
		{
			InitGeneralObjects(ui_collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Btn_BG = objs[0] as Button;
		m_Btn_Close = objs[1] as CustomButton;
		m_Obj_Default = objs[2] as GameObject;
		m_URollv_TitleList = objs[3] as ScrollRect;
		m_Com_TitleToggle = new Com_TitleToggle();
		m_Com_TitleToggle.InitGeneralObjects(objs[4] as ExportUI);
		m_UTog_NotShowToday = objs[5] as Toggle;
		m_Obj_Notice = objs[6] as GameObject;
		m_Obj_scrollview = objs[7] as GameObject;
		m_Txt_NoticeMsg = objs[8] as TMPro.TextMeshProUGUI;
		m_Com_Empty = new Com_Empty();
		m_Com_Empty.InitGeneralObjects(objs[9] as ExportUI);
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_BG = null;
		m_Btn_Close = null;
		m_Obj_Default = null;
		m_URollv_TitleList = null;
		m_Com_TitleToggle.ClearGeneralObjects(); m_Com_TitleToggle = null;
		m_UTog_NotShowToday = null;
		m_Obj_Notice = null;
		m_Obj_scrollview = null;
		m_Txt_NoticeMsg = null;
		m_Com_Empty.ClearGeneralObjects(); m_Com_Empty = null;
	}

    public NoticePanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// The argument must be a NoticeList or null, because the direct cast throws for any other
    /// type; a null list makes RefreshUI close the panel right after showing.
    /// </summary>
    public void Open(object obj)
    {
        m_Info = (NoticeList)obj;
        base.Open();
    }

    protected override void OnShow()
    {
        titleDict = new Dictionary<int, Com_TitleToggle>();
        mEvent = Manager<LoginManager>.Instance.OnEvent.Add(OnNoticeEvent);

        m_scrollRect = m_Obj_scrollview.GetComponent<RectTransform>();

        m_Btn_BG.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_UTog_NotShowToday.onValueChanged.AddListener(delegate (bool ison) {
            if (ison)
            {
                PlayerPrefs.SetString("DontShowToday", "true");
            }
            else
            {
                PlayerPrefs.SetString("DontShowToday", "false");
            }
        });
        // Restores the toggle from the saved flag after the listener is attached, so the listener
        // may write the same value back.
        if (PlayerPrefs.GetString("DontShowToday", "false") == "true")
        {
            m_UTog_NotShowToday.isOn = true;
        }
        else
        {
            m_UTog_NotShowToday.isOn = false;
        }

        RefreshUI();
    }

    protected override void OnDestroy()
    {
        foreach (var item in titleDict)
        {
            item.Value.ClearGeneralObjects();
        }
        titleDict.Clear();
        titleDict = null;
        Manager<LoginManager>.Instance.OnEvent.Remove(mEvent);
        // Saves today's date under ShowNoticeTime, as the string form of DateTime.Today, only when
        // the flag is set; turning the flag off leaves any earlier date in place.
        if (PlayerPrefs.GetString("DontShowToday", "false") == "true")
        {
            PlayerPrefs.SetString("ShowNoticeTime", DateTime.Today.ToString());
        }
    }

    private void RefreshUI()
    {
        // With nothing to show the panel closes; this also covers an event payload that was not a
        // NoticeList.
        if (m_Info == null || m_Info.noticeVOList == null)
        {
            Close();
            return;
        }

        // Hides every existing title first, so cells left over from a longer earlier list stay
        // hidden.
        foreach(var unit in titleDict)
        {
            unit.Value.collector.gameObject.SetActive(false);
        }
        if (m_Info.noticeVOList.Length != 0)
        {
            m_Com_Empty.collector.gameObject.SetActive(false);
            m_Obj_Notice.SetActive(true);
            for (int i = 0; i < m_Info.noticeVOList.Length; i++)
            {
                var info = m_Info.noticeVOList[i];
                var index = i;
                // Title cells are keyed by position and each is created once, by cloning the
                // template toggle under the scroll content; later refreshes reuse them with the
                // new notice data.
                if (!titleDict.ContainsKey(index))
                {
                    var obj = GameObject.Instantiate(m_Com_TitleToggle.collector.gameObject, m_URollv_TitleList.content);
                    var cell = new Com_TitleToggle();
                    cell.InitGeneralObjects(obj);
                    titleDict.Add(index, cell);
                }
                titleDict[index].collector.gameObject.SetActive(true);
                titleDict[index].SetData(info, OnClcikTitleDicCallback, index);
            }
            OnClcikTitleDicCallback(0);//初始化公告
        }
        else
        {
            m_Com_Empty.collector.gameObject.SetActive(true);
            m_Obj_Notice.SetActive(false);
        }
    }

    private void OnClcikTitleDicCallback(int index)
    {
        // Marks as selected the cell whose m_Index matches, clears the rest, and shows that
        // notice's information text; index must be within the current noticeVOList.
        m_SelectItem = index;
        foreach (var item in titleDict)
        {
            item.Value.SetSelect(m_SelectItem == item.Value.m_Index);
        }

        m_Txt_NoticeMsg.text = m_Info.noticeVOList[m_SelectItem].information;
    }
    #region 事件
    void OnNoticeEvent(LOGIN_TYPE_EVENT type, object obj)
    {
        switch (type)
        {
            case LOGIN_TYPE_EVENT.REFRESH_NOTICE:
                {
                    // Replaces the current list and rebuilds in place while the panel stays open.
                    m_Info = obj as NoticeList;
                    RefreshUI();
                    break;
                }

        }
    }
    #endregion

    /// <summary>
    /// Title cells by notice position; they persist across refreshes and are cleared in OnDestroy.
    /// </summary>
    private Dictionary<int, Com_TitleToggle> titleDict;
    private Hotfix.Core.MEventHandle mEvent;
    private NoticeList m_Info;
    private RectTransform m_scrollRect;
    int m_SelectItem;

}
