/*
 * Lazy per-type singletons for game managers, plus a registry that tears them all down. The first
 * read of Manager<T>.Instance creates T and registers it with ManagerMaster, along with an action
 * that clears the static field. Init subscribes to disconnects and calls OnInit once, and Destroy
 * undoes that and removes every trusted handle. ManagerMaster.DestroyAllManager sets Lock and
 * destroys managers in reverse creation order. FreeAllInstance then clears the statics, so the
 * next Instance access creates a fresh manager.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;

/// <summary>
/// 业务管理器基类：Instance首次访问时创建并登记到ManagerMaster，Init后接收断线通知，Destroy时释放托管的事件句柄
/// </summary>
public abstract class Manager<T> : IManager where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
                // The free action lets ManagerMaster reset this static field without knowing T.
                ManagerMaster.Register(instance as IManager, () => instance = null);
            }
            return instance;
        }
    }

    private bool isInit;
    private MEventHandle disconnectHandle;
    private List<MEventHandle> trustedHandles;

    public void Init()
    {
        // Skips a repeated Init, and any Init while ManagerMaster.Lock is set.
        if (isInit || ManagerMaster.Lock)
        {
            return;
        }
        isInit = true;
        disconnectHandle = EventCenter.Instance.OnDisconnect.Add(OnDisConnect);
        OnInit();
    }

    /// <summary>
    /// 托管一个事件句柄，管理器销毁时自动移除
    /// </summary>
    public void TrustEventHandle(MEventHandle handle)
    {
        if (handle == null)
        {
            return;
        }
        if (trustedHandles == null)
        {
            trustedHandles = new List<MEventHandle>();
        }
        trustedHandles.Add(handle);
    }

    void IManager.Destroy()
    {
        // A manager that was never initialised has nothing to release. Clearing isInit allows a
        // later Init.
        if (!isInit)
        {
            return;
        }
        isInit = false;
        disconnectHandle?.Destroy();
        disconnectHandle = null;
        if (trustedHandles != null)
        {
            for (int i = 0; i < trustedHandles.Count; i++)
            {
                trustedHandles[i].Destroy();
            }
            trustedHandles.Clear();
        }
        OnDestroy();
    }

    /// <summary>
    /// 销毁并释放本管理器实例，下次访问Instance时重新创建（如切换版本后重新读取配置）
    /// </summary>
    public void DestroySingleton()
    {
        ((IManager)this).Destroy();
        // Only the current instance is unregistered; otherwise the registry and the static field
        // are left alone.
        if ((object)instance == this)
        {
            ManagerMaster.Unregister(this);
            instance = null;
        }
    }

    protected virtual void OnInit() { }

    protected virtual void OnDisConnect() { }

    protected virtual void OnDestroy() { }
}

public interface IManager
{
    void Destroy();
}

/// <summary>
/// 管理器总控：记录所有Manager实例，统一销毁与释放（重新登录时使用）
/// </summary>
public static class ManagerMaster
{
    private static readonly List<IManager> managers = new List<IManager>();
    private static readonly List<Action> freeActions = new List<Action>();

    /// <summary>
    /// 为true时管理器不再Init（销毁过程中）
    /// </summary>
    public static bool Lock;

    internal static void Register(IManager manager, Action free)
    {
        managers.Add(manager);
        freeActions.Add(free);
    }

    internal static void Unregister(IManager manager)
    {
        int index = managers.IndexOf(manager);
        if (index < 0)
        {
            return;
        }
        managers.RemoveAt(index);
        freeActions.RemoveAt(index);
    }

    public static void DestroyAllManager()
    {
        Lock = true;
        // Reverse order destroys the most recently created managers first.
        for (int i = managers.Count - 1; i >= 0; i--)
        {
            managers[i]?.Destroy();
        }
    }

    public static void FreeAllInstance()
    {
        for (int i = 0; i < freeActions.Count; i++)
        {
            // Each call sets its manager's static instance back to null.
            freeActions[i]();
        }
        managers.Clear();
        freeActions.Clear();
    }
}
