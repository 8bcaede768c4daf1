/*
 * Keeps mission state for each player uid. Config tables are loaded into template missions, and
 * per-player copies are made on demand. Server mission messages are decoded into event lists that
 * set each copy's status. LoadConfigInfo must run first, since decoding and the status checks read
 * missionCheckConditions and m_MissionDic. RefreshData(Proto_SC_MissionEx) caches the message,
 * rebuilds the now, end and reset lists for its uid, updates that uid's missions through IsStart
 * and IsEnd, then raises OnMissionDataRefreshed. RefreshData(string) replays a cached message,
 * gated by a flag and a timer on TaskManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using cfg;
using cfg.Task;

public static class MissionDataHolder
{
    /// <summary>
    /// Raised with the uid whose missions changed. It fires after a message is applied and after
    /// ReLoadTaskLua.
    /// </summary>
    public static event Action<string> OnMissionDataRefreshed;
    /// <summary>
    /// Set true once a message has been applied, and back to false by ResetData.
    /// </summary>
    public static bool IsInit = false;
    /// <summary>
    /// Mission IDs from the info table, sorted by each mission's sort value once loading ends.
    /// </summary>
    public static List<int> DataList { get; } = new List<int>();
    /// <summary>
    /// Template missions keyed by ID. Per-uid copies are built from these, and IsStart and IsEnd
    /// look IDs up here.
    /// </summary>
    private static Dictionary<int, MissionData> m_MissionDic { get; } = new Dictionary<int, MissionData>();
    /// <summary>
    /// Maps a mission type number to its name from the main table.
    /// </summary>
    public static Dictionary<int, string> DataTypeDic { get; } = new Dictionary<int, string>();

    /// <summary>
    /// Holds two entries per check-table row: an End entry with status "ENDEV" and a Now entry with
    /// "NOWEV". Message decoding searches this list by ID and status.
    /// </summary>
    public static List<MissionCheckCondition> missionCheckConditions { get; } = new List<MissionCheckCondition>();
    /// <summary>
    /// Holds only the Now entry for each check ID, because it is assigned the second condition
    /// built for each row.
    /// </summary>
    public static Dictionary<int, MissionCheckCondition> missionCheckDict { get; } = new Dictionary<int, MissionCheckCondition>();
    public static Dictionary<int, MissionData> dynamicMissionDict = new Dictionary<int, MissionData>();
    /// <summary>
    /// For each uid, the check IDs whose now bit is set in the last applied message. endEventsDic
    /// and resetEventArray do the same for completed and reset bits.
    /// </summary>
    public static Dictionary<string, List<int>> nowEventsDic { get; } = new Dictionary<string, List<int>>();
    /// <summary>
    /// Last mission message received for each uid, replayed by RefreshData(string).
    /// </summary>
    private static Dictionary<string, Proto_SC_MissionEx> m_TaskMsgs { get; } = new Dictionary<string, Proto_SC_MissionEx>();
    public static Dictionary<string, List<int>> endEventsDic { get; } = new Dictionary<string, List<int>>();
    public static Dictionary<string, List<int>> resetEventArray { get; } = new Dictionary<string, List<int>>();
    /// <summary>
    /// Uid of the message most recently applied.
    /// </summary>
    public static string EventsUid = string.Empty;

    public static void LoadConfigInfo()
    {
        // Clearing the per-uid copies makes GetMissionDataFromUid rebuild them from the reloaded
        // templates.
        m_MissionDataList.Clear();
        char[] seperaterChar = new char[] { '|' };
        var taskData = Manager<ConfigManager>.Instance.GetTbMissionInfoConfig().DataList;
        var taskTriggerData = Manager<ConfigManager>.Instance.GetTbMissionCheckConfig().DataList;
        var taskType = Manager<ConfigManager>.Instance.GetTbMissionMainConfig().DataList;
        missionCheckConditions.Clear();
        m_MissionDic.Clear();
        DataList.Clear();
        missionCheckDict.Clear();
        DataTypeDic.Clear();
        //預處理列表
        for (int j = 0; j < taskTriggerData.Count; j++)
        {
            // Each check row yields an End and a Now condition with the same eventID.
            MissionCheckCondition checkData = new MissionCheckCondition
            {
                eventType = MissionEventType.End,
                eventID = taskTriggerData[j].ID,
                status = "ENDEV"
            };
            missionCheckConditions.Add(checkData);
            checkData = new MissionCheckCondition
            {
                eventType = MissionEventType.Now,
                eventID = taskTriggerData[j].ID,
                status = "NOWEV"
            };
            missionCheckConditions.Add(checkData);
            missionCheckDict[taskTriggerData[j].ID] = checkData;
        }

        for (int i = 0; i < taskData.Count; i++)
        {
            // The Memo replace turns a literal backslash-n in the table text into a real line
            // break. The description and title then start as copies of these _bak values.
            MissionData data = new MissionData
            {
                id = taskData[i].ID,
                title_bak = taskData[i].Name,
                type = taskData[i].Type,
                description_bak = taskData[i].Memo.Replace("\\n", "\n"),
                resetId = taskData[i].RestartId,
                sort = taskData[i].Sort,
                missionRewards = taskData[i].AwardID,
                GroupId = taskData[i].Group,
                TaskId = taskData[i].StepId,
                startCondition = taskData[i].StartCondition,
                IsEndShow = taskData[i].IsEndShow,
                firstAwardState = taskData[i].FirstAwardState,
                jobancestryNames = taskData[i].JobancestryNames,
            };
            data.description = data.description_bak;
            data.title = data.title_bak;
            // A repeated ID overwrites the earlier template but is still added to DataList again.
            m_MissionDic[taskData[i].ID] = data;
            DataList.Add(taskData[i].ID);
        }
        // Every ID in DataList is a key of m_MissionDic, so the comparer's lookups always find an
        // entry.
        DataList.Sort((x, y) =>
        {
            return m_MissionDic[x].sort.CompareTo(m_MissionDic[y].sort);
        });

        for (int i = 0; i < taskType.Count; i++)
        {
            int id = taskType[i].Type;
            string name = taskType[i].Name;
            // Add throws ArgumentException if two rows share a type number.
            DataTypeDic.Add(id, name);
        }

    }

    /// <summary>
    /// Missions of the currently selected player, or null when SelectPlayerUid is empty.
    /// </summary>
    public static Dictionary<int, MissionData> DataDic
    {
        get
        {
            return GetMissionDataFromUid(PlayerDataHolder.SelectPlayerUid);
        }
    }

    private static Dictionary<string, Dictionary<int, MissionData>> m_MissionDataList = new Dictionary<string, Dictionary<int, MissionData>>();
    /// <summary>
    /// Returns null for an empty uid. On the first call for a uid, every template is copied field
    /// by field into a new MissionData, so statuses later set on one player's copy never touch
    /// another's or the template. Later calls return the cached dictionary until LoadConfigInfo
    /// clears it.
    /// </summary>
    public static Dictionary<int, MissionData> GetMissionDataFromUid(string uid)
    {
        if (uid == "")
        {
            return null;
        }
        if (!m_MissionDataList.ContainsKey(uid))
        {
            Dictionary<int, MissionData> tListDic = new Dictionary<int, MissionData>();
            foreach (var c in m_MissionDic.Values)
            {
                MissionData data = new MissionData();
                data.id = c.id;
                data.title_bak = c.title_bak;
                data.type = c.type;
                data.resetId = c.resetId;
                data.sort = c.sort;
                data.missionRewards = c.missionRewards;
                data.GroupId = c.GroupId;
                // Copies the current description and title, not only the _bak originals.
                data.description = c.description;
                data.title = c.title;
                data.description_bak = c.description_bak;
                data.TaskId = c.TaskId;
                data.startCondition = c.startCondition;
                data.firstAwardState = c.firstAwardState;
                data.IsEndShow = c.IsEndShow;
                data.jobancestryNames = c.jobancestryNames;
                if (!tListDic.ContainsKey(data.id))
                    tListDic.Add(data.id, data);
            }
            m_MissionDataList.Add(uid, tListDic);
        }
        return m_MissionDataList[uid];
    }

    public static void ReLoadTaskLua()
    {
        // Re-runs CommonSetMissionStep on each of the selected player's missions, then notifies
        // listeners for that uid.
        foreach (var data in DataDic)
        {
            data.Value.CommonSetMissionStep();
        }
        OnMissionDataRefreshed?.Invoke(PlayerDataHolder.SelectPlayerUid);
    }

    public static void RefreshData(string uid)
    {
        // A different uid is applied at once and remembered. Repeated calls for the same uid apply
        // only while TaskManager.IsCanRefreshTaskData is true.
        if (uid != Manager<TaskManager>.Instance.RefreshTaskUid)
        {
            if (m_TaskMsgs.ContainsKey(uid))
            {
                RefreshData(m_TaskMsgs[uid]);
            }
            Manager<TaskManager>.Instance.RefreshTaskUid = uid;
        }
        else
        {
            if (Manager<TaskManager>.Instance.IsCanRefreshTaskData == true)
            {
                if (m_TaskMsgs.ContainsKey(uid))
                {
                    RefreshData(m_TaskMsgs[uid]);
                }
                // The timer calls TaskManager.OnTimeCall. It is created with 1.0f and 3 on first
                // use; otherwise its loop count is set back to 3. It is restarted either way.
                if (Manager<TaskManager>.Instance.RefreshTaskTimer == null)
                {
                    Manager<TaskManager>.Instance.RefreshTaskTimer =
                    Timer.Create(
                        Manager<TaskManager>.Instance.OnTimeCall,
                        1.0f,
                        3,
                        false);
                }
                else
                {
                    Manager<TaskManager>.Instance.RefreshTaskTimer.SetLoop(3);
                }
                Manager<TaskManager>.Instance.RefreshTaskTimer.ReStart();
                // Clearing the flag makes further calls for this uid do nothing until the flag
                // becomes true again.
                Manager<TaskManager>.Instance.IsCanRefreshTaskData = false;
            }
        }
    }

    public static void RefreshData(Proto_SC_MissionEx msg)
    {
        // The newest message replaces any cached one for the uid.
        if (m_TaskMsgs.ContainsKey(msg.KUid))
        {
            m_TaskMsgs[msg.KUid] = msg;
        }
        else
        {
            m_TaskMsgs.Add(msg.KUid, msg);
        }

        // Existing lists are cleared in place rather than replaced, so a list already handed out
        // sees the new contents.
        if (nowEventsDic.ContainsKey(msg.KUid))
        {
            nowEventsDic[msg.KUid].Clear();
        }
        else
        {
            List<int> list = new List<int>();
            nowEventsDic.Add(msg.KUid, list);
        }
        if (endEventsDic.ContainsKey(msg.KUid))
        {
            endEventsDic[msg.KUid].Clear();
        }
        else
        {
            List<int> list = new List<int>();
            endEventsDic.Add(msg.KUid, list);
        }
        if (resetEventArray.ContainsKey(msg.KUid))
        {
            resetEventArray[msg.KUid].Clear();
        }
        else
        {
            List<int> list = new List<int>();
            resetEventArray.Add(msg.KUid, list);
        }

        //取得目前已觸發任務類型事件
        EventsUid = msg.KUid;
        // Each int in Progress, Completeds and Resetarray carries 32 event flags. Bit j of element
        // i stands for event ID i*32+j; for example, bit 3 of Progress[1] is now-event 35.
        for (int i = 0; i < msg.Progress.Count; i++)
        {
            int nowEvent = msg.Progress[i];
            int endEvent = msg.Completeds[i];
            int resetEvent = msg.Resetarray[i];
            for (int j = 0; j < 32; j++) //int固定32bit
            {
                MissionCheckCondition mCondition = null;
                int index = i * 32 + j;
                // A set bit counts only if the check list has a condition with that ID and status.
                // Bits with no such condition are dropped.
                if ((endEvent & (1 << j)) != 0)//end
                {
                    mCondition = missionCheckConditions.Find((check) =>
                    {
                        return check.eventID == index && "ENDEV" == check.status;
                    });
                    if (mCondition != null && mCondition.eventType == MissionEventType.End)
                    {
                        endEventsDic[EventsUid].Add(mCondition.eventID);
                    }
                }
                if ((nowEvent & (1 << j)) != 0)//now
                {
                    mCondition = missionCheckConditions.Find((check) =>
                    {
                        return check.eventID == index && "NOWEV" == check.status;
                    });
                    if (mCondition != null && mCondition.eventType == MissionEventType.Now)
                    {
                        nowEventsDic[EventsUid].Add(mCondition.eventID);
                    }
                }
                if ((resetEvent & (1 << j)) != 0)
                {
                    // Reset bits are recorded by index, with no lookup in the check list.
                    resetEventArray[EventsUid].Add(index);
                }
            }
        }

        //刷新任務
        Dictionary<int, MissionData> tListDic = GetMissionDataFromUid(EventsUid);
        var tNow = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        foreach (var md in tListDic.Values)
        {
            // Missions of type 3 keep whatever status they had. For all others, isResetId is set
            // when their resetId appears among this message's reset events.
            if (md.type != 3)
            {
                //觸發判定
                bool isStart = IsStart(md.id);
                //完成判定
                if (IsEnd(md.id))
                {
                    // A mission that meets its end condition is Ended with times 1000, whatever
                    // its start state. Otherwise it is Started or NotStart with times 2000.
                    md.taskstatus = MissionStatus.Ended;
                    md.times = 1000;
                }
                else
                {
                    md.taskstatus = isStart ? MissionStatus.Started : MissionStatus.NotStart;
                    md.times = 2000;
                }

                //重置
                md.isResetId = resetEventArray[EventsUid].Contains(md.resetId);
            }
        }

        // IsInit is set before listeners run, so handlers already see it as true.
        IsInit = true;
        MissionDataRefreshed(EventsUid);
    }

    /// <summary>
    /// Only the init flag and the cached messages are cleared. The per-uid event lists and mission
    /// copies remain until the next message for that uid overwrites them.
    /// </summary>
    public static void ResetData()
    {
        IsInit = false;
        m_TaskMsgs.Clear();
    }

    public static void MissionDataRefreshed(string uid)
    {
        OnMissionDataRefreshed?.Invoke(uid);
    }

    //---------------------------------------任務開始狀態-----------------------------

    public static bool IsStart(int id)
    {
        // Defaults to true. A mission missing from the templates, absent from
        // TaskManager.TaskCondition, or without a start condition counts as started.
        bool isStart = true;
        if (m_MissionDic.ContainsKey(id) && Manager<TaskManager>.Instance.TaskCondition.ContainsKey(m_MissionDic[id].id) && Manager<TaskManager>.Instance.TaskCondition[m_MissionDic[id].id].HasStartCondition)
        {
            var task = Manager<ConfigManager>.Instance.GetTbMissionInfoConfig().Get(id);
            // Every start condition index must pass; the first failure stops the loop.
            for (int i = 0; i < task.StartCondition.Count; i++)
            {
                if (!Manager<TaskManager>.Instance.TaskCondition[m_MissionDic[id].id].EvaluateStartCondition(i))
                {
                    isStart = false;
                    break;
                }
            }
        }
        return isStart;
    }

    //---------------------------------------任務結束狀態-----------------------------

    public static bool IsEnd(int id)
    {
        // Defaults to true in the same cases, so a mission with no end condition is treated as
        // ended.
        bool isEnd = true;
        if (m_MissionDic.ContainsKey(id) && Manager<TaskManager>.Instance.TaskCondition.ContainsKey(m_MissionDic[id].id) && Manager<TaskManager>.Instance.TaskCondition[m_MissionDic[id].id].HasEndCondition)
        {
            isEnd = Manager<TaskManager>.Instance.TaskCondition[m_MissionDic[id].id].EvaluateEndCondition();
        }
        return isEnd;
    }

}
