/// <summary>
/// 对象池中的对象：生成(OnSpawned)与回收(OnDespawned)时由池通知
/// </summary>
public interface IPool
{
    void OnSpawned();
    void OnDespawned();
}
