/*
 * Filters new chat messages for the mini chat box and owns its slide tween. Binding subscribes to
 * ChatManager.OnEvent. Each NEWMESSAGE is mapped to a MiniChannel flag, checked against the
 * player's channel setting, and re-dispatched on the same event as MESSAGE_MIN_ADD.
 * ClearGeneralObjects removes the subscription and kills the tween, so it must run before the
 * object is dropped.
 */
using DG.Tweening;
using Hotfix.Core;
using UnityEngine;

public class Com_ChatMain : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_chatmain.prefab";

	public ReferenceCollector collector;
	public Tween PanelTween;
	private MEventHandle m_Mevent;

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
		m_Mevent = Manager<ChatManager>.Instance.OnEvent.Add(OnEvent);
	}

	public void ClearGeneralObjects()
	{
		m_Mevent?.Destroy();
		m_Mevent = null;
		PanelTween?.Kill();
		PanelTween = null;
		collector = null;
	}

	/// <summary>
	/// 新消息交给小聊天框：频道设置（PlayerDataHolder.Config.Channel，MiniChannel位，0为全部）里关掉的频道不显示
	/// </summary>
	private void OnEvent(CHAT_TYPE_EVENT type, object obj)
	{
		// This also ignores the MESSAGE_MIN_ADD that this method raises itself, so the re-dispatch
		// does not loop.
		if (type != CHAT_TYPE_EVENT.NEWMESSAGE)
		{
			return;
		}
		ChatMessageInfo info = obj as ChatMessageInfo;
		MiniChannel shown = (MiniChannel)PlayerDataHolder.Config.Channel;
		MiniChannel channel = MiniChannel.All;
		// Channels not listed here stay MiniChannel.All and always pass.
		switch (info.talk.Channel)
		{
			case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM: channel = MiniChannel.system; break;
			case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD: channel = MiniChannel.world; break;
			case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FAMILY: channel = MiniChannel.family; break;
			case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL: channel = MiniChannel.nearby; break;
			case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_PARTY:
			case PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_TEAM: channel = MiniChannel.team; break;
		}
		// Example: with world and team on, a family message fails HasFlag and is dropped.
		if (shown == MiniChannel.All || channel == MiniChannel.All || shown.HasFlag(channel))
		{
			Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.MESSAGE_MIN_ADD, info);
		}
	}

	/// <summary>
	/// 与小聊天框同步的滑入滑出动画（首次创建，停在收起端）
	/// </summary>
	public void initStartTween()
	{
		// Built once, and later calls keep the existing tween.
		if (PanelTween != null)
		{
			return;
		}
		RectTransform panelRect = collector.GetComponent<RectTransform>();
		// The tween is kept alive (no auto-kill) so it can replay in both directions, and
		// SetUpdate(true) runs it on unscaled time.
		PanelTween = panelRect.DOAnchorPosX(-870f, 0.05f).SetEase(Ease.Linear).SetAutoKill(false).SetUpdate(true).Pause();
		PanelTween.PlayBackwards();
	}
}
