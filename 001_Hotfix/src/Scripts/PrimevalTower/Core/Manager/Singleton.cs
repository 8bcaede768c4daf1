/// <summary>
/// 普通单例：首次访问Instance时创建并调用OnInit
/// </summary>
public class Singleton<T> where T : class, new()
{
    /// <summary>
    /// Each closed type such as Singleton&lt;X&gt; has its own static field, so every T gets a
    /// separate instance.
    /// </summary>
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // OnInit runs only when T derives from Singleton<T>; for any other T the cast
                // yields null and the call is skipped.
                instance = new T();
                (instance as Singleton<T>)?.OnInit();
            }
            return instance;
        }
    }

    protected virtual void OnInit() { }
}

/// <summary>
/// 单例（Hotfix.Core等模块用）：首次访问Instance时创建
/// </summary>
public class SingletonExt<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // Unlike Singleton<T>, no initialization hook is called after construction.
                instance = new T();
            }
            return instance;
        }
    }
}
