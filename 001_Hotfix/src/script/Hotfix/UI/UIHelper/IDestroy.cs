/// <summary>
/// 预制体上需要随MPrefab销毁一起清理的组件：MPrefab销毁前对其子节点上的每个IDestroy调用Destroy
/// </summary>
public interface IDestroy
{
    void Destroy();
}
