using Elravex;
using UnityEngine;

/// <summary>
/// 活动时检测的任务对应的条件
/// </summary>
public class MissionCheckCondition
{
    public string status;                // 任务状态 （wait 表示已经可以主动触发的任务， doing 表示进行中的任务）
    public MissionEventType eventType;   // 触发类型
    public int eventID;                  // 对应的物品ID/NPC名字（数字）/地图ID/任务ID

    /// <summary>
    /// 是否是有效条件
    /// </summary>
    /// <returns></returns>
    public bool IsValid()
    {
        // An eventID of 0 marks an empty condition that should be ignored.
        return eventID != 0;
    }
}
