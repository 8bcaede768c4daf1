/*
 * Drives one row of the server-line picker. InitGeneralObjects binds the row's widgets from the
 * ReferenceCollector by fixed index, and OnInit then fetches the toggle and builds the
 * load-indicator array. SetData fills in the line name, a load indicator chosen from the player
 * count, alternating backgrounds and a marker for the player's current line. Turning the row's
 * toggle on passes its LineInfo to the callback given to SetData. InitGeneralObjects must run
 * before SetData, since SetData relies on the toggle and the indicator array.
 */
using System;
using cfg;
using Hotfix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using SuperScrollView;
using TMPro;

public class Com_LineSelect : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/lineselectpanel/com_lineselect.prefab";
    public ReferenceCollector collector;
    public Image m_Img_bgSingle;
    public Image m_Img_bgDouble;
    public TextMeshProUGUI m_Txt_LineNum;
    public GameObject m_Obj_StatusGreen;
    public GameObject m_Obj_StatusOrange;
    public GameObject m_Obj_StatusRed;
    public GameObject m_Obj_StatusGrey;
    public GameObject m_Obj_Mobi;
    public GameObject m_Obj_Budiao;
    public TextMeshProUGUI m_Txt_Mobi;
    public GameObject m_Obj_Select;

    private Action<LineInfo> m_Callback;
    private LineInfo m_Info;
    private CustomToggle m_Toggle;
    private GameObject[] m_Hots;
    private GameObject m_SelectHot;
    /// <summary>
    /// Display names for row indexes 0 to 8; SetData builds the name for any higher index from the
    /// number alone.
    /// </summary>
    private string[] m_LineName = new string[]{"一线", "二线", "三线", "四线", "五线", "六线", "七线", "八线", "九线",};
    private RectTransform m_Tran_Main;

    private void OnInit()
    {
        m_Tran_Main = collector.GetComponent<RectTransform>();

        // The slot order matches the thresholds in SetData: 0 grey for a negative count, then
        // green, orange and red as the count rises.
        m_Hots = new GameObject[4];
        m_Hots[0] = m_Obj_StatusGrey;
        m_Hots[1] = m_Obj_StatusGreen;
        m_Hots[2] = m_Obj_StatusOrange;
        m_Hots[3] = m_Obj_StatusRed;

        // The toggle sits on the row's own root object, so the whole row acts as the clickable
        // toggle.
        m_Toggle = collector.GetComponent<CustomToggle>();
        m_Toggle.onValueChanged.AddListener(OnClickToggle);
    }

    private void OnClear()
    {
        m_Callback = null;
        m_Toggle = null;
        m_Hots = null;
        m_SelectHot = null;
        m_Tran_Main = null;
    }

    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // ReferenceMap indexes follow the prefab's reference order; if an entry has another type,
        // the 'as' cast leaves the field null.
        m_Img_bgSingle = objs[0] as Image;
        m_Img_bgDouble = objs[1] as Image;
        m_Txt_LineNum = objs[2] as TextMeshProUGUI;
        m_Obj_StatusGreen = objs[3] as GameObject;
        m_Obj_StatusOrange = objs[4] as GameObject;
        m_Obj_StatusRed = objs[5] as GameObject;
        m_Obj_StatusGrey = objs[6] as GameObject;
        m_Obj_Mobi = objs[7] as GameObject;
        m_Obj_Budiao = objs[8] as GameObject;
        m_Txt_Mobi = objs[9] as TextMeshProUGUI;
        m_Obj_Select = objs[10] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_bgSingle = null;
        m_Img_bgDouble = null;
        m_Txt_LineNum = null;
        m_Obj_StatusGreen = null;
        m_Obj_StatusOrange = null;
        m_Obj_StatusRed = null;
        m_Obj_StatusGrey = null;
        m_Obj_Mobi = null;
        m_Obj_Budiao = null;
        m_Txt_Mobi = null;
        m_Obj_Select = null;
    }

    public void SetData(LineInfo info, ToggleGroup group, Action<LineInfo> _callback, int index)
    {
        m_Info = info;
        m_Callback = _callback;
        m_Toggle.group = group;

        // The tick marks the line the player is on now, from RoleManager, not the line picked in
        // this list.
        m_Obj_Select.SetActive(info.LineId == Manager<RoleManager>.Instance.OnLineInfo.LineId);
        // Rows past the name table get a number built from the index, e.g. index 9 gives "10线".
        m_Txt_LineNum.text = index < m_LineName.Length ? m_LineName[index] : (index + 1) + "线";

        // Rows are recycled, so all four indicators are hidden before the one for this data is
        // shown.
        for (int i = 0; i < m_Hots.Length; i++)
        {
            m_Hots[i].gameObject.SetActive(false);
        }

        // Worked cases: PlayerCnt -1 gives grey (0), 300 gives green (1), 800 gives orange (2),
        // 1200 gives red (3).
        int _index = 0;
        if (info.PlayerCnt < 0)
            _index = 0;
        else if (info.PlayerCnt <= 500)
            _index = 1;
        else if (info.PlayerCnt <= 1000)
            _index = 2;
        else
            _index = 3;

        m_SelectHot = m_Hots[_index];
        m_SelectHot.SetActive(true);
        // Even indexes show the single background and odd indexes the double one, so rows
        // alternate.
        m_Img_bgSingle.gameObject.SetActive(index % 2 == 0);
        m_Img_bgDouble.gameObject.SetActive(index % 2 == 1);
    }

    private void OnClickToggle(bool ison)
    {
        // Only the switch to on is reported; when another toggle in the group takes over, this one
        // turns off without firing the callback.
        if (ison)
        {
            m_Callback?.Invoke(m_Info);
        }
    }
}
