/*
 * Keeps the client's quest state and drives quest movement. On init it loads mission config and
 * registers handlers for four network messages. It registers named variables and functions that
 * read the player identified by MissionDataHolder.EventsUid, then builds start, end and step
 * condition objects from config. A per-player task order is kept as JSON in taskSorts.txt under
 * the temp path, and the task last run is moved to the front. RunTask walks the player toward a
 * move point; OnTaskCallback then retries the next point, offers a warp, or turns to and talks
 * with an NPC. UI code learns of changes through OnEvent, and OnDestroy undoes the registrations
 * and clears the state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using cfg;
using cfg.Battle;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using System.Linq;
using cfg.Task;
using Newtonsoft.Json;

public class TaskManager : Manager<TaskManager>
{
    /// <summary>
    /// Created in OnInit, then destroyed and nulled in OnDestroy, so Dispatch calls only work
    /// between those two calls.
    /// </summary>
    public MEvent<TASK_TYPE_EVENT, object> OnEvent;

    public RectTransform TaskRect;

    /// <summary>
    /// Id of the task the player last ran. It is set to -1 when a walk ends at its target or when
    /// no saved order exists, and SetTaskSorts moves this id to the front of TaskSorts.
    /// </summary>
    private int m_RunTaskId;

    public int RunTaskId
    {
        get => m_RunTaskId;
        set => m_RunTaskId = value;
    }

    /// <summary>
    /// Holds the Result of the server's reply to the last task warp request.
    /// </summary>
    public bool MissionAutoWarp;

    /// <summary>
    /// Id of the executing task for which a warp request was sent. Calling SendAutoWarp again while
    /// the same task is executing resets this to 0 and sends nothing, so the calls alternate
    /// between sending and resetting.
    /// </summary>
    public int AutoWarpTaskId;

    /// <summary>
    /// Handle of the pending delayed NPC interaction started in OnTaskCallback; 0 means none is
    /// pending.
    /// </summary>
    private int m_TimeId = 0;
    
    /// <summary>
    /// Maps a player uid to that player's ordered task ids, and is mirrored to taskSorts.txt.
    /// </summary>
    private Dictionary<string, List<int>> TaskSortsDic = new Dictionary<string, List<int>>();
    
    /// <summary>
    /// The main player's order. It is the same list object stored in TaskSortsDic, so an edit to
    /// either one shows in both.
    /// </summary>
    public List<int> TaskSorts;

    /// <summary>
    /// Rebuilt by RefreshMissionData: unfinished type-1 missions, sorted by their sort value.
    /// </summary>
    public List<MissionData> PricipalMissionData;
    public List<MissionData> CompleteMissionData;

    /// <summary>
    /// taskid、任务条件
    /// </summary>
    public Dictionary<int, MissionCondition> TaskCondition;
    /// <summary>
    /// Keyed by step config ID, and only for steps that have a condition string.
    /// </summary>
    public Dictionary<int, MissionStepCondition> TaskStepCondition;

    /// <summary>
    /// Set back to true by OnTimeCall once RefreshTaskTimer has no loops left.
    /// </summary>
    public bool IsCanRefreshTaskData = true;

    public string RefreshTaskUid = string.Empty;
    public Timer RefreshTaskTimer;
    /// <summary>
    /// Navigation entries grouped by the first two BelongLevel values of each entry.
    /// </summary>
    public Dictionary<Vector2Int, List<AutoBattleNavigation>> AutoBattleNavigationConfig;

    protected override void OnInit()
    {
        base.OnInit();

        // Config is loaded before the condition dictionaries below are built from the config
        // tables.
        MissionDataHolder.LoadConfigInfo();
        OnEvent = MEvent<TASK_TYPE_EVENT, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TASK_EXPAND_FUNC, OnTaskExpandCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_MISSIONEX_FUNC, OnMissionExCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TASK_WARP_FUNC, OnAutoWarpCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CHOOSE_PET_FUNC, OnChoosePetCallback);
        PricipalMissionData = new List<MissionData>();
        CompleteMissionData = new List<MissionData>();
        // Must exist before InitAutoBattleNavigation, which adds to it without a null check.
        AutoBattleNavigationConfig = new Dictionary<Vector2Int, List<AutoBattleNavigation>>();
        // Registers the condition variables and functions first, then builds the condition objects
        // from config.
        InitTaskCondition();
        InitAutoBattleNavigation();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        // Kills any pending NPC interaction timer so its delegate cannot run after teardown.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
       
        TaskSorts?.Clear();
        TaskSorts = null;
        // Removes the four handlers registered in OnInit.
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TASK_EXPAND_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_MISSIONEX_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TASK_WARP_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_CHOOSE_PET_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        PricipalMissionData.Clear();
        PricipalMissionData = null;
        CompleteMissionData.Clear();
        CompleteMissionData = null;
        MissionAutoWarp = false;
        AutoWarpTaskId = 0;
        // Also clears the registrations held statically by both condition classes.
        CleanTaskCondition();
        RefreshTaskTimer?.Destroy ();
        RefreshTaskTimer = null;
        AutoBattleNavigationConfig.Clear();
        AutoBattleNavigationConfig = null;
        // currentExecuting is static, so it is cleared here or it would outlive this manager.
        MissionData.currentExecuting = null;
    }

    /// <summary>
    /// Reads RefreshTaskTimer without a null check, so it needs the timer to be set.
    /// </summary>
    public void OnTimeCall()
    {
        if (RefreshTaskTimer.CurLoopTimes <= 0)
        {
            IsCanRefreshTaskData = true;
        }
    }

    /// <summary>
    /// For each dictionary that exists, clears the class-wide registered variables and functions,
    /// then each instance's conditions, then drops the dictionary. The null checks make a second
    /// call do nothing.
    /// </summary>
    public void CleanTaskCondition()
    {
        if (TaskCondition != null)
        {
            MissionCondition.ClearAllRegisteredData();
            foreach (KeyValuePair<int, MissionCondition> keyValue in TaskCondition)
            {
                keyValue.Value.ClearConditions();
            }

            TaskCondition.Clear();
            TaskCondition = null;
        }

        if (TaskStepCondition != null)
        {
            MissionStepCondition.ClearAllRegisteredData();
            foreach(KeyValuePair<int, MissionStepCondition> keyValue in TaskStepCondition)
            {
                keyValue.Value.ClearConditions();
            }
            TaskStepCondition.Clear();
            TaskStepCondition = null;
        }
    }

    /// <summary>
    /// A mission gets a MissionCondition only when it has start conditions or a non-empty end
    /// condition. For example, two StartCondition entries and an empty EndCondition give one object
    /// with two start conditions, while no entries and an empty end give no dictionary entry. Add
    /// throws on a duplicate ID.
    /// </summary>
    public void InitTaskCondition()
    {
        SetTaskVarCondition();
        SetTaskStepVarCondition();

        TaskCondition = new Dictionary<int, MissionCondition>();
        List<MissionInfoConfig> list = Manager<ConfigManager>.Instance.GetTbMissionInfoConfig().DataList;
        for (int i = 0; i < list.Count; i++)
        {
            MissionInfoConfig info = list[i];

            MissionCondition mission = null;
            // The condition object is created lazily, so missions without conditions allocate
            // nothing.
            for (int j = 0; j < info.StartCondition.Count; j++)
            {
                if (mission == null)
                {
                    mission = new MissionCondition();
                }

                mission.AddStartCondition(info.StartCondition[j].Condition);
            }


            if (!string.IsNullOrEmpty(info.EndCondition))
            {
                if (mission == null)
                {
                    mission = new MissionCondition();
                }

                mission.SetEndCondition(info.EndCondition);
            }

            if (mission != null)
            {
                TaskCondition.Add(info.ID, mission);
            }
        }

        TaskStepCondition = new Dictionary<int, MissionStepCondition>();
        List<MissionStepInfoConfig> stepList = Manager<ConfigManager>.Instance.GetTbMissionStepInfoConfig().DataList;
        for (int i = 0; i < stepList.Count; i++)
        {
            MissionStepInfoConfig info = stepList[i];
            // Steps with an empty Condition string get no entry, so a lookup for them finds
            // nothing.
            if (!string.IsNullOrEmpty(info.Condition))
            {
                MissionStepCondition mission = new MissionStepCondition();
                mission.SetCondition(info.Condition);
                TaskStepCondition.Add(info.ID, mission);
            }
        }
    }

    /// <summary>
    /// Groups entries by level pair. For example, two entries whose BelongLevel starts with 10, 20
    /// both land in the list under key (10, 20). Each BelongLevel needs at least two elements.
    /// </summary>
    private void InitAutoBattleNavigation()
    {
        List<AutoBattleNavigation> configInfo = Manager<ConfigManager>.Instance.GetTbAutoBattleNavigationConfig().DataList;
        for (int i = 0; i < configInfo.Count; i++)
        {
            var key = new Vector2Int(configInfo[i].BelongLevel[0], configInfo[i].BelongLevel[1]);
            if (AutoBattleNavigationConfig.ContainsKey(key))
            {
                AutoBattleNavigationConfig[key].Add(configInfo[i]);
            }
            else
            {
                var value = new List<AutoBattleNavigation>() {configInfo[i]};
                AutoBattleNavigationConfig.Add(key, value);
            }
        }
    }

    /// <summary>
    /// Registers the names that mission start and end conditions can use. Each delegate reads live
    /// state for MissionDataHolder.EventsUid at evaluation time, so EventsUid must name the player
    /// being checked before a condition is evaluated.
    /// </summary>
    public void SetTaskVarCondition()
    {
        MissionCondition.RegisterVariable<int>("level",
            () => { return PlayerDataHolder.GetPlayerFromUid(MissionDataHolder.EventsUid).level; });

        MissionCondition.RegisterVariable<int>("jobancestry",
            () => { return PlayerDataHolder.GetPlayerFromUid(MissionDataHolder.EventsUid).JobAncestry; });

        // Counts bound and unbound gold together. For example, 100 gold plus 50 unbound gold gives
        // 150.
        MissionCondition.RegisterVariable<int>("gold", () =>
        {
            PlayerData player = PlayerDataHolder.GetPlayerFromUid(MissionDataHolder.EventsUid);
            return player.gold + player.unBindGold;
        });

        MissionCondition.RegisterVariable<int>("job",
            () => { return PlayerDataHolder.GetPlayerFromUid(MissionDataHolder.EventsUid).Job; });

        MissionCondition.RegisterVariable<int>("fame",
            () => { return PlayerDataHolder.GetPlayerFromUid(MissionDataHolder.EventsUid).fame; });

        // True when the task id is in the player's current-events collection. The dictionary
        // indexer throws if EventsUid has no entry.
        MissionCondition.RegisterFunction("now",
            delegate(int taskid)
            {
                var nowEvents = MissionDataHolder.nowEventsDic[MissionDataHolder.EventsUid];
                return nowEvents.Contains(taskid);
            });

        // Returns the level of the first magic whose skillId matches, or 0 if none does. Entries
        // are looked up by keys 0 through Count-1.
        MissionCondition.RegisterFunction("magicLevel",
            delegate(int magicid)
            {
                int level = 0;
                Dictionary<int, MagicData> magics = PlayerDataHolder.GetMagicDatasFromUid(MissionDataHolder.EventsUid);
                for (int i = 0; i < magics.Count; i++)
                {
                    MagicData data = magics[i];
                    if (data.skillId == magicid)
                    {
                        level = data.level;
                        break;
                    }
                }

                return level;
            });

        // Returns the level at the given index of the player's area info, or 0 when the player has
        // no area entry.
        MissionCondition.RegisterFunction("collection",
            delegate(int index)
            {
                int collectionLevel = 0;
                string uid = MissionDataHolder.EventsUid;
                Dictionary<string, Cscmsg.Proto_SC_AREA> dic = Manager<CollectionManager>.Instance.AreaInfos;
                if (dic.ContainsKey(uid))
                {
                    collectionLevel = dic[uid].Level[index];
                }

                return collectionLevel;
            });

        // Like "now", but checks the player's ended-events collection.
        MissionCondition.RegisterFunction("end",
            delegate(int taskid)
            {
                var endEvents = MissionDataHolder.endEventsDic[MissionDataHolder.EventsUid];
                return endEvents.Contains(taskid);
            });

        // True only when the player has a title list and it contains the id; a player without a
        // title list gives false.
        MissionCondition.RegisterFunction("title",
            delegate(int id)
            {
                bool re = false;
                if (PlayerDataHolder.Titles.ContainsKey(MissionDataHolder.EventsUid))
                {
                    List<int> list = PlayerDataHolder.Titles[MissionDataHolder.EventsUid];
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] == id)
                        {
                            re = true;
                            break;
                        }
                    }
                }

                return re;
            });
    }


    /// <summary>
    /// Registers the names that step conditions can use. These add position, map, team, time
    /// section, items, pets and pet book checks to the player fields. All player lookups use
    /// MissionDataHolder.EventsUid.
    /// </summary>
    public void SetTaskStepVarCondition()
    {
        MissionStepCondition.RegisterVariable<int>("level",
            () => { return PlayerDataHolder.GetPlayerFromUid(MissionDataHolder.EventsUid).level; });
        // The game time section enum is exposed as its integer value.
        MissionStepCondition.RegisterVariable<int>("timer", () => { return (int) GameInnerTime.GetGameTimeSection(); });

        MissionStepCondition.RegisterVariable<int>("jobancestry",
            () => { return PlayerDataHolder.GetPlayerFromUid(MissionDataHolder.EventsUid).JobAncestry; });

        MissionStepCondition.RegisterVariable<string>("jobname",
            () => { return PlayerDataHolder.GetPlayerFromUid(MissionDataHolder.EventsUid).JobName; });

        // "map" and "floor" both return the current floor number.
        MissionStepCondition.RegisterVariable<int>("map", () => { return MapManager.instance.currentFloor; });
        MissionStepCondition.RegisterVariable<int>("floor", () => { return MapManager.instance.currentFloor; });
        MissionStepCondition.RegisterVariable<string>("mapname", () => { return MapManager.instance.currentFloorName; });
        MissionStepCondition.RegisterVariable<int>("x", () => { return PlayerDataHolder.location.x; });
        MissionStepCondition.RegisterVariable<int>("y", () => { return PlayerDataHolder.location.y; });
        MissionStepCondition.RegisterVariable<int>("team", () => { return Manager<TeamManager>.Instance.GetTeamNum(); });

        MissionStepCondition.RegisterVariable<int>("gold", () =>
        {
            PlayerData player = PlayerDataHolder.GetPlayerFromUid(MissionDataHolder.EventsUid);
            return player.gold + player.unBindGold;
        });

        MissionStepCondition.RegisterFunction("now",
            delegate(int taskid)
            {
                var nowEvents = MissionDataHolder.nowEventsDic[MissionDataHolder.EventsUid];
                return nowEvents.Contains(taskid);
            });

        MissionStepCondition.RegisterFunction("end",
            delegate(int taskid)
            {
                var endEvents = MissionDataHolder.endEventsDic[MissionDataHolder.EventsUid];
                return endEvents.Contains(taskid);
            });

        // Sums Pile over in-use slots holding the id. For example, two matching stacks of 5 and 3
        // give 8.
        MissionStepCondition.RegisterFunction("itemNum",
            delegate(int id)
            {
                List<ItemData> items = PlayerDataHolder.GetItemDatasFromUid(MissionDataHolder.EventsUid);
                int itemNum = 0;
                foreach (ItemData itemInfo in items)
                {
                    if (itemInfo != null && itemInfo.useFlag == 1 && itemInfo.data.Id == id)
                    {
                        itemNum += itemInfo.data.Pile;
                    }
                }

                return itemNum;
            });

        // Like itemNum, but stops at the first matching in-use slot and returns true.
        MissionStepCondition.RegisterFunction("item",
            delegate(int id)
            {
                List<ItemData> items = PlayerDataHolder.GetItemDatasFromUid(MissionDataHolder.EventsUid);
                bool flg = false;
                foreach (ItemData itemInfo in items)
                {
                    if (itemInfo != null && itemInfo.useFlag == 1 && itemInfo.data.Id == id)
                    {
                        flg = true;
                        break;
                    }
                }

                return flg;
            });

        // True when the player's pet book unlock data has petid as a key.
        MissionStepCondition.RegisterFunction("petbook",
            delegate(int petid)
            {
                string uid = MissionDataHolder.EventsUid;
                Dictionary<int, int> idDic = Manager<PetManager>.Instance.GetPetBoodUnlockData(uid);
                bool flg = false;

                if (idDic.ContainsKey(petid))
                {
                    flg = true;
                }

                return flg;
            });

        // Checks only the single item slot at index, not the whole inventory.
        MissionStepCondition.RegisterFunction("IsItemId",
            delegate(int index, int id)
            {
                List<ItemData> items = PlayerDataHolder.GetItemDatasFromUid(MissionDataHolder.EventsUid);
                bool flg = false;
                ItemData itemInfo = items[index];
                if (itemInfo != null && itemInfo.useFlag == 1 && itemInfo.data.Id == id)
                {
                    flg = true;
                }

                return flg;
            });

        // Counts pets in slots 0 to 4 that are in use, match the id and have a level inside the
        // inclusive range. For example, with a range of 10 to 20, pets at levels 10 and 20 both
        // count. A null pet list gives 0.
        MissionStepCondition.RegisterFunction("pet",
            delegate(int id, int minlevel, int maxlevel)
            {
                int petNum = 0;
                List<PetData> pets = PlayerDataHolder.GetPetDatasFromUid(MissionDataHolder.EventsUid);
                if (pets != null)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        PetData petInfo = pets[i];
                        if (petInfo != null && petInfo.useFlag == 1 && petInfo.data.Id == id &&
                            petInfo.data.Level >= minlevel && petInfo.data.Level <= maxlevel)
                        {
                            petNum++;
                        }
                    }
                }

                return petNum;
            });

        MissionStepCondition.RegisterFunction("title",
            delegate(int id)
            {
                bool re = false;
                if (PlayerDataHolder.Titles.ContainsKey(MissionDataHolder.EventsUid))
                {
                    List<int> list = PlayerDataHolder.Titles[MissionDataHolder.EventsUid];
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] == id)
                        {
                            re = true;
                            break;
                        }
                    }
                }

                return re;
            });
    }


    /// <summary>
    /// Loads the saved order. A missing file is created containing an empty JSON object, empty text
    /// gives an empty dictionary, and any exception is logged and also gives an empty dictionary.
    /// The main player's list is then used or added, RunTaskId is set to its first id or -1, and
    /// SetTaskSorts runs. An empty list therefore becomes [-1].
    /// </summary>
    public void InitTaskSorts()
    {
        var fileFullName = Path.Combine(FileUtil.TempPath, "taskSorts.txt");
        try
        {
            if (File.Exists(fileFullName))
            {
                string json = File.ReadAllText(fileFullName);
                if (!string.IsNullOrEmpty(json))
                {
                    TaskSortsDic = JsonConvert.DeserializeObject<Dictionary<string, List<int>>>(json);
                }
                else
                {
                    TaskSortsDic = new Dictionary<string, List<int>>();
                }
            }
            else
            {
                using (StreamWriter sw = File.CreateText(fileFullName))
                {
                    TaskSortsDic = new Dictionary<string, List<int>>();
                    var json = JsonConvert.SerializeObject(TaskSortsDic);
                    sw.Write(json);
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError($"文件操作失败“{ex.Message}”");
            TaskSortsDic = new Dictionary<string, List<int>>();
        }

        // TaskSorts is the same list that is stored in the dictionary, so later reordering also
        // changes what gets saved.
        if (TaskSortsDic.ContainsKey(PlayerDataHolder.MainPlayerUid))
        {
            TaskSorts = TaskSortsDic[PlayerDataHolder.MainPlayerUid];
        }
        else
        {
            TaskSorts = new List<int>();
            TaskSortsDic.Add(PlayerDataHolder.MainPlayerUid, TaskSorts);
        }

        if (TaskSorts.Count > 0)
        {
            RunTaskId = TaskSorts[0];
        }
        else
        {
            RunTaskId = -1;
        }

        SetTaskSorts();
    }

    /// <summary>
    /// Moves m_RunTaskId to the front and saves. With [3, 7, 9], running 9 gives [9, 3, 7], and
    /// running 5, which is absent, gives [5, 3, 7, 9]. The whole dictionary is written back only if
    /// the file already exists, so without it the order stays in memory only.
    /// </summary>
    private void SetTaskSorts()
    {
        int index = -1;
        for (int i = 0; i < TaskSorts.Count; i++)
        {
            if (TaskSorts[i] == m_RunTaskId)
            {
                index = i;
                break;
            }
        }

        if (index != -1)
        {
            int id = TaskSorts[index];
            TaskSorts.RemoveAt(index);
            TaskSorts.Insert(0, id);
        }
        else
        {
            TaskSorts.Insert(0, m_RunTaskId);
        }

        try
        {
            if (TaskSortsDic.ContainsKey(PlayerDataHolder.MainPlayerUid))
            {
                TaskSortsDic[PlayerDataHolder.MainPlayerUid] = TaskSorts;
            }else
            {
                TaskSortsDic.Add(PlayerDataHolder.MainPlayerUid, TaskSorts);
            }

            var fileFullName = Path.Combine(FileUtil.TempPath, "taskSorts.txt");
            if (File.Exists(fileFullName))
            {
                // FileMode.Create truncates the file, so the write replaces the old JSON
                // completely.
                using (FileStream fs = new FileStream(fileFullName, FileMode.Create, FileAccess.Write, FileShare.Read))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    var json = JsonConvert.SerializeObject(TaskSortsDic);
                    sw.Write(json);
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError($"文件操作失败“{ex.Message}”");
        }
    }
    
    /// <summary>
    /// Rebuilds both lists for uid from scratch. Only type-1 missions whose job ancestry list is
    /// null, empty or contains the player's ancestry name are kept. Unfinished ones go to
    /// PricipalMissionData, and ended ones go to CompleteMissionData only when IsEndShow is set.
    /// Both lists are sorted ascending by sort; List.Sort is not stable, so equal sort values may
    /// come out in any order.
    /// </summary>
    public void RefreshMissionData(string uid)
    {
        PricipalMissionData.Clear();
        CompleteMissionData.Clear();
        var iter = MissionDataHolder.GetMissionDataFromUid(uid).Values.GetEnumerator();
        while (iter.MoveNext())
        {
            MissionData data = iter.Current;
            bool jobancestryFlg = true;
            if (data.jobancestryNames != null && data.jobancestryNames.Count > 0)
            {
                jobancestryFlg = false;
                foreach (string name in data.jobancestryNames)
                {
                    // The player is looked up again for each name; a single match lets the mission
                    // through.
                    if (name == PlayerDataHolder.GetPlayerFromUid(uid).JobAncestryName)
                    {
                        jobancestryFlg = true;
                        break;
                    }
                }
            }

            if (data.type == 1 && jobancestryFlg)
            {
                if (data.taskstatus != MissionStatus.Ended)
                {
                    PricipalMissionData.Add(data);
                }
                else if (data.IsEndShow)
                {
                    CompleteMissionData.Add(data);
                }
            }
        }

        PricipalMissionData.Sort((MissionData a, MissionData b) => { return a.sort.CompareTo(b.sort); });
        CompleteMissionData.Sort((MissionData a, MissionData b) => { return a.sort.CompareTo(b.sort); });
    }


    /// <summary>
    /// Hands the server's mission update to MissionDataHolder; no event is dispatched here.
    /// </summary>
    private void OnMissionExCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_MissionEx>(data);
        MissionDataHolder.RefreshData(msg);
    }

    /// <summary>
    /// Forwards the decoded task expansion message to listeners as its payload.
    /// </summary>
    private void OnTaskExpandCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_TaskEx>(data);
        OnEvent.Dispatch(TASK_TYPE_EVENT.TASKEX, msg);
    }

    public void SendMissionEx()
    {
    }

    /// <summary>
    /// Wraps the id and text in a TaskData and dispatches it. SetTitle below does the same with a
    /// different event type.
    /// </summary>
    public void SetDescription(int id, string msg)
    {
        TaskData taskData = new TaskData();
        taskData.id = id;
        taskData.msg = msg;
        OnEvent.Dispatch(TASK_TYPE_EVENT.TASK_DESCRIPTION, taskData);
    }

    public void SetTitle(int id, string msg)
    {
        TaskData taskData = new TaskData();
        taskData.id = id;
        taskData.msg = msg;
        OnEvent.Dispatch(TASK_TYPE_EVENT.TASK_TITLE, taskData);
    }

    /// <summary>
    /// Scans values by their id field rather than by key. Returns true only when a matching mission
    /// has ended, and false when none matches.
    /// </summary>
    public bool CheckTaskFlag(int id, string KUid)
    {
        Dictionary<int, MissionData> dic = MissionDataHolder.GetMissionDataFromUid(KUid);
        bool re = false;
        foreach (var info in dic)
        {
            if (info.Value.id == id)
            {
                re = info.Value.taskstatus == MissionStatus.Ended;
                break;
            }
        }

        return re;
    }

    /// <summary>
    /// Marks the mission ended by key, then notifies a refresh for KUid even when the id was not
    /// found.
    /// </summary>
    public void SetTaskFlag(int id, string KUid)
    {
        Dictionary<int, MissionData> dic = MissionDataHolder.GetMissionDataFromUid(KUid);
        if (dic.ContainsKey(id))
        {
            dic[id].taskstatus = MissionStatus.Ended;
        }

        MissionDataHolder.MissionDataRefreshed(KUid);
    }

    /// <summary>
    /// Sets HighLight on the first mission whose id matches. Only changes for the main player are
    /// dispatched to the UI.
    /// </summary>
    public void SetTaskHighLight(int id, bool flg, string uid)
    {
        Dictionary<int, MissionData> dic = MissionDataHolder.GetMissionDataFromUid(uid);
        foreach (var info in dic)
        {
            if (info.Value.id == id)
            {
                info.Value.HighLight = flg;
                break;
            }
        }

        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            TaskData taskData = new TaskData();
            taskData.id = id;
            taskData.highlight = flg;
            OnEvent.Dispatch(TASK_TYPE_EVENT.TASK_HIGHLIGHT, taskData);
        }
    }

    /// <summary>
    /// Refuses to start while encounterStatus is non-zero and shows a tip instead. Otherwise it
    /// records the task as executing and moves it to the front of the saved order before checking
    /// move points, so even a task without move points is reordered. It then walks to
    /// movePoint[AutoWarpIndex], with x as the map id and y and z as coordinates.
    /// </summary>
    public void RunTask(MissionData info)
    {
        if (PlayerDataHolder.playerData.encounterStatus != 0)
        {
            Manager<NotifyManager>.Instance.Tip("自动挂机中无法行动！", false);
            return;
        }
        
        MissionData.currentExecuting = info;
        RunTaskId = MissionData.currentExecuting.id;
        SetTaskSorts();
        if (info.scriptData.movePoint.Count == 0)
        {
            return;
        }

        OnEvent.Dispatch(TASK_TYPE_EVENT.RUN, null);
        info.SetHint();
        int index = info.AutoWarpIndex;
        short mapId = (short)info.scriptData.movePoint[index].x;
        // -999 as the map id means the move point is on whatever floor the player is on now.
        if (mapId == -999)
        {
            mapId = (short)MapManager.instance.currentFloor;
        }

        MissionSystem.TaskMoveTo(new MapPoint((ushort)mapId, (ushort)info.scriptData.movePoint[index].y,
            (ushort)info.scriptData.movePoint[index].z), OnTaskCallback);
    }


    /// <summary>
    /// Handles the end of a walk started by RunTask. An unreachable target either offers a warp at
    /// the last point or retries the next point. Otherwise it resets a type-3 mission, faces and
    /// then talks to the point's NPC, or shows a reach hint. RUN is dispatched at the end unless an
    /// early return occurs.
    /// </summary>
    private void OnTaskCallback(bool isReach, EWalkError errorCode)
    {
        // Arrival, or already being at the target, clears the running id.
        if (errorCode == EWalkError.HaveAtTarget || errorCode == EWalkError.None)
        {
            RunTaskId = -1;
        }

        MissionData curMissionData = MissionData.currentExecuting;
        // For example, with three move points, a failure at index 0 moves to index 1 and calls
        // RunTask again. A failure at index 2, the last point, offers a warp when the step config
        // has a positive WarpId.
        if (!isReach && errorCode == EWalkError.TargetCannotReach && curMissionData != null)
        {
            if (curMissionData.AutoWarpIndex == curMissionData.scriptData.movePoint.Count - 1)
            {
                MissionStepInfoConfig config = curMissionData.GetStepConfig();
                if (config != null && config.WarpId > 0)
                {
                    UIManager.GetUIPanel<PlayerTransportPanel>()
                        .Open((bool isOk) => { SendAutoWarp(config.WarpId, PlayerDataHolder.MainPlayerUid); });
                    return;
                }
            }
            else
            {
                curMissionData.AutoWarpIndex++;
                if (curMissionData.AutoWarpIndex < curMissionData.scriptData.movePoint.Count)
                {
                    RunTask(curMissionData);
                    return;
                }
            }
        }


        if (curMissionData != null)
        {
            // Uses the first key in MissStepData's enumeration order.
            int lastKey = curMissionData.MissStepData.First().Key;
            int curIndex = curMissionData.AutoWarpIndex;
            // A type-3 mission that reaches its target at index 0 while on that first step is set
            // back to NotStart, and the refresh is announced.
            if (curMissionData.type == 3 && curMissionData.missionStepNum == lastKey && curIndex == 0)
            {
                if (errorCode == EWalkError.HaveAtTarget || errorCode == EWalkError.None)
                {
                    curMissionData.taskstatus = MissionStatus.NotStart;
                    MissionDataHolder.MissionDataRefreshed(PlayerDataHolder.MainPlayerUid);
                }
            }

            // npcindex runs parallel to the move points, and -1 marks a point with no NPC to talk
            // to.
            if (curMissionData.scriptData.npcindex.Count > 0 &&
                curMissionData.AutoWarpIndex < curMissionData.scriptData.npcindex.Count &&
                curMissionData.scriptData.npcindex[curMissionData.AutoWarpIndex] != -1)
            {
                int number = curMissionData.scriptData.npcindex[curMissionData.AutoWarpIndex];
                // NpcObjs maps the configured NPC number to an entity id, which is then resolved
                // in EntityContainer.entities. If it does not resolve to an NPCEntity, the method
                // returns before RUN is dispatched.
                if (EntityContainer.NpcObjs.ContainsKey(number))
                {
                    int npcID = EntityContainer.NpcObjs[number];
                    EntityBase en;
                    EntityContainer.entities.TryGetValue(npcID, out en);
                    NPCEntity testEnv = en as NPCEntity;
                    if (testEnv == null)
                    {
                        return;
                    }

                    Vector2Int vec = new Vector2Int();
                    vec.x = testEnv.data.x;
                    vec.y = testEnv.data.y;
                    Manager<PlayerManager>.Instance.playerEntity.LookAtLocation(vec);
                    // Any earlier pending interaction is cancelled so that only one is pending at
                    // a time.
                    if (m_TimeId != 0)
                    {
                        Timer.KillInvoke(m_TimeId);
                        m_TimeId = 0;
                    }

                    // After 0.3 seconds, a non-empty codePhrase opens the NPC chat panel with it.
                    // Otherwise a look request is sent with the player's facing direction and the
                    // NPC id.
                    m_TimeId = Timer.AddTimeInvoke(0.3f, delegate()
                    {
                        Timer.KillInvoke(m_TimeId);
                        m_TimeId = 0;
                        if (!string.IsNullOrEmpty(curMissionData.scriptData.codePhrase))
                        {
                            MapManager.instance.IsNpcLookFlag = false;
                            UIManager.GetUIPanel<NPCChatPanel>().Open(npcID, curMissionData.scriptData.codePhrase);
                        }
                        else
                        {
                            Manager<NpcManager>.Instance.SendLookNpc(
                                (byte)Manager<PlayerManager>.Instance.playerEntity.direction, npcID);
                        }
                    });
                }
            }
            else
            {
                // The reach hint is shown only when the walk actually ended at the target.
                if (!string.IsNullOrEmpty(curMissionData.scriptData.reachHint))
                {
                    if (errorCode == EWalkError.HaveAtTarget || errorCode == EWalkError.None)
                    {
                        Manager<NotifyManager>.Instance.Tip(curMissionData.scriptData.reachHint, false);
                    }
                }
            }
        }

        OnEvent.Dispatch(TASK_TYPE_EVENT.RUN, null);
    }

    /// <summary>
    /// Sends a task warp request for uid and records the executing task's id. A repeated call for
    /// that same executing task clears the record instead of sending.
    /// </summary>
    public void SendAutoWarp(int id, string uid)
    {
        if (MissionData.currentExecuting != null && AutoWarpTaskId == MissionData.currentExecuting.id)
        {
            AutoWarpTaskId = 0;
            return;
        }

        AutoWarpTaskId = MissionData.currentExecuting.id;
        var obj = new Proto_CS_TaskWarp();
        obj.KUid = uid;
        obj.WarpId = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TASK_WARP_FUNC, obj);
    }

    /// <summary>
    /// Only stores the result; nothing is dispatched.
    /// </summary>
    private void OnAutoWarpCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_TaskWarp>(data);
        MissionAutoWarp = msg.Result;
    }

    /// <summary>
    /// Opens the pet selection panel with the message only when it is not already open, so a
    /// message that arrives while it is open is dropped.
    /// </summary>
    private void OnChoosePetCallback(byte[] data)
    {
        Proto_SC_Choose_Pet msg = NetManager.ReadMsg<Proto_SC_Choose_Pet>(data);
        var p = UIManager.GetUIPanel<TaskSelectPetPanel>();
        if (p.eUIState != EUIState.Open)
        {
            p.Open(msg);
        }
    }

    /// <summary>
    /// Sends the chosen pet for the main player, with a fixed Type string.
    /// </summary>
    public void SendChoosePetCallback(int petId)
    {
        Proto_CS_Choose_Pet data = new Proto_CS_Choose_Pet();
        data.Type = "选择宠物";
        data.PetId = petId;
        data.KUid = PlayerDataHolder.MainPlayerUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CHOOSE_PET_FUNC, data);
    }

    /// <summary>
    /// Does nothing for an unknown ID. Otherwise it marks the mission Started and sets its step. If
    /// missionStepFlag is set afterwards, it refreshes, resets AutoWarpIndex to 0 so the route
    /// starts at its first point, runs the task and shows any step start hint. If not, it reverts
    /// to NotStart and shows a tip.
    /// </summary>
    public void StartWayThMissionStepByID(string uid, int ID)
    {
        Dictionary<int, MissionData> missionDataDic = MissionDataHolder.GetMissionDataFromUid(uid);
        if (missionDataDic.ContainsKey(ID))
        {
            missionDataDic[ID].taskstatus = MissionStatus.Started;
            missionDataDic[ID].CommonSetMissionStep();
            if (missionDataDic[ID].missionStepFlag)
            {
                // 刷新 missiondData 
                MissionDataHolder.MissionDataRefreshed(uid);
                missionDataDic[ID].AutoWarpIndex = 0;
                RunTask(missionDataDic[ID]);
                if (!string.IsNullOrEmpty(missionDataDic[ID].scriptData.stepStartHint))
                {
                    Manager<NotifyManager>.Instance.Tip(missionDataDic[ID].scriptData.stepStartHint, false);
                }
            }
            else
            {
                missionDataDic[ID].taskstatus = MissionStatus.NotStart;
                Manager<NotifyManager>.Instance.Tip("条件不满足", false);
            }
        }
    }

    /// <summary>
    /// Sends a set-special-flag message carrying only the uid.
    /// </summary>
    public void SendSpecialFlag(string uid)
    {
        var obj = new Proto_CS_SetSpecialFlag();
        obj.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SET_SPECIAL_FLAG, obj);
    }
}
