/*
 * Builds and recycles world objects through a spawn pool named "Entity", spawning prefabs by the
 * name constants below. The pool is looked up lazily on first access to entityPool, which also
 * caches its "Game" and "Battle" children. Map entities are parented under the first and battle
 * units under the second, so the Show/Hide methods switch a whole scene's entities at once. Each
 * Create method spawns an object, calls Init and applies its data. Character-type entities then
 * ask a GetAniMatConfig overload for a recolour material and pass the result to SetOutline.
 */
using System;
using PathologicalGames;
using UnityEngine;
using cfg;
using cfg.Skill;
using Object = UnityEngine.Object;
using cfg.Pet;
using Hotfix;

public class EntityFactory
{
    /// <summary>
    /// Prefab names given to SpawnPool.Spawn; each is looked up among the prefabs registered in the
    /// pool.
    /// </summary>
    public const string CHARACTER_ENTITY = "CharacterEntity";
    public const string BATTLE_ENTITY = "BattleEntity";
    public const string ITEM_ENTITY = "ItemEntity";
    public const string NPC_ENTITY = "NPCEntity";
    public const string SIMPLE_ENTITY = "SimpleEntity";
    public const string WARP_ENTITY = "WarpEntity";

    /// <summary>
    /// Cached pool; it stays null until PoolManager has a pool named "Entity", and the getter
    /// retries the lookup on every access until then.
    /// </summary>
    private static SpawnPool m_EntityPool;

    public static SpawnPool entityPool
    {
        get
        {
            // The child lookups run only on the access where the pool is first found, so
            // s_GamePool and s_BattlePool stay null until then and the Show/Hide methods do
            // nothing.
            if (m_EntityPool == null && PoolManager.Pools.TryGetValue("Entity", out m_EntityPool))
            {
                s_GamePool = m_EntityPool.transform.Find("Game");
                s_BattlePool = m_EntityPool.transform.Find("Battle");
            }

            return m_EntityPool;
        }
    }
#region 回收
    /// <summary>
    /// 回收一个生成物体
    /// </summary>
    /// <param name="transform"></param>
    public static void Despawn(Transform transform)
    {
        // Ignores the call when the pool is missing or disabled, or when the transform was not
        // spawned by it; passing the current parent back keeps the object where it sits in the
        // hierarchy.
        if (entityPool == null || !entityPool.enabled) return;
        if (entityPool.IsSpawned(transform))
            entityPool.Despawn(transform, transform.parent);
    }

    /// <summary>
    /// 回收全部生成物体
    /// </summary>
    public static void DespawnAll()
    {
        // Returns every object spawned from this pool, map and battle entities alike.
        if (entityPool == null) return;

        entityPool.DespawnAll();
    }

    /// <summary>
    /// 回收一个实体对象
    /// </summary>
    /// <param name="entity"></param>
    public static void Despawn(EntityBase entity)
    {
        // Null entities are ignored; otherwise the transform overload applies its own checks.
        if (entity == null) return;
        Despawn(entity.transform);
    }
#endregion


#region 场景切换

    /// <summary>
    /// 游戏场景实体池
    /// </summary>
    static Transform s_GamePool;
    /// <summary>
    /// 战斗场景实体池
    /// </summary>
    static Transform s_BattlePool;

    /// <summary>
    /// Toggles the whole map-entity parent; the null-conditional makes these calls no-ops before
    /// entityPool has first found the pool.
    /// </summary>
    public static void HideGamePool()
    {
        s_GamePool?.gameObject.SetActive(false);
    }

    public static void ShowGamePool()
    {
        s_GamePool?.gameObject.SetActive(true);
    }

    public static void HideBattlePool()
    {
        s_BattlePool?.gameObject.SetActive(false);
    }

    public static void ShowBattlePool()
    {
        s_BattlePool?.gameObject.SetActive(true);
    }
#endregion

#region 生成对象
    public static CharacterEntity CreateCharacterEntity(CharacterData characterData)
    {
        // Spawned at the origin under the map parent; SetLocation then places it from the grid
        // coordinates in the data.
        var characterEntity = entityPool
            ?.Spawn(CHARACTER_ENTITY, Vector3.zero, Quaternion.identity, s_GamePool)
            .GetComponent<CharacterEntity>();
        characterEntity.Init();
        characterEntity.SetLocation(new Vector2Int(characterData.x, characterData.y));
        characterEntity.SetData(characterData);
        characterEntity.isPlayer = false;
        // The object index is appended to the display name, e.g. "Name-12", so entities sharing a
        // name stay distinct in the hierarchy.
        characterEntity.name = $"{characterData.name}-{characterData.objindex}";
        string mat = "";
        // The returned flag says whether a recolour material was found, and it also switches the
        // outline on or off.
        var isSetMat = GetAniMatConfig(characterData, out mat);
        characterEntity.DisplaySys.SetCharacter(characterData.animationDataID, characterData.weaponsAnimid, characterData.baseAnimid, mat);
        characterEntity.DisplaySys.SetOutline(isSetMat);
        characterEntity.DisplaySys.SetAccessory(characterData.AccesoryNo);
        characterEntity.DisplaySys.SetRide((uint)characterData.RideSkinGrano);
        characterEntity.direction = characterData.direction;
        // A positive halo wins, otherwise roleHole is used: halo 0 with roleHole 3 shows halo 3.
        characterEntity.DisplaySys.SetHalo(characterData.halo > 0 ? characterData.halo : characterData.roleHole);
        return characterEntity;
    }

    public static NPCEntity CreateNPCEntity(CharacterData data)
    {
        // Unlike CreateCharacterEntity, the spawn position is the raw x/y, and SetLocation runs
        // afterwards.
        var npcEntity = entityPool
            ?.Spawn(NPC_ENTITY, new Vector3(data.x, data.y, 0), Quaternion.identity, s_GamePool)
            .GetComponent<NPCEntity>();
        npcEntity.Init();
        npcEntity.name = $"NPC-{data.animationDataID}";
        npcEntity.SetLocation(new Vector2Int(data.x, data.y));
        npcEntity.SetData(data);
        // Optimisation is enabled on both the entity and its display whenever the high frame rate
        // setting is off.
        npcEntity.useOptimize = !GameConfig.systemConfig.highFrameRate;
        npcEntity.DisplaySys.useOptimize = !GameConfig.systemConfig.highFrameRate;
        string mat = "";
        var isSetMat = GetAniMatConfig(data, out mat);
        // NPCs get only a body animation; the weapon and base animation ids are passed as 0.
        npcEntity.DisplaySys.SetCharacter(data.animationDataID, 0, 0, mat);
        npcEntity.DisplaySys.SetOutline(isSetMat);
        npcEntity.direction = data.direction;
        
        return npcEntity;
    }
    public static CharacterEntity CreateBattleCharacterEntity(BattleRoleData data)
    {
        // Battle units go under the battle parent and take the prefab name as their object name.
        var entity = entityPool?.Spawn(BATTLE_ENTITY, Vector3.zero, Quaternion.identity, s_BattlePool)
            .GetComponent<CharacterEntity>();
        entity.Init();
        entity.name =BATTLE_ENTITY;
        entity.isPlayer = false;




        var baseAnimId = (uint)data.Char.BaseAnimid;
        var weaponsAnimid = (uint)data.Char.WeaponsAnimid;
        string mat = "";
        // The battle overload can also take a material from the pet material table by MateriaId.
        var isSetMat = GetAniMatConfig(data, out mat);


        entity.DisplaySys.SetCharacter((uint)data.Char.AnimationId, weaponsAnimid, baseAnimId,mat);
        entity.DisplaySys.SetOutline(isSetMat);
        entity.DisplaySys.SetAccessory((uint)data.Char.HeadDress);
        entity.DisplaySys.SetRide((uint)data.RideSkinGrano);

        entity.worldUI.gameObject.SetActive(true);


        if (data.status.HasFlag(BC_FLAG.PLAYER))
        {
            entity.OpenOcclusionShowEffect();
        }

        // Precondition: the battle prefab's worldUI must be a BattleUnitUI, since the as-cast
        // result is used without a check.
        var ui = (entity.worldUI as BattleUnitUI);
        // Pooled units are reused, so the second-action marker and index image are reset for each
        // new battle.
        ui.HasSecondAction = false;
        ui.battleIndeximg.gameObject.SetActive(false);

        // Monsters use Halo, and every other unit uses RoleHalo.
        if (data.status.HasFlag(BC_FLAG.MON))
        {
            entity.DisplaySys.SetHalo(data.Char.Halo);
        }
        else
        {
            entity.DisplaySys.SetHalo(data.Char.RoleHalo);
        }
        

        // The mutation marker is hidden first and then shown only for monsters whose Mutation is
        // set, so a reused unit never keeps an old marker.
        ui.PetMutation.gameObject.SetActive(false);
        if (data.status.HasFlag(BC_FLAG.MON))
        {
            ui.PetMutation.gameObject.SetActive(data.Char.Mutation);
        }

        return entity;
    }

    public static CharacterEntity CreatePlayerEntity(CharacterData characterData)
    {
        // Shares all setup with other characters, then marks the entity as the local player and
        // turns on optimisation and the occlusion effect.
        var entity = CreateCharacterEntity(characterData);
        entity.isPlayer = true;
        entity.useOptimize = !GameConfig.systemConfig.highFrameRate;
        entity.DisplaySys.useOptimize = !GameConfig.systemConfig.highFrameRate;
        entity.OpenOcclusionShowEffect();
        return entity;
    }

    public static CharacterEntity CreateOtherPlayerEntity(CharacterData characterData)
    {
        var entity = CreateCharacterEntity(characterData);
        entity.useOptimize = !GameConfig.systemConfig.highFrameRate;
        entity.DisplaySys.useOptimize = !GameConfig.systemConfig.highFrameRate;
        // The occlusion effect goes only to another player whose objindex matches an in-use team
        // slot (UseFlag != 0); the loop stops at the first match.
        var teamFollowArray = PlayerDataHolder.teamData;
        for (int i = 0; i < teamFollowArray.Length; i++)
        {
            if (teamFollowArray[i] != null && teamFollowArray[i].UseFlag != 0 && teamFollowArray[i].ObjIndex == characterData.objindex)
            {
                entity.OpenOcclusionShowEffect();
                break;
            }
        }
        return entity;
    }
    public static ItemEntity CreatItemEntity(ItemEntityData itemEntityData)
    {
        // Items are spawned at the origin, placed by grid location and always get the occlusion
        // effect.
        var entity = entityPool
            ?.Spawn(ITEM_ENTITY, Vector3.zero, Quaternion.identity, s_GamePool)
            .GetComponent<ItemEntity>();
        entity.Init();
        entity.SetLocation(new Vector2Int(itemEntityData.x, itemEntityData.y));
        entity.data = itemEntityData;
        entity.OpenOcclusionShowEffect();
        return entity;
    }

    public static CharacterEntity CreatePetEntity(CharacterData data)
    {
        // Pets use the same CHARACTER_ENTITY prefab as other characters but get no weapon, base
        // animation, accessory or ride.
        var characterEntity = entityPool
            ?.Spawn(CHARACTER_ENTITY, new Vector3(data.x, data.y, 0), Quaternion.identity, s_GamePool)
            .GetComponent<CharacterEntity>();
        characterEntity.Init();
        characterEntity.SetLocation(new Vector2Int(data.x, data.y));
        characterEntity.SetData(data);
        characterEntity.isPlayer = false;
        characterEntity.name = data.name;

        characterEntity.OpenOcclusionShowEffect();

        string mat = "";
        var isSetMat = GetAniMatConfig(data, out mat);
        characterEntity.DisplaySys.SetCharacter(data.animationDataID, 0, 0, mat);
        characterEntity.DisplaySys.SetOutline(isSetMat);
        
        characterEntity.DisplaySys.SetHalo(data.halo);
        characterEntity.direction = data.direction;

        characterEntity.DisplaySys.SetOutline(data.PerfectPet==1);
        return characterEntity;
    }


    /// <summary>
    /// 生成地地图精灵表上切割出来的精灵（可选是否加载）
    /// SimpleEntity
    /// </summary>
    /// <param name="mapSpriteID"></param>
    /// <param name="position"></param>
    /// <returns></returns>
    public static Transform CreateSimpleEntity(uint mapSpriteID,Vector3 position)
    {
        // No parent is passed here, unlike the entity methods; the sprite is loaded by map sprite
        // id onto the prefab's SpriteRenderer, so the prefab must carry one.
        var entityTransform = entityPool?.Spawn(SIMPLE_ENTITY, position, Quaternion.identity);
        ExternalAbManager.LoadSpriteAsync(entityTransform.GetComponent<SpriteRenderer>(), mapSpriteID);

        return entityTransform;
    }
    /// <summary>
    /// 返回一个没有设置资源的精灵
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public static SpriteRenderer CreateEmptySimpleEntity(Vector3 position)
    {
        // Nothing is loaded here; the caller assigns the sprite itself.
        return entityPool?.Spawn(SIMPLE_ENTITY, position, Quaternion.identity).GetComponent<SpriteRenderer>();
    }
#endregion




#region 变色相关
    /// <summary>
    /// 获取战斗单位的变色设置
    /// </summary>
    /// <param name="info"></param>
    /// <param name="mat"></param>
    /// <returns></returns>
    public static bool GetAniMatConfig(BattleRoleData info, out string mat)
    {
        // Two steps: a pet material chosen by MateriaId takes priority, and only if none is found
        // does the perfect-pet table, keyed by AnimationId, get a chance.
        bool isSetMat = false;
        mat = "";
        if (info.Char.MateriaId > 0)
        {
            //优先级高，有变色第一选择（符灵变色）
            var petMatConfig = Manager<ConfigManager>.Instance.GetTbPetMatConfig().GetOrDefault(info.Char.MateriaId);
            if (petMatConfig != null)
            {
                mat = petMatConfig.Material;
                isSetMat = true;
            }
        }
        // When no material has been found yet, the unit is classified: Perfectpet 1 marks a
        // perfect pet, and otherwise the slot index decides between role and pet.
        var flag = info.Char.Perfectpet;
        var isPlayerRole = false;
        var isPlayerPet = false;
        var isMon = false;
        // In P_vs_P and PVP_WATCH, indices 0–4 and 10–14 are roles and the rest are pets; in other
        // modes only 0–4 are roles. Example: in PvP, index 12 with Perfectpet 0 is a role, while
        // index 7 is a pet whose isMon stays false, so no lookup is made and false is returned.
        if (string.IsNullOrEmpty(mat))
        {
            //角色变色
            if (flag == 1)
            {
                isMon = true;
                isPlayerPet = true;
            }
            else if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
            {
                //战斗你站，观战的时候是角色
                if (info.Char.Index >= 0 && info.Char.Index < 5 || info.Char.Index >= 10 && info.Char.Index < 15)
                {
                    isMon = true;
                    isPlayerRole = true;
                }
                else
                {
                    isPlayerPet = true;
                }
            }
            else
            {
                if (info.Char.Index >= 0 && info.Char.Index < 5)
                {
                    isMon = true;
                    isPlayerRole = true;
                }
                else
                {
                    isPlayerPet = true;
                }
            }
            // Roles take the material only when the table row's Flag is 1; perfect pets take it
            // whatever the Flag.
            if (isMon)
            {
                var pefectPetMatConfig = Manager<ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault(info.Char.AnimationId);
                if (pefectPetMatConfig != null)
                {
                    if (isPlayerRole)
                    {
                        if (pefectPetMatConfig.Flag == 1)
                        {
                            mat = pefectPetMatConfig.Material;
                            isSetMat = true;
                        }
                    }
                    else
                    {
                        if (isPlayerPet && flag == 1)
                        {
                            mat = pefectPetMatConfig.Material;
                            isSetMat = true;
                        }
                    }
                }
            }
        }

        // True when a config row supplied mat; the create methods pass this value to SetOutline.
        return isSetMat;
    }

    /// <summary>
    /// 获取人物变色设置
    /// </summary>
    /// <param name="info"></param>
    /// <param name="mat"></param>
    /// <returns></returns>
    public static bool GetAniMatConfig(CharacterData info, out string mat)
    {
        // Unlike the battle overload, there is no MateriaId step; the perfect-pet table keyed by
        // animationDataID is the only source.
        bool isSetMat = false;
        mat = "";
        var flag = info.PerfectPet;
        var isPlayerPet = false;
        var isPlayerRole = false;
        var isMon = false;
        if (string.IsNullOrEmpty(mat))
        {
            // Pets qualify only when PerfectPet is 1; every other entity type is treated as a role
            // and needs the row's Flag to be 1.
            if (info.charEntityType == CharacterEntityType.Pet)
            {
                if (flag == 1)
                {
                    isMon = true;
                    isPlayerPet = true;
                }
            }
            else
            {
                isMon = true;
                isPlayerRole = true;
            }        
            if (isMon)
            {
                var pefectPetMatConfig = Manager<ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault((int)info.animationDataID);
                if (pefectPetMatConfig != null)
                {
                    if (isPlayerRole)
                    {
                        if (pefectPetMatConfig.Flag == 1)
                        {
                            mat = pefectPetMatConfig.Material;
                            isSetMat = true;
                        }
                    }
                    else
                    {
                        if (isPlayerPet && flag == 1)
                        {
                            mat = pefectPetMatConfig.Material;
                            isSetMat = true;
                        }
                    }
                }
            }
        }
        return isSetMat;
    }
    public static bool GetAniMatConfig(PetData info, out string mat)
    {
        // A perfect pet takes the material for its AnimationDataID without any Flag check, and
        // other pets get none.
        bool isSetMat = false;
        mat = "";
        var flag = info.isPrefectPet?1:0 ;
        var isPlayerPet = false;
        if (string.IsNullOrEmpty(mat))
        {
            if (flag == 1)
            {
                isPlayerPet = true;
            }
            if (isPlayerPet)
            {
                var pefectPetMatConfig = Manager<ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault(info.data.AnimationDataID);
                if (pefectPetMatConfig != null)
                {
                    mat = pefectPetMatConfig.Material;
                    isSetMat = true;
                }
            }
        }

        return isSetMat;
    }


    /// <summary>
    /// Applies the role rule to a raw animation id: the material is used only when a row exists and
    /// its Flag is 1.
    /// </summary>
    public static bool GetPlayerAniMatConfig(int animId,out string mat)
    {
        bool isSetMat = false;
        mat = "";
        var pefectPetMatConfig = Manager<ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault(animId);
        if (pefectPetMatConfig != null&&pefectPetMatConfig.Flag==1)
        {
            mat = pefectPetMatConfig.Material;
            isSetMat = true;
        }

        return isSetMat;
    }

#endregion
}
