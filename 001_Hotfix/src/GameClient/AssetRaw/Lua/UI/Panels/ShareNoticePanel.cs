/*
 * Shows a notice popup whose go button opens activity 5 and closes, while two other buttons each
 * show a pet template by fixed id and leave the panel open. Widgets are bound from the collector
 * by position, and OnShow attaches the click listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using TMPro;

public class ShareNoticePanel : UIPanel, IUIGeneral
{ 
public const string RESPATH = "assets/res/prefabs/ui/panels/sharenoticepanel.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_BG;
    public CustomButton m_Btn_Close;
    public CustomButton m_Btn_Go;
    public CustomButton m_Btn_Pet1;
    public CustomButton m_Btn_Pet2;
    //控件变量

	public  string GetResPath()
	{
		return RESPATH;
	}

	public  void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	/// <summary>
	/// Slot order in ReferenceMap must match the prefab; each cast yields null on a type mismatch.
	/// </summary>
	public   void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;
		Object[] objs = collector.ReferenceMap;
		this.m_Btn_BG = objs[0] as Button;
		this.m_Btn_Close = objs[1] as CustomButton;
		this.m_Btn_Go = objs[2] as CustomButton;
		this.m_Btn_Pet1 = objs[3] as CustomButton;
		this.m_Btn_Pet2 = objs[4] as CustomButton;
}

	public   void ClearGeneralObjects()
	{
        this.collector = null;
		this.m_Btn_BG = null;
		this.m_Btn_Close = null;
		this.m_Btn_Go = null;
		this.m_Btn_Pet1 = null;
		this.m_Btn_Pet2 = null;
	}

    #region 模板方法

    /// <summary>
    /// Sits on the Normal layer, then sets its repel group to ALL and its queue group to OpeningPop
    /// after the base constructor runs.
    /// </summary>
    public ShareNoticePanel()
        : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0)
    {
        this.customRepelGroupId = (int)EUIRepelGroup.ALL;
        this.eUIQueueGroup = EUIQueueGroup.OpeningPop;
    }

    /// <summary>
    /// Listeners are added on each show.
    /// </summary>
    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Go.onClick.AddListener(OnClickGoCallback);
        m_Btn_Pet1.onClick.AddListener(OnClickBtn1Callback);
        m_Btn_Pet2.onClick.AddListener(OnClickBtn2Callback);
    }

    protected override void OnDestroy()
    {
    }


    #endregion

    #region 事件处理

    private void OnClickGoCallback()
    {
        // The activity is opened first, then this panel closes.
        Manager<ActivityManager>.Instance.OpenActivity(5);
        Close();
    }

    private void OnClickBtn1Callback()
    {

        // Shows the pet template for this fixed id, passing null as the second argument.
        Manager<PetManager>.Instance.ShowPetTemplate(431004,null);
    }

    private void OnClickBtn2Callback()
    {

        Manager<PetManager>.Instance.ShowPetTemplate(431006, null);
    }

    #endregion


}
