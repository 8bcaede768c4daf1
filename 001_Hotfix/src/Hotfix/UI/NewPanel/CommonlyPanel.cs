/// <summary>
/// 常用功能面板：主界面工具栏“常用”按钮（Open(1)）与战斗自动界面“更多”按钮（IS_HAIDAO）打开
/// </summary>
public partial class CommonlyPanel
{
    /// <summary>
    /// These values are passed to Open(int) and kept in OpenType.
    /// </summary>
    public static class COMMONLY_TYPE
    {
        public const int IS_NORMAL = 1;
        public const int IS_HAIDAO = 2;
    }

    /// <summary>
    /// 打开来源：COMMONLY_TYPE
    /// </summary>
    public int OpenType { get; private set; }

    public CommonlyPanel() : base(EUILayer.Top, EUIRepelType.Closable, EUIRepelType.Closable) {
    }

    public void Open(int type)
    {
        // OpenType is set before Open, so anything run while opening already sees the new value.
        OpenType = type;
        Open();
    }

    protected override void OnShow()
    {
        // The close button is wired when the panel is shown, not when it is bound.
        m_Btn_Close.onClick.AddListener(Close);
    }
}
