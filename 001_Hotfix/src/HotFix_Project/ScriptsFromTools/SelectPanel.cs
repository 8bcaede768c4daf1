public partial class SelectPanel : IUIGeneral
{
	/// <summary>
	/// Prefab path that GetResPath returns for loading this panel.
	/// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/selectpanel.prefab";
	public string GetResPath()
	{
		return RESPATH;
	}
	
	/// <summary>
	/// Holds the prefab's ordered reference list, from which every widget field below is taken.
	/// </summary>
	public ReferenceCollector collector;
	public UnityEngine.UI.Button m_Btn_Bg;
	public CustomButton m_Btn_Close;
	public TMPro.TextMeshProUGUI m_Txt_Title;
	public UnityEngine.GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public UnityEngine.GameObject m_Obj_Default;
	public UnityEngine.GameObject m_Obj_CurrMulit;
	public CustomButton m_Btn_CurrSwitch;
	public UnityEngine.UI.Image m_Img_CurrAdd;
	public UnityEngine.RectTransform m_Tran_CurrMulitPlayers;
	public Com_PlayerMulit m_Com_CurrPlayerMulit1;
	public Com_PlayerMulit m_Com_CurrPlayerMulit2;
	public Com_PlayerMulit m_Com_CurrPlayerMulit3;
	public Com_PlayerMulit m_Com_CurrPlayerMulit4;
	public Com_PlayerMulit m_Com_CurrPlayerMulit5;
	public UnityEngine.UI.ScrollRect m_URollv_List;
	public Com_UseItemSelectTog m_Com_UseItemSelectTog0;
	public Com_UseItemSelectTog m_Com_UseItemSelectTog1;
	public Com_UseItemSelectTog m_Com_UseItemSelectTog2;
	public Com_UseItemSelectTog m_Com_UseItemSelectTog3;
	public Com_UseItemSelectTog m_Com_UseItemSelectTog4;
	public Com_UseItemSelectTog m_Com_UseItemSelectTog5;
	public CustomButton m_Btn_Use;
	public Com_Currency m_Currency;
	
	/// <summary>
	/// Overload for a raw GameObject; when it has no ReferenceCollector nothing is bound and all
	/// fields keep their old values.
	/// </summary>
	public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
	{
		var comp = collectorObj.GetComponent<ReferenceCollector>();
		if (comp != null)
		{
			InitGeneralObjects(comp);
		}
	}
	
	/// <summary>
	/// Binds fields by fixed positions 0-28 in ReferenceMap, so that order must match the prefab's
	/// collector; a wrong type yields null from the as-cast rather than an exception.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var referenceMap = collector.ReferenceMap;
		m_Btn_Bg = referenceMap[0] as UnityEngine.UI.Button;
		m_Btn_Close = referenceMap[1] as CustomButton;
		m_Txt_Title = referenceMap[2] as TMPro.TextMeshProUGUI;
		m_Obj_TabList = referenceMap[3] as UnityEngine.GameObject;
		m_Tog_Tab_1 = referenceMap[4] as CustomToggle;
		m_Tog_Tab_2 = referenceMap[5] as CustomToggle;
		m_Tog_Tab_3 = referenceMap[6] as CustomToggle;
		m_Tog_Tab_4 = referenceMap[7] as CustomToggle;
		m_Tog_Tab_5 = referenceMap[8] as CustomToggle;
		// Nested components are new wrapper objects set up from their own ExportUI entry instead
		// of plain casts.
		m_Com_Mulit = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(referenceMap[9] as ExportUI);
		m_Obj_Default = referenceMap[10] as UnityEngine.GameObject;
		m_Obj_CurrMulit = referenceMap[11] as UnityEngine.GameObject;
		m_Btn_CurrSwitch = referenceMap[12] as CustomButton;
		m_Img_CurrAdd = referenceMap[13] as UnityEngine.UI.Image;
		m_Tran_CurrMulitPlayers = referenceMap[14] as UnityEngine.RectTransform;
		// Entries 15-19 become the five player widgets that SelectPanel.OnShow puts into
		// playerBtnList in this order.
		m_Com_CurrPlayerMulit1 = new Com_PlayerMulit();
		m_Com_CurrPlayerMulit1.InitGeneralObjects(referenceMap[15] as ExportUI);
		m_Com_CurrPlayerMulit2 = new Com_PlayerMulit();
		m_Com_CurrPlayerMulit2.InitGeneralObjects(referenceMap[16] as ExportUI);
		m_Com_CurrPlayerMulit3 = new Com_PlayerMulit();
		m_Com_CurrPlayerMulit3.InitGeneralObjects(referenceMap[17] as ExportUI);
		m_Com_CurrPlayerMulit4 = new Com_PlayerMulit();
		m_Com_CurrPlayerMulit4.InitGeneralObjects(referenceMap[18] as ExportUI);
		m_Com_CurrPlayerMulit5 = new Com_PlayerMulit();
		m_Com_CurrPlayerMulit5.InitGeneralObjects(referenceMap[19] as ExportUI);
		m_URollv_List = referenceMap[20] as UnityEngine.UI.ScrollRect;
		// Entries 21-26 become petBtnList slots 0-5, with slot 0 used for the owner.
		m_Com_UseItemSelectTog0 = new Com_UseItemSelectTog();
		m_Com_UseItemSelectTog0.InitGeneralObjects(referenceMap[21] as ExportUI);
		m_Com_UseItemSelectTog1 = new Com_UseItemSelectTog();
		m_Com_UseItemSelectTog1.InitGeneralObjects(referenceMap[22] as ExportUI);
		m_Com_UseItemSelectTog2 = new Com_UseItemSelectTog();
		m_Com_UseItemSelectTog2.InitGeneralObjects(referenceMap[23] as ExportUI);
		m_Com_UseItemSelectTog3 = new Com_UseItemSelectTog();
		m_Com_UseItemSelectTog3.InitGeneralObjects(referenceMap[24] as ExportUI);
		m_Com_UseItemSelectTog4 = new Com_UseItemSelectTog();
		m_Com_UseItemSelectTog4.InitGeneralObjects(referenceMap[25] as ExportUI);
		m_Com_UseItemSelectTog5 = new Com_UseItemSelectTog();
		m_Com_UseItemSelectTog5.InitGeneralObjects(referenceMap[26] as ExportUI);
		// The use button at 27 triggers OnUseBtnClick once OnShow wires it.
		m_Btn_Use = referenceMap[27] as CustomButton;
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(referenceMap[28] as ExportUI);
	}
	
	/// <summary>
	/// Drops every reference; nested wrappers clear their own bindings first, so this expects
	/// InitGeneralObjects to have created them.
	/// </summary>
	public void ClearGeneralObjects()
	{
		collector = null;
		this.m_Btn_Bg = null;
		this.m_Btn_Close = null;
		this.m_Txt_Title = null;
		this.m_Obj_TabList = null;
		this.m_Tog_Tab_1 = null;
		this.m_Tog_Tab_2 = null;
		this.m_Tog_Tab_3 = null;
		this.m_Tog_Tab_4 = null;
		this.m_Tog_Tab_5 = null;
		this.m_Com_Mulit.ClearGeneralObjects();
		this.m_Com_Mulit = null;
		this.m_Obj_Default = null;
		this.m_Obj_CurrMulit = null;
		this.m_Btn_CurrSwitch = null;
		this.m_Img_CurrAdd = null;
		this.m_Tran_CurrMulitPlayers = null;
		this.m_Com_CurrPlayerMulit1.ClearGeneralObjects();
		this.m_Com_CurrPlayerMulit1 = null;
		this.m_Com_CurrPlayerMulit2.ClearGeneralObjects();
		this.m_Com_CurrPlayerMulit2 = null;
		this.m_Com_CurrPlayerMulit3.ClearGeneralObjects();
		this.m_Com_CurrPlayerMulit3 = null;
		this.m_Com_CurrPlayerMulit4.ClearGeneralObjects();
		this.m_Com_CurrPlayerMulit4 = null;
		this.m_Com_CurrPlayerMulit5.ClearGeneralObjects();
		this.m_Com_CurrPlayerMulit5 = null;
		this.m_URollv_List = null;
		this.m_Com_UseItemSelectTog0.ClearGeneralObjects();
		this.m_Com_UseItemSelectTog0 = null;
		this.m_Com_UseItemSelectTog1.ClearGeneralObjects();
		this.m_Com_UseItemSelectTog1 = null;
		this.m_Com_UseItemSelectTog2.ClearGeneralObjects();
		this.m_Com_UseItemSelectTog2 = null;
		this.m_Com_UseItemSelectTog3.ClearGeneralObjects();
		this.m_Com_UseItemSelectTog3 = null;
		this.m_Com_UseItemSelectTog4.ClearGeneralObjects();
		this.m_Com_UseItemSelectTog4 = null;
		this.m_Com_UseItemSelectTog5.ClearGeneralObjects();
		this.m_Com_UseItemSelectTog5 = null;
		this.m_Btn_Use = null;
		this.m_Currency.ClearGeneralObjects();
		this.m_Currency = null;
	}
}
