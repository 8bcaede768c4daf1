/*
 * Popup grid of eleven character actions that closes when the player clicks outside it. Open(type,
 * isPc) stores a position type, and OnShow assigns a fixed ActionType to each slot and places the
 * main rect by that type. Update watches for a left click outside the main rect, then closes the
 * panel eight frames later through a Timer frame invoke. m_TimeId holds the pending invoke id,
 * with 0 meaning none. It is killed on fire, before rescheduling and on destroy.
 */
using System;
using UnityEngine;

public class ActionPanel : UIPanel , IUIGeneral
{
	#region 组件
	public ReferenceCollector collector;
	public GameObject m_Obj_Main;
	public Com_Action m_Com_Action1;
	public Com_Action m_Com_Action2;
	public Com_Action m_Com_Action3;
	public Com_Action m_Com_Action4;
	public Com_Action m_Com_Action5;
	public Com_Action m_Com_Action6;
	public Com_Action m_Com_Action7;
	public Com_Action m_Com_Action8;
	public Com_Action m_Com_Action9;
	public Com_Action m_Com_Action10;
	public Com_Action m_Com_Action11;

	private int m_PosType;
	private int m_TimeId;
	private bool m_IsHide;
	private bool m_IsPC;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (referenceCollector != null)
		{
			InitGeneralObjects(referenceCollector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] references = collector.ReferenceMap;
		m_Obj_Main = references[0] as GameObject;
		m_Com_Action1 = new Com_Action();
		m_Com_Action1.InitGeneralObjects(references[1] as ExportUI);
		m_Com_Action2 = new Com_Action();
		m_Com_Action2.InitGeneralObjects(references[2] as ExportUI);
		m_Com_Action3 = new Com_Action();
		m_Com_Action3.InitGeneralObjects(references[3] as ExportUI);
		m_Com_Action4 = new Com_Action();
		m_Com_Action4.InitGeneralObjects(references[4] as ExportUI);
		m_Com_Action5 = new Com_Action();
		m_Com_Action5.InitGeneralObjects(references[5] as ExportUI);
		m_Com_Action6 = new Com_Action();
		m_Com_Action6.InitGeneralObjects(references[6] as ExportUI);
		m_Com_Action7 = new Com_Action();
		m_Com_Action7.InitGeneralObjects(references[7] as ExportUI);
		m_Com_Action8 = new Com_Action();
		m_Com_Action8.InitGeneralObjects(references[8] as ExportUI);
		m_Com_Action9 = new Com_Action();
		m_Com_Action9.InitGeneralObjects(references[9] as ExportUI);
		m_Com_Action10 = new Com_Action();
		m_Com_Action10.InitGeneralObjects(references[10] as ExportUI);
		m_Com_Action11 = new Com_Action();
		m_Com_Action11.InitGeneralObjects(references[11] as ExportUI);
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Obj_Main = null;
		m_Com_Action1.ClearGeneralObjects();
		m_Com_Action1 = null;
		m_Com_Action2.ClearGeneralObjects();
		m_Com_Action2 = null;
		m_Com_Action3.ClearGeneralObjects();
		m_Com_Action3 = null;
		m_Com_Action4.ClearGeneralObjects();
		m_Com_Action4 = null;
		m_Com_Action5.ClearGeneralObjects();
		m_Com_Action5 = null;
		m_Com_Action6.ClearGeneralObjects();
		m_Com_Action6 = null;
		m_Com_Action7.ClearGeneralObjects();
		m_Com_Action7 = null;
		m_Com_Action8.ClearGeneralObjects();
		m_Com_Action8 = null;
		m_Com_Action9.ClearGeneralObjects();
		m_Com_Action9 = null;
		m_Com_Action10.ClearGeneralObjects();
		m_Com_Action10 = null;
		m_Com_Action11.ClearGeneralObjects();
		m_Com_Action11 = null;
	}
	#endregion

	#region 构造
	public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/actionpanel.prefab";
	public ActionPanel() : base(EUILayer.PopUp)
	{

	}
	#endregion

	#region 界面打开与初始化
	public void Open(int type, bool isPc = false)
	{
		m_PosType = type;
		m_IsPC = isPc;
		Open();
	}

	protected override void OnShow()
	{
		// Slot i here is the Com_Action built from reference index i, so reordering the prefab's
		// references changes which button plays which action.
		m_Com_Action1.Action = ActionType.Nod;
		m_Com_Action2.Action = ActionType.Sit;
		m_Com_Action3.Action = ActionType.Angry;
		m_Com_Action4.Action = ActionType.Attack;
		m_Com_Action5.Action = ActionType.Wave;
		m_Com_Action6.Action = ActionType.Guard;
		m_Com_Action7.Action = ActionType.Damage;
		m_Com_Action8.Action = ActionType.Happy;
		m_Com_Action9.Action = ActionType.Dance;
		m_Com_Action10.Action = ActionType.Stand;
		m_Com_Action11.Action = ActionType.Sad;

		RectTransform mainRect = m_Obj_Main.GetComponent<RectTransform>();
		if (AppManager.NeedsMainUIScale())
		{
			// With main UI scaling, the whole panel is scaled and both coordinates are fixed: type
			// 0 goes to (183, 400), type 1 to (183, 522), and any other type to (183, 345).
			collector.transform.localScale = AppManager.ScaleUI;
			if (m_PosType == 0)
				mainRect.anchoredPosition = new Vector2(183f, 400f);
			else if (m_PosType == 1)
				mainRect.anchoredPosition = new Vector2(183f, 522f);
			else
				mainRect.anchoredPosition = new Vector2(183f, 345f);
		}
		else if (m_PosType == 0)
		{
			mainRect.anchoredPosition = new Vector2(mainRect.anchoredPosition.x, 428f);
		}
		else if (m_PosType == 1)
		{
			mainRect.anchoredPosition = new Vector2(mainRect.anchoredPosition.x, 530f);
		}
		else
		{
			mainRect.anchoredPosition = new Vector2(mainRect.anchoredPosition.x, 380f);
		}
		// Set at the end of showing; Update below holds the outside-click check.
		NeedUpdate = true;
	}
	#endregion

	#region 关闭销毁
	protected override void OnDestroy()
	{
		// Kills a close that is still pending so it cannot fire after the panel is destroyed.
		if (m_TimeId != 0)
		{
			Timer.KillInvoke(m_TimeId);
			m_TimeId = 0;
		}
	}
	#endregion

	#region 逻辑
	private void OnFrameCallback()
	{
		// The invoke is killed and its id reset to 0 when it fires, keeping the rule that 0 means
		// nothing is pending.
		Timer.KillInvoke(m_TimeId);
		m_TimeId = 0;
		// m_IsHide lets Close run once per outside click, and it is reset so the flag is clean.
		if (m_IsHide)
		{
			m_IsHide = false;
			Close();
		}
	}

	protected override void Update()
	{
		base.Update();
		// Fires only on the frame the left button goes down, only when no close is already
		// pending, and only when the pointer lies outside the main rect in UICamera space. Clicks
		// inside the rect are left to the action buttons.
		if (Input.GetMouseButtonDown(0) && !m_IsHide
			&& !RectTransformUtility.RectangleContainsScreenPoint(m_Obj_Main.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
		{
			m_IsHide = true;
			if (m_TimeId != 0)
			{
				// A previous invoke is killed before a new one is scheduled, so at most one close
				// is ever pending.
				Timer.KillInvoke(m_TimeId);
			}
			// The close waits 8 frames; at 60 fps that is about 133 ms.
			m_TimeId = Timer.AddFrameInvoke(8, OnFrameCallback);
		}
	}
	#endregion
}
