/*
 * Binds the panel's UI references from a ReferenceCollector by fixed position in its ReferenceMap,
 * and releases them again in ClearGeneralObjects. Plain entries are cast straight into fields. The
 * four composite entries (at indexes 8, 10, 14 and 22) are wrapped in newly created sub-component
 * objects, each initialised from its ExportUI. The index of each entry must match the order in
 * which the prefab's collector stores its references. InitGeneralObjects must run before
 * ClearGeneralObjects, because clearing calls into the sub-components it created.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 代码自动生成工具生成
/// </summary>
public partial class GMStorePanel : UIPanel, IUIGeneral
{
	/// <summary>
	/// Prefab asset path that GetResPath hands back for loading this panel.
	/// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/panels/gm/gmstorepanel.prefab";
	 /// <summary>
	 /// Kept so ClearGeneralObjects can drop the reference along with the bound fields.
	 /// </summary>
	 public ReferenceCollector collector;
	public CustomButton m_Btn_Close;
	public TMPro.TextMeshProUGUI m_Txt_Title;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public Com_MenuTemplate m_Com_MenuTemplate;
	public LoopGridScroll m_GRoll_Menus;
	public TMPro.TMP_InputField m_ITxt_Account;
	public CustomButton m_Btn_SmallButton;
	public Com_StoreItem m_Com_StoreItem;
	public LoopGridScroll m_GRoll_Items;
	public UnityEngine.UI.InputField m_ITxt_buyNum;
	public CustomButton m_Btn_add;
	public CustomButton m_Btn_cut;
	public UnityEngine.UI.Toggle m_UTog_Jianding;
	public CustomButton m_Btn_Buy;
	public CustomButton m_Btn_CleanUp;
	public Com_Currency m_Currency;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector refComponent = collectorObj.GetComponent<ReferenceCollector>();
		// If the object has no ReferenceCollector, nothing is bound and every field keeps its
		// previous value.
		if (refComponent != null)
		{
			this.InitGeneralObjects(refComponent);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		// Entries are read by position, and `as` yields null rather than throwing when an entry
		// has a different type. A map with fewer than 23 entries throws IndexOutOfRangeException.
		UnityEngine.Object[] argArray = collector.ReferenceMap;
		m_Btn_Close            = argArray[0] as CustomButton;
		m_Txt_Title            = argArray[1] as TMPro.TextMeshProUGUI;
		m_Obj_TabList          = argArray[2] as GameObject;
		m_Tog_Tab_1            = argArray[3] as CustomToggle;
		m_Tog_Tab_2            = argArray[4] as CustomToggle;
		m_Tog_Tab_3            = argArray[5] as CustomToggle;
		m_Tog_Tab_4            = argArray[6] as CustomToggle;
		m_Tog_Tab_5            = argArray[7] as CustomToggle;
		// Composite entries get a fresh wrapper object each time the panel is bound; the wrapper
		// then binds its own children from the ExportUI at that index.
		m_Com_Mulit            = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(argArray[8] as ExportUI);
		m_Obj_Default          = argArray[9] as GameObject;
		m_Com_MenuTemplate     = new Com_MenuTemplate();
		m_Com_MenuTemplate.InitGeneralObjects(argArray[10] as ExportUI);
		m_GRoll_Menus          = argArray[11] as LoopGridScroll;
		m_ITxt_Account         = argArray[12] as TMPro.TMP_InputField;
		m_Btn_SmallButton      = argArray[13] as CustomButton;
		m_Com_StoreItem        = new Com_StoreItem();
		m_Com_StoreItem.InitGeneralObjects(argArray[14] as ExportUI);
		m_GRoll_Items          = argArray[15] as LoopGridScroll;
		m_ITxt_buyNum          = argArray[16] as UnityEngine.UI.InputField;
		m_Btn_add              = argArray[17] as CustomButton;
		m_Btn_cut              = argArray[18] as CustomButton;
		m_UTog_Jianding        = argArray[19] as UnityEngine.UI.Toggle;
		m_Btn_Buy              = argArray[20] as CustomButton;
		m_Btn_CleanUp          = argArray[21] as CustomButton;
		m_Currency             = new Com_Currency();
		m_Currency.InitGeneralObjects(argArray[22] as ExportUI);
	}

	/// <summary>
	/// The sub-components are cleared before their fields are nulled, so a second call, or a call
	/// before InitGeneralObjects, throws NullReferenceException at m_Com_Mulit.
	/// </summary>
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Btn_Close            = null;
		m_Txt_Title            = null;
		m_Obj_TabList          = null;
		m_Tog_Tab_1            = null;
		m_Tog_Tab_2            = null;
		m_Tog_Tab_3            = null;
		m_Tog_Tab_4            = null;
		m_Tog_Tab_5            = null;
		m_Com_Mulit.ClearGeneralObjects();
		m_Com_Mulit            = null;
		m_Obj_Default          = null;
		m_Com_MenuTemplate.ClearGeneralObjects();
		m_Com_MenuTemplate     = null;
		m_GRoll_Menus          = null;
		m_ITxt_Account         = null;
		m_Btn_SmallButton      = null;
		m_Com_StoreItem.ClearGeneralObjects();
		m_Com_StoreItem        = null;
		m_GRoll_Items          = null;
		m_ITxt_buyNum          = null;
		m_Btn_add              = null;
		m_Btn_cut              = null;
		m_UTog_Jianding        = null;
		m_Btn_Buy              = null;
		m_Btn_CleanUp          = null;
		m_Currency.ClearGeneralObjects();
		m_Currency             = null;
	}
}
