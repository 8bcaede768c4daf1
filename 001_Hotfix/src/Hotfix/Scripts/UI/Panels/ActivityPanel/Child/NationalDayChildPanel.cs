/*
 * Drives a card-collection activity child panel whose cost items and reward list come from the
 * first CollectActivityCardAwardConfig held by the activity manager. It shows a countdown to
 * Endtime, the player's holdings for up to six cost items, a drop on/off switch, an exchange
 * button, and a popup giving each reward's chance. Open keeps the activity data and uid for OnShow
 * and the callbacks. OnShow gathers the slots, wires buttons and calls RefreshUI, which starts or
 * restarts a one-second Timer driving OnTimeCall. Popup cells are pooled in m_Awards and released
 * with the timer in OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cfg.Active;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NationalDayChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/nationaldaychildpanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Time;
    public Com_Item m_Com_Item1;
    public Com_Item m_Com_Item2;
    public Com_Item m_Com_Item3;
    public Com_Item m_Com_Item4;
    public Com_Item m_Com_Item5;
    public Com_Item m_Com_Item6;
    public CustomButton m_Btn_ShowAward;
    public CustomButton m_Btn_Exchange;
    public Com_Setting m_Com_Close;
    public GameObject m_Obj_AwardWindow;
    public CustomButton m_Btn_AwardClose;
    public ScrollRect m_Rollv_AwardScrollView;
    public Com_Item m_Com_Item;

    private Proto_SC_Activity m_info;
    private string m_Uid;
    /// <summary>
    /// Slot array filled in OnShow from the six m_Com_Item fields so cost items can be placed by
    /// index.
    /// </summary>
    private Com_Item[] m_Items;
    private CollectActivityCardAwardConfig m_Config;
    private Timer m_Time;

    /// <summary>
    /// Popup reward cells cloned from m_Com_Item; the list only grows, and unused cells are hidden
    /// rather than removed.
    /// </summary>
    private List<Com_Item> m_Awards;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // A missing ReferenceCollector leaves the panel unbound and returns silently.
        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
            InitGeneralObjects(_collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Indices 0 to 13 follow the prefab's reference order exactly; composite parts come as
        // ExportUI and are wrapped in new Com_Item or Com_Setting instances.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_Time = objs[0] as TextMeshProUGUI;
        m_Com_Item1 = new Com_Item();
        m_Com_Item1.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_Item2 = new Com_Item();
        m_Com_Item2.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_Item3 = new Com_Item();
        m_Com_Item3.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_Item4 = new Com_Item();
        m_Com_Item4.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_Item5 = new Com_Item();
        m_Com_Item5.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_Item6 = new Com_Item();
        m_Com_Item6.InitGeneralObjects(objs[6] as ExportUI);
        m_Btn_ShowAward = objs[7] as CustomButton;
        m_Btn_Exchange = objs[8] as CustomButton;
        m_Com_Close = new Com_Setting();
        m_Com_Close.InitGeneralObjects(objs[9] as ExportUI);
        m_Obj_AwardWindow = objs[10] as GameObject;
        m_Btn_AwardClose = objs[11] as CustomButton;
        m_Rollv_AwardScrollView = objs[12] as ScrollRect;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[13] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Time = null;
        m_Com_Item1.ClearGeneralObjects();
        m_Com_Item1 = null;
        m_Com_Item2.ClearGeneralObjects();
        m_Com_Item2 = null;
        m_Com_Item3.ClearGeneralObjects();
        m_Com_Item3 = null;
        m_Com_Item4.ClearGeneralObjects();
        m_Com_Item4 = null;
        m_Com_Item5.ClearGeneralObjects();
        m_Com_Item5 = null;
        m_Com_Item6.ClearGeneralObjects();
        m_Com_Item6 = null;
        m_Btn_ShowAward = null;
        m_Btn_Exchange = null;
        m_Com_Close.ClearGeneralObjects();
        m_Com_Close = null;
        m_Obj_AwardWindow = null;
        m_Btn_AwardClose = null;
        m_Rollv_AwardScrollView = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
    }

    public void Open(UIBase ui, Transform trans, Proto_SC_Activity info, string uid)
    {
        m_info = info;
        m_Uid = uid;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Items = new Com_Item[6];
        m_Items[0] = m_Com_Item1;
        m_Items[1] = m_Com_Item2;
        m_Items[2] = m_Com_Item3;
        m_Items[3] = m_Com_Item4;
        m_Items[4] = m_Com_Item5;
        m_Items[5] = m_Com_Item6;

        // Requires a non-empty list; only the first config entry is read.
        m_Config = Manager<ActivityManager>.Instance.m_CollectCardAward[0];
        m_Btn_Exchange.onClick.AddListener(OnClickExchangeCallback);
        m_Btn_ShowAward.onClick.AddListener(OnClcikShowAwardCallback);
        m_Btn_AwardClose.onClick.AddListener(OnClickAwardCloseCallback);
        m_Awards = new List<Com_Item>();
        // The switch shows 1 when SeaTime is 0, otherwise 0. A change to 1 sends flag 0 and any
        // other value sends flag 1.
        m_Com_Close.Value = m_info.SeaTime != 0 ? 0 : 1;
        m_Com_Close.SetAction(value =>
        {
            if (value == 1)
            {
                Manager<ActivityManager>.Instance.SendActivity("开关掉落",m_Uid,0, m_info.ActivityId);
                return;
            }

            Manager<ActivityManager>.Instance.SendActivity("开关掉落", m_Uid, 1, m_info.ActivityId);
        });
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        foreach (Com_Item item in m_Items)
        {
            item.ClearGeneralObjects();
        }

        m_Items = null;
        m_Time?.Destroy();
        m_Time = null;
        foreach (Com_Item item in m_Awards)
        {
            item.ClearGeneralObjects();
        }

        m_Awards.Clear();
        m_Awards = null;
    }

    public void RefreshUI()
    {
        int serverTime = TimeManager.GetServerTime();
        // Remaining seconds from server time; 3700 left, for instance, displays 00 days, 01 hours,
        // 01 minutes.
        int leftTime = m_info.Endtime - serverTime;
        if (leftTime > 0)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(leftTime);
            m_Txt_Time.text = $"活动倒计时：<color=#FFD73E>{timeSpan.Days:D2}天{timeSpan.Hours:D2}时{timeSpan.Minutes:D2}分</color>";
            // Only one timer exists: later calls reset its loop count to the new remainder and
            // restart it.
            if (m_Time == null)
            {
                m_Time = Timer.Create(OnTimeCall,1f, leftTime);
            }
            else
            {
                m_Time.SetLoop(leftTime);
            }
            m_Time.ReStart();
        }
        else
        {
            m_Txt_Time.text = "活动倒计时：<color=#FFD73E>已结束</color>";
        }

        RefreshItem();
    }

    private void OnTimeCall()
    {
        // The loop counter stands in for seconds left; once it hits 0 the ended text appears and
        // the timer stops.
        if (m_Time.CurLoopTimes > 0)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(m_Time.CurLoopTimes);
            m_Txt_Time.text = $"活动倒计时：<color=#FFD73E>{timeSpan.Days:D2}天{timeSpan.Hours:D2}时{timeSpan.Minutes:D2}分</color>";
        }
        else
        {
            m_Txt_Time.text = "活动倒计时：<color=#FFD73E>已结束</color>";
            m_Time.Stop();
        }
    }

    private void RefreshItem()
    {
        // Entries fill slots in order; a seventh entry and beyond has no slot, and slots without
        // an entry are left untouched.
        var data = m_Config.Cost.ToList();
        for (int i = 0; i < m_Items.Length; i++)
        {
            if (data.Count > i)
            {
                // Copied per iteration so each click handler shows the item for its own slot.
                int index = i;
                List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
                int pile = 0;
                // Sums Pile across all stacks with useFlag 1 whose id matches; two stacks of 2 and
                // 4 display 6.
                for (int j = 0; j < itemDatas.Count; j++)
                {
                    if (itemDatas[j].useFlag == 1)
                    {
                        if (itemDatas[j].data.Id == data[i].Key)
                        {
                            pile += itemDatas[j].data.Pile;
                        }
                    }
                }

                m_Items[i].SetDataById(data[i].Key, pile, true);
                m_Items[i].m_Button.onClick.AddListener(() => { Manager<ItemManager>.Instance.ShowItemTemplate(data[index].Key, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f)); });
            }
        }
    }

    private void OnClickExchangeCallback()
    {
        Manager<ActivityManager>.Instance.SendActivity("领取集字纳福奖励", m_Uid, 0, m_info.ActivityId);
    }

    private void OnClcikShowAwardCallback()
    {
        RefreshAwardData();
        m_Obj_AwardWindow.SetActive(true);
    }

    private void OnClickAwardCloseCallback()
    {
        m_Obj_AwardWindow.SetActive(false);
    }

    private void RefreshAwardData()
    {
        // Hides every pooled cell so only the cells this call fills are visible.
        foreach (Com_Item item in m_Awards)
        {
            item.collector.gameObject.SetActive(false);
        }

        var togetherAwards = m_Config.RealAwards;

        int totalWeight = 0;
        List<int> dataList = new List<int>();
        List<int> weightList = new List<int>();
        int weightStart = 1;
        int dataStart = 1;
        // A single ordered pass: id3 is taken only after id1 and id2, and the same holds for
        // weights, so keys visited out of sequence are dropped. Ids and weights pair up by
        // position.
        foreach (var pair in togetherAwards)
        {
            if (pair.Key == $"weight{weightStart}")
            {
                totalWeight += (int)pair.Value;
                weightList.Add((int)pair.Value);
                weightStart++;
            }

            if(pair.Key == $"id{dataStart}")
            {
                dataList.Add((int)pair.Value);
                dataStart++;
            }
        }


        for (int i = 0; i < dataList.Count; i++)
        {
            int index = i;
            Com_Item com_Item;
            if (m_Awards.Count > i)
            {
                com_Item = m_Awards[i];
            }
            else
            {
                com_Item = new Com_Item();
                // New cells are cloned from the template into the scroll view content and stored
                // for reuse.
                GameObject giftObj = GameObject.Instantiate(m_Com_Item.collector.gameObject, m_Rollv_AwardScrollView.content);
                com_Item.InitGeneralObjects(giftObj);
                m_Awards.Add(com_Item);
            }

            com_Item.collector.gameObject.SetActive(true);
            com_Item.SetDataById(dataList[i], 1, false, false, true);
            com_Item.m_Txt_Name.gameObject.SetActive(true);
            // Percent chance from weight over total with two decimals, e.g. weights 2, 2 and 4
            // give 25.00%, 25.00% and 50.00%. Every id must have a weight at the same index.
            com_Item.m_Txt_Name.text = string.Format("{0:0.00}%", weightList[i] / (float)totalWeight * 100);

            // Reused cells would otherwise keep listeners from earlier openings; clearing first
            // leaves one handler each.
            m_Awards[i].m_Button.onClick.RemoveAllListeners();
            m_Awards[i].m_Button.onClick.AddListener(() => { Manager<ItemManager>.Instance.ShowItemTemplate(dataList[index], Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f)); });
        }
    }
}
