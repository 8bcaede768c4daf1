/*
 * Edits team settings: a two-state choice held by a pair of Com_Setting controls kept opposite
 * each other, three flag toggles, and up to four custom names in fixed slots. Open(config) stores
 * the server config. OnShow then wires the slot clear buttons, the mirrored setting callbacks and
 * the name input, and loads the config into the controls. Both the background and close buttons
 * run OnClickSubmit, which reads the controls back into a Proto_TeamConfig, sends it through
 * TeamManager and closes, so dismissing the panel with either button saves.
 */
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using System;
using UnityEngine;

public class TeamSettingPanel : UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/team/teamsettingpanel.prefab";
	public ReferenceCollector collector;
	public Button m_Btn_Background;
	public CustomButton m_Btn_Close;
	public Com_Setting m_Com_Ask;
	public Com_Setting m_Com_Condition;
	public Toggle m_UTog_FamilyMember;
	public Toggle m_UTog_Friend;
	public Toggle m_UTog_Custom;
	public GameObject m_Obj_Name1;
	public TextMeshProUGUI m_Txt_Name1;
	public Button m_Btn_Name1;
	public GameObject m_Obj_Name2;
	public TextMeshProUGUI m_Txt_Name2;
	public Button m_Btn_Name2;
	public GameObject m_Obj_Name3;
	public TextMeshProUGUI m_Txt_Name3;
	public Button m_Btn_Name3;
	public GameObject m_Obj_Name4;
	public TextMeshProUGUI m_Txt_Name4;
	public Button m_Btn_Name4;
	public TMP_InputField m_ITxt_CustomName;
	public CustomButton m_Btn_Add;
	public string GetResPath() { return RESPATH; }
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			this.InitGeneralObjects(collector);
		}
	}
	/// <summary>
	/// Binds widgets by position in the collector's ReferenceMap, so indices 0 to 20 must match the
	/// prefab's order; a wrong type yields null through the as cast rather than throwing.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] objs = collector.ReferenceMap;
		m_Btn_Background = objs[0] as Button;
		m_Btn_Close = objs[1] as CustomButton;
		m_Com_Ask = new Com_Setting();
		m_Com_Ask.InitGeneralObjects(objs[2] as ExportUI);
		m_Com_Condition = new Com_Setting();
		m_Com_Condition.InitGeneralObjects(objs[3] as ExportUI);
		m_UTog_FamilyMember = objs[4] as Toggle;
		m_UTog_Friend = objs[5] as Toggle;
		m_UTog_Custom = objs[6] as Toggle;
		m_Obj_Name1 = objs[7] as GameObject;
		m_Txt_Name1 = objs[8] as TextMeshProUGUI;
		m_Btn_Name1 = objs[9] as Button;
		m_Obj_Name2 = objs[10] as GameObject;
		m_Txt_Name2 = objs[11] as TextMeshProUGUI;
		m_Btn_Name2 = objs[12] as Button;
		m_Obj_Name3 = objs[13] as GameObject;
		m_Txt_Name3 = objs[14] as TextMeshProUGUI;
		m_Btn_Name3 = objs[15] as Button;
		m_Obj_Name4 = objs[16] as GameObject;
		m_Txt_Name4 = objs[17] as TextMeshProUGUI;
		m_Btn_Name4 = objs[18] as Button;
		m_ITxt_CustomName = objs[19] as TMP_InputField;
		m_Btn_Add = objs[20] as CustomButton;
	}
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Btn_Background = null;
		m_Btn_Close = null;
		m_Com_Ask.ClearGeneralObjects();
		m_Com_Ask = null;
		m_Com_Condition.ClearGeneralObjects();
		m_Com_Condition = null;
		m_UTog_FamilyMember = null;
		m_UTog_Friend = null;
		m_UTog_Custom = null;
		m_Obj_Name1 = null;
		m_Txt_Name1 = null;
		m_Btn_Name1 = null;
		m_Obj_Name2 = null;
		m_Txt_Name2 = null;
		m_Btn_Name2 = null;
		m_Obj_Name3 = null;
		m_Txt_Name3 = null;
		m_Btn_Name3 = null;
		m_Obj_Name4 = null;
		m_Txt_Name4 = null;
		m_Btn_Name4 = null;
		m_ITxt_CustomName = null;
		m_Btn_Add = null;
	}
	public TeamSettingPanel():base(EUILayer.PopUp)
	{

	}

	/// <summary>
	/// Parallel arrays over the four name slots, built in OnShow; slot i's object, text and delete
	/// button share index i.
	/// </summary>
	private GameObject[] m_NameObjs;
	private TextMeshProUGUI[] m_Names;
	private Button[] m_Btn_Names;

    private Proto_SC_TeamConfig m_TeamConfig;
    /// <summary>
    /// Use this rather than the plain Open so OnShow has a config, since OnShow reads m_TeamConfig
    /// without a null check.
    /// </summary>
    public void Open(Proto_SC_TeamConfig config)
    {
        m_TeamConfig = config;
        this.Open();
    }
	protected override void OnShow()
	{
		m_NameObjs = new GameObject[] { m_Obj_Name1, m_Obj_Name2, m_Obj_Name3, m_Obj_Name4 };
		m_Names = new TextMeshProUGUI[] { m_Txt_Name1, m_Txt_Name2, m_Txt_Name3, m_Txt_Name4 };
		m_Btn_Names = new Button[] { m_Btn_Name1, m_Btn_Name2, m_Btn_Name3, m_Btn_Name4 };
        
        for (int i = 0; i < m_Btn_Names.Length; i++)
        {
            // Copied per iteration so each lambda captures its own slot index instead of the
            // shared loop variable.
            int index = i;
            // Clearing a slot empties its text and hides it, which makes it a free slot the name
            // input can fill again.
            m_Btn_Names[index].onClick.AddListener(new UnityEngine.Events.UnityAction(()=> {
                m_Names[index].text = "";
                m_NameObjs[index].SetActive(false);
            }));
        }

        // Ask and Condition mirror each other: when one is set to 1 the other becomes 0, and any
        // other value sets the other to 1, so for values 0 and 1 the pair stays opposite.
        m_Com_Ask.SetAction(value =>
        {
            int num = value == 1 ? 0 : 1;
            m_Com_Condition.Value = num; });

        m_Com_Condition.SetAction(value =>
        {
            int num = value == 1 ? 0 : 1;
            m_Com_Ask.Value = num;
        });

        m_ITxt_CustomName.onEndEdit.AddListener(value => {
            // Empty input is ignored, which also means hidden slots, whose text is empty, can
            // never match in the duplicate check below.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            for (int i = 0; i < m_Names.Length; i++)
            {
                if (value == m_Names[i].text)
                {
                    Manager<NotifyManager>.Instance.Tip("已有相同的名字，请重新输入");
                    return;
                }
            }
            int index = -1;
            // Takes the first hidden slot; for example, with slots 0 and 2 shown, a new name goes
            // into slot 1.
            for (int i = 0; i < m_NameObjs.Length; i++)
            {
                if (!m_NameObjs[i].activeSelf)
                {
                    index = i;
                    break;
                }
            }
            // All four slots are visible, so a "full" tip is shown and the input is dropped.
            if(index == -1)
            {
                Manager<NotifyManager>.Instance.Tip("自定义名字已满，请先清理");
                return;
            }
            m_Names[index].text = value;
            m_NameObjs[index].SetActive(true);
        });

        var data = m_TeamConfig;
        // Type 0 loads as Ask=1 and Condition=0; any other type loads as Ask=0 and Condition=1.
        RefreshSlider(data.Config.Type);
        m_UTog_FamilyMember.isOn = data.Config.FamilyFlag == 1;
        m_UTog_Friend.isOn = data.Config.FriendFlag == 1;
        m_UTog_Custom.isOn = data.Config.CustomizeFlag == 1;
        // Resets all slots before loading, so names from a previous showing don't linger.
        ClearName(); 
        // Assumes at most four names, one per slot, filled in list order.
        for (int i = 0; i < data.Config.NameList.Count; i++)
        {
            m_Names[i].text = data.Config.NameList[i];
            m_NameObjs[i].SetActive(true);
        }

        m_Btn_Background.onClick.AddListener(OnClickSubmit);
        this.m_Btn_Close.onClick.AddListener(OnClickSubmit);
    }
	protected override void OnDestroy()
	{
        m_Names = null;
        m_Btn_Names = null;
        m_NameObjs = null;
    }

    private void RefreshSlider(int type)
    {
        m_Com_Ask.Value = type == 0 ? 1 : 0;
        m_Com_Condition.Value = type == 0 ? 0 : 1;
    }

    private void ClearName()
    {
        for (int i = 0; i < m_NameObjs.Length; i++)
        {
            m_Names[i].text = "";
            m_NameObjs[i].SetActive(false);
        }
    }

    /// <summary>
    /// Reverses RefreshSlider: Ask 0 gives Type 1 and anything else gives 0. A config of type 0
    /// round-trips as 0, while type 3 loads as Ask 0 and comes back as 1.
    /// </summary>
    public void OnClickSubmit()
    {
        Proto_TeamConfig teamConfig = new Proto_TeamConfig();

        teamConfig.Type = m_Com_Ask.Value == 0 ? 1 : 0;
        teamConfig.FamilyFlag = m_UTog_FamilyMember.isOn ? 1 : 0;
        teamConfig.FriendFlag = m_UTog_Friend.isOn ? 1 : 0;
        teamConfig.CustomizeFlag = m_UTog_Custom.isOn ? 1 : 0;
        // Only non-empty slots are sent, so cleared slots are dropped and the remaining names keep
        // slot order without gaps.
        for (int i = 0; i < m_Names.Length; i++)
        {
            if (m_Names[i].text != "")
            {
                teamConfig.NameList.Add(m_Names[i].text);
            }
        } 
        Manager<TeamManager>.Instance.SendConfig("组队设置",teamConfig);

        Close();
    }

}
