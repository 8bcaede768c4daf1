/*
 * Popup for entering a new name. Open(object) stores a ChangeNameData, and OnShow clears the
 * input, shows the data's texts and caps the input length by type. Submit passes the raw input
 * text to the data's callback. Whether the panel then closes depends on the name type. Close and
 * cancel only close.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChangeNamePanel : UIPanel , IUIGeneral
{
	#region 组件
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_SubTitle;
	public CustomButton m_Btn_Close;
	public TextMeshProUGUI m_Txt_Message;
	public TMP_InputField m_ITxt_Name;
	public CustomButton m_Btn_Submit;
	public CustomButton m_Btn_Cancel;

	private ChangeNameData m_Info;
	private TextMeshProUGUI m_Txt_Placeholder;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (referenceCollector != null)
		{
			InitGeneralObjects(referenceCollector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] references = collector.ReferenceMap;
		m_Txt_SubTitle = references[0] as TextMeshProUGUI;
		m_Btn_Close = references[1] as CustomButton;
		m_Txt_Message = references[2] as TextMeshProUGUI;
		m_ITxt_Name = references[3] as TMP_InputField;
		m_Btn_Submit = references[4] as CustomButton;
		m_Btn_Cancel = references[5] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Txt_SubTitle = null;
		m_Btn_Close = null;
		m_Txt_Message = null;
		m_ITxt_Name = null;
		m_Btn_Submit = null;
		m_Btn_Cancel = null;
	}
	#endregion

	#region 构造
	public const string RESPATH = "assets/res/prefabs/ui/panels/changenamepanel.prefab";
	public ChangeNamePanel() : base(EUILayer.PopUp)
	{

	}
	#endregion
	#region 界面打开与初始化
	public void Open(object _obj)
	{
		// A direct cast: a wrong type throws here, and null fails in OnShow when m_Info's fields
		// are read.
		m_Info = (ChangeNameData)_obj;
		Open();
	}

	protected override void OnShow()
	{
		// The placeholder's text component is looked up on every show and released in OnDestroy.
		m_Txt_Placeholder = m_ITxt_Name.placeholder.GetComponent<TextMeshProUGUI>();
		m_Btn_Submit.onClick.AddListener(OnClickSubmit);
		m_Btn_Close.onClick.AddListener(Close);
		m_Btn_Cancel.onClick.AddListener(Close);
		// The input is emptied on every show, and the default name appears only as the
		// placeholder. Submitting without typing therefore passes an empty string, not
		// defaultname.
		m_ITxt_Name.text = string.Empty;
		m_Txt_Placeholder.text = m_Info.defaultname;
		m_Txt_SubTitle.text = m_Info.title;
		m_Txt_Message.text = m_Info.message;
		m_Btn_Submit.Title.text = m_Info.submitname;

		SetInputLen();
	}

	protected override void OnDestroy()
	{
		m_Txt_Placeholder = null;
		m_Info = null;
	}
    #endregion

    #region 事件管理
    private void OnClickCancel()
    {
        Close();
    }

	private void OnClickSubmit()
    {
        // With no callback, submit does nothing and the panel stays open.
        if (m_Info._callback != null)
        {
            m_Info._callback(m_ITxt_Name.text);
            // Pet, Stall, BPName and PVPSkyLadderName close after the callback. Player, CustomName
            // and any other type leave the panel open, so closing it is outside this method.
            switch (m_Info.type)
            {
                case ChangeNameData.ChangeNameType.Player:
                    break;
                case ChangeNameData.ChangeNameType.CustomName:
                    break;
                case ChangeNameData.ChangeNameType.Pet:
                    Close();
                    break;
                case ChangeNameData.ChangeNameType.Stall:
                    Close();
                    break;
                case ChangeNameData.ChangeNameType.BPName:
                    Close();
                    break;
                case ChangeNameData.ChangeNameType.PVPSkyLadderName:
                    Close();
                    break;
                default:
                    break;
            }
        }
    }
    
    #endregion
    #region 逻辑

	/// <summary>
	/// BPName allows 3 characters and every other type allows 6; for example, typing a 7th letter
	/// into a Pet name is refused.
	/// </summary>
	private void SetInputLen()
	{
			if (m_Info.type == ChangeNameData.ChangeNameType.BPName)
				m_ITxt_Name.characterLimit = 3;
            else
				m_ITxt_Name.characterLimit = 6;
	}
	#endregion
}
