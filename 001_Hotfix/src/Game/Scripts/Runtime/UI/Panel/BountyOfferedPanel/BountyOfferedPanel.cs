/*
 * Builds the bounty panel. It binds the prefab's widgets by index. It then draws a server
 * Proto_SC_Trust message in three parts: a task list on the left, a star count and progress bar,
 * and four reward slots. Data arrives either through Open(info), which OnShow draws once, or
 * through BountyOfferedManager events, which OnEvent routes to OnInfoRefresh. Changing the uid in
 * m_Com_Mulit sends a "获取信息" request, and the reply arrives as one of those events. Task rows are
 * pooled Com_SubmitResource clones of a template row, reused by position across refreshes; they
 * and the reward slots send Proto_CS_Trust requests keyed by the current uid.
 */
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BountyOfferedPanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/bountyofferedpanel/bountyofferedpanel.prefab";
	public ReferenceCollector collector;
	public CustomButton m_Btn_Close;
	public TextMeshProUGUI m_Txt_Title;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public ScrollRect m_URollv_LeftScrollView;
	public Com_SubmitResource m_Com_SubmitResource;
	public GameObject m_Obj_Empty;
	public TextMeshProUGUI m_Txt_Progress;
	public Com_TipBtn m_Com_TipBtn;
	public GameObject m_Obj_Down;
	public TextMeshProUGUI m_Txt_StarNum;
	public Image m_Img_Progress;
	public Com_Item m_Com_Item1;
	public Com_Item m_Com_Item2;
	public Com_Item m_Com_Item3;
	public Com_Item m_Com_Item4;
	public Com_Currency m_Currency;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		// If the object has no ReferenceCollector, nothing is bound and every widget field keeps
		// its previous value.
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
			InitGeneralObjects(collector);
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		// ReferenceMap is read by fixed position, 0 through 22, so the prefab's collector order
		// must match these indices; a wrong entry becomes null through the as casts instead of
		// throwing.
		var objectArray = collector.ReferenceMap;
		m_Btn_Close = objectArray[0] as CustomButton;
		m_Txt_Title = objectArray[1] as TextMeshProUGUI;
		m_Obj_TabList = objectArray[2] as GameObject;
		m_Tog_Tab_1 = objectArray[3] as CustomToggle;
		m_Tog_Tab_2 = objectArray[4] as CustomToggle;
		m_Tog_Tab_3 = objectArray[5] as CustomToggle;
		m_Tog_Tab_4 = objectArray[6] as CustomToggle;
		m_Tog_Tab_5 = objectArray[7] as CustomToggle;
		// Composite widgets get a new wrapper that binds itself from the ExportUI entry at its
		// slot.
		m_Com_Mulit = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(objectArray[8] as ExportUI);
		m_Obj_Default = objectArray[9] as GameObject;
		m_URollv_LeftScrollView = objectArray[10] as ScrollRect;
		m_Com_SubmitResource = new Com_SubmitResource();
		m_Com_SubmitResource.InitGeneralObjects(objectArray[11] as ExportUI);
		m_Obj_Empty = objectArray[12] as GameObject;
		m_Txt_Progress = objectArray[13] as TextMeshProUGUI;
		m_Com_TipBtn = new Com_TipBtn();
		m_Com_TipBtn.InitGeneralObjects(objectArray[14] as ExportUI);
		m_Obj_Down = objectArray[15] as GameObject;
		m_Txt_StarNum = objectArray[16] as TextMeshProUGUI;
		m_Img_Progress = objectArray[17] as Image;
		m_Com_Item1 = new Com_Item();
		m_Com_Item1.InitGeneralObjects(objectArray[18] as ExportUI);
		m_Com_Item2 = new Com_Item();
		m_Com_Item2.InitGeneralObjects(objectArray[19] as ExportUI);
		m_Com_Item3 = new Com_Item();
		m_Com_Item3.InitGeneralObjects(objectArray[20] as ExportUI);
		m_Com_Item4 = new Com_Item();
		m_Com_Item4.InitGeneralObjects(objectArray[21] as ExportUI);
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(objectArray[22] as ExportUI);
	}

	/// <summary>
	/// Each wrapper is cleared before its field is nulled, so this needs a prior
	/// InitGeneralObjects; a second call in a row would dereference the nulled wrappers.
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
		m_URollv_LeftScrollView = null;
		m_Com_SubmitResource.ClearGeneralObjects();
		m_Com_SubmitResource = null;
		m_Obj_Empty = null;
		m_Txt_Progress = null;
		m_Com_TipBtn.ClearGeneralObjects();
		m_Com_TipBtn = null;
		m_Obj_Down = null;
		m_Txt_StarNum = null;
		m_Img_Progress = null;
		m_Com_Item1.ClearGeneralObjects();
		m_Com_Item1 = null;
		m_Com_Item2.ClearGeneralObjects();
		m_Com_Item2 = null;
		m_Com_Item3.ClearGeneralObjects();
		m_Com_Item3 = null;
		m_Com_Item4.ClearGeneralObjects();
		m_Com_Item4 = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
	}

	/// <summary>
	/// Handle from BountyOfferedManager.OnEvent, kept so OnDestroy can unsubscribe.
	/// </summary>
	private Hotfix.Core.MEventHandle m_EventHandle;

	//任务列表
	private Google.Protobuf.Collections.RepeatedField<Proto_TrustTask> m_tasksList;

	//奖励列表
	private Google.Protobuf.Collections.RepeatedField<Proto_TrustReward> m_rewardsList;

	//任务提交得模板对象列表（复用主要用）
	private List<Com_SubmitResource> m_submitResources;

	//刷新单次价格,刷新需求vip等级，当前刷新次数，总计刷新次数
	private int m_gold, m_vip, m_count, m_max;

	/// <summary>
	/// Uid picked in m_Com_Mulit; sent as KUid with panel requests and passed to every task row and
	/// to m_Currency.
	/// </summary>
	private string m_Uid;

	/// <summary>
	/// Message given to Open; its Maxcnt is overwritten on each refresh and is what RewardRefresh
	/// compares Starneed against.
	/// </summary>
	private Proto_SC_Trust m_Info;

	/// <summary>
	/// True only from Open(info) until the end of OnShow, so uid changes during setup don't trigger
	/// a server request.
	/// </summary>
	private bool isOpen;

	//领取奖励按钮
	private Com_Item[] m_AwardsBtn;

	/// <summary>
	/// Normal layer with no repel type on either side; the custom repel group is set after the base
	/// call.
	/// </summary>
	public BountyOfferedPanel() : base(EUILayer.Normal, EUIRepelType.None,
		EUIRepelType.None, 0)
	{
		customRepelGroupId = (int) EUIRepelGroup.BOUNTYOFFERED;
	}

	/// <summary>
	/// Stores the message before Open so OnShow can draw it without a round trip.
	/// </summary>
	public void Open(Proto_SC_Trust info)
	{
		m_Info = info;
		isOpen = true;
		Open();
	}

	protected override void OnShow()
	{
		m_Txt_Title.text = "悬 赏";
		m_Btn_Close.onClick.AddListener(Close);
		m_EventHandle = Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnEvent);
		// The row pool starts empty on each show, so rows are cloned again on the first refresh.
		m_submitResources = new List<Com_SubmitResource>();
		m_AwardsBtn = new Com_Item[] {m_Com_Item1, m_Com_Item2, m_Com_Item3, m_Com_Item4};
		// Any OnChangeUid call made while isOpen is still true only stores the uid and updates the
		// currency display.
		m_Com_Mulit.Init(OnChangeUid);
		// Draws the Open message through the same path as server events; a null m_Info is dropped
		// by OnEvent.
		OnEvent(OtherFunctionType.BountyOffered, m_Info);
		isOpen = false;
	}

	private void OnChangeUid(string uid)
	{
		m_Uid = uid;
		m_Currency.SetUid(m_Uid);
		// After setup, each uid change asks the server for that uid's bounty info.
		if (!isOpen)
		{
			OnPanelRefersh();
		}
	}

	protected override void OnDestroy()
	{
		// Only the pooled clones are cleared here; the template m_Com_SubmitResource is left to
		// ClearGeneralObjects.
		Manager<BountyOfferedManager>.Instance.OnEvent.Remove(m_EventHandle);
		if (m_submitResources != null)
		{
			foreach (var _com in m_submitResources)
			{
				_com.ClearGeneralObjects();
			}

			m_submitResources.Clear();
			m_submitResources = null;
		}

		isOpen = false;
	}

	private void OnEvent(OtherFunctionType type, object _obj)
	{
		if (type != OtherFunctionType.BountyOffered)
			return;
		// The explicit cast throws if a BountyOffered event carries anything other than a
		// Proto_SC_Trust; Type values other than the two below are ignored.
		Proto_SC_Trust info = (Proto_SC_Trust) _obj;
		if (info == null)
			return;
		switch (info.Type)
		{
			case "显示信息":
				OnInfoRefresh(info);
				break;
			case "功能未开启":
				// Feature closed: the list and bottom area are hidden and only the empty view
				// shows.
				m_URollv_LeftScrollView.gameObject.SetActive(false);
				m_Obj_Down.SetActive(false);
				m_Obj_Empty.SetActive(true);
				break;
		}
	}

	/// <summary>
	/// 主动请求消息刷新
	/// </summary>
	private void OnPanelRefersh()
	{
		Proto_CS_Trust m_info = new Proto_CS_Trust();
		m_info.Type = "获取信息";
		m_info.KUid = m_Uid;
		Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(m_info);
	}

	/// <summary>
	/// 服务器返回刷新消息
	/// </summary>
	/// <param name="rInfo"></param>
	private void OnInfoRefresh(Proto_SC_Trust rInfo)
	{
		m_tasksList = rInfo.Tasks;
		// Must come before RightInfoRefresh, because RewardRefresh reads Maxcnt from m_Info, not
		// from rInfo; this needs m_Info set by Open.
		m_Info.Maxcnt = rInfo.Maxcnt;
		LeftTasksListRefresh();
		RightInfoRefresh(rInfo);
		m_gold = rInfo.RefreshNeedGold;
		m_vip = rInfo.RefreshNeedVip;
		m_count = rInfo.RefreshCount;
		m_max = rInfo.RefreshMax;
	}

	/// <summary>
	/// 左边面板刷新
	/// </summary>
	private void LeftTasksListRefresh()
	{
		//先都隐藏
		foreach (var child in m_submitResources)
		{
			// Hides every pooled row first, so rows past the new task count stay hidden.
			child.collector.gameObject.SetActive(false);
		}

		if (m_tasksList.Count > 0)
		{
			m_URollv_LeftScrollView.gameObject.SetActive(true);
			m_Obj_Down.SetActive(true);
			m_Obj_Empty.SetActive(false);
			for (int i = 0; i < m_tasksList.Count; i++)
			{
				var task = m_tasksList[i];
				Com_SubmitResource _com;
				// Rows are reused by position: with 5 pooled rows and 3 tasks, rows 0 to 2 are
				// refilled and rows 3 and 4 stay hidden.
				if (m_submitResources.Count > i)
				{
					_com = m_submitResources[i];
				}
				else
				{
					_com = new Com_SubmitResource();
					// New rows clone the template's collector under the scroll content, so the
					// pool only grows.
					ReferenceCollector refCollector =
						GameObject.Instantiate(m_Com_SubmitResource.collector, m_URollv_LeftScrollView.content);
					_com.InitGeneralObjects(refCollector);
					m_submitResources.Add(_com);
				}

				_com.collector.gameObject.SetActive(true);
				// The index is 1-based; the row sends it back in star-add and submit requests.
				_com.SetData(task, i + 1, m_Uid);
				_com.SetAddCallBack(OnClickAddStarCallBack);
			}
		}
		else //表空
		{
			m_URollv_LeftScrollView.gameObject.SetActive(false);
			m_Obj_Down.SetActive(false);
			m_Obj_Empty.SetActive(true);
		}
	}

	/// <summary>
	/// 右边面板刷新
	/// </summary>
	/// <param name="rInfo"></param>
	private void RightInfoRefresh(Proto_SC_Trust rInfo)
	{
		int haveCompleted = 0;
		// Counts tasks with Finished == 1; 2 done of 5 gives "2/5" with the 2 coloured.
		for (int i = 0; i < m_tasksList.Count; i++)
		{
			if (m_tasksList[i].Finished == 1)
				haveCompleted++;
		}

		m_Txt_Progress.text = string.Format("<color=#FF7E56>{0}</color>/{1}", haveCompleted, m_tasksList.Count);
		m_Txt_StarNum.text = string.Format("{0}", rInfo.Maxcnt);
		// Maxcnt 15 gives 0.5; Unity clamps fillAmount to 0..1, so values of 30 and above show a
		// full bar.
		m_Img_Progress.fillAmount = rInfo.Maxcnt / 30f;
		m_rewardsList = rInfo.Rewards;
		RewardRefresh();
	}

	/// <summary>
	/// 刷新星级奖励栏
	/// </summary>
	private void RewardRefresh()
	{
		// Walks the four fixed slots; slot i shows reward i only when that reward exists and has
		// at least one item, and only its first item is drawn.
		for (int i = 0; i < m_AwardsBtn.Length; i++)
		{
			var com = m_AwardsBtn[i];
			if (i < m_rewardsList.Count && m_rewardsList[i].Items.Count > 0)
			{
				bool enough = m_Info.Maxcnt >= m_rewardsList[i].Starneed;
				bool hasGot = m_rewardsList[i].Got;
				var data = m_rewardsList[i].Items[0];
				// Listeners are removed on every refresh so repeated refreshes don't stack
				// handlers.
				com.m_Button.onClick.RemoveAllListeners();
				if (data.Tp == 1) //1物品/2灵魂/3混合属性[混合属性具体看Tp = 3用到的key超链接]
				{
					com.SetData(data.Item, true, false, true);
					if (enough && !hasGot)
					{
						// Copied to a local so each lambda gets its own 1-based index instead of
						// the shared loop variable i.
						int awardIndex = i + 1;
						com.m_Button.onClick.AddListener(() => { OnClickGetAward(awardIndex); });
					}
					else
					{
						com.m_Button.onClick.AddListener(() =>
						{
							Manager<ItemManager>.Instance.ShowItemTemplate(data.Item.Id, new Vector2(50, 0),
								new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
						});
					}

					// The m_Obj_Use overlay shows while the star count is below Starneed; the
					// selected state marks a reward already taken.
					com.m_Obj_Use.SetActive(!enough);
					com.SetSelected(hasGot);
				}
				else if (data.Tp == 3)
				{
					// Currency rewards get a claim handler only while claimable; otherwise
					// clicking does nothing.
					com.SetCurrencyData((PROTO_CURRENCY) data.Id, data.Count);
					if (enough && !hasGot)
					{
						int awardIndex = i + 1;
						com.m_Button.onClick.AddListener(() => { OnClickGetAward(awardIndex); });
					}
				}
			}
			else
			{
				com.SetEmpty();
			}
		}
	}

	/// <summary>
	/// 刷星
	/// </summary>
	/// <param name="rId"></param>
	private void OnClickAddStarCallBack(int rId)
	{
		// rId is the 1-based row index that the row passes through its add callback.
		Proto_CS_Trust m_info = new Proto_CS_Trust();
		m_info.Type = "任务刷星";
		m_info.RefreshTaskIdx = rId;
		m_info.KUid = m_Uid;
		Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(m_info);
	}

	/// <summary>
	/// 领取奖励
	/// </summary>
	/// <param name="page"></param>
	private void OnClickGetAward(int page)
	{
		Proto_CS_Trust m_info = new Proto_CS_Trust();
		m_info.Type = "领取奖励";
		// page is the 1-based reward slot, slot i + 1 in RewardRefresh.
		m_info.RewardIdx = page;
		m_info.KUid = m_Uid;
		Manager<BountyOfferedManager>.Instance.SendBountyOfferedC2S(m_info);
	}
}
