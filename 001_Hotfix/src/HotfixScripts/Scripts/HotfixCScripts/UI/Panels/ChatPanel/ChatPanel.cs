/*
 * Chat host panel on the Middle layer with custom repel group 64. It holds the full chat view,
 * Com_ChatMain, and on show opens a compact chat child panel, the PC or the mobile variant
 * depending on usePc, under a child named "Parent". When another panel repels it, the main view
 * hides and the tweens play forward. When the repel is cancelled, the main view returns, the
 * tweens play backwards and the messages are refreshed. Update forwards each frame to the open
 * compact panel.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class ChatPanel : UIPanel , IUIGeneral
{
	#region 组件
	public ReferenceCollector collector;
	public Com_ChatMain m_Com_ChatMain;

	private bool m_InitFlag;
	private Com_ChatMiniPC m_PCMini;
	private Com_ChatMini m_Mini;
	private bool usePc;
	private bool setChildSibling;
	private Transform m_Parent;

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
		m_Com_ChatMain = new Com_ChatMain();
		m_Com_ChatMain.InitGeneralObjects(references[0] as ExportUI);
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Com_ChatMain.ClearGeneralObjects();
		m_Com_ChatMain = null;
	}
	#endregion

	#region 构造
	public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/chatpanel.prefab";
	public ChatPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None)
	{
		customRepelGroupId = 64;
	}
	#endregion

	#region 界面打开与初始化
	protected override void OnShow()
	{
		NeedUpdate = true;
		// Finds a direct child named "Parent"; the compact panel is opened under it.
		m_Parent = collector.transform.Find("Parent");
		if (usePc)
		{
			m_PCMini = UIManager.GetChildPanel<Com_ChatMiniPC>();
			m_PCMini.Open(this, m_Parent);
		}
		else
		{
			m_Mini = UIManager.GetChildPanel<Com_ChatMini>();
			m_Mini.Open(this, m_Parent);
		}
	}
	#endregion

	#region 关闭销毁
	protected override void OnDestroy()
	{
		m_PCMini = null;
		m_Mini = null;
		m_Parent = null;
	}
	#endregion

	#region 互斥
	protected override void OnCustomCancelRepel()
	{
		// Everything on cancel runs one frame later, not in the same call.
		CommonUtils.DelayFrameDoAction(1, () =>
		{
			m_Com_ChatMain.collector.gameObject.SetActive(true);
			m_Com_ChatMain.initStartTween();
			// 0.3 seconds after the main view returns, m_InitFlag is set to true the first time;
			// later cancels leave it true.
			CommonUtils.DelaySecondDoAction(0.3f, () =>
			{
				if (!m_InitFlag)
				{
					m_InitFlag = true;
				}
			}, true);
			// Plays backwards only if the compact tween is not already reversed, so repeated
			// cancels do not restart it. The main tween is reversed along with it.
			if (m_Mini != null && m_Mini.PanelTween != null && !m_Mini.PanelTween.isBackwards)
			{
				m_Mini.PanelTween.PlayBackwards();
				m_Com_ChatMain.PanelTween.PlayBackwards();
			}
			if (m_PCMini != null && m_PCMini.PanelTween != null && !m_PCMini.PanelTween.isBackwards)
			{
				m_PCMini.PanelTween.PlayBackwards();
				m_Com_ChatMain.PanelTween.PlayBackwards();
			}
			// The message refresh runs one further frame on, two frames after the cancel.
			CommonUtils.DelayFrameDoAction(1, () =>
			{
				m_Mini?.RefreshShowMessage();
				m_PCMini?.RefreshShowMessage();
			});
		});
	}

	protected override void OnCustomRepel()
	{
		// The main view is hidden at once, while the tweens wait one frame and play forward only
		// if they are currently reversed.
		m_Com_ChatMain.collector.gameObject.SetActive(false);
		CommonUtils.DelayFrameDoAction(1, () =>
		{
			m_Com_ChatMain.initStartTween();
			if (m_Mini != null && m_Mini.PanelTween != null && m_Mini.PanelTween.isBackwards)
			{
				m_Mini.PanelTween.PlayForward();
				m_Com_ChatMain.PanelTween.PlayForward();
			}
			if (m_PCMini != null && m_PCMini.PanelTween != null && m_PCMini.PanelTween.isBackwards)
			{
				m_PCMini.PanelTween.PlayForward();
				m_Com_ChatMain.PanelTween.PlayForward();
			}
		});
	}
	#endregion

	#region 逻辑
	protected override void Update()
	{
		if (usePc)
		{
			// On PC, the compact panel is moved to first sibling once it reaches Show, which makes
			// it draw behind its siblings. It is updated every frame whatever its state.
			if (!setChildSibling && m_PCMini.eUIState == EUIState.Show)
			{
				m_PCMini.collector.transform.SetAsFirstSibling();
				setChildSibling = true;
			}
			m_PCMini.OnUpdate();
			return;
		}
		// On mobile, the compact panel is updated only while it is in the Show state;
		// setChildSibling keeps the sibling move to once.
		if (m_Mini.eUIState == EUIState.Show)
		{
			if (!setChildSibling)
			{
				m_Mini.collector.transform.SetAsFirstSibling();
				setChildSibling = true;
			}
			m_Mini.OnUpdate();
		}
	}
	#endregion
}
