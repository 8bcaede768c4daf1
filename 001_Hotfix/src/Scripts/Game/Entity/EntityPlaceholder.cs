using System;
using System.Collections.Generic;
using System.Reflection;
using Hotfix;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 实体预制体缺失时的空白占位（对象池按预制体名生成）：根节点挂实体组件，头顶UI与特效管理器各一个子节点
/// （EntityFactory按这些类型取用）；各组件序列化的组件/GameObject字段各得一个以字段命名的空白子节点（UI控件的节点是RectTransform），GameObject数组得一个，其他数组字段为空数组；
/// 点击触发器(MEvent3DTrigger)的节点带一个0.3x0.3的2D碰撞盒（触发器靠射线碰到它），NPC、角色与物品的根节点带身体的碰撞盒
/// </summary>
public static class EntityPlaceholder
{
    private static readonly Dictionary<string, Type[]> prefabs = new Dictionary<string, Type[]>
    {
        { EntityFactory.CHARACTER_ENTITY, new[] { typeof(CharacterEntity), typeof(CharacterUI), typeof(CharacterEffectManager) } },
        { EntityFactory.BATTLE_ENTITY, new[] { typeof(CharacterEntity), typeof(BattleUnitUI), typeof(CharacterEffectManager), typeof(DebuffEffectManager) } },
        { EntityFactory.NPC_ENTITY, new[] { typeof(NPCEntity), typeof(CharacterUI), typeof(CharacterEffectManager) } },
        { EntityFactory.ITEM_ENTITY, new[] { typeof(ItemEntity), typeof(ItemUI) } },
        { nameof(EffectEntity), new[] { typeof(EffectEntity) } },   // EffectFactory spawns effects by their class name
        { nameof(ComboEffect), new[] { typeof(ComboEffect) } },
        { nameof(FloatingText), new[] { typeof(FloatingText) } },   // the scene's floating numbers (FloatingTextCreater's pool)
    };

    // fields whose object the code reads another component from (RenderSystem: the character's sprite; EntityUIBase: the name's outline; FrameItem: its touch trigger)
    private static readonly Dictionary<string, Type> objectComponents = new Dictionary<string, Type>
    {
        { "characterObj", typeof(SpriteRenderer) },
        { "nameLabel", typeof(TMP_Outline) },
        { "FrameItem", typeof(MEvent3DTrigger) },
    };

    [System.Runtime.CompilerServices.ModuleInitializer]
    public static void RegisterMissingPrefabs()
    {
        SpawnPool.PlaceholderPrefab = Create;
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= putSceneObjects;
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += putSceneObjects;
        putSceneObjects(default, default);
    }

    private static FloatingTextCreater floatingTextCreater;

    /// <summary>The blank stand-in of what the game's scenes hold: the floating numbers' creator (damage, healing) with its pool.</summary>
    private static void putSceneObjects(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
        if (floatingTextCreater == null) fill(floatingTextCreater = new GameObject(nameof(FloatingTextCreater)).AddComponent<FloatingTextCreater>(), 1);
    }

    private static GameObject Create(string prefabName)
    {
        Type[] types;
        if (!prefabs.TryGetValue(prefabName, out types))
        {
            return null;
        }
        var root = new GameObject(prefabName);
        root.SetActive(false);
        if (typeof(EffectEntityBase).IsAssignableFrom(types[0]) || types[0] == typeof(ItemEntity)) root.AddComponent<SpriteRenderer>();   // an effect (an item on the ground) is a sprite, drawn by its RenderSystem
        if (types[0] == typeof(NPCEntity) || types[0] == typeof(ItemEntity) || prefabName == EntityFactory.CHARACTER_ENTITY) root.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.48f);   // the body its click trigger is hit on, which NPCEntity sizes (30x48 pixels at least)
        fill(root.AddComponent(types[0]), 2);
        for (int i = 1; i < types.Length; i++)
        {
            var child = new GameObject(types[i].Name);
            child.transform.SetParent(root.transform, false);
            fill(child.AddComponent(types[i]), 2);
        }
        return root;
    }

    internal static void fill(Component component, int depth)
    {
        for (Type t = component.GetType(); t != null && t.Assembly == typeof(EntityPlaceholder).Assembly; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Type ft = f.FieldType;
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || typeof(EntityBase).IsAssignableFrom(ft))
                {
                    continue;
                }
                if (ft == typeof(GameObject[]))
                {
                    var only = new GameObject(f.Name);   // one blank child: an item's pray effects, of which the code switches the first
                    only.transform.SetParent(component.transform, false);
                    f.SetValue(component, new[] { only });
                    continue;
                }
                if (ft.IsArray)
                {
                    f.SetValue(component, Array.CreateInstance(ft.GetElementType(), 0));
                    continue;
                }
                if (ft != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract))
                {
                    continue;
                }
                var go = typeof(UnityEngine.EventSystems.UIBehaviour).IsAssignableFrom(ft) ? new GameObject(f.Name, typeof(RectTransform)) : new GameObject(f.Name);
                go.transform.SetParent(component.transform, false);
                Type objectComponent;
                if (objectComponents.TryGetValue(f.Name, out objectComponent))
                {
                    go.AddComponent(objectComponent);
                }
                if (ft == typeof(GameObject))
                {
                    f.SetValue(component, go);
                    continue;
                }
                Component value = go.AddComponent(ft);
                f.SetValue(component, value);
                if (go.GetComponent<MEvent3DTrigger>() != null)
                {
                    go.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);   // a touch trigger finds its object by a 2D ray on its collider (30 pixels: within a map cell)
                }
                if (ft == typeof(MEvent3DTrigger))
                {
                    // a button the code shows itself (an NPC's chat button): hidden until then, over the body's collider
                    go.SetActive(false);
                    go.transform.localPosition = new Vector3(0f, 0.48f, 0f);
                }
                if (depth > 1)
                {
                    fill(value, depth - 1);
                }
            }
        }
    }
}
