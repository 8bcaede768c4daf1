/// <summary>
/// NPC对话窗口的按钮(按位)：窗口消息给出显示哪些按钮，点击时回传所点的按钮；大于64的值是选项序号+64
/// </summary>
public enum WindowButtonType
{
    /// <summary>
    /// Each named value is a single bit, so several can be OR-combined.
    /// </summary>
    None = 0,
    Ok = 1,
    Cancel = 2,
    Yes = 4,
    No = 8,
    Prev = 16,
    Next = 32,
}
