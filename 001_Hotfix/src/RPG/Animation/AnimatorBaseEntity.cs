/*
 * Wraps a GameObject in an ECS entity carrying the systems a sprite animator needs, and toggles
 * its outline through the render system.
 */
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

public class AnimatorBaseEntity : ECSEntity
{
    private GameObject displayObj;
    public GameObjectSystem gameObjectSys { get; private set; }
    public RenderSystem renderSys { get; private set; }
    public AnimatorBaseSystem Animator { get; private set; }

    public AnimatorBaseEntity(GameObject animatorGameObject)
    {
        displayObj = animatorGameObject;
        // Added in this order because AnimatorItemSystem.OnAdd looks up the GameObjectSystem and
        // RenderSystem, and AnimatorBaseSystem.OnAdd looks up the AnimatorItemSystem.
        gameObjectSys = GameObjectSystem.Create(displayObj);
        AddSystem(gameObjectSys);
        renderSys = AddSystem<RenderSystem>();
        AddSystem<AnimatorItemSystem>();
        Animator = AddSystem<AnimatorBaseSystem>();
    }

    public void SetOutline(bool isOutline)
    {
        renderSys.SetEffectStrength(isOutline ? 1 : 0);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Animator = null;
        displayObj = null;
    }
}
