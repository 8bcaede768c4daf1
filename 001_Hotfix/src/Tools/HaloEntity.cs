/*
 * Wraps a Unity GameObject as an ECS entity: the constructor attaches a GameObjectSystem built
 * from that object plus a RenderSystem, while the HaloSystem is added only when haloSys is first
 * read.
 */
using UnityEngine;

public class HaloEntity : ECSEntity
{
    public GameObjectSystem gameObjectSys { get; private set; }

    public RenderSystem renderSys;
    HaloSystem _haloSystem;
    public HaloSystem haloSys
    {
        get
        {
            if(_haloSystem == null)
            {
                _haloSystem = this.AddSystem<HaloSystem>();
            }
            
            return _haloSystem;
        }
    }
    public HaloEntity(GameObject gameObject)
    {
        gameObjectSys = GameObjectSystem.Create(gameObject);
        this.AddSystem(gameObjectSys);
        renderSys  = this.AddSystem<RenderSystem>();
    }
}
