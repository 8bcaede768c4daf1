/// <summary>
/// 预制体上需要在预制体销毁前清理的组件（MPrefab销毁时对其下所有实现者调用Destroy）
/// </summary>
public interface IDestroy
{
    void Destroy();
}
