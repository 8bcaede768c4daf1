/*
 * Shows and drives an area gathering activity for one character, chosen by uid: three activity
 * menus with level and experience, the collectables nearby, a five-slot item store, and the area
 * time left. Open(uid, info) stores the uid and the server snapshot before opening, and OnShow
 * builds the component arrays, wires every listener, selects the first menu and hands OnChangeUid
 * to the character selector. A uid change either asks CollectionManager for fresh data or redraws
 * at once; replies come back through OnEvent, which replaces m_Info and calls RefreshUi. Start,
 * stop, take-out, delete and add-time actions go out as string-typed requests, and the handlers
 * share m_Info, m_SelectPage, the two current selections and DelItemIndex.
 */
using Elravex;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Cscmsg;
using Application = UnityEngine.Application;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;
using Random = UnityEngine.Random;
using Rect = UnityEngine.Rect;

/// <summary>
/// The generated half binds and releases prefab references by position, and the hand-written half
/// below keeps the panel state and reacts to user and server events.
/// </summary>
public class CollectionPanel : UIPanel, IUIGeneral
{
	/// <summary>
	/// Returns the prefab path constant RESPATH, which is the asset this panel is built from.
	/// </summary>
	public         string GetResPath() { return RESPATH;}

	/// <summary>
	/// If the object has no ReferenceCollector, nothing is bound and every field keeps its earlier
	/// value.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
			InitGeneralObjects(collector);
	}

	/// <summary>
	/// Binds each field by its fixed position in ReferenceMap, 0 through 59, so the order must
	/// match the prefab's collector entry for entry. The as casts yield null on a type mismatch
	/// instead of throwing. Each Com_ wrapper is created new and binds itself from its own ExportUI
	/// entry, so calling this again replaces every wrapper.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{ 
 		this.collector = collector;
 		var objs = collector.ReferenceMap;
		// For example, entry 0 must be the close button; if it held another type, m_Btn_Close
		// would become null and OnShow would fail when adding its listener.
		m_Btn_Close = objs[0] as CustomButton;
		m_Txt_Title = objs[1] as TextMeshProUGUI;
		m_Obj_TabList = objs[2] as GameObject;
		m_Tog_Tab_1 = objs[3] as CustomToggle;
		m_Tog_Tab_2 = objs[4] as CustomToggle;
		m_Tog_Tab_3 = objs[5] as CustomToggle;
		m_Tog_Tab_4 = objs[6] as CustomToggle;
		m_Tog_Tab_5 = objs[7] as CustomToggle;
		m_Com_Mulit = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
		m_Obj_Default = objs[9] as GameObject;
		m_Img_Bg = objs[10] as Image;
		m_Com_Menu1 = new Com_CollectionMenu();
		m_Com_Menu1.InitGeneralObjects(objs[11] as ExportUI);
		m_Com_Menu2 = new Com_CollectionMenu();
		m_Com_Menu2.InitGeneralObjects(objs[12] as ExportUI);
		m_Com_Menu3 = new Com_CollectionMenu();
		m_Com_Menu3.InitGeneralObjects(objs[13] as ExportUI);
		m_USld_Exp = objs[14] as Slider;
		m_Obj_Fill = objs[15] as GameObject;
		m_Txt_Value = objs[16] as TextMeshProUGUI;
		m_Txt_Level = objs[17] as TextMeshProUGUI;
		m_Btn_AddAreaTime = objs[18] as CustomButton;
		m_Txt_AreaTime = objs[19] as TextMeshProUGUI;
		m_Obj_Items = objs[20] as GameObject;
		m_Com_CollectionStatus = new Com_CollectionStatus();
		m_Com_CollectionStatus.InitGeneralObjects(objs[21] as ExportUI);
		m_Com_CollectionItem1 = new Com_CollectionItem();
		m_Com_CollectionItem1.InitGeneralObjects(objs[22] as ExportUI);
		m_Com_CollectionItem2 = new Com_CollectionItem();
		m_Com_CollectionItem2.InitGeneralObjects(objs[23] as ExportUI);
		m_Com_CollectionItem3 = new Com_CollectionItem();
		m_Com_CollectionItem3.InitGeneralObjects(objs[24] as ExportUI);
		m_Com_CollectionItem4 = new Com_CollectionItem();
		m_Com_CollectionItem4.InitGeneralObjects(objs[25] as ExportUI);
		m_Com_CollectionItem5 = new Com_CollectionItem();
		m_Com_CollectionItem5.InitGeneralObjects(objs[26] as ExportUI);
		m_Com_CollectionItem6 = new Com_CollectionItem();
		m_Com_CollectionItem6.InitGeneralObjects(objs[27] as ExportUI);
		m_Obj_Empty = objs[28] as GameObject;
		m_Txt_Msg = objs[29] as TextMeshProUGUI;
		m_Txt_Map = objs[30] as TextMeshProUGUI;
		m_Btn_Submit = objs[31] as CustomButton;
		m_Com_TipBtn = new Com_TipBtn();
		m_Com_TipBtn.InitGeneralObjects(objs[32] as ExportUI);
		m_Tog_Select1 = objs[33] as CustomToggle;
		m_Tog_Select2 = objs[34] as CustomToggle;
		m_URollv_CollectionScrollView = objs[35] as ScrollRect;
		m_Com_Item1 = new Com_Item();
		m_Com_Item1.InitGeneralObjects(objs[36] as ExportUI);
		m_Com_Item2 = new Com_Item();
		m_Com_Item2.InitGeneralObjects(objs[37] as ExportUI);
		m_Com_Item3 = new Com_Item();
		m_Com_Item3.InitGeneralObjects(objs[38] as ExportUI);
		m_Com_Item4 = new Com_Item();
		m_Com_Item4.InitGeneralObjects(objs[39] as ExportUI);
		m_Com_Item5 = new Com_Item();
		m_Com_Item5.InitGeneralObjects(objs[40] as ExportUI);
		m_Com_Item6 = new Com_Item();
		m_Com_Item6.InitGeneralObjects(objs[41] as ExportUI);
		m_Com_Item7 = new Com_Item();
		m_Com_Item7.InitGeneralObjects(objs[42] as ExportUI);
		m_Com_Item8 = new Com_Item();
		m_Com_Item8.InitGeneralObjects(objs[43] as ExportUI);
		m_Com_Item9 = new Com_Item();
		m_Com_Item9.InitGeneralObjects(objs[44] as ExportUI);
		m_Com_Item10 = new Com_Item();
		m_Com_Item10.InitGeneralObjects(objs[45] as ExportUI);
		m_Com_Item11 = new Com_Item();
		m_Com_Item11.InitGeneralObjects(objs[46] as ExportUI);
		m_Com_Item12 = new Com_Item();
		m_Com_Item12.InitGeneralObjects(objs[47] as ExportUI);
		m_Com_Item13 = new Com_Item();
		m_Com_Item13.InitGeneralObjects(objs[48] as ExportUI);
		m_Obj_Storages = objs[49] as GameObject;
		m_Com_Item100 = new Com_Item();
		m_Com_Item100.InitGeneralObjects(objs[50] as ExportUI);
		m_Com_Item101 = new Com_Item();
		m_Com_Item101.InitGeneralObjects(objs[51] as ExportUI);
		m_Com_Item102 = new Com_Item();
		m_Com_Item102.InitGeneralObjects(objs[52] as ExportUI);
		m_Com_Item103 = new Com_Item();
		m_Com_Item103.InitGeneralObjects(objs[53] as ExportUI);
		m_Com_Item104 = new Com_Item();
		m_Com_Item104.InitGeneralObjects(objs[54] as ExportUI);
		m_Tog_Storages = objs[55] as CustomToggle;
		m_Txt_Tips = objs[56] as TextMeshProUGUI;
		m_Btn_Goto = objs[57] as CustomButton;
		m_Drd_SelectItem = objs[58] as TMP_CustomDropdown;
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(objs[59] as ExportUI);
	}

	/// <summary>
	/// Needs a prior InitGeneralObjects, because each wrapper is told to clear its own bindings
	/// before its field is set to null.
	/// </summary>
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Btn_Close = null;
		m_Txt_Title = null;
		m_Obj_TabList = null;
		m_Tog_Tab_1 = null;
		m_Tog_Tab_2 = null;
		m_Tog_Tab_3 = null;
		m_Tog_Tab_4 = null;
		m_Tog_Tab_5 = null;
		m_Com_Mulit.ClearGeneralObjects();
		m_Com_Mulit = null;
		m_Obj_Default = null;
		m_Img_Bg = null;
		m_Com_Menu1.ClearGeneralObjects();
		m_Com_Menu1 = null;
		m_Com_Menu2.ClearGeneralObjects();
		m_Com_Menu2 = null;
		m_Com_Menu3.ClearGeneralObjects();
		m_Com_Menu3 = null;
		m_USld_Exp = null;
		m_Obj_Fill = null;
		m_Txt_Value = null;
		m_Txt_Level = null;
		m_Btn_AddAreaTime = null;
		m_Txt_AreaTime = null;
		m_Obj_Items = null;
		m_Com_CollectionStatus.ClearGeneralObjects();
		m_Com_CollectionStatus = null;
		m_Com_CollectionItem1.ClearGeneralObjects();
		m_Com_CollectionItem1 = null;
		m_Com_CollectionItem2.ClearGeneralObjects();
		m_Com_CollectionItem2 = null;
		m_Com_CollectionItem3.ClearGeneralObjects();
		m_Com_CollectionItem3 = null;
		m_Com_CollectionItem4.ClearGeneralObjects();
		m_Com_CollectionItem4 = null;
		m_Com_CollectionItem5.ClearGeneralObjects();
		m_Com_CollectionItem5 = null;
		m_Com_CollectionItem6.ClearGeneralObjects();
		m_Com_CollectionItem6 = null;
		m_Obj_Empty = null;
		m_Txt_Msg = null;
		m_Txt_Map = null;
		m_Btn_Submit = null;
		m_Com_TipBtn.ClearGeneralObjects();
		m_Com_TipBtn = null;
		m_Tog_Select1 = null;
		m_Tog_Select2 = null;
		m_URollv_CollectionScrollView = null;
		m_Com_Item1.ClearGeneralObjects();
		m_Com_Item1 = null;
		m_Com_Item2.ClearGeneralObjects();
		m_Com_Item2 = null;
		m_Com_Item3.ClearGeneralObjects();
		m_Com_Item3 = null;
		m_Com_Item4.ClearGeneralObjects();
		m_Com_Item4 = null;
		m_Com_Item5.ClearGeneralObjects();
		m_Com_Item5 = null;
		m_Com_Item6.ClearGeneralObjects();
		m_Com_Item6 = null;
		m_Com_Item7.ClearGeneralObjects();
		m_Com_Item7 = null;
		m_Com_Item8.ClearGeneralObjects();
		m_Com_Item8 = null;
		m_Com_Item9.ClearGeneralObjects();
		m_Com_Item9 = null;
		m_Com_Item10.ClearGeneralObjects();
		m_Com_Item10 = null;
		m_Com_Item11.ClearGeneralObjects();
		m_Com_Item11 = null;
		m_Com_Item12.ClearGeneralObjects();
		m_Com_Item12 = null;
		m_Com_Item13.ClearGeneralObjects();
		m_Com_Item13 = null;
		m_Obj_Storages = null;
		m_Com_Item100.ClearGeneralObjects();
		m_Com_Item100 = null;
		m_Com_Item101.ClearGeneralObjects();
		m_Com_Item101 = null;
		m_Com_Item102.ClearGeneralObjects();
		m_Com_Item102 = null;
		m_Com_Item103.ClearGeneralObjects();
		m_Com_Item103 = null;
		m_Com_Item104.ClearGeneralObjects();
		m_Com_Item104 = null;
		m_Tog_Storages = null;
		m_Txt_Tips = null;
		m_Btn_Goto = null;
		m_Drd_SelectItem = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
	}

 	/// <summary>
 	/// Path of the prefab asset returned by GetResPath.
 	/// </summary>
 	public const string RESPATH = "assets/res/prefabs/ui/panels/collectionpanel/collectionpanel.prefab";
	public ReferenceCollector collector;

	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// PC 多人界面
	/// 界面编辑器打开
	/// </summary>
	public CustomButton m_Btn_Close;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// PC 标题
	/// 界面编辑器打开
	/// </summary>
	public TextMeshProUGUI m_Txt_Title;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// PC 采集菜单
	/// 界面编辑器打开
	/// </summary>
	public GameObject m_Obj_TabList;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// PC 采集菜单
	/// 界面编辑器打开
	/// </summary>
	public CustomToggle m_Tog_Tab_1;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// PC 采集菜单
	/// 界面编辑器打开
	/// </summary>
	public CustomToggle m_Tog_Tab_2;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// PC 采集菜单
	/// 界面编辑器打开
	/// </summary>
	public CustomToggle m_Tog_Tab_3;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// PC 采集菜单
	/// 界面编辑器打开
	/// </summary>
	public CustomToggle m_Tog_Tab_4;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// PC 采集菜单
	/// 界面编辑器打开
	/// </summary>
	public CustomToggle m_Tog_Tab_5;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Mulit_角色类型
	/// 界面编辑器打开
	/// </summary>
	public Com_Mulit m_Com_Mulit;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Default_默认页
	/// 界面编辑器打开
	/// </summary>
	public GameObject m_Obj_Default;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Img_Bg_背景
	/// 界面编辑器打开
	/// </summary>
	public Image m_Img_Bg;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Menu
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionMenu m_Com_Menu1;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Menu
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionMenu m_Com_Menu2;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Menu
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionMenu m_Com_Menu3;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Slider
	/// 界面编辑器打开
	/// </summary>
	public Slider m_USld_Exp;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// 经验条
	/// 界面编辑器打开
	/// </summary>
	public GameObject m_Obj_Fill;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// 当前经验
	/// 界面编辑器打开
	/// </summary>
	public TextMeshProUGUI m_Txt_Value;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// 等级
	/// 界面编辑器打开
	/// </summary>
	public TextMeshProUGUI m_Txt_Level;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// 增加时间
	/// 界面编辑器打开
	/// </summary>
	public CustomButton m_Btn_AddAreaTime;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// 领地时间
	/// 界面编辑器打开
	/// </summary>
	public TextMeshProUGUI m_Txt_AreaTime;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Items
	/// 界面编辑器打开
	/// </summary>
	public GameObject m_Obj_Items;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// CollectionStatus_状态
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionStatus m_Com_CollectionStatus;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Com_CollectionItem
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionItem m_Com_CollectionItem1;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Com_CollectionItem
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionItem m_Com_CollectionItem2;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Com_CollectionItem
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionItem m_Com_CollectionItem3;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Com_CollectionItem
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionItem m_Com_CollectionItem4;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Com_CollectionItem
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionItem m_Com_CollectionItem5;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Com_CollectionItem
	/// 界面编辑器打开
	/// </summary>
	public Com_CollectionItem m_Com_CollectionItem6;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Empty_空界面
	/// 界面编辑器打开
	/// </summary>
	public GameObject m_Obj_Empty;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Txt_提示文字
	/// 界面编辑器打开
	/// </summary>
	public TextMeshProUGUI m_Txt_Msg;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Txt_提示文字
	/// 界面编辑器打开
	/// </summary>
	public TextMeshProUGUI m_Txt_Map;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Btn_提交
	/// 界面编辑器打开
	/// </summary>
	public CustomButton m_Btn_Submit;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Com_TipBtn
	/// 界面编辑器打开
	/// </summary>
	public Com_TipBtn m_Com_TipBtn;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// 拉取到选择 ！！！运行时它要在最前面 写在后面就无法生成引用了！！！ ！！！
	/// 界面编辑器打开
	/// </summary>
	public CustomToggle m_Tog_Select1;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// 存储仓储
	/// 界面编辑器打开
	/// </summary>
	public CustomToggle m_Tog_Select2;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// CollectionScrollView
	/// 界面编辑器打开
	/// </summary>
	public ScrollRect m_URollv_CollectionScrollView;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item1;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item2;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item3;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item4;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item5;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item6;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item7;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item8;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item9;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item10;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item11;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item12;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item13;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// PC 存储
	/// 界面编辑器打开
	/// </summary>
	public GameObject m_Obj_Storages;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item100;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item101;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item102;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item103;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Item_物品
	/// 界面编辑器打开
	/// </summary>
	public Com_Item m_Com_Item104;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// 仅转移到账号仓库
	/// 界面编辑器打开
	/// </summary>
	public CustomToggle m_Tog_Storages;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// 提示
	/// 界面编辑器打开
	/// </summary>
	public TextMeshProUGUI m_Txt_Tips;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Btn_前往
	/// 界面编辑器打开
	/// </summary>
	public CustomButton m_Btn_Goto;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// MainQualityText
	/// 界面编辑器打开
	/// </summary>
	public TMP_CustomDropdown m_Drd_SelectItem;
	/// <summary>
	/// 一键生成脚本
	/// 不要手动修改
	/// Currency
	/// 界面编辑器打开
	/// </summary>
	public Com_Currency m_Currency;

	/// <summary>
	/// 一键生成脚本
	/// 界面编辑器打开
	/// 手动添加字段
	/// </summary>
	string[] m_Types = new string[] { "伐木", "采集", "挖掘" };


	/// <summary>
	/// Latest area snapshot for m_Uid. It is set by Open and replaced by every accepted OnEvent
	/// message, and every view method reads from it.
	/// </summary>
	private Proto_SC_AREA m_Info = null;
	/// <summary>
	/// OnEvent drops any message whose KUid differs from this value, and every request sends it as
	/// the target character.
	/// </summary>
	private string m_Uid = null;
	/// <summary>
	/// Thirteen collectable slots in list order; a slot's SignInt is its index here and in
	/// m_NowTypeInfos.
	/// </summary>
	private Com_Item[] m_Com_Items = null;
	/// <summary>
	/// Five storage slots; slot i shows m_Info.Itemhave[i], and requests use i + 1.
	/// </summary>
	private Com_Item[] m_Com_Storages = null;
	private Com_CollectionItem[] m_Com_Collections = null;
	private CustomToggle[] m_Toggles = null;
	private Com_CollectionMenu[] m_Menus = null;
	/// <summary>
	/// Highlighted collectable slot. It is cleared before a new selection so that only one slot
	/// shows m_Obj_Select.
	/// </summary>
	private Com_Item m_SelectSubCollection = null;
	/// <summary>
	/// Highlighted storage slot. OnClickGoto and OnTakeItemCallback read its item and SignInt.
	/// </summary>
	private Com_Item m_SelectStorage = null;
	/// <summary>
	/// Menu index, 0 to 2. It is compared against m_Info.Flg - 1 to tell whether this page's
	/// activity is running.
	/// </summary>
	private int m_SelectPage = 0;
	/// <summary>
	/// Storage slot waiting for delete confirmation; -1 means no delete is pending.
	/// </summary>
	private int DelItemIndex = -1;
	/// <summary>
	/// Collection config ids for the item level now picked in the dropdown.
	/// </summary>
	private List<int> m_NowTypeInfos = null;

	/// <summary>
	/// Places the panel on the normal layer with no repel types, then sets the custom repel group
	/// to ALL.
	/// </summary>
	public CollectionPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0)
	{
		customRepelGroupId = (int)EUIRepelGroup.ALL;
	}

	/// <summary>
	/// Both values must be stored before Open(): OnShow passes m_Uid to the character selector, and
	/// the menu handler reads m_Info.
	/// </summary>
	public void Open(string uid, Proto_SC_AREA _info)
	{
		m_Info = _info;
		m_Uid = uid;
		Open();
	}

	protected override void OnShow()
	{
		// The panel is hidden here and unhidden only in OnChangeUid's same-uid branch.
		SetHide(true);
		m_Menus = new Com_CollectionMenu[]
		{
			m_Com_Menu1, m_Com_Menu2, m_Com_Menu3
		};
		for (var i = 0; i < m_Menus.Length; i++)
		{
			// A C# for loop shares one i across all iterations, so without this copy every
			// listener would see i's final value, 3, and index past the menu arrays.
			var index = i;
			// Runs on both on and off changes, so the menu handler runs again whenever a menu
			// toggle changes.
			m_Menus[i].Toggle.onValueChanged.AddListener((bool ison) => { OnClickMenus(index); });
		}

		m_Com_Items = new Com_Item[]
		{
			m_Com_Item1, m_Com_Item2, m_Com_Item3, m_Com_Item4, m_Com_Item5, m_Com_Item6, m_Com_Item7, m_Com_Item8, m_Com_Item9,
			m_Com_Item10, m_Com_Item11, m_Com_Item12, m_Com_Item13
		};
		// Each slot stores its index in SignInt for the click handlers, and starts hidden until
		// OnChangedSelectItem fills it.
		for (int i = 0; i < m_Com_Items.Length; i++)
		{
			var com = m_Com_Items[i];
			com.m_Button.SignInt = i;
			com.collector.gameObject.SetActive(false);
			com.m_Button.SetClickListener(OnClickItems);
			com.SetLongPressListener(OnClickLongItems);
		}

		m_Com_Storages = new Com_Item[]
		{
			m_Com_Item100, m_Com_Item101, m_Com_Item102, m_Com_Item103, m_Com_Item104
		};
		for (int i = 0; i < m_Com_Storages.Length; i++)
		{
			var com = m_Com_Storages[i];
			// A closure needs its own copy of the index for the same reason as the menu loop; the
			// click handlers read SignInt instead.
			int index = i;
			com.m_Button.SignInt = i;
			com.m_Button.SetClickListener(OnClickStorages);
			com.SetLongPressListener(OnClickLongStorages);
			
			// The detail button on a storage slot opens the delete prompt for that slot.
			com.m_Btn_Detial.onClick.AddListener(() => 
			{ 
				OnClickDelItem(index);
			});
		}


		// The six entries in this array get no listeners; OnClickMenus only shows them and sets
		// their data.
		m_Com_Collections = new Com_CollectionItem[]
		{
			m_Com_CollectionItem1, m_Com_CollectionItem2, m_Com_CollectionItem3, m_Com_CollectionItem4, m_Com_CollectionItem5,
			m_Com_CollectionItem6,
		};
		m_Toggles = new CustomToggle[] { m_Tog_Select1, m_Tog_Select2 };
		for (var i = 0; i < m_Toggles.Length; i++)
		{
			var index = i;
			m_Toggles[i].onValueChanged.AddListener((bool ison) =>
			{
				// Only the toggle being switched on acts, so a change between the two views runs
				// OnClickSelect once, for the new view.
				if (ison)
					OnClickSelect(index);
			});
		}

		m_Txt_Title.text = "采 集";
		// The subscription returned by Add is handed to TrustEventHandle, and OnEvent receives
		// every CollectionManager message.
		TrustEventHandle(Manager<CollectionManager>.Instance.OnEvent.Add(OnEvent));
		m_Btn_Close.onClick.AddListener(Close);

		var options = new System.Collections.Generic.List<TMPro.TMP_Dropdown.OptionData>();
		// Builds ten level options, labels 1 through 10. Option i maps to ItemConfigs key i + 1,
		// so option 0 reads key 1.
		for (int i = 0; i < 10; i++)
		{
			options.Add(new TMPro.TMP_Dropdown.OptionData(string.Format("{0}级物品", i + 1)));
		}

		m_Drd_SelectItem.options = options;
		m_Drd_SelectItem.Rotation_Z = -90f;
		m_Drd_SelectItem.onValueChanged.AddListener(OnChangedSelectItem);
		m_Btn_Goto.onClick.AddListener(OnClickGoto);
		m_Btn_Submit.onClick.AddListener(OnClickSubmit);
		m_Btn_AddAreaTime.onClick.AddListener(OnClickAddAreaTime);

		
		// Selects the first activity menu when the panel is shown.
		m_Menus[0].Toggle.IsOn = true;
		NeedUpdate = true;
		// Sets up the character selector with the current uid, and gives it OnChangeUid to call
		// when the selection changes.
		m_Com_Mulit.Init(OnChangeUid, m_Uid, true);
		// Fills the collectable list for option 0, key 1, when the panel is shown.
		OnChangedSelectItem(0);
	}

	/// <summary>
	/// Resets the hand-written state only; the generated bindings are released by
	/// ClearGeneralObjects.
	/// </summary>
	protected override void OnDestroy()
	{
		m_Com_Items = null;
		m_Com_Storages = null;
		m_Com_Collections = null;
		m_SelectSubCollection = null;
		m_Uid = "";
		m_Toggles = null;
		m_Menus = null;
		m_Info = null;
		m_SelectStorage = null;
		DelItemIndex = -1;
		m_NowTypeInfos = null;
	}

	/// <summary>
	/// Adds nothing to the base update yet, because the switch on eUIState is empty.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		switch (eUIState)
		{
		}
	}

	/// <summary>
	/// Redraws everything that depends on m_Info except the experience bar, the menu background and
	/// the collectable list, which OnClickMenus draws.
	/// </summary>
	void RefreshUi()
	{
		for (int i = 0; i < m_Menus.Length; i++)
		{
			m_Menus[i].SetData(m_Info, i, m_Types);
		}

		// Time is read as seconds, and seconds are dropped in the output. For example, 90061
		// seconds gives 1 day, 1 hour and 1 minute, shown as "1天 01:01", while 3725 seconds gives
		// "01:02".
		var timeSpan = new TimeSpan(0, 0, m_Info.Time);
		if (timeSpan.Days > 0)
		{
			m_Currency.m_Txt_AreaTime.text = $"{timeSpan.Days}天 {timeSpan.Hours:D2}:{timeSpan.Minutes:D2}";
			m_Txt_AreaTime.text = $"{timeSpan.Days}天 {timeSpan.Hours:D2}:{timeSpan.Minutes:D2}";
		}
		else
		{
			m_Currency.m_Txt_AreaTime.text = $"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}";
			m_Txt_AreaTime.text = $"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}";
		}

		// Flg is 0 when nothing runs and n when menu n - 1 runs; OnClickSubmit sends m_SelectPage
		// + 1 to start. With Flg 2 the label is the stop text on page 1 and m_Types[0] on page 0.
		m_Btn_Submit.Title.text = m_Info.Flg - 1 == m_SelectPage ? "停 止" : m_Types[m_SelectPage];
		m_Txt_Map.text = m_Info.Place;

		// Clears all five slots first, so that slots past the current item count stay empty and
		// show no delete button.
		for (int i = 0; i < m_Com_Storages.Length; i++)
		{
			m_Com_Storages[i].SetEmpty();
			m_Com_Storages[i].m_Btn_Detial.gameObject.SetActive(false);
		}

		// Fills slots in order from Itemhave, and turns on the delete button only for filled
		// slots.
		for (int i = 0; i < m_Info.Itemhave.Count; i++)
		{
			m_Com_Storages[i].SetData(m_Info.Itemhave[i], true, false, true);
			m_Com_Storages[i].m_Btn_Detial.gameObject.SetActive(true);
		}

		m_Com_CollectionStatus.Refresh(m_SelectPage, m_Info.Flg - 1 == m_SelectPage);
	}

	/// <summary>
	/// The index selects the background image, the experience data, and which of Item1, Item2 or
	/// Item3 is listed.
	/// </summary>
	void OnClickMenus(int index)
	{
		string[] names = new[] { "img_bg_fm.png", "img_bg_cj.png", "img_bg_wk.png", };
		m_Img_Bg.LoadSpriteFromProject("assets/res/art/ui/spritebg/collection/" + names[index], null, false, true).SetNativeSize(true);
		// Turning the object off and on again runs its disable and enable handlers after the
		// sprite is swapped.
		m_Img_Bg.gameObject.SetActive(false);
		m_Img_Bg.gameObject.SetActive(true);
		// Scales the bar to this activity's experience. For example, Exp 30 with Nextexp 100 fills
		// it halfway and shows "30/100".
		m_USld_Exp.minValue = 0f;
		m_USld_Exp.maxValue = m_Info.Nextexp[index];
		m_USld_Exp.value = m_Info.Exp[index];
		m_Txt_Value.text = $"{m_Info.Exp[index]}/{m_Info.Nextexp[index]}";
		// The level text always shows 10 as its maximum.
		m_Txt_Level.text = $"{m_Types[index]} Lv.{m_Info.Level[index]}/10";
		// Hides all six entries, then shows only as many as there are data rows, so entries left
		// over from the last menu do not linger.
		for (int i = 0; i < m_Com_Collections.Length; i++)
		{
			m_Com_Collections[i].collector.gameObject.SetActive(false);
		}

		Google.Protobuf.Collections.RepeatedField<Proto_ItemData> datas = null;

		switch (index)
		{
			case 0:
				datas = m_Info.Item1;
				break;
			case 1:
				datas = m_Info.Item2;
				break;
			case 2:
				datas = m_Info.Item3;
				break;
		}

		for (int i = 0; i < datas.Count; i++)
		{
			m_Com_Collections[i].collector.gameObject.SetActive(true);
			m_Com_Collections[i].SetData(datas[i].Id);
		}

		// The page changes only after the list is drawn, and the button label and status below
		// then use the new page.
		m_SelectPage = index;
		m_Btn_Submit.Title.text = m_Info.Flg - 1 == m_SelectPage ? "停 止" : m_Types[m_SelectPage];
		m_Com_CollectionStatus.Refresh(m_SelectPage, m_Info.Flg - 1 == m_SelectPage);

		// OnClickSubmit checks whether m_Obj_Empty is active to refuse a start when nothing can be
		// gathered.
		m_Obj_Empty.SetActive(datas.Count == 0);
		m_Obj_Items.SetActive(datas.Count > 0);
	}

	/// <summary>
	/// Index 0 shows the store with the take-out button and the account-store toggle. Index 1 shows
	/// the collectable list with the go-to button and the level dropdown.
	/// </summary>
	void OnClickSelect(int index)
	{
		m_Btn_Goto.Title.text = index == 1 ? "前 往" : "取 出";
		m_URollv_CollectionScrollView.gameObject.SetActive(index == 1);
		m_Obj_Storages.gameObject.SetActive(index == 0);
		m_Drd_SelectItem.gameObject.SetActive(index == 1);
		m_Tog_Storages.gameObject.SetActive(index == 0);
		// Entering the list view puts the dropdown back on the first level.
		if (index == 1)
			m_Drd_SelectItem.value = 0;
	}

	/// <summary>
	/// Hides every slot, loads the config ids for level index + 1, then fills one slot for each id
	/// and selects the first slot.
	/// </summary>
	void OnChangedSelectItem(int index)
	{
		for (int i = 0; i < m_Com_Items.Length; i++)
		{
			m_Com_Items[i].collector.gameObject.SetActive(false);
		}

		m_NowTypeInfos = Manager<CollectionManager>.Instance.ItemConfigs[index + 1];

		// Removes the old highlight before the slots are reused, because the old selection may now
		// point at another item.
		if (m_SelectSubCollection != null)
			m_SelectSubCollection.m_Obj_Select.SetActive(false);
		for (int i = 0; i < m_NowTypeInfos.Count; i++)
		{
			// Each id is looked up in the collection table, and its ItemId is then looked up in
			// the item table for the icon and the name.
			var info = Manager<cfg.ConfigManager>.Instance.GetTbCollectionConfig().GetOrDefault(m_NowTypeInfos[i]);
			var item = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.ItemId);
			
			m_Com_Items[i].collector.gameObject.SetActive(true);
			m_Com_Items[i].SetDataById(info.ItemId, 1, false, false, true);
			m_Com_Items[i].m_Txt_Name.text = item.Secretname;
			// Selecting slot 0 also writes its description into m_Txt_Map, over the place name
			// shown by RefreshUi.
			if (i == 0)
				OnClickItems(m_Com_Items[i].m_Button);
		}
	}
	/// <summary>
	/// Uses the slot's SignInt to index m_NowTypeInfos, shows that entry's description, and moves
	/// the highlight to the slot.
	/// </summary>
	void OnClickItems(CustomButton btn)
	{
		var index = btn.SignInt;
		if (m_SelectSubCollection != null)
			m_SelectSubCollection.m_Obj_Select.SetActive(false);
		var info = Manager<cfg.ConfigManager>.Instance.GetTbCollectionConfig().GetOrDefault(m_NowTypeInfos[index]);
		m_Txt_Map.text = info.Describe;
		m_SelectSubCollection = m_Com_Items[index];
		m_SelectSubCollection.m_Obj_Select.SetActive(true);
	}

	/// <summary>
	/// Highlights the slot, then shows the item's info popup centred on screen. The list is looked
	/// up again from the dropdown's current value, the same key OnChangedSelectItem used to fill
	/// the slots.
	/// </summary>
	void OnClickLongItems(Com_Item com)
	{
		var index = com.m_Button.SignInt;
		if (m_SelectSubCollection != null)
			m_SelectSubCollection.m_Obj_Select.SetActive(false);

		m_SelectSubCollection = com;

		m_SelectSubCollection.m_Obj_Select.SetActive(true);

		var list = Manager<CollectionManager>.Instance.ItemConfigs[m_Drd_SelectItem.value + 1];
		var info = Manager<cfg.ConfigManager>.Instance.GetTbCollectionConfig().GetOrDefault(list[index]);
		var item = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.ItemId);
		
		Manager<ItemManager>.Instance.ShowItemTemplate(item.Id, new Vector2(0, 0),
			new Vector2(0.5f, 0.5f),
			new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false);
	}

	/// <summary>
	/// Moves the single storage highlight to the clicked slot; the slot's item is taken later
	/// through OnClickGoto.
	/// </summary>
	void OnClickStorages(CustomButton btn)
	{
		int index = btn.SignInt;
		if (m_SelectStorage != null)
			m_SelectStorage.m_Obj_Select.SetActive(false);

		m_SelectStorage = m_Com_Storages[index];
		m_SelectStorage.m_Obj_Select.SetActive(true);
	}

	/// <summary>
	/// Highlights the slot, but shows item details only when the slot index is within Itemhave, so
	/// a long press on an empty slot only highlights it.
	/// </summary>
	void OnClickLongStorages(Com_Item com)
	{
		int index = com.m_Button.SignInt;
		if (m_SelectStorage != null)
			m_SelectStorage.m_Obj_Select.SetActive(false);

		m_SelectStorage = com;

		m_SelectStorage.m_Obj_Select.SetActive(true);

		if (index < m_Info.Itemhave.Count)
		{
			Manager<ItemManager>.Instance.ShowItem(m_Info.Itemhave[index],
				new Vector2(),
				new Vector2(0.5f, 0.5f),
				new Vector2(0.5f, 0.5f),
				new Vector2(0.5f, 0.5f),
				ITEM_INFO_PANEL_TYPE.NONE);
		}
	}

	/// <summary>
	/// Messages for other characters are dropped. Only the two Type values below replace the
	/// snapshot and redraw; any other Type is ignored.
	/// </summary>
	void OnEvent(object _obj)
	{
		var info = _obj as Proto_SC_AREA;
		if (m_Uid != info.KUid)
			return;
		switch (info.Type)
		{
			case "更新数据":
			case "获取数据":
				m_Info = info;
				RefreshUi();
				break;
		}
	}

	/// <summary>
	/// A character below the area's OpenLevel gets the config tip, and the selector goes back to
	/// its previous choice, with no state change.
	/// </summary>
	void OnChangeUid(string uid)
	{
		var player = PlayerDataHolder.GetPlayerFromUid(uid);
		var config = Manager<cfg.ConfigManager>.Instance.GetTbAreaBaseConfig();
		if (player.level < config.OpenLevel)
		{
			Manager<NotifyManager>.Instance.Tip(config.OpenLevelTip);
			m_Com_Mulit.ReturnLastSelect();
			return;
		}

		// For a new uid, data is requested from the server, and the view is redrawn later, when
		// OnEvent accepts the reply for that uid.
		if (m_Uid != uid)
		{
			m_Uid = uid;
			Manager<CollectionManager>.Instance.SendArea(
				"获取数据",
				uid);
		}
		else
		{
			// For the same uid, the view is redrawn from the current snapshot, shown, and switched
			// to the store view.
			m_Uid = uid;
			RefreshUi();
			SetHide(false);
			m_Toggles[0].IsOn = true;
		}

		// The currency display follows the chosen uid in both branches, but not when the level
		// check returns early.
		m_Currency.SetUid(uid);
	}

	/// <summary>
	/// In the store view this opens the operate dialog for the highlighted item, with
	/// OnTakeItemCallback called when it is confirmed. In the list view it finds a path to the
	/// chosen collectable and closes the panel.
	/// </summary>
	void OnClickGoto()
	{
		if (m_Toggles[0].isOn)
		{
			if (m_SelectStorage != null && m_SelectStorage.ItemInfo != null)
			{
				UIManager.GetUIPanel<ItemOperatePanel>().Open(m_SelectStorage.ItemInfo, OnTakeItemCallback,
					"取出");
			}
		}
		else
		{
			if (m_SelectSubCollection != null)
			{
				var index = m_SelectSubCollection.m_Button.SignInt;
				var list = Manager<CollectionManager>.Instance.ItemConfigs[m_Drd_SelectItem.value + 1];
				var info = Manager<cfg.ConfigManager>.Instance.GetTbCollectionConfig().GetOrDefault(list[index]);
				// MapPoint takes ushort values, so the config's floor and coordinates are cast to
				// fit.
				var point = new MapPoint((ushort)info.Floor, (ushort)info.X, (ushort)info.Y);
				var pathfinding = Manager<PlayerManager>.Instance.playerEntity.MoveTo(point);
				Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(pathfinding);
				Manager<PlayerManager>.Instance.ShowMapNavgate(pathfinding);
				Close();
			}
		}
	}

	/// <summary>
	/// Slot indexes start at 0 while the request counts from 1, so slot 0 is sent as 1. The
	/// account-store toggle picks which take-out request is sent.
	/// </summary>
	void OnTakeItemCallback(int num, Proto_ItemData info)
	{
		int index = m_SelectStorage.m_Button.SignInt;
		Manager<CollectionManager>.Instance.SendArea(m_Tog_Storages.isOn ? "取出物品到账号仓库" : "取出物品", m_Uid,
			index + 1, num);
	}

	/// <summary>
	/// There are three cases. Flg 1 on page 0 sends a stop request. Flg 1 on page 2 shows a tip
	/// naming m_Types[0]. Flg 0 on page 2 with items listed sends a start request for activity 3.
	/// </summary>
	void OnClickSubmit()
	{
		// 暂停
		if (m_Info.Flg - 1 == m_SelectPage)
		{
			Manager<CollectionManager>.Instance.SendArea("停止采集",
				m_Uid);
		}
		else if(m_Info.Flg != 0)
		{
			Manager<NotifyManager>.Instance.Tip("请先停止" + m_Types[m_Info.Flg - 1]);
		}
		else
		{
			// 开始了
			if (m_Obj_Empty.gameObject.activeSelf)
			{
				Manager<NotifyManager>.Instance.Tip("附近没有东西可以" + m_Types[m_SelectPage]);
				return;
			}

			Manager<CollectionManager>.Instance.SendArea("开始采集",
				m_Uid, 0, 0, -1, m_SelectPage + 1);
		}
	}

	void OnClickAddAreaTime()
	{
		// Asks RoleManager for currency exchange information on area time for this character,
		// passing 0.
		Manager<RoleManager>.Instance.SendCurrencyExchange(m_Uid, "获取信息", PROTO_CURRENCY.PROTO_CURRENCY_AREA_TIME, 0);
	}

	/// <summary>
	/// Remembers the slot and shows a confirm box naming the item count and name; nothing is sent
	/// until DelitemCallback runs.
	/// </summary>
	void OnClickDelItem(int index)
	{
		var info = m_Info.Itemhave[index];
		DelItemIndex = index;
		string str =
			$"是否要删除<color=#FFD73E>{info.Pile}个{info.Name}</color>\n<color=#FF7E56>注意：删除后不能恢复哦！</color>";
		Manager<NotifyManager>.Instance.ShowMessageBox(str, "", DelitemCallback, "", "", MessageBoxType.Confirm, null);
	}

	/// <summary>
	/// Does nothing if no slot was marked, and otherwise sends the marked slot as a 1-based index.
	/// </summary>
	void DelitemCallback()
	{
		if(DelItemIndex == -1)
			return;
		
		Manager<CollectionManager>.Instance.SendArea("删除物品",
			m_Uid, DelItemIndex + 1);
	}

}
