/*
 * Binds one buff-row prefab's references to typed fields by position in the ReferenceCollector's
 * ReferenceMap, builds two nested sub-components from that map, and releases everything again on
 * clear. InitGeneralObjects fills the fields and then calls OnInit. ClearGeneralObjects calls
 * OnClear first, while the fields are still set, and then nulls them. The display logic in OnInit,
 * OnClear and SetData lives in the other part of this partial class.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public partial class Com_BuffListTemplate : IUIGeneral
{
/// <summary>
/// Prefab asset path returned by GetResPath for loading this row.
/// </summary>
public const string RESPATH = "assets/res/prefabs/ui/panels/playersidebarpanel/com_bufflisttemplate.prefab";
 		public ReferenceCollector collector;
 		public Com_Buff m_Com_ListBuff;
 		public TextMeshProUGUI m_Txt_Buff;
 		public Com_TipBtn m_Com_TipBtn;
 		public Slider m_USld_Bar;
 		public TextMeshProUGUI m_Txt_BarValue;
 		public GameObject m_Obj_HpBar;
 		public TextMeshProUGUI m_Txt_HpTitle;
 		public Slider m_USld_HpBar;
 		public TextMeshProUGUI m_Txt_HpBarValue;
 		public CustomButton m_Btn_HpReplenishBtn;
 		public GameObject m_Obj_MpBar;
 		public TextMeshProUGUI m_Txt_MpTitle;
 		public Slider m_USld_MpBar;
 		public TextMeshProUGUI m_Txt_MpBarValue;
 		public CustomButton m_Btn_MpReplenishBtn;
 		public TextMeshProUGUI m_Txt_Describe;
 		public CustomButton m_Btn_ReplenishBtn;
 		public Slider m_USld_TimeSwitch;
 		public GameObject m_Obj_Bg;
 		public GameObject m_Obj_Off;
 		public GameObject m_Obj_On;
 		public GameObject m_Obj_Pointer;
 
 		public string GetResPath()
 		{
 			return RESPATH;
 		}
 
 		/// <summary>
 		/// Does nothing when the object has no ReferenceCollector, so the fields stay unbound and
 		/// OnInit is not called.
 		/// </summary>
 		public void InitGeneralObjects(GameObject collectorObj)
 		{
 			ReferenceCollector refer = collectorObj.GetComponent<ReferenceCollector>();
 			if (refer != null)
 			{
 				InitGeneralObjects(refer);
 			}
 		}
 
 		/// <summary>
 		/// Each field is read from a fixed ReferenceMap slot, so the prefab's reference order must
 		/// match these indices. The as casts yield null instead of throwing when a slot holds
 		/// another type.
 		/// </summary>
 		public void InitGeneralObjects(ReferenceCollector collector)
 		{
 			this.collector = collector;
 			Object[] objects = collector.ReferenceMap;
 			m_Com_ListBuff = new Com_Buff();
 			// Slot 0 is not stored directly; it seeds a nested Com_Buff that binds its own
 			// references.
 			m_Com_ListBuff.InitGeneralObjects(objects[0] as ExportUI);
 			m_Txt_Buff = objects[1] as TextMeshProUGUI;
 			m_Com_TipBtn = new Com_TipBtn();
 			m_Com_TipBtn.InitGeneralObjects(objects[2] as ExportUI);
 			m_USld_Bar = objects[3] as Slider;
 			m_Txt_BarValue = objects[4] as TextMeshProUGUI;
 			m_Obj_HpBar = objects[5] as GameObject;
 			m_Txt_HpTitle = objects[6] as TextMeshProUGUI;
 			m_USld_HpBar = objects[7] as Slider;
 			m_Txt_HpBarValue = objects[8] as TextMeshProUGUI;
 			m_Btn_HpReplenishBtn = objects[9] as CustomButton;
 			m_Obj_MpBar = objects[10] as GameObject;
 			m_Txt_MpTitle = objects[11] as TextMeshProUGUI;
 			m_USld_MpBar = objects[12] as Slider;
 			m_Txt_MpBarValue = objects[13] as TextMeshProUGUI;
 			m_Btn_MpReplenishBtn = objects[14] as CustomButton;
 			m_Txt_Describe = objects[15] as TextMeshProUGUI;
 			m_Btn_ReplenishBtn = objects[16] as CustomButton;
 			m_USld_TimeSwitch = objects[17] as Slider;
 			m_Obj_Bg = objects[18] as GameObject;
 			m_Obj_Off = objects[19] as GameObject;
 			m_Obj_On = objects[20] as GameObject;
 			m_Obj_Pointer = objects[21] as GameObject;
 			OnInit();
 		}
 
 		/// <summary>
 		/// OnClear runs before any field is nulled so it can still reach the timers. The nested
 		/// components are dereferenced here, so InitGeneralObjects must have run first.
 		/// </summary>
 		public void ClearGeneralObjects()
 		{
 			OnClear();
 			collector = null;
 			m_Com_ListBuff.ClearGeneralObjects();
 			m_Com_ListBuff = null;
 			m_Txt_Buff = null;
 			m_Com_TipBtn.ClearGeneralObjects();
 			m_Com_TipBtn = null;
 			m_USld_Bar = null;
 			m_Txt_BarValue = null;
 			m_Obj_HpBar = null;
 			m_Txt_HpTitle = null;
 			m_USld_HpBar = null;
 			m_Txt_HpBarValue = null;
 			m_Btn_HpReplenishBtn = null;
 			m_Obj_MpBar = null;
 			m_Txt_MpTitle = null;
 			m_USld_MpBar = null;
 			m_Txt_MpBarValue = null;
 			m_Btn_MpReplenishBtn = null;
 			m_Txt_Describe = null;
 			m_Btn_ReplenishBtn = null;
 			m_USld_TimeSwitch = null;
 			m_Obj_Bg = null;
 			m_Obj_Off = null;
 			m_Obj_On = null;
 			m_Obj_Pointer = null;
 		}
}
