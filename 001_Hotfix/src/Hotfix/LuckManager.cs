/// <summary>
/// 幸运管理器：GameManagerHotfix 启动时与其他管理器一同初始化（LSSPROTO_LUCK_FUNC 的消息在客户端无处使用，故不注册）
/// </summary>
public class LuckManager : Manager<LuckManager>
{
}
