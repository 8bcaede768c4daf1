/// <summary>
/// Contracts for objects moved into and out of a cache, for items that describe themselves with a
/// text and a Color, and for entities that hold ECSSystem components added, found and removed
/// either by generic type or by System.Type.
/// </summary>
public interface ICache
{
    void OnInCache();
    void OnOutCache();
    void OnDestroy();
}

public interface IDescriptor
{
    string GetDescription();
    UnityEngine.Color GetDescriptionColor();
}

public interface IECSEntity
{
    T AddSystem<T>() where T : ECSSystem, new();
    void AddSystem(ECSSystem sys);
    T GetSystem<T>(bool includeSubclass = false) where T : ECSSystem;
    ECSSystem GetSystem(System.Type type, bool includeSubclass = false);
    void RemoveSystem<T>() where T : ECSSystem;
    void RemoveSystem(System.Type type);
}
