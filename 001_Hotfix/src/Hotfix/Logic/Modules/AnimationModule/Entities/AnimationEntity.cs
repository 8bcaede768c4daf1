/*
 * Entity that always carries a GameObjectSystem wrapping the given object and a RenderSystem, and
 * adds an AnimatorItemSystem only on the first read of animatorItemSys. OnDestroy drops these
 * references before the base class destroys the systems.
 */
using UnityEngine;

internal class AnimationEntity : ECSEntity
{
    public GameObjectSystem gameObjectSys;
    public RenderSystem renderSys;

    private AnimatorItemSystem _animatorItemSys;

    public AnimatorItemSystem animatorItemSys
    {
        get
        {
            if (_animatorItemSys == null)
            {
                _animatorItemSys = AddSystem<AnimatorItemSystem>();
            }

            return _animatorItemSys;
        }
    }

    public AnimationEntity(GameObject gameObject)
    {
        gameObjectSys = GameObjectSystem.Create(gameObject);
        AddSystem(gameObjectSys);

        renderSys = AddSystem<RenderSystem>();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        gameObjectSys = null;
        renderSys = null;
        _animatorItemSys = null;
    }
}
