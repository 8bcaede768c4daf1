/*
 * Opens the tips panel for a button's config id when it is clicked. InitGeneralObjects has no
 * referenced objects to bind and only calls OnInit. OnInit takes the TipsButton on the collector's
 * GameObject and sets OnClick as its listener, and ClearGeneralObjects removes that listener.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravex;
using TMPro;
using DG.Tweening;

public class Com_TipBtn: IUIGeneral
{
	//资源路径
	public const string RESPATH = "assets/res/prefabs/ui/common/com_tipbtn.prefab";

	public  ReferenceCollector collector;
    #region 逻辑方法

    public TipsButton Button;

    private void OnInit()
    {
        Button = collector.gameObject.GetComponent<TipsButton>();
        Button.SetClickListener(OnClick);
    }
    private void OnClear()
    {
        Button.RemoveClickListener();
        Button = null;
    }

    private void OnClick(CustomButton btn)
    {
        // The id comes from the TipsButton itself, so each instance opens the tip configured on
        // its own button.
        UIManager.GetUIPanel<TipsPanel>().Open(Button.ConfigId);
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

		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		this.collector=null;;
	}
}
