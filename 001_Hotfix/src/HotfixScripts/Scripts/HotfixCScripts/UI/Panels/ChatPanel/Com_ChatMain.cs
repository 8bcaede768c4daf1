using DG.Tweening;
using UnityEngine;

public class Com_ChatMain : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_chatmain.prefab";

	public ReferenceCollector collector;
	public Tween PanelTween;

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
	}

	public void ClearGeneralObjects()
	{
		PanelTween?.Kill();
		PanelTween = null;
		collector = null;
	}

	/// <summary>
	/// 与小聊天框同步的滑入滑出动画（首次创建，停在收起端）
	/// </summary>
	public void initStartTween()
	{
		if (PanelTween != null)
		{
			return;
		}
		RectTransform panelRect = collector.GetComponent<RectTransform>();
		PanelTween = panelRect.DOAnchorPosX(-870f, 0.05f).SetEase(Ease.Linear).SetAutoKill(false).SetUpdate(true).Pause();
		PanelTween.PlayBackwards();
	}
}
