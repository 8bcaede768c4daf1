/// <summary>
/// 聊天流程：由GameManagerHotfix创建，随它初始化与销毁
/// </summary>
public class ChatProcesser : ProcesserBase
{
    /// <summary>
    /// Registers itself through the base constructor and adds no behaviour of its own.
    /// </summary>
    public ChatProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
    {
    }
}
