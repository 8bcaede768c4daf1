/*
 * Binds a slider, a value label and an image from the prefab's reference collector, then keeps the
 * label in step with the slider. User drags go through OnChangedSetting with the callback enabled
 * and report this bar's index to the owner. SetData moves the slider silently and only refreshes
 * the display.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Elravex;
using TMPro;

///<summary> 
///由工具自动生成，请勿直接修改。若生成后本脚本发生改动，将会被覆盖。
///注意此脚本的实例被绑定在预制体上，故加载此预制体将会自动实例化绑定的脚本
///在此脚本中可以通过 this.collector 访问到绑定在预制体上的所有控件
///</summary> 
public class Com_SettingPetBar : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_settingpetbar.prefab";
	
	public ReferenceCollector collector;

	public TextMeshProUGUI m_Txt_Value;
	public Image m_Img_Bao;
	public Slider m_USld_SettingBar;
	/// <summary>
	/// Owner callback; it receives m_Index, not the value, so the owner reads nowValue for the new
	/// setting.
	/// </summary>
	private Action<int> m_Action;
	/// <summary>
	/// Slider value truncated to an int, e.g. 3.7 becomes 3.
	/// </summary>
	public int nowValue;
	private int m_Index;
	private bool m_InvokeCallback;
	private bool m_ShowBao;
	private void OnInit()
	{
		// Only user changes reach the owner; SetData does not fire this listener.
		m_USld_SettingBar.onValueChanged.AddListener((value) =>
		{
			OnChangedSetting(value, true);
		});
	}

	private void OnClear()
	{
		m_InvokeCallback = false;
	}

	public string GetResPath() {
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collectorObjBehav = collectorObj.GetComponent<ReferenceCollector>();
		if( collectorObjBehav != null)
			InitGeneralObjects(collectorObjBehav);
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		{
			var references = collector.ReferenceMap;
			m_Txt_Value = references[0] as TextMeshProUGUI;
			m_Img_Bao = references[1] as Image;
			m_USld_SettingBar = references[2] as Slider;
		}
		OnInit();
	}
	public void ClearGeneralObjects () {
		OnClear();
		collector = null;
		m_Txt_Value = null;
		m_Img_Bao = null;
		m_USld_SettingBar = null;
	}
	
	// 			####
	// 				##       ##   ## ######## ###    ###
	// 					##   ##  ##    ##    ## #  # ##
	// 					##   ####      ##    ##  ##  ##
	// 					##   ##  ##    ##    ##      ##
	// 					##   ##   ##   ##    ##      ##
	// 						###    ###  ########    ##

	#region 帮助函数

	private void OnChangedSetting(float value, bool invokeCallback = false)
	{
		nowValue = (int)value;
		if (m_ShowBao)
        {
			// At the maximum the image replaces the number: with maxValue 10, value 10 shows only
			// the image and 9 only the text.
			m_Img_Bao.gameObject.SetActive(nowValue == m_USld_SettingBar.maxValue);
			m_Txt_Value.gameObject.SetActive(nowValue != m_USld_SettingBar.maxValue);
		}
		m_Txt_Value.text = $"{nowValue}";
		if (invokeCallback)
		{
			m_Action?.Invoke(m_Index);
		}
		
	}
	#endregion

	#region 协议触发

	#endregion

	#region 协议

	#endregion

	#region 事件

	#endregion
	public void SetData(int value, bool showBao = true)
	{
		// SetValueWithoutNotify keeps onValueChanged quiet, so loading data never calls the owner.
		m_USld_SettingBar.SetValueWithoutNotify(value);
		m_ShowBao = showBao;
		OnChangedSetting(value, false);
	}

	public void SetCallback(Action<int> action,int index)
	{
		m_Index = index;
		m_Action = action;
	}
}
