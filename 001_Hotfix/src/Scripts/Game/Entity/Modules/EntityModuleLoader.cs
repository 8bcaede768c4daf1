/*
 * Adds, removes and finds entity modules as components on the entity's GameObject. AddModule calls
 * Init right after AddComponent, so OnAdd already sees target set. RemoveModule destroys the first
 * matching component, and OnRemove runs through OnDestroy when Unity carries out the deferred
 * destroy.
 */
using UnityEngine;

public class EntityModuleLoader
{
    /// <summary>
    /// 给实体添加模块功能
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TModule"></typeparam>
    /// <param name="entity"></param>
    /// <returns></returns>
    public static TModule AddModule<TEntity, TModule>(TEntity entity)
        where TEntity : EntityBase
        where TModule : EntityModuleBase<TEntity>
    {
        var module = entity.gameObject.AddComponent<TModule>();
        module.Init(entity);
    
        return module;
    }
    
    public static void RemoveModule<TEntity, TModule>(TEntity entity)
        where TEntity : EntityBase
        where TModule : EntityModuleBase<TEntity>
    {
        Object.Destroy(entity.GetComponent<TModule>());
    }
    
    public static TModule GetModule<TEntity, TModule>(TEntity entity)
        where TEntity : EntityBase
        where TModule : EntityModuleBase<TEntity>
    {
        // Null when no such module is attached.
        return entity.GetComponent<TModule>();
    }
    
}
