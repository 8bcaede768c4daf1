/// <summary>
/// 游戏流程处理器基类：由GameManagerHotfix创建并登记，GameManagerHotfix启动时OnInit，销毁时OnDestroy
/// </summary>
public abstract class ProcesserBase
{
    protected GameManagerHotfix MGameManagerHotfix { get; private set; }

    protected ProcesserBase(GameManagerHotfix gameManagerHotfix)
    {
        MGameManagerHotfix = gameManagerHotfix;
        // Registration runs during base construction, so every subclass instance is enrolled with
        // the manager before its own constructor body runs.
        gameManagerHotfix.RegisterProcesser(this);
    }

    public virtual void OnInit() { }

    public virtual void OnDestroy() { }
}
