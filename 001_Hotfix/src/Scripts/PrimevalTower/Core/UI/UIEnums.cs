/// <summary>
/// UI层级：UIRoot下每层一个Canvas（Canvas名即枚举名），值越大越靠前
/// </summary>
public enum EUILayer
{
    /// <summary>
    /// UIPlaceholder.CreateUIRoot makes no canvas for Default; every other layer gets a canvas
    /// sorted by its value.
    /// </summary>
    Default = 0,
    Bottom = 1,
    Middle = 2,
    Normal = 3,
    PopUp = 4,
    Top = 5,
}

/// <summary>
/// UI互斥标记：面板打开时的互斥类型（对其他面板）与被互斥类型（被其他面板）取交集生效
/// </summary>
[System.Flags]
public enum EUIRepelType
{
    /// <summary>
    /// The values are distinct powers of two, so they can be combined and tested with bitwise AND;
    /// no member uses 1.
    /// </summary>
    None = 0,
    /// <summary>被关闭时入栈隐藏，互斥它的面板关闭后恢复</summary>
    Stackable = 2,
    /// <summary>关闭</summary>
    Closable = 4,
    /// <summary>暂停Update</summary>
    Pausable = 8,
    /// <summary>隐藏</summary>
    HideOther = 16,
    Fixed = 32,
    /// <summary>已打开时再打开：关闭后重新打开</summary>
    RepetOpenClose = 64,
}

public enum EUIState
{
    /// <summary>
    /// Destroy is the zero default, so a newly constructed UIBase starts here and can be opened.
    /// </summary>
    Destroy = 0,
    Loading = 1,
    /// <summary>
    /// Every name below shares Open's value, so a comparison with any of them matches an open
    /// panel.
    /// </summary>
    Open = 2,
    Opened = Open,
    Show = Open,
    Active = Open,
    Inited = Open,
    NORMAL = Open,
    IsOpen = Open,
    Shown = Open,
    Showing = Open,
    Closed = Open,
}

/// <summary>
/// 面板打开动画
/// </summary>
public enum EUIAnimaType
{
    None = 0,
    /// <summary>从当前缩放的0.8倍放大到当前缩放</summary>
    ScaleCur = 1,
}
