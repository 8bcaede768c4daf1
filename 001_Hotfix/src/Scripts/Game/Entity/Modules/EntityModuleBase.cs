/*
 * Base for feature components attached to an entity. Init stores the owning entity and then calls
 * OnAdd, and Unity's OnDestroy triggers OnRemove, so destroying the component is how a module is
 * removed.
 */
using UnityEngine;

/// <summary>
/// 实体模块功能类的基类
/// 每一个具体的功能模块，都应该继承该类，
/// 可以将TEntity替换为实际的实体类，例如PlayerEntity等等，
/// 后续使用的时候，都应该使用具体的逻辑模块类，来定义功能
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class EntityModuleBase<T> : MonoBehaviour where T : EntityBase
{
    public T target { get; private set; }
    
    public void Init(T entity)
    {
        target = entity;
        OnAdd();
    }


    public virtual void SetActive(bool isActive)
    {
        enabled = isActive;
    }

    public virtual void Reset()
    {
    }

    protected virtual void OnAdd()
    {
    }

    protected virtual void OnRemove()
    {
    }

    protected virtual void OnDestroy()
    {
        OnRemove();
    }
}
