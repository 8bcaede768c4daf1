/// <summary>
/// 实体流程：由GameManagerHotfix创建，随它初始化与销毁
/// </summary>
public class EntityProcesser : ProcesserBase
{
    /// <summary>
    /// Registers itself through the base constructor and adds no behaviour of its own.
    /// </summary>
    public EntityProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
    {
    }
}
