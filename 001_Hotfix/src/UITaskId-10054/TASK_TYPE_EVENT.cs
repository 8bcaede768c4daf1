/// <summary>
/// 任务管理器的事件类型
/// </summary>
public enum TASK_TYPE_EVENT
{
    RUN,
    TASKEX,
    TASK_TITLE,
    TASK_DESCRIPTION,
    TASK_HIGHLIGHT,
}
