/*
 * A pop-up confirmation for a blind box draw that shows a count and runs a stored action when the
 * player confirms. Open(num, callback) stores both values before the base Open, and OnShow then
 * wires the three buttons and writes the count. OnSubmit invokes the callback, sets
 * PlayerDataHolder.BlindboxTipFlag when the toggle is checked, and then closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BlindboxConfirmPanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/blindboxconfirmpanel.prefab";
	public ReferenceCollector collector;

	public TextMeshProUGUI m_Txt_Title;
	public TextMeshProUGUI m_Txt_Name;
	public CustomButton m_Btn_Close;
	public Image m_Img_Icon;
	public TextMeshProUGUI m_Txt_Num;
	public Toggle m_Tog_Select;
	public CustomButton m_Btn_Cancel;
	public CustomButton m_Btn_Confirm;

	System.Action m_ConfirmCallback;
	int m_Num;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			this.InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var UIObjs = collector.ReferenceMap;
		// These indices must follow the order of the prefab's ReferenceCollector.
		m_Txt_Title = UIObjs[0] as TextMeshProUGUI;
		m_Txt_Name = UIObjs[1] as TextMeshProUGUI;
		m_Btn_Close = UIObjs[2] as CustomButton;
		m_Img_Icon = UIObjs[3] as Image;
		m_Txt_Num = UIObjs[4] as TextMeshProUGUI;
		m_Tog_Select = UIObjs[5] as Toggle;
		m_Btn_Cancel = UIObjs[6] as CustomButton;
		m_Btn_Confirm = UIObjs[7] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Txt_Title = null;
		m_Txt_Name = null;
		m_Btn_Close = null;
		m_Img_Icon = null;
		m_Txt_Num = null;
		m_Tog_Select = null;
		m_Btn_Cancel = null;
		m_Btn_Confirm = null;
	}

	/// <summary>
	/// Places the panel on the PopUp layer, with EUIRepelType.None for both repel arguments.
	/// </summary>
	public BlindboxConfirmPanel() : base(EUILayer.PopUp,
		EUIRepelType.None,
		EUIRepelType.None,
		0)
	{

	}

	/// <summary>
	/// Both fields are set before this.Open so that OnShow can read them; for example, num 3 shows
	/// "3" in m_Txt_Num.
	/// </summary>
	public void Open(int num, System.Action _callback)
	{
		m_ConfirmCallback = _callback;
		m_Num = num;
		this.Open();
	}

	protected override void OnShow()
	{
		m_Btn_Confirm.onClick.AddListener(OnSubmit);
		m_Btn_Cancel.onClick.AddListener(Close);
		m_Btn_Close.onClick.AddListener(Close);
		m_Txt_Num.text = m_Num.ToString();
	}

	protected override void OnDestroy()
	{
		// After destroy the callback is gone, so a later OnSubmit only handles the toggle and
		// closes.
		m_ConfirmCallback = null;
	}

	void OnSubmit()
	{
		m_ConfirmCallback?.Invoke();
		if (m_Tog_Select.isOn)
		{
			// This class only ever sets the flag to true and never resets it.
			PlayerDataHolder.BlindboxTipFlag = true;
		}
		Close();
	}
}
