/// <summary>
/// 界面流程：由GameManagerHotfix创建，随它初始化与销毁
/// </summary>
public class UIProcesser : ProcesserBase
{
    /// <summary>
    /// Registers itself through the base constructor and adds no behaviour of its own.
    /// </summary>
    public UIProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
    {
    }
}
