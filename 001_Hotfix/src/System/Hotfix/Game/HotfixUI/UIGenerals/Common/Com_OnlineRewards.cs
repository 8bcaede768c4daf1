/*
 * Shows an online reward list. Binding caches the time text, the scroll view and a template row,
 * then OnInit creates the row pool and the data list. SetOnlineRewards hides every pooled row,
 * shows the online time, puts status 2 entries last and fills one pooled row per entry, cloning
 * the template when the pool runs short, then records the activity id. ClearGeneralObjects runs
 * OnClear to release the pooled rows first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

///<summary>
///UI实体预制体：Assets/Res/Prefabs/UI/Common/Com_OnlineRewards.prefab
///脚本工具生成：请勿直接修改 
///</summary>
public class Com_OnlineRewards : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/com_onlinerewards.prefab";
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Time;
	public ScrollRect m_URollv_Infos;
	public Com_ActivityListInfo m_Com_ActivityListInfo;
	private List<Com_ActivityListInfo> m_activityLists;

    private List<Proto_ActivityData> m_DataList;
    /// <summary>
    /// 玩家Id
    /// </summary>
    private string m_Uid;

	private int m_activityId = -1;

	

	// 程序手写代码开始位置。
	private void OnInit()
	{
		m_activityLists = new List<Com_ActivityListInfo>();
		m_DataList = new List<Proto_ActivityData>();
	}

	private void OnClear()
	{
		if (m_activityLists != null)
		{
			foreach (var item in m_activityLists)
			{
				item.ClearGeneralObjects();
			}
			m_activityLists.Clear();
			m_activityLists = null;
		}

		m_DataList.Clear();
		m_DataList = null;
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
			InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] objs = collector.ReferenceMap;
		m_Txt_Time = objs[0] as TextMeshProUGUI;
		m_URollv_Infos = objs[1] as ScrollRect;
		m_Com_ActivityListInfo = new Com_ActivityListInfo();
		m_Com_ActivityListInfo.InitGeneralObjects(objs[2] as ExportUI);
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Txt_Time = null;
		m_URollv_Infos = null;
		m_Com_ActivityListInfo.ClearGeneralObjects();
		m_Com_ActivityListInfo = null;
	}

	/// <summary>
	/// 设置累计在线奖励数据
	/// </summary>
	/// <param name="rInfo"></param>
	/// <param name="rUid"></param>
	public void SetOnlineRewards(Proto_SC_Activity rInfo, string rUid)
	{
		m_Uid = rUid;
		// Hiding all rows first means rows past the new list's length stay hidden; the loop shows
		// again the ones it fills.
		foreach (var item in m_activityLists)
		{
			item.collector.gameObject.SetActive(false);
		}
		// Hours and Minutes are TimeSpan components padded to two digits, so 5400 seconds gives 01
		// and 30. Hours excludes whole days, so 90000 seconds gives 01 and 00.
		TimeSpan timeSpan = TimeSpan.FromSeconds(rInfo.Time.ToInt());
		m_Txt_Time.text = $"{timeSpan.Hours:D2}" + "小时" + $"{timeSpan.Minutes:D2}" + "分钟";
		// Sorting works on a copy, so rInfo.ListInfo itself is not reordered.
		List<Proto_ActivityData> data = new List<Proto_ActivityData>(rInfo.ListInfo);
		SortList(data);
		for (int i = 0; i < m_DataList.Count; i++)
		{
			Proto_ActivityData info = m_DataList[i];
			Com_ActivityListInfo item;
			// Reuses pooled row i if it exists; otherwise it clones the template's GameObject
			// under the scroll content and binds the clone's ReferenceCollector.
			if (m_activityLists.Count > i)
			{
				item = m_activityLists[i];
			}
			else
			{
				item = new Com_ActivityListInfo();
				ReferenceCollector tempObj = GameObject.Instantiate(m_Com_ActivityListInfo.collector, m_URollv_Infos.content);
				item.InitGeneralObjects(tempObj);
				m_activityLists.Add(item);
			}

			// Old listeners are removed because rows are reused; otherwise one click would fire
			// once for each earlier fill.
			item.m_Btn_Submit.onClick.RemoveAllListeners();
			// info is scoped to each iteration, so each row's lambda sends its own entry's Id,
			// while m_Uid is read at the moment of the click.
			item.m_Btn_Submit.onClick.AddListener(() =>
			{
				Manager<ActivityManager>.Instance.SendActivity("累计在线奖励领取", m_Uid, info.Id, rInfo.ActivityId, "", 0);
			});
			item.collector.gameObject.SetActive(true);
			item.m_Com_Item.SetData(info.Item);
			// Only piles above 1 get a count label; for example, a Pile of 3 shows X3.
			if (info.Item.Pile > 1)
			{
				item.m_Com_Item.m_Txt_Num.text = $"X{info.Item.Pile}";
			}
			item.m_Txt_Msg.text = info.Memo;
			// Status 1 shows the enabled claim button and the item dot. Status 0 shows a grey
			// not-reached button. Any other value shows the received image and hides the button.
			if (info.Status == 1)
			{
				item.m_Btn_Submit.gameObject.SetActive(true);
				item.m_Btn_Submit.Title.text = "领 取";
				item.m_Btn_Submit.SetNormal();
				item.m_Com_Item.m_Obj_Dot.SetActive(true);
				item.m_Img_Receive.gameObject.SetActive(false);
			}
			else
			{
				item.m_Com_Item.m_Obj_Dot.SetActive(false);
				if (info.Status == 0)
				{
					item.m_Btn_Submit.Title.text = "未达成";
					item.m_Btn_Submit.SetGray();
					item.m_Img_Receive.gameObject.SetActive(false);
					item.m_Btn_Submit.gameObject.SetActive(true);
				}
				else
				{
					item.m_Btn_Submit.Title.text = "已领取";
					item.m_Img_Receive.gameObject.SetActive(true);
					item.m_Btn_Submit.gameObject.SetActive(false);
				}
			}

			item.m_Com_Item.m_Button.onClick.RemoveAllListeners();
			item.m_Com_Item.m_Button.onClick.AddListener(() =>
			{
				Manager<ItemManager>.Instance.ShowItemTemplate(info.Item.Id, Vector2.zero,
					new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null);
			});
		}

		m_activityId = rInfo.ActivityId;
	}

	/// <summary>
	/// 排序
	/// </summary>
	/// <param name="rData"></param>
	private void SortList(List<Proto_ActivityData> rData)
	{
		// This is a stable partition: entries other than status 2 keep their order and status 2
		// entries go last, so 0,2,1 becomes 0,1,2.
		List<Proto_ActivityData> complate = new List<Proto_ActivityData>();
		m_DataList.Clear();
		for (int i = 0; i < rData.Count; i++)
		{
			if (rData[i].Status == 2) // 领取过
			{
				complate.Add(rData[i]);
			}
			else
			{
				m_DataList.Add(rData[i]);
			}
		}

		if (complate.Count > 0)
		{
			for (int i = 0; i < complate.Count; i++)
			{
				m_DataList.Add(complate[i]);
			}
		}
	}

	
}
