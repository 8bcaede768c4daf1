/*
 * Spreads queued battle-watch bullet messages over eight Com_BulletRoad lanes and keeps an on/off
 * switch. InitGeneralObjects builds the eight roads from ExportUI references, then OnInit gathers
 * them into m_BulletRoad, subscribes to ChatManager events and reads the switch from PlayerPrefs.
 * Each SpawnBullet call takes one message from BattleWatchManager's queue and hands it to a lane
 * chosen from two index groups that are drained and refilled in rounds. A SHOW_BATTLEBULLET event
 * changes the switch and empties every lane when it is turned off; ClearGeneralObjects
 * unsubscribes and tears the roads down.
 */
using System.Collections.Generic;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_BulletPanel : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_bulletpanel.prefab";

    public ReferenceCollector collector;

    public Com_BulletRoad m_Com_BulletRoad1;
    public Com_BulletRoad m_Com_BulletRoad2;
    public Com_BulletRoad m_Com_BulletRoad3;
    public Com_BulletRoad m_Com_BulletRoad4;
    public Com_BulletRoad m_Com_BulletRoad5;
    public Com_BulletRoad m_Com_BulletRoad6;
    public Com_BulletRoad m_Com_BulletRoad7;
    public Com_BulletRoad m_Com_BulletRoad8;

    private MEventHandle m_Event;
    private Com_BulletRoad[] m_BulletRoad;
    /// <summary>
    /// Read from the BulletSwitch key, with 1 when the key is absent; SpawnBullet spawns only when
    /// this is exactly 1.
    /// </summary>
    private int m_Switch;
    //高速道和低速道
    private int[] highGroup = new int[] { 2, 3, 4, 5 };
    private int[] lowGroup = new int[] { 0, 1, 6, 7 };
    /// <summary>
    /// Lane indices still unused in the current round; both lists are refilled only once both are
    /// empty.
    /// </summary>
    private List<int> m_RoadGroupHigh;
    private List<int> m_RoadGroupLow;
    /// <summary>
    /// 初始化时候执行函数
    /// </summary>
    void OnInit()
    {
        m_BulletRoad = new Com_BulletRoad[] {
            m_Com_BulletRoad1,
            m_Com_BulletRoad2, m_Com_BulletRoad3, m_Com_BulletRoad4,
            m_Com_BulletRoad5, m_Com_BulletRoad6, m_Com_BulletRoad7,
            m_Com_BulletRoad8,
        };
        // The handle is kept so OnClear can remove exactly this subscription.
        m_Event = Manager<ChatManager>.Instance.OnEvent.Add(this.OnBulletEvent);
        if (PlayerPrefs.HasKey("BulletSwitch"))
        {
            m_Switch = PlayerPrefs.GetInt("BulletSwitch");
        }
        else
        {
            m_Switch = 1;
        }
        m_RoadGroupHigh = new List<int>();
        m_RoadGroupLow = new List<int>();
    }

    /// <summary>
    /// 清理函数
    /// </summary>
    void OnClear()
    {
        Manager<ChatManager>.Instance.OnEvent.Remove(m_Event);
        m_RoadGroupLow.Clear();
        m_RoadGroupHigh.Clear();
    }

	#region
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector coll = collectorObj.GetComponent<ReferenceCollector>();
        if (coll != null)
        {
            InitGeneralObjects(coll);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var comRefs = collector.ReferenceMap;
        // Reference slots 0 to 7 become roads 1 to 8, which m_BulletRoad later holds at indices 0
        // to 7.
        m_Com_BulletRoad1 = new Com_BulletRoad();
        m_Com_BulletRoad1.InitGeneralObjects(comRefs[0] as ExportUI);
        m_Com_BulletRoad2 = new Com_BulletRoad();
        m_Com_BulletRoad2.InitGeneralObjects(comRefs[1] as ExportUI);
        m_Com_BulletRoad3 = new Com_BulletRoad();
        m_Com_BulletRoad3.InitGeneralObjects(comRefs[2] as ExportUI);
        m_Com_BulletRoad4 = new Com_BulletRoad();
        m_Com_BulletRoad4.InitGeneralObjects(comRefs[3] as ExportUI);
        m_Com_BulletRoad5 = new Com_BulletRoad();
        m_Com_BulletRoad5.InitGeneralObjects(comRefs[4] as ExportUI);
        m_Com_BulletRoad6 = new Com_BulletRoad();
        m_Com_BulletRoad6.InitGeneralObjects(comRefs[5] as ExportUI);
        m_Com_BulletRoad7 = new Com_BulletRoad();
        m_Com_BulletRoad7.InitGeneralObjects(comRefs[6] as ExportUI);
        m_Com_BulletRoad8 = new Com_BulletRoad();
        m_Com_BulletRoad8.InitGeneralObjects(comRefs[7] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear runs first to unsubscribe and empty the lane groups; then each road clears its
        // pooled bullets and template.
        OnClear();
        this.collector = null;
        m_Com_BulletRoad1.ClearGeneralObjects();
        m_Com_BulletRoad1 = null;
        m_Com_BulletRoad2.ClearGeneralObjects();
        m_Com_BulletRoad2 = null;
        m_Com_BulletRoad3.ClearGeneralObjects();
        m_Com_BulletRoad3 = null;
        m_Com_BulletRoad4.ClearGeneralObjects();
        m_Com_BulletRoad4 = null;
        m_Com_BulletRoad5.ClearGeneralObjects();
        m_Com_BulletRoad5 = null;
        m_Com_BulletRoad6.ClearGeneralObjects();
        m_Com_BulletRoad6 = null;
        m_Com_BulletRoad7.ClearGeneralObjects();
        m_Com_BulletRoad7 = null;
        m_Com_BulletRoad8.ClearGeneralObjects();
        m_Com_BulletRoad8 = null;
    }
	#endregion

    public void SpawnBullet()
    {
        Queue<Proto_SC_WatchBattle> msgQueue = Manager<BattleWatchManager>.Instance.m_BulletQue;
        if (msgQueue.Count <= 0)
        {
            return;
        }
        // The message is dequeued before the switch is checked, so messages that arrive while
        // bullets are off are discarded, not kept for later.
        Proto_SC_WatchBattle msg = msgQueue.Dequeue();
        if (m_Switch != 1)
        {
            return;
        }
        // At the start of a round both groups are refilled. The high group is always drained
        // first: after a refill high = [2,3,4,5], and Random.Range(0,4) returning 1 picks road
        // index 3 and leaves [2,4,5]. After four spawns, the low group supplies the next four.
        if(m_RoadGroupLow.Count <= 0 && m_RoadGroupHigh.Count <= 0)
        {
            m_RoadGroupLow.AddRange(lowGroup);
            m_RoadGroupHigh.AddRange(highGroup);
        }
        int roadIndex = -1;
        if (m_RoadGroupHigh.Count > 0)
        {
            int index = Random.Range(0, m_RoadGroupHigh.Count);
            roadIndex = m_RoadGroupHigh[index];

            m_RoadGroupHigh.RemoveAt(index);
        }
        else if (m_RoadGroupLow.Count > 0)
        {
            int index = Random.Range(0, m_RoadGroupLow.Count);
            roadIndex = m_RoadGroupLow[index];

            m_RoadGroupLow.RemoveAt(index);
        }
        // Stays -1 only if neither group had an entry.
        if (roadIndex == -1)
        {
            return;
        }
        m_BulletRoad[roadIndex].Spawn(msg);
    }

    void OnBulletEvent(CHAT_TYPE_EVENT type, object obj)
    {
        if (type == CHAT_TYPE_EVENT.SHOW_BATTLEBULLET)
        {
            // The event payload must be a boxed int, or this cast throws.
            m_Switch = (int)obj;
            // Zero clears every lane at once; any other value only shows a tip, and spawning
            // resumes only for 1.
            if (m_Switch == 0)
            {
                CleanBullet();
                Manager<NotifyManager>.Instance.Tip("已关闭弹幕");
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("已开启弹幕");

            }
        }
    }

    public void CleanBullet()
    {
        // Each road despawns its active bullets but keeps its pool for reuse.
        for (int i = 0; i < m_BulletRoad.Length; i++)
        {
            m_BulletRoad[i].CleanBullet();
        }
    }
}
