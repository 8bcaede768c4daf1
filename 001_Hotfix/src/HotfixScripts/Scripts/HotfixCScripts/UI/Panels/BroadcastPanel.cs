/*
 * Shows queued broadcast messages one at a time as scrolling text inside a mask. On show it
 * subscribes to NotifyManager events and starts on the head of NotifyManager's BroadcastMsgs
 * queue. TextMove scrolls the message and then calls MoveOverCallBack, which removes it and shows
 * the next one. When the queue is empty, the panel clears NotifyManager.IsShowBroadcast and closes
 * itself. A BROADCAST_ADD event calls the same show step again.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class BroadcastPanel : UIPanel , IUIGeneral
{
	#region 组件
	public ReferenceCollector collector;
	public Image m_Img_Icon;
	public RectTransform m_Tran_Mask;
	public GameObject m_Obj_Message;

	private TextMove textMove;
	private LinkImageText m_BroadcastTxt;
	private Hotfix.Core.MEventHandle m_Mevent;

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
		// Each index must match the order of the prefab's ReferenceCollector entries; a slot of
		// another type becomes null through the `as` cast.
		UnityEngine.Object[] references = collector.ReferenceMap;
		m_Img_Icon = references[0] as Image;
		m_Tran_Mask = references[1] as RectTransform;
		m_Obj_Message = references[2] as GameObject;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Img_Icon = null;
		m_Tran_Mask = null;
		m_Obj_Message = null;
	}
	#endregion

	#region 构造
	public const string RESPATH = "assets/res/prefabs/ui/panels/broadcastpanel.prefab";
	public BroadcastPanel() : base(EUILayer.Normal)
	{

    }
    #endregion
    #region 系统函数

    protected override void OnShow()
    {
		m_Mevent = Manager<NotifyManager>.Instance.OnEvent.Add(OnEvent);
			// Both components are read from m_Obj_Message, so InitGeneralObjects must already have
			// filled it before the panel is shown.
			textMove = m_Obj_Message.GetComponent<TextMove>();
			m_BroadcastTxt = m_Obj_Message.GetComponent<LinkImageText>();

			BroadcastShow();
	}
    protected override void OnDestroy()
    {
		textMove = null;
		m_BroadcastTxt = null;
		Manager<NotifyManager>.Instance.OnEvent.Remove(m_Mevent);
		m_Mevent = null;
	}
	#endregion

	#region  事件
	private void OnEvent(NOTIFY_TYPE_EVENT type, object _obj)
	{
		if (type == NOTIFY_TYPE_EVENT.BROADCAST_ADD)
		{
				BroadcastShow();
			}
	}
	#endregion

	#region 逻辑
	private void BroadcastShow()
	{
		if(Manager<NotifyManager>.Instance.BroadcastMsgs.Count > 0)
		{
				// Peek leaves the message in the queue while it scrolls; it is only removed in
				// MoveOverCallBack once the move is over.
				BroadcastMsg msg = Manager<NotifyManager>.Instance.BroadcastMsgs.Peek();
				textMove.InitTextMove(msg, m_Tran_Mask, MoveOverCallBack, m_BroadcastTxt, null);
			}
		else
		{
				// The flag is cleared before Close so NotifyManager sees the panel as no longer
				// showing once the queue has run dry.
				Manager<NotifyManager>.Instance.IsShowBroadcast = false;
				Close();
			}
    }


    private void MoveOverCallBack()
	{
		// Removing the finished head and calling BroadcastShow again makes a loop: for 3 queued
		// messages it runs three scrolls, then takes the empty branch and closes.
		Manager<NotifyManager>.Instance.BroadcastMsgs.Dequeue();
		BroadcastShow();
	}
	#endregion
}
