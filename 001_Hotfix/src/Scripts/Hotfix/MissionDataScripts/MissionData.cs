/*
 * Holds one mission's configuration and runtime state, and works out which of its story steps the
 * main player can act on now. Assigning TaskId looks up each config id in the step-info table and
 * groups the configs by StepID into MissStepData, in ascending key order. CommonSetMissionStep is
 * the entry point: it points the shared MissionDataHolder.EventsUid at the main player, resets
 * scriptData, and then either marks the mission finished through TaskManager or runs
 * CheckMissionCondition to pick the first step whose conditions pass. When a step is picked, the
 * Set* helpers push its description, highlight, NPCs, path points and hint into TaskManager and
 * scriptData. Each helper reads missionStepNum, which CheckMissionCondition must first set to a
 * key of MissStepData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cfg;
using cfg.Task;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 任务数据类，存储任务的基本信息和执行状态
/// 管理任务的步骤、条件判断、描述更新等功能
/// </summary>
public class MissionData
{
    /// <summary>
    /// Static, so one value is shared by every MissionData instance; it starts null and nothing in
    /// this class assigns it.
    /// </summary>
    public static MissionData currentExecuting
    {
        get;
        set;
    } = null;
    /// <summary>
    /// 任务ID，-1表示未赋值
    /// </summary>

    private int m_ID = -1;
    /// <summary>
    /// Wraps m_ID without checks, and the private methods read m_ID directly, so the property and
    /// those methods see the same value.
    /// </summary>
    public int id
    {
        get { return m_ID; }
        set
        {
            m_ID = value;
        }
    }
    /// <summary>
    /// Created once per mission and never replaced; CommonSetMissionStep calls Reset on it at the
    /// start of each pass, before the completed branch or the Set* helpers write hints, NPC ids and
    /// move points into it.
    /// </summary>
    public MissionScriptData scriptData { get; } = new MissionScriptData();

    /// <summary>
    /// 是否追踪该任务
    /// </summary>
    public bool isTrace = true;
    public long times;
    public bool isScriptFileExist { get; private set; }
    public bool HighLight;
    public int GroupId;//对应TaskChapterID.xlsx
    public int sort;//任务排序id
    public string title;
    public string title_bak;
    public int type;
    public string description_bak;//任务一个简介 任务描述
    public string description;//任务一个简介 任务描述
    public List<Award_s> missionRewards;
    public MissionStatus taskstatus;
    public int resetId;
    public bool isResetId;
    /// <summary>
    /// Index into the current step's HintTypes and Hints lists, used by SetHint; it must stay below
    /// the count of both lists whenever the step has hint types.
    /// </summary>
    public int AutoWarpIndex = 0;


    public List<TaskCondition> startCondition;
    public List<bool> firstAwardState;//第一次完成任务是否发放奖励 true：发放 false：不发放排序与任务奖励顺序相同
    public List<string> jobancestryNames; // 稀有度和 新手剧情 筛选显示
    public bool IsEndShow;
    /// <summary>
    /// 当前是否达成的步骤
    /// </summary>
    public int missionStepNum;
    /// <summary>
    /// 剧情步骤是否可以开始
    /// </summary>
    public bool missionStepFlag;

    /// <summary>
    /// Config ids from the step-info table; MissStepData is derived from this list, so the two must
    /// be kept in step.
    /// </summary>
    private List<int> m_taskId = new List<int>();
    /// <summary>
    /// 剧情是的step条件与任务相关联
    /// </summary>
    public Dictionary<int, List<MissionStepInfoConfig>> MissStepData = new Dictionary<int, List<MissionStepInfoConfig>>();

    /// <summary>
    /// Only assignment triggers the rebuild; adding to or removing from the returned list in place
    /// leaves MissStepData stale until RefreshMissionStepData is called explicitly.
    /// </summary>
    public List<int> TaskId
    {
        get
        {
            return m_taskId;
        }
        set
        {
            m_taskId = value;
            // 每次设置 TaskId 的时候重新刷新所有任务数据
            RefreshMissionStepData();
        }
    }
    /// <summary>
    /// 每次设置 TaskId 的时候重新刷新所有任务数据
    /// </summary>
    public void RefreshMissionStepData()
    {
        // 先从配置中获取 MissionStepConfig 数据
        Dictionary<int, MissionStepInfoConfig> val = Manager<ConfigManager>.Instance.GetTbMissionStepInfoConfig().DataMap;
        // 创建一个临时的字典用于存数据
        Dictionary<int, List<MissionStepInfoConfig>> curMissData = new Dictionary<int, List<MissionStepInfoConfig>>();
        // Groups configs by StepID and keeps TaskId order inside each group; a duplicate id in
        // TaskId is appended twice. Example: TaskId [7, 3, 9], where configs 7 and 9 have StepID 2
        // and config 3 has StepID 1, yields {1: [cfg3], 2: [cfg7, cfg9]}. An empty TaskId leaves
        // MissStepData empty.
        for (int i = 0; i < TaskId.Count; i++)
        {
            var step = TaskId[i];
            // The indexer throws KeyNotFoundException if an id in TaskId has no row in the table,
            // so every id must exist in the config.
            var config = val[step];
            if (!curMissData.ContainsKey(config.StepID))
            {
                // 创建 List<MissionStepInfoConfig> 并添加 config
                List<MissionStepInfoConfig> step_config = new List<MissionStepInfoConfig>();
                step_config.Add(config);
                // 将 step_config 赋值给 curMissData[config.StepID]
                curMissData.Add(config.StepID, step_config);
            }
            else
            {
                curMissData[config.StepID].Add(config);
            }
        }
        // The dictionary is rebuilt with keys inserted in ascending order, so the foreach in
        // CheckMissionCondition visits lower step numbers first; this relies on a freshly built
        // Dictionary enumerating in insertion order. A new instance replaces the old map instead
        // of editing it.
        MissStepData = curMissData.OrderBy(kvp => kvp.Key).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
    }
    /// <summary>
    /// 检查任务的所有条件，判断任务步骤是否可以继续执行
    /// </summary>
    public void CommonSetMissionStep()
    {
        // Every lookup below, including IsStart, CheckMissionCondition and the TaskManager calls,
        // is keyed by this shared static, so it has to be set before anything else runs; in this
        // method it is always the main player.
        MissionDataHolder.EventsUid = PlayerDataHolder.MainPlayerUid;
        // Reset runs before any branch, so each path below writes onto a scriptData that has just
        // been reset.
        scriptData.Reset();
        bool is_all_end = MissionDataHolder.IsEnd(id);
        // Type 3 missions are never treated as finished, so they always go through the step check.
        if (type == 3)
        {
            is_all_end = false;
        }
        if (is_all_end)
        {
            // Requires MissStepData to contain StepID 1 with at least one config, or this indexer
            // throws. For such a mission, when the player's job name is neither the excluded
            // literal nor empty, the finished mission stays live: its title is set from the
            // started job event and the step check runs as usual.
            if (MissStepData[1][0].TaskID == 2)
            {
                if (PlayerDataHolder.playerData.JobName != "游民" && PlayerDataHolder.playerData.JobName != "")
                {
                    CheckSecondJod(m_ID);
                    CheckMissionCondition();
                    // missionStepNum > 0 means a step key of 0 or below is never displayed; the
                    // return skips the completion marking below even when no step passed.
                    if (missionStepFlag && missionStepNum > 0)
                    {
                        SetDescription();
                        SetHighLight();
                        SetTalkNpc();
                        SetMovePoint();
                        SetHint();
                    }
                    return;
                }
            }
            // Completion path: turns the highlight off, sets a fixed reach hint and description,
            // then has TaskManager flag the mission for the current uid.
            Manager<TaskManager>.Instance.SetTaskHighLight(m_ID, false, MissionDataHolder.EventsUid);
            scriptData.reachHint = "你已完成该任务";
            Manager<TaskManager>.Instance.SetDescription(m_ID, "完成任务");
            Manager<TaskManager>.Instance.SetTaskFlag(m_ID, MissionDataHolder.EventsUid);
        }
        else
        {
            // Unfinished missions pick a step; when none passes, missionStepFlag ends false and
            // nothing is pushed to TaskManager or scriptData beyond the Reset above.
            CheckMissionCondition();
            if (missionStepFlag && missionStepNum > 0)
            {
                SetDescription();
                SetHighLight();
                SetTalkNpc();
                SetMovePoint();
                SetHint();
            }
        }
    }
    /// <summary>
    /// 检查任务的start条件是否匹配
    /// </summary>
    bool IsStart(int eventId)
    {
        // Returns false when the uid has no entry in nowEventsDic at all, instead of throwing.
        bool now_start = false;
        if (MissionDataHolder.nowEventsDic.ContainsKey(MissionDataHolder.EventsUid))
        {
            now_start = MissionDataHolder.nowEventsDic[MissionDataHolder.EventsUid].Contains(eventId);
        }
        return now_start;
    }
    /// <summary>
    /// 检查任务的end条件是否满足
    /// </summary>
    bool IsEnd(int eventId)
    {
        // Same lookup as IsStart, but against endEventsDic; CommonSetMissionStep checks completion
        // through MissionDataHolder.IsEnd with the mission id, not through this per-event check.
        bool now_end = false;
        if (MissionDataHolder.endEventsDic.ContainsKey(MissionDataHolder.EventsUid))
        {
            now_end = MissionDataHolder.endEventsDic[MissionDataHolder.EventsUid].Contains(eventId);
        }
        return now_end;
    }

    /// <summary>
    /// 设置任务高亮显示
    /// </summary>
    void SetHighLight()
    {
        // Always passes true; the highlight is turned off only in the completed branch of
        // CommonSetMissionStep.
        Manager<TaskManager>.Instance.SetTaskHighLight(m_ID, true, MissionDataHolder.EventsUid);
    }
    /// <summary>
    /// 刷新任务描述
    /// </summary>
    void SetDescription()
    {
        // Reads the first config of the chosen step group, which may not be the config that
        // satisfied CheckMissionCondition when the group has several. The config text stores line
        // breaks as the two characters backslash and n, and the Replace turns them into real
        // newlines after the zero-width spaces are inserted.
        string s = Manager<ChatManager>.Instance.InsertZeroWidthSpaces(MissStepData[missionStepNum][0].Describe, 2);
        Manager<TaskManager>.Instance.SetDescription(m_ID, s.Replace("\\n", Environment.NewLine));
    }

    /// <summary>
    /// 设置任务提示信息
    /// </summary>
    public void SetHint()
    {
        // Hints is read at the same AutoWarpIndex as HintTypes, so the two lists are parallel. The
        // type chooses the one scriptData field that carries the hint and blanks the other two: 1
        // goes to reachHint, 2 to stepStartHint, 3 to codePhrase. Example: HintTypes [0, 2] with
        // AutoWarpIndex 1 puts Hints[1] into stepStartHint. A type of zero or below, or any type
        // above 3, blanks all three.
        if (MissStepData[missionStepNum][0].HintTypes.Count > 0 && MissStepData[missionStepNum][0].HintTypes[AutoWarpIndex] > 0)
        {
            switch (MissStepData[missionStepNum][0].HintTypes[AutoWarpIndex])
            {
                case 1:
                    scriptData.stepStartHint = "";
                    scriptData.codePhrase = "";
                    scriptData.reachHint = MissStepData[missionStepNum][0].Hints[AutoWarpIndex];
                    break;
                case 2:
                    scriptData.reachHint = "";
                    scriptData.codePhrase = "";
                    scriptData.stepStartHint = MissStepData[missionStepNum][0].Hints[AutoWarpIndex];
                    break;
                case 3:
                    scriptData.stepStartHint = "";
                    scriptData.reachHint = "";
                    scriptData.codePhrase = MissStepData[missionStepNum][0].Hints[AutoWarpIndex];
                    break;
                default:
                    scriptData.stepStartHint = "";
                    scriptData.reachHint = "";
                    scriptData.codePhrase = "";
                    break;
            }
        }
        else
        {
            scriptData.reachHint = "";
            scriptData.stepStartHint = "";
            scriptData.codePhrase = "";
        }
    }
    /// <summary>
    /// 设置任务对话NPC
    /// </summary>
    void SetTalkNpc()
    {
        // Appends the step's NPC ids without clearing first, so any entries npcindex already holds
        // stay ahead of them; this method clears the list only when the step lists no NPCs.
        if (MissStepData[missionStepNum][0].NpcId.Count > 0)
        {
            var curnpc = MissStepData[missionStepNum][0].NpcId;
            for (int j = 0; j < curnpc.Count; j++)
            {
                scriptData.npcindex.Add(curnpc[j]);
            }

        }
        else
        {
            scriptData.npcindex.Clear();
        }
    }
    /// <summary>
    /// Packs each path point into a Vector3Int whose x is the point's Id and whose y and z are its
    /// X and Y, so Id 12, X 30, Y 45 becomes (12, 30, 45). Only points with a positive Id or an Id
    /// of exactly -999 are kept. Like SetTalkNpc, it appends, and it clears movePoint only when the
    /// step has no path points.
    /// </summary>
    void SetMovePoint()
    {
        if (MissStepData[missionStepNum][0].PathPoint.Count > 0)
        {
            for (int j = 0; j < MissStepData[missionStepNum][0].PathPoint.Count; j++)
            {
                if (MissStepData[missionStepNum][0].PathPoint[j].Id > 0 || MissStepData[missionStepNum][0].PathPoint[j].Id == -999)
                {
                    scriptData.movePoint.Add(new Vector3Int(MissStepData[missionStepNum][0].PathPoint[j].Id, MissStepData[missionStepNum][0].PathPoint[j].X, MissStepData[missionStepNum][0].PathPoint[j].Y));
                }
            }
        }
        else
        {
            scriptData.movePoint.Clear();
        }
    }

    /// <summary>
    /// 根据进行中的就职事件设置任务标题
    /// </summary>
    void CheckSecondJod(int missionId)
    {
        // Event ids 1001 to 1025 are tested in ascending order, and the first one started for the
        // current uid sets the title. A lower id wins if several are started, and if none is
        // started the title is left unchanged.
        if (IsStart(1001))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职剑士");
        }
        else if (IsStart(1002))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职战斧斗士");
        }
        else if (IsStart(1003))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职骑士");
        }
        else if (IsStart(1004))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职弓箭手");
        }
        else if (IsStart(1005))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职士兵");
        }
        else if (IsStart(1006))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职忍者");
        }
        else if (IsStart(1007))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职格斗士");
        }
        else if (IsStart(1008))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职盗贼");
        }
        else if (IsStart(1009))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职巫师");
        }
        else if (IsStart(1010))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职传教士");
        }
        else if (IsStart(1011))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职魔术师");
        }
        else if (IsStart(1012))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职咒术师");
        }
        else if (IsStart(1013))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职封印师");
        }
        else if (IsStart(1014))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职饲养师");
        }
        else if (IsStart(1015))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职驯兽师");
        }
        else if (IsStart(1016))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职猎人");
        }
        else if (IsStart(1017))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职矿工");
        }
        else if (IsStart(1018))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职樵夫");
        }
        else if (IsStart(1019))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职厨师");
        }
        else if (IsStart(1020))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职药剂师");
        }
        else if (IsStart(1021))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职武防制造师");
        }
        else if (IsStart(1022))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职医生");
        }
        else if (IsStart(1023))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职护士");
        }
        else if (IsStart(1024))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职鉴定师");
        }
        else if (IsStart(1025))
        {
            Manager<TaskManager>.Instance.SetTitle(missionId, "就职武防修理师");
        }
    }

    /// <summary>
    /// 检查各步骤的条件，确定当前可执行的步骤
    /// </summary>
    void CheckMissionCondition()
    {
        // Player and item data are fetched once for the shared uid and reused by every config
        // check; the map and position checks instead read MapManager and PlayerDataHolder.location
        // directly.
        string EventsUid = MissionDataHolder.EventsUid;
        PlayerData data = PlayerDataHolder.GetPlayerFromUid(EventsUid);
        List<ItemData> itemData = PlayerDataHolder.GetItemDatasFromUid(EventsUid);
        List<PetData> petData = PlayerDataHolder.GetPetDatasFromUid(EventsUid);
        // Walks step groups in MissStepData order, and configs in list order inside each group.
        // Any failed check sets missionStepFlag false, and continue moves on to the next config.
        // The first config that passes everything returns with missionStepNum at its StepID and
        // missionStepFlag true. If none passes, missionStepNum is left at the last key and
        // missionStepFlag is false; with an empty MissStepData, both fields keep their previous
        // values.
        foreach (var kv in MissStepData)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {
                missionStepNum = kv.Key;
                missionStepFlag = true;
                MissionStepInfoConfig eachStepInfo = kv.Value[i];
                // A step with a registered TaskManager condition that has content must evaluate
                // true; configs without one skip this check.
                if (Manager<TaskManager>.Instance.TaskStepCondition.ContainsKey(eachStepInfo.ID) &&
                     Manager<TaskManager>.Instance.TaskStepCondition[eachStepInfo.ID].HasCondition)
                {
                    missionStepFlag = Manager<TaskManager>.Instance.TaskStepCondition[eachStepInfo.ID].EvaluateCondition();
                    if (!missionStepFlag)
                    {
                        continue;
                    }
                }
                if (eachStepInfo.Level.Count > 0)
                {
                    // Level holds an inclusive [min, max] pair and needs both entries. Example:
                    // Level [10, 20] rejects levels 9 and 21 and accepts 10 through 20.
                    if (eachStepInfo.Level[0] > data.level || eachStepInfo.Level[1] < data.level)
                    {
                        missionStepFlag = false;
                        continue;
                    }
                }
                if (eachStepInfo.ItemList.Count > 0)
                {
                    // ItemMin and ItemMax run parallel to ItemList. The piles of every non-null
                    // item with useFlag 1 and a matching id are summed across stacks, so stacks of
                    // 3 and 4 count as 7 and pass a range of 5 to 10; a minimum of 0 allows the
                    // player not to hold the item.
                    for (int j = 0; j < eachStepInfo.ItemList.Count; j++)
                    {
                        int num = 0;
                        foreach (var item in itemData)
                        {
                            if (item != null && item.useFlag == 1)
                            {
                                if (item.data.Id == eachStepInfo.ItemList[j])
                                {
                                    num += item.data.Pile;
                                }
                            }
                        }
                        if (num < eachStepInfo.ItemMin[j] || num > eachStepInfo.ItemMax[j])
                        {
                            missionStepFlag = false;
                            break;
                        }
                    }
                    if (!missionStepFlag)
                    {

                        continue;
                    }
                }
                if (eachStepInfo.Timer.Count > 0)
                {
                    // The current game time section, cast to int, must equal one of the listed
                    // values.
                    int curr = (int)GameInnerTime.GetGameTimeSection();
                    bool isHaveTimer = false;
                    for (int j = 0; j < eachStepInfo.Timer.Count; j++)
                    {
                        if (curr == eachStepInfo.Timer[j])
                        {
                            isHaveTimer = true;
                            break;
                        }
                    }
                    if (!isHaveTimer)
                    {
                        missionStepFlag = false;
                        continue;
                    }
                }
                // JobAncestry lists the ancestry values the player must match one of;
                // NoJobAncestry below lists values the player must not have.
                if (eachStepInfo.JobAncestry.Count > 0)
                {
                    bool isHave = false;
                    for (int j = 0; j < eachStepInfo.JobAncestry.Count; j++)
                    {
                        if (data.JobAncestry == eachStepInfo.JobAncestry[j])
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        missionStepFlag = false;
                        continue;
                    }
                }
                if (eachStepInfo.NoJobAncestry.Count > 0)
                {
                    bool isHave = true;
                    for (int j = 0; j < eachStepInfo.NoJobAncestry.Count; j++)
                    {
                        if (data.JobAncestry == eachStepInfo.NoJobAncestry[j])
                        {
                            isHave = false;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        missionStepFlag = false;
                        continue;
                    }
                }
                // JobName and NoJobName are compared against the player's JobAncestryName, not
                // JobName.
                if (eachStepInfo.JobName.Count > 0)
                {
                    bool isHave = false;
                    for (int j = 0; j < eachStepInfo.JobName.Count; j++)
                    {
                        if (data.JobAncestryName == eachStepInfo.JobName[j])
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        missionStepFlag = false;
                        continue;
                    }
                }
                if (eachStepInfo.NoJobName.Count > 0)
                {
                    bool isHave = true;
                    for (int j = 0; j < eachStepInfo.NoJobName.Count; j++)
                    {
                        if (data.JobAncestryName == eachStepInfo.NoJobName[j])
                        {
                            isHave = false;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        missionStepFlag = false;
                        continue;
                    }
                }
                // Fails only when every listed item is held, so holding some but not all passes.
                // Example: ItemNotAll [A, B] passes with only A in the bag and fails with both A
                // and B.
                if (eachStepInfo.ItemNotAll.Count > 0)
                {
                    bool isHave = true;
                    foreach (var have in eachStepInfo.ItemNotAll)
                    {
                        bool haveInfo = false;
                        foreach (var item in itemData)
                        {
                            if (item != null && item.useFlag == 1)
                            {
                                if (item.data.Id == have)
                                {
                                    haveInfo = true;
                                    break;
                                }
                            }
                        }
                        if (!haveInfo)
                        {
                            isHave = false;
                            break;
                        }
                    }
                    if (isHave)
                    {
                        missionStepFlag = false;

                        continue;
                    }
                }
                // Each listed id must appear in at least one usable stack; quantity is not checked
                // here.
                if (eachStepInfo.ItemHaveAll.Count > 0)
                {
                    for (int j = 0; j < eachStepInfo.ItemHaveAll.Count; j++)
                    {
                        bool haveInfo = false;
                        foreach (var item in itemData)
                        {
                            if (item != null && item.useFlag == 1)
                            {
                                if (item.data.Id == eachStepInfo.ItemHaveAll[j])
                                {
                                    haveInfo = true;
                                    break;
                                }
                            }
                        }
                        if (!haveInfo)
                        {
                            missionStepFlag = false;
                            break;
                        }
                    }
                    if (!missionStepFlag)
                    {

                        continue;
                    }
                }
                // Passes as soon as any one listed id is found in a usable stack.
                if (eachStepInfo.AnyItemHave.Count > 0)
                {
                    bool isHave = false;
                    foreach (var have in eachStepInfo.AnyItemHave)
                    {
                        foreach (var item in itemData)
                        {
                            if (item != null && item.useFlag == 1)
                            {
                                if (item.data.Id == have)
                                {
                                    isHave = true;
                                    break;
                                }
                            }
                        }
                        if (isHave)
                        {
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        missionStepFlag = false;
                        continue;
                    }
                }
                // Each entry maps an event id to its expected ended state, and the check passes if
                // any one entry matches. A uid with no record counts every event as not ended.
                // Example: {5: true, 8: false} with neither event ended passes through entry 8.
                if (eachStepInfo.AnyEndEvent.Count > 0)
                {
                    bool isHave = false;
                    foreach (var have in eachStepInfo.AnyEndEvent)
                    {
                        bool isEvents = false;
                        if (MissionDataHolder.endEventsDic.ContainsKey(EventsUid))
                        {
                            isEvents = MissionDataHolder.endEventsDic[EventsUid].Contains(have.Key);
                        }
                        if (have.Value == isEvents)
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        missionStepFlag = false;

                        continue;
                    }
                }
                // Same any-match rule as AnyEndEvent, applied to the started events.
                if (eachStepInfo.AnyNowEvent.Count > 0)
                {
                    bool isHave = false;
                    foreach (var have in eachStepInfo.AnyNowEvent)
                    {
                        bool isEvents = false;
                        if (MissionDataHolder.nowEventsDic.ContainsKey(EventsUid))
                        {
                            isEvents = MissionDataHolder.nowEventsDic[EventsUid].Contains(have.Key);
                        }
                        if (have.Value == isEvents)
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        missionStepFlag = false;

                        continue;
                    }
                }
                // Every entry's expected ended state must match, and a single mismatch fails the
                // config.
                if (eachStepInfo.AllEndEvent.Count > 0)
                {
                    foreach (var have in eachStepInfo.AllEndEvent)
                    {
                        bool isEvents = false;
                        if (MissionDataHolder.endEventsDic.ContainsKey(EventsUid))
                        {
                            isEvents = MissionDataHolder.endEventsDic[EventsUid].Contains(have.Key);
                        }
                        if (have.Value != isEvents)
                        {
                            missionStepFlag = false;
                            break;
                        }
                    }
                    if (!missionStepFlag)
                    {

                        continue;
                    }
                }
                // All-match rule, applied to the started events.
                if (eachStepInfo.AllNowEvent.Count > 0)
                {
                    foreach (var have in eachStepInfo.AllNowEvent)
                    {

                        bool isEvents = false;
                        if (MissionDataHolder.nowEventsDic.ContainsKey(EventsUid))
                        {
                            isEvents = MissionDataHolder.nowEventsDic[EventsUid].Contains(have.Key);
                        }
                        if (have.Value != isEvents)
                        {
                            missionStepFlag = false;
                            break;
                        }
                    }
                    if (!missionStepFlag)
                    {

                        continue;
                    }
                }
                // MapID and MapName require the current floor's id or name to be listed; UnMapID
                // and UnMapName require it not to be listed.
                if (eachStepInfo.MapID.Count > 0)
                {
                    bool isMapId = false;
                    for (int j = 0; j < eachStepInfo.MapID.Count; j++)
                    {
                        if (MonoSingleton<MapManager>.instance.currentFloor == eachStepInfo.MapID[j])
                        {
                            isMapId = true;
                            break;
                        }
                    }
                    if (!isMapId)
                    {
                        missionStepFlag = false;

                        continue;
                    }
                }
                if (eachStepInfo.UnMapID.Count > 0)
                {
                    bool isMapId = true;
                    for (int j = 0; j < eachStepInfo.UnMapID.Count; j++)
                    {
                        if (MonoSingleton<MapManager>.instance.currentFloor == eachStepInfo.UnMapID[j])
                        {
                            isMapId = false;
                            break;
                        }
                    }
                    if (!isMapId)
                    {
                        missionStepFlag = false;

                        continue;
                    }
                }
                if (eachStepInfo.UnMapName.Count > 0)
                {
                    bool isMapId = true;
                    for (int j = 0; j < eachStepInfo.UnMapName.Count; j++)
                    {
                        if (MonoSingleton<MapManager>.instance.currentFloorName == eachStepInfo.UnMapName[j])
                        {
                            isMapId = false;
                            break;
                        }
                    }
                    if (!isMapId)
                    {
                        missionStepFlag = false;

                        continue;
                    }
                }
                // Needs the current floor and the player's exact x and y tile to equal one listed
                // entry; a nearby tile does not count.
                if (eachStepInfo.MapIDXY.Count > 0)
                {
                    bool isMapId = false;
                    for (int j = 0; j < eachStepInfo.MapIDXY.Count; j++)
                    {
                        if (eachStepInfo.MapIDXY[j].Id == MonoSingleton<MapManager>.instance.currentFloor)
                        {
                            if (eachStepInfo.MapIDXY[j].X == PlayerDataHolder.location.x)
                            {
                                if (eachStepInfo.MapIDXY[j].Y == PlayerDataHolder.location.y)
                                {
                                    isMapId = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!isMapId)
                    {
                        missionStepFlag = false;

                        continue;
                    }
                }
                // 控制组队人数
                if (eachStepInfo.TeamNum.Count > 0)
                {
                    bool isTeam = false;
                    // The team size must equal one listed value exactly.
                    int num = Manager<TeamManager>.Instance.GetTeamNum();
                    for (int j = 0; j < eachStepInfo.TeamNum.Count; j++)
                    {
                        if (num == eachStepInfo.TeamNum[j])
                        {
                            isTeam = true;
                            break;
                        }
                    }
                    if (!isTeam)
                    {
                        missionStepFlag = false;

                        continue;
                    }
                }
                if (eachStepInfo.MapName.Count > 0)
                {
                    bool isMapId = false;
                    for (int j = 0; j < eachStepInfo.MapName.Count; j++)
                    {
                        if (MonoSingleton<MapManager>.instance.currentFloorName == eachStepInfo.MapName[j])
                        {
                            isMapId = true;
                            break;
                        }
                    }
                    if (!isMapId)
                    {
                        missionStepFlag = false;

                        continue;
                    }
                }
                // Bound and unbound gold are added together, and a Gold of zero or less disables
                // the check. Example: 60 plus 50 meets a requirement of 100.
                if (eachStepInfo.Gold > 0)
                {
                    if (data.gold + data.unBindGold < eachStepInfo.Gold)
                    {
                        missionStepFlag = false;
                    }
                    if (!missionStepFlag)
                    {
                        continue;
                    }
                }
                // Reached only when every check passed, because each failure continues before this
                // point.
                if (missionStepFlag)
                {
                    return;
                }
            }
        }

    }

    /// <summary>
    ///  获取任务当前执行步骤的配置信息
    /// </summary>
    public MissionStepInfoConfig GetStepConfig()
    {
        // Returns the first config of the step picked by the last CheckMissionCondition run,
        // without running it again. It returns null when missionStepNum is not a key, for example
        // while it is still the default 0 and no step 0 exists.
        if (MissStepData.ContainsKey(missionStepNum))
        {
            return MissStepData[missionStepNum][0];
        }
        return null;
    }
}
