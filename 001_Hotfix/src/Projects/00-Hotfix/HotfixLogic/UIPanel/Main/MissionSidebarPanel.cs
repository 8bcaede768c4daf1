/*
 * Builds a sidebar that shows one child component at a time (task list, team or create-team, small
 * rank list, family battle list, flurry PK rank), plus a list-entry button class, Com_BtnMulit,
 * that displays one player. The sidebar binds its widgets by index from a ReferenceCollector. Its
 * toggles pick the visible component. A minimap map-change event decides which toggles are offered
 * on each floor, and an arrow button slides the content in or out with DOTween. InitGeneralObjects
 * must run before OnShow, which reads the bound fields and registers listeners. OnDestroy undoes
 * the links OnShow made to TaskManager and MiniMapManager.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using cfg.Active;

public class MissionSidebarPanel : UIPanel, IUIGeneral
{

	public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/missionsidebarpanel.prefab";
	public ReferenceCollector collector;
	public GameObject m_Obj_Main1;
	public GameObject m_Obj_Main;
	public GameObject m_Obj_GuildBar;
	public CustomToggle m_Tog_Task;
	public CustomToggle m_Tog_FlurryPK;
	public CustomToggle m_Tog_Ectype;
	public CustomToggle m_Tog_Team;
	public CustomToggle m_Tog_FamilyRank;
	public CustomToggle m_Tog_TeamRank;
	public CustomToggle m_Tog_FamilyBattle;
	public Com_Task m_Com_Task;
	public Com_Team m_Com_Team;
	public Com_CreateTeam m_Com_CreateTeam;
	public Com_RankSmall m_Com_RankSmall;
	public Com_FamilyBattleList m_Com_FamilyBattleList;
	public Com_FlurryPKRank m_Com_FlurryPKRank;
	public CustomButton m_Btn_RightArrow;

	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Binds nothing when the object has no ReferenceCollector, so the fields keep whatever values
	/// they held before.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			this.InitGeneralObjects(collector);
		}
	}

	/// <summary>
	/// Binding is purely positional: entries 0 to 16 must match the prefab's reference order.
	/// Because `as` yields null on a type mismatch, a reordered prefab shows up later as a
	/// NullReferenceException, not here. Entries 10 to 15 are ExportUI nodes, each bound into a
	/// freshly created sub-component.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] referenceMap = collector.ReferenceMap;
        m_Obj_Main1 = referenceMap[0] as GameObject;
        m_Obj_Main = referenceMap[1] as GameObject;
		m_Obj_GuildBar = referenceMap[2] as GameObject;
		m_Tog_Task = referenceMap[3] as CustomToggle;
		m_Tog_FlurryPK = referenceMap[4] as CustomToggle;
		m_Tog_Ectype = referenceMap[5] as CustomToggle;
		m_Tog_Team = referenceMap[6] as CustomToggle;
		m_Tog_FamilyRank = referenceMap[7] as CustomToggle;
		m_Tog_TeamRank = referenceMap[8] as CustomToggle;
		m_Tog_FamilyBattle = referenceMap[9] as CustomToggle;
		m_Com_Task = new Com_Task();
		m_Com_Task.InitGeneralObjects((referenceMap[10] as ExportUI));
		m_Com_Team = new Com_Team();
		m_Com_Team.InitGeneralObjects((referenceMap[11] as ExportUI));
		m_Com_CreateTeam = new Com_CreateTeam();
		m_Com_CreateTeam.InitGeneralObjects((referenceMap[12] as ExportUI));
		m_Com_RankSmall = new Com_RankSmall();
		m_Com_RankSmall.InitGeneralObjects((referenceMap[13] as ExportUI));
		m_Com_FamilyBattleList = new Com_FamilyBattleList();
		m_Com_FamilyBattleList.InitGeneralObjects((referenceMap[14] as ExportUI));
		m_Com_FlurryPKRank = new Com_FlurryPKRank();
		m_Com_FlurryPKRank.InitGeneralObjects((referenceMap[15] as ExportUI));
		m_Btn_RightArrow = referenceMap[16] as CustomButton;
	}

	/// <summary>
	/// Each sub-component is cleared before its field is nulled, so a second call would fail on the
	/// already-null children.
	/// </summary>
	public void ClearGeneralObjects()
	{
		this.collector = null;
        m_Obj_Main1 = null;
		m_Obj_Main = null;
		m_Obj_GuildBar = null;
		m_Tog_Task = null;
		m_Tog_FlurryPK = null;
		m_Tog_Ectype = null;
		m_Tog_Team = null;
		m_Tog_FamilyRank = null;
		m_Tog_TeamRank = null;
		m_Tog_FamilyBattle = null;
		m_Com_Task.ClearGeneralObjects();
		m_Com_Task = null;
		m_Com_Team.ClearGeneralObjects();
		m_Com_Team = null;
		m_Com_CreateTeam.ClearGeneralObjects();
		m_Com_CreateTeam = null;
		m_Com_RankSmall.ClearGeneralObjects();
		m_Com_RankSmall = null;
		m_Com_FamilyBattleList.ClearGeneralObjects();
		m_Com_FamilyBattleList = null;
		m_Com_FlurryPKRank.ClearGeneralObjects();
		m_Com_FlurryPKRank = null;
		m_Btn_RightArrow = null;
	}

    /// <summary>
    /// Set only by the arrow button. It starts expanded, and the open-mode show tween reads it to
    /// restore the matching arrow rotation.
    /// </summary>
    private bool isExpand = true;
    /// <summary>
    /// One-shot guard so the arrow rotation inside a show tween's OnUpdate is applied once per
    /// tween. PlayShow resets it before each show.
    /// </summary>
    private bool callbackExecuted = false;
    private RectTransform m_MainRect;
    private RectTransform m_MainRect1;
    private RectTransform m_RightArrowRect;
    /// <summary>
    /// Seconds into a show tween after which the arrow is rotated. The open-mode path uses 0.02
    /// instead.
    /// </summary>
    private float targetTimeForCallback = 0.05f;
    /// <summary>
    /// Set by the Task handler and cleared by every other tab handler. A later ison=true for Task
    /// opens taskPanel only if no other tab handler ran in between; otherwise it just shows the
    /// task list.
    /// </summary>
    private bool isOpenClickTask;

    private MEventHandle m_Event;
    private ChildEctypeInfoPanel m_ChildEctypeInfoPanel;

	public MissionSidebarPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0)
	{
		this.customRepelGroupId = 32;
	}

	/// <summary>
	/// The RectTransforms cached here are what PlayShow animates. m_MainRect is also published to
	/// TaskManager until OnDestroy clears it.
	/// </summary>
	protected override void OnShow()
    {
        m_RightArrowRect = m_Btn_RightArrow.GetComponent<RectTransform>();
        m_MainRect = m_Obj_Main.GetComponent<RectTransform>();
        m_MainRect1 = m_Obj_Main1.GetComponent<RectTransform>();
		Manager<TaskManager>.Instance.TaskRect = m_MainRect;

		m_Btn_RightArrow.onClick.AddListener(OnClickRightArrow);
		m_Tog_Task.onValueChanged.AddListener(OnClickTask);
		m_Tog_Team.onValueChanged.AddListener(OnClickTeam);
		m_Tog_FamilyRank.onValueChanged.AddListener(OnClickFamilyRank);
		m_Tog_TeamRank.onValueChanged.AddListener(OnClickTeamRank);
		m_Tog_FamilyBattle.onValueChanged.AddListener(OnClickFamilyBattle);
		m_Tog_Ectype.onValueChanged.AddListener(OnClickEctype);
		m_Tog_FlurryPK.onValueChanged.AddListener(OnClickFlurryPK);

		// Set after the listeners are attached, so a change event raised by this setter reaches
		// OnClickTask and makes the task list the first view.
		m_Tog_Task.IsOn = true;

		m_Com_Team.SetData(m_Tog_Team);
		m_Com_CreateTeam.SetData(m_Tog_Team);

		NeedUpdate = true;
		// The handle is kept so OnDestroy can unsubscribe exactly this handler.
		m_Event = Manager<MiniMapManager>.Instance.OnEvent.Add(OnMapChange);
		// On scaled layouts Main1 takes AppManager.ScaleUI as its scale, and its anchored y is
		// pinned to -116.
		if (AppManager.NeedsMainUIScale())
		{
			m_Obj_Main1.transform.localScale = AppManager.ScaleUI;
			var maRect_Node = m_Obj_Main1.GetComponent<RectTransform>();
			Vector2 pos = maRect_Node.anchoredPosition;
            pos.y = -116;
			maRect_Node.anchoredPosition = pos;
		}
	}

	protected override void OnDestroy()
	{
		Manager<TaskManager>.Instance.TaskRect = null;
		m_MainRect = null;
		m_MainRect1 = null;
		m_RightArrowRect = null;
        Manager<MiniMapManager>.Instance.OnEvent.Remove(m_Event);
		m_Event = null;
		// The ectype child panel exists only if the Ectype tab was used, hence the
		// null-conditional close.
		m_ChildEctypeInfoPanel?.Close();
		m_ChildEctypeInfoPanel = null;
    }

	/// <summary>
	/// Waits 4 frames, then slides Main1 back in with the shortened open-mode timings.
	/// </summary>
	protected override void OnCustomCancelRepel()
	{
		CommonUtils.DelayFrameDoAction(4, () =>
		{
			PlayShow(true, true);
		});
	}

	/// <summary>
	/// Hides the arrow and both content roots at once, then after 4 frames runs the open-mode hide
	/// tween that moves Main1 to x=250.
	/// </summary>
	protected override void OnCustomRepel()
	{
		m_Btn_RightArrow.gameObject.SetActive(false);
		m_Obj_Main1.SetActive(false);
		m_Obj_Main.SetActive(false);
		CommonUtils.DelayFrameDoAction(4, () =>
		{
			PlayShow(false, true);
		});
	}

	/// <summary>
	/// Only ison=true is handled. Each tab handler hides every other child component and shows its
	/// own.
	/// </summary>
	private void OnClickTask(bool ison)
    {
        if (ison)
        {
			if (isOpenClickTask)
			{
				UIManager.GetUIPanel<taskPanel>().Open();
			}
			else
			{
				m_Com_Task.collector.gameObject.SetActive(true);
				m_Com_CreateTeam.collector.gameObject.SetActive(false);
				m_Com_Team.collector.gameObject.SetActive(false);
				m_Com_RankSmall.collector.gameObject.SetActive(false);
				m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
				m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			}
			isOpenClickTask = true;
        }
    }

    private void OnClickTeam(bool ison)
    {
        if (ison)
        {
            m_Com_Task.collector.gameObject.SetActive(false);
            m_Com_RankSmall.collector.gameObject.SetActive(false);
            m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
            // A team counts only when teamData and slot 0 both exist and UseFlag is nonzero.
            // Otherwise the create-team component is shown, and only an existing team is
            // refreshed.
            bool isTeam = PlayerDataHolder.teamData != null && PlayerDataHolder.teamData[0] != null &&
                          PlayerDataHolder.teamData[0].UseFlag != 0;
			m_Com_CreateTeam.collector.gameObject.SetActive(!isTeam);
            m_Com_Team.collector.gameObject.SetActive(isTeam);
            m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
            if(isTeam)
            {
                m_Com_Team.RefreshUi();
            }
			isOpenClickTask = false;
		}
    }

    /// <summary>
    /// Family rank and team rank share m_Com_RankSmall and differ only in which list they load.
    /// Turning either off hides it.
    /// </summary>
    private void OnClickFamilyRank(bool ison)
    {
        if (ison)
        {
            m_Com_Task.collector.gameObject.SetActive(false);
            m_Com_CreateTeam.collector.gameObject.SetActive(false);
            m_Com_Team.collector.gameObject.SetActive(false);
            m_Com_RankSmall.collector.gameObject.SetActive(true);
            m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
            m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			isOpenClickTask = false;
			m_Com_RankSmall.ShowFamilyList();
		}
		else
		{
			m_Com_RankSmall.Hide();
		}
    }

    private void OnClickTeamRank(bool ison)
    {
        if (ison)
        {
            m_Com_Task.collector.gameObject.SetActive(false);
            m_Com_CreateTeam.collector.gameObject.SetActive(false);
            m_Com_Team.collector.gameObject.SetActive(false);
            m_Com_RankSmall.collector.gameObject.SetActive(true);
            m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
            m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			isOpenClickTask = false;
			m_Com_RankSmall.ShowTeamList();
		}
		else
		{
			m_Com_RankSmall.Hide();
		}
    }

    private void OnClickFamilyBattle(bool ison)
    {
        if (ison)
        {
            m_Com_Task.collector.gameObject.SetActive(false);
            m_Com_CreateTeam.collector.gameObject.SetActive(false);
            m_Com_Team.collector.gameObject.SetActive(false);
            m_Com_RankSmall.collector.gameObject.SetActive(false);
            m_Com_FamilyBattleList.collector.gameObject.SetActive(true);
            m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			isOpenClickTask = false;
			m_Com_FamilyBattleList.RefreshData();
		}
		else
		{
			m_Com_RankSmall.Hide();
		}
	}

	/// <summary>
	/// No local component serves this tab. The child panel is opened under m_Obj_Main on first use
	/// and only unhidden afterwards. Turning the tab off hides it without closing it; closing
	/// happens in OnMapChange or OnDestroy.
	/// </summary>
	private void OnClickEctype(bool ison)
    {
        if (ison)
        {
            m_Com_Task.collector.gameObject.SetActive(false);
            m_Com_CreateTeam.collector.gameObject.SetActive(false);
            m_Com_Team.collector.gameObject.SetActive(false);
            m_Com_RankSmall.collector.gameObject.SetActive(false);
            m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
            m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			isOpenClickTask = false;
			m_ChildEctypeInfoPanel = UIManager.GetChildPanel<ChildEctypeInfoPanel>();
			if (m_ChildEctypeInfoPanel.eUIState != EUIState.Open)
			{
				m_ChildEctypeInfoPanel.Open(this, m_Obj_Main.transform);
			}
			else
			{
				m_ChildEctypeInfoPanel.SetHide(false);
			}
		}
		else
		{
			m_ChildEctypeInfoPanel.SetHide(true);
		}
    }

    private void OnClickFlurryPK(bool ison)
    {
        if (ison)
        {
            m_Com_Task.collector.gameObject.SetActive(false);
            m_Com_CreateTeam.collector.gameObject.SetActive(false);
            m_Com_Team.collector.gameObject.SetActive(false);
            m_Com_RankSmall.collector.gameObject.SetActive(false);
            m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
            m_Com_FlurryPKRank.collector.gameObject.SetActive(true);
			isOpenClickTask = false;
		}
    }

    /// <summary>
    /// flg picks show or hide. open picks the repel path, which moves Main1, over the arrow path,
    /// which moves Main and the arrow and fades Main's CanvasGroup. In an arrow-path show, the
    /// arrow goes to x=-275 and its CanvasGroup fades to 1 over 0.17s, Main goes to x=0 over 0.15s,
    /// and the arrow rotation resets once the tween passes 0.05s. In open mode upDura drops to 0.05
    /// and the trigger to 0.02.
    /// </summary>
    private void PlayShow(bool flg,bool open = false)
    {
        float upDura = 0.17f;
        float rightDura = 0.15f;
		float ttime = this.targetTimeForCallback;
		
        if (open)
        {
            upDura = 0.050f;
			ttime = 0.020f;
		}

		if (flg)
        {
            callbackExecuted = false;
            Tween tween = null;
			if (open)
			{
				m_Obj_Main1.SetActive(true);
				m_Btn_RightArrow.gameObject.SetActive(true);
				// The lambda captures the tween variable, which is assigned before the first
				// OnUpdate can run, so tween.Elapsed() is valid inside it. The rotation follows
				// isExpand: 0 when expanded, 180 when collapsed.
				tween = m_MainRect1.DOAnchorPosX(-5, upDura).SetEase(Ease.Linear).OnComplete(() =>
				{
				}).OnUpdate(() =>
				{
					if (!callbackExecuted && tween.Elapsed() >= ttime)
					{
						if (isExpand)
						{
							m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 0, 0);
						}
						else
						{
							m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 180, 0);
						}
						callbackExecuted = true;
					}
				});
				m_Obj_Main.SetActive(true);
			}
			else
			{
				m_RightArrowRect.DOAnchorPosX(-275, upDura).SetEase(Ease.Linear);
				tween = m_MainRect.DOAnchorPosX(0, rightDura).SetEase(Ease.Linear).OnUpdate(() =>
				{
					if (!callbackExecuted && tween.Elapsed() >= ttime)
					{
						m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 0, 0);
						callbackExecuted = true;
					}
				});
				m_MainRect.GetComponent<CanvasGroup>().DOFade(1, upDura).SetEase(Ease.Linear);
				m_Obj_Main.SetActive(true);
			}
        }
        else
        {
			if (open)
			{
				m_Obj_Main1.GetComponent<RectTransform>().DOAnchorPosX(250, upDura).SetEase(Ease.Linear).OnComplete(() =>
				{
					m_Obj_Main.SetActive(false);
				});
				m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 0, 0);
			}
			else
			{
				// The arrow moves to x=-25 and Main slides to x=400 over 0.15s. Main is
				// deactivated only on completion, so the slide stays visible, while the arrow
				// flips to 180 immediately.
				m_RightArrowRect.DOAnchorPosX(-25, upDura).SetEase(Ease.Linear);
				m_MainRect.DOAnchorPosX(400, rightDura).SetEase(Ease.Linear).OnComplete(() =>
				{
					m_Obj_Main.SetActive(false);
				});
				m_MainRect.GetComponent<CanvasGroup>().DOFade(0, upDura).SetEase(Ease.Linear);
				m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 180, 0);
			}
		}
    }

    /// <summary>
    /// Each click flips isExpand and plays the arrow-path show or hide to match.
    /// </summary>
    private void OnClickRightArrow()
    {
        isExpand = !isExpand;
        if (isExpand)
        {
            PlayShow(true);
        }
        else
        {
            PlayShow(false);
        }
    }
    
    /// <summary>
    /// The only per-frame work is forwarding to the team component.
    /// </summary>
    protected override void Update()
    {
        m_Com_Team.OnUpdate();
    }

	/// <summary>
	/// Reacts only to MAP_CHANGE. mapId is unboxed to int, so a value that is not a boxed int
	/// throws InvalidCastException. Checks run in priority order: brawl map, family battle lands (a
	/// floor that matches any entry's ACampEnter "floor"), tower battle floors, then the flurry PK
	/// warp floor. A floor equal to m_BrawlMapId that also appears in the lands list takes the
	/// brawl branch.
	/// </summary>
	private void OnMapChange(MINI_MAP_TYPE_EVENT type, object mapId)
	{
		if (type == MINI_MAP_TYPE_EVENT.MAP_CHANGE)
		{
			int floorId = (int)mapId;
			bool isBoss = false;
			var ConfigManager = Manager<ConfigManager>.Instance;
			var towerConfig = ConfigManager.GetTbMonsterTowerBaseConfig();
			var flurryConfig = ConfigManager.GetTbModelFlurryPkConfig();
			int flurryId = flurryConfig.WarpFloor;
			List<FamilyBattleLandsListConfig> list = Manager<FamilyManager>.Instance.FamilyBattleLandsConfig;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].ACampEnter["floor"] == floorId)
				{
					isBoss = true;
					break;
				}
			}

			if (floorId == Manager<FamilyManager>.Instance.m_BrawlMapId)
			{
				m_Tog_FamilyRank.gameObject.SetActive(true);
				m_Tog_TeamRank.gameObject.SetActive(true);
				m_Tog_FamilyRank.IsOn = true;
				m_Tog_Task.gameObject.SetActive(false);
				m_Tog_Team.gameObject.SetActive(false);
				m_Tog_FamilyBattle.gameObject.SetActive(false);
				m_Tog_Ectype.gameObject.SetActive(false); 
				m_Tog_FlurryPK.gameObject.SetActive(false);
			}
			else if (isBoss)
			{
				m_Tog_Team.gameObject.SetActive(true);
				m_Tog_FamilyBattle.gameObject.SetActive(true);
				m_Tog_FamilyRank.gameObject.SetActive(false);
				m_Tog_TeamRank.gameObject.SetActive(false);
				m_Tog_Task.gameObject.SetActive(false);
				m_Tog_FamilyBattle.IsOn = true;
				m_Tog_Ectype.gameObject.SetActive(false);
				m_Tog_FlurryPK.gameObject.SetActive(false);
			}
			else if (towerConfig.BattleFloorId.Contains(floorId))
			{
				m_Tog_Team.gameObject.SetActive(true);
				m_Tog_FamilyBattle.gameObject.SetActive(false);
				m_Tog_FamilyRank.gameObject.SetActive(false);
				m_Tog_TeamRank.gameObject.SetActive(false);
				m_Tog_Task.gameObject.SetActive(false);
				m_Tog_Ectype.gameObject.SetActive(true);
				m_Tog_FlurryPK.gameObject.SetActive(false);
				m_Tog_Ectype.IsOn = true;
			}
			else if (floorId == flurryId)
			{
				m_Tog_Team.gameObject.SetActive(true);
				m_Tog_FamilyBattle.gameObject.SetActive(false);
				m_Tog_FamilyRank.gameObject.SetActive(false);
				m_Tog_TeamRank.gameObject.SetActive(false);
				m_Tog_Task.gameObject.SetActive(false);
				m_Tog_Ectype.gameObject.SetActive(false);
				m_Tog_FlurryPK.gameObject.SetActive(true);
				m_Tog_FlurryPK.IsOn = true;
			}
			else if (m_Tog_FamilyRank.gameObject.activeSelf || m_Tog_TeamRank.gameObject.activeSelf
			                                               || m_Tog_FamilyBattle.gameObject.activeSelf || m_Tog_Ectype.gameObject.activeSelf
			                                               || m_Tog_FlurryPK.gameObject.activeSelf)
			{
				m_Tog_Task.gameObject.SetActive(true);
				m_Tog_Team.gameObject.SetActive(true);
				m_Tog_Task.IsOn = true;
				m_Tog_FamilyRank.gameObject.SetActive(false);
				m_Tog_TeamRank.gameObject.SetActive(false);
				m_Tog_FamilyBattle.gameObject.SetActive(false);
				m_Tog_Ectype.gameObject.SetActive(false);
				m_Tog_FlurryPK.gameObject.SetActive(false);
				m_ChildEctypeInfoPanel?.Close();
				m_ChildEctypeInfoPanel = null;
			}
		}
	}
}


public class Com_BtnMulit : IUIGeneral
{

	public const string RESPATH = "assets/res/prefabs/ui/panels/mulitpanel/com_btnmulit.prefab";
	public ReferenceCollector collector;
	public GameObject m_Obj_HighLightImg;
	public Com_PlayerMulit m_Com_PlayerMulit;
	public TextMeshProUGUI m_Txt_PlayerName;
	public TextMeshProUGUI m_Txt_JobTable;
	public TextMeshProUGUI m_Txt_Job;
	public Image m_Img_healthyflag;
	public GameObject m_Obj_Offline;
	public CustomButton Btn_Head;
	public CustomButton Btn_Mulit;

	/// <summary>
	/// Runs at the end of InitGeneralObjects because Btn_Head comes from the already-bound
	/// m_Com_PlayerMulit. Btn_Mulit is the button on the entry's own root, and the highlight starts
	/// off.
	/// </summary>
	private void OnInit()
	{
		Btn_Head = m_Com_PlayerMulit.Button;
		Btn_Mulit = collector.GetComponent<CustomButton>();
		Btn_Mulit.onClick.AddListener(OnClickMulit);
		m_Obj_HighLightImg.SetActive(false);
	}

	/// <summary>
	/// Resets the action and the throttle time. It is called first in ClearGeneralObjects, before
	/// the child component is cleared.
	/// </summary>
	private void OnClear()
	{
		Btn_Head = null;
		Btn_Mulit = null;
		m_Action = null;
		m_ClickTime = 0;
	}

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			this.InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] referenceMap = collector.ReferenceMap;
		m_Obj_HighLightImg = referenceMap[0] as GameObject;
		m_Com_PlayerMulit = new Com_PlayerMulit();
		m_Com_PlayerMulit.InitGeneralObjects((referenceMap[1] as ExportUI));
		m_Txt_PlayerName = referenceMap[2] as TextMeshProUGUI;
		m_Txt_JobTable = referenceMap[3] as TextMeshProUGUI;
		m_Txt_Job = referenceMap[4] as TextMeshProUGUI;
		m_Img_healthyflag = referenceMap[5] as Image;
		m_Obj_Offline = referenceMap[6] as GameObject;
		this.OnInit();
	}

	public void ClearGeneralObjects()
	{
		this.OnClear();
		this.collector = null;
		m_Obj_HighLightImg = null;
		m_Com_PlayerMulit.ClearGeneralObjects();
		m_Com_PlayerMulit = null;
		m_Txt_PlayerName = null;
		m_Txt_JobTable = null;
		m_Txt_Job = null;
		m_Img_healthyflag = null;
		m_Obj_Offline = null;
	}

    /// <summary>
    /// The entry is hidden when info is null or has an empty Uid. The player counts as offline when
    /// Online and Offline are both 0: with Online=0 and Offline=0 the offline marker shows and the
    /// head button is disabled; with Online=1 the marker hides and the button is enabled. The
    /// health sprite comes from PetManager for info.Injury.
    /// </summary>
    public void SetData(Proto_PlayerInfo info)
    {
        if (info != null && !string.IsNullOrEmpty(info.Uid))
        {
            collector.gameObject.SetActive(true);
            m_Com_PlayerMulit.SetData(info);
            m_Txt_PlayerName.text = info.Name;
            m_Txt_Job.text = info.Job;
            
            bool flg = info.Online == 0 && info.Offline == 0;
            m_Obj_Offline.SetActive(flg);
            m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury));
            Btn_Head.interactable = !flg;
		}
        else
        {
            collector.gameObject.SetActive(false);
        }
    }

    public void SetSelectStatus(bool flg)
    {
        m_Obj_HighLightImg.SetActive(flg);
	}

	/// <summary>
	/// Time.time of the last accepted click, starting at 0. Clicks before Time.time reaches 1 are
	/// therefore rejected.
	/// </summary>
	private float m_ClickTime;
    public Action m_Action;

    /// <summary>
    /// A click within one second of the last accepted one shows a throttle tip. Rejected clicks
    /// don't move m_ClickTime, so spamming doesn't extend the wait. For example, after a click
    /// accepted at 10.0, one at 10.6 is rejected and one at 11.0 passes, since 1 is not less than
    /// 1.
    /// </summary>
    private void OnClickMulit()
    {
        if (Time.time - this.m_ClickTime < 1)
        {
            Manager<NotifyManager>.Instance.Tip("你操作太频繁了，休息一下吧！");
            return;
        }

        this.m_ClickTime = Time.time;
        m_Action?.Invoke();
    }
}
