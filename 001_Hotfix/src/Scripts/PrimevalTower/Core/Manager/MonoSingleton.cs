/*
 * Component singleton that creates its own persistent host object on first access.
 */
using UnityEngine;

/// <summary>
/// 组件单例：instance首次访问时若场景中没有，则创建常驻的同名GameObject并挂上组件；OnAwake在Awake时调用
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T s_Instance;

    public static T instance
    {
        get
        {
            if (s_Instance == null)
            {
                var go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                // AddComponent runs Awake, which sets s_Instance before the getter returns it.
                go.AddComponent<T>();
            }
            return s_Instance;
        }
    }

    protected virtual void Awake()
    {
        // The first instance to wake is kept; later ones still get OnAwake.
        if (s_Instance == null)
        {
            s_Instance = (T)this;
        }
        OnAwake();
    }

    protected virtual void OnAwake() { }
}
