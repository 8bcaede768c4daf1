/*
 * Binds the buff panel prefab's references by position: a close button, the main container, a
 * nested Com_BattleMulit, a Com_BuffListTemplate that acts as the row template the panel clones,
 * and the scroll view that holds the rows. The constructor registers the panel with the base
 * UIPanel on the normal layer, with no repel types. ClearGeneralObjects clears both nested
 * components before nulling them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public partial class PlayerBuffPanel : UIPanel, IUIGeneral
{
/// <summary>
/// Prefab path returned by GetResPath.
/// </summary>
public const string RESPATH = "assets/res/prefabs/ui/panels/playersidebarpanel/playerbuffpanel.prefab";
 		public ReferenceCollector collector;
 		public Button m_Btn_BuffWin;
 		public GameObject m_Obj_Main;
 		public Com_BattleMulit m_Com_BattleMulit;
 		public Com_BuffListTemplate m_Com_BuffListTemplate;
 		public ScrollRect m_URollv_BuffListScrollView;
 		
 		public PlayerBuffPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0)
 		{
 		}
 		
 		public string GetResPath()
 		{
 			return RESPATH;
 		}
 
 		public void InitGeneralObjects(GameObject collectorObj)
 		{
 			ReferenceCollector refer = collectorObj.GetComponent<ReferenceCollector>();
 			if (refer != null)
 			{
 				InitGeneralObjects(refer);
 			}
 		}
 
 		/// <summary>
 		/// The ReferenceMap order must match these five slots; a wrong type in a slot leaves its
 		/// field null.
 		/// </summary>
 		public void InitGeneralObjects(ReferenceCollector collector)
 		{
 			this.collector = collector;
 			Object[] objects = collector.ReferenceMap;
 			m_Btn_BuffWin = objects[0] as Button;
 			m_Obj_Main = objects[1] as GameObject;
 			m_Com_BattleMulit = new Com_BattleMulit();
 			m_Com_BattleMulit.InitGeneralObjects(objects[2] as ExportUI);
 			m_Com_BuffListTemplate = new Com_BuffListTemplate();
 			// Binds the prefab's own row instance; the panel later clones its collector for each
 			// list entry.
 			m_Com_BuffListTemplate.InitGeneralObjects(objects[3] as ExportUI);
 			m_URollv_BuffListScrollView = objects[4] as ScrollRect;
 		}
 
 		public void ClearGeneralObjects()
 		{
 			collector = null;
 			m_Btn_BuffWin = null;
 			m_Obj_Main = null;
 			m_Com_BattleMulit.ClearGeneralObjects();
 			m_Com_BattleMulit = null;
 			m_Com_BuffListTemplate.ClearGeneralObjects();
 			m_Com_BuffListTemplate = null;
 			m_URollv_BuffListScrollView = null;
 		}
}
