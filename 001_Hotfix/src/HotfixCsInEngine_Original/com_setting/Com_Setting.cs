/*
 * Wraps a prefab switch made of a Slider whose value is 0 or 1 and a Button on the root. Clicking
 * the button flips the slider and passes the new value to the action set by SetAction. Any slider
 * change, including one made through Value, shows the on, off and background objects to match.
 * OnInit wires both listeners after InitGeneralObjects binds the slider and objects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravex;
using TMPro;
using DG.Tweening;
public class Com_Setting: IUIGeneral
{
	//资源路径
	public const string RESPATH = "assets/res/prefabs/ui/common/com_setting.prefab";

	public  ReferenceCollector collector;
	public  UnityEngine.UI.Slider m_USld_Switch;
	public  UnityEngine.GameObject m_Obj_Bg;
	public  UnityEngine.GameObject m_Obj_Off;
	public  UnityEngine.GameObject m_Obj_On;

    #region 逻辑方法

    private Button m_Button;
    private Action<float> m_Action;

    private void OnInit()
    {
        // The button sits on the collector's own GameObject rather than in its ReferenceMap.
        m_Button = collector.GetComponent<Button>();
        m_Button.onClick.AddListener(OnClickBtn);
        m_USld_Switch.onValueChanged.AddListener(OnSwitchChange);
    }
    private void OnClear()
    {
        m_Button.onClick.RemoveAllListeners();
        m_Button = null;

        m_Action = null;
    }

    public float Value
    {
        get { return m_USld_Switch.value; }
        set { m_USld_Switch.value = value; }
    }
    public void SetAction(Action<float> action)
    {
        m_Action = action;
    }

    private void OnClickBtn()
    {
        // Any value other than exactly 1 flips to 1, so 0 becomes 1 and 1 becomes 0.
        var nValue = m_USld_Switch.value == 1 ? 0 : 1;
        m_USld_Switch.value = nValue;
        // The action receives the value after the slider is updated; setting Value directly does
        // not call it.
        m_Action?.Invoke(nValue);
    }

    private void OnSwitchChange(float value)
    {
        // An in-between value such as 0.5 hides both the on and the off objects.
        m_Obj_Off.SetActive(value == 0);
        m_Obj_On.SetActive(value == 1);
        m_Obj_Bg.SetActive(value == 0);
    }
    #endregion
	
	public string GetResPath()
	{
		return RESPATH;
	}
	
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector!=null)
		{
			this.InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		
		this.collector = collector;
		UnityEngine.Object[] objects= collector.ReferenceMap;
		m_USld_Switch=objects[0] as UnityEngine.UI.Slider;
		m_Obj_Bg=objects[1] as UnityEngine.GameObject;
		m_Obj_Off=objects[2] as UnityEngine.GameObject;
		m_Obj_On=objects[3] as UnityEngine.GameObject;

		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		this.collector=null;;
		this.m_USld_Switch=null;
		this.m_Obj_Bg=null;
		this.m_Obj_Off=null;
		this.m_Obj_On=null;
	}
}
