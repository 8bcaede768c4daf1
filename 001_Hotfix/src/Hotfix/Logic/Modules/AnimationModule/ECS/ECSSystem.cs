/*
 * Base for components attached to an ECSEntity, holding the owner and a destroyed flag.
 * InternalOnAdd binds the system and revives it. Destroy detaches it from its entity, runs
 * OnDestroy and, when needCache is set, pushes it to ClassPool.
 */
using Hotfix.Core;

//服务系统
public abstract class ECSSystem
{
    public IECSEntity entity { get; private set; }
    public bool isDestroyed { get; private set; } = false;
    protected bool needCache = true;

    public void InternalOnAdd(IECSEntity entity)
    {
        this.entity = entity;
        isDestroyed = false;
        OnAdd();
    }

    protected virtual void OnAdd()
    {
    }

    public void InternalOnRemove()
    {
        entity = null;
        OnRemove();
    }

    protected void OnRemove()
    {
    }

    public void Destroy()
    {
        if (isDestroyed)
        {
            return;
        }

        if (entity != null)
        {
            entity.RemoveSystem(this.GetType());
            entity = null;
        }

        OnDestroy();

        isDestroyed = true;

        if (needCache)
        {
            ClassPool.Instance.Push(this);
        }
    }

    protected virtual void OnDestroy()
    {
    }
}
