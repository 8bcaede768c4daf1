/*
 * Turns server object messages into scene entities. Full updates build CharacterData or
 * ItemEntityData for each object, store character data in EntityDataHolder, and update or create
 * the matching entity in EntityContainer, with the local player's entity handled on its own path.
 * Additional messages only change action and position on entities that already exist, and an
 * unknown index leads to a SendUpdateObj request for a full update. Clear messages remove indices
 * from EntityContainer. The byte-array handlers for both update messages drop the message while in
 * battle, but the public overload that takes a parsed Proto_SC_UpdateObj does not check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using cfg;
using cfg.Other;
using Hotfix.Core;
using UnityEngine;
using Hotfix;

public class EntityManager : Manager<EntityManager>
{
	public MEvent<object> OnEvent;
    /// <summary>
    /// Dispatched with the object index, x and y after an additional-object message updates a
    /// character that EntityDataHolder holds.
    /// </summary>
    public MEvent<int, int, int> OnEventRefreshObjXY;
	protected override void OnInit()
	{
		base.OnInit();
		OnEvent = MEvent<object>.Create();
        OnEventRefreshObjXY = MEvent<int, int, int>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, OnUpdateObjCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_OBJ_ADDITIONAL_FUNC, OnObjAdditionalCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CLEAR_OBJ_FUNC, OnClearObjCallback);
	}

	protected override void OnDisConnect()
	{
	}

	protected override void OnDestroy()
	{
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_OBJ_ADDITIONAL_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_CLEAR_OBJ_FUNC);
		OnEvent.Destroy();
		OnEvent = null;
        OnEventRefreshObjXY.Destroy();
        OnEventRefreshObjXY = null;
	}

    /// <summary>
    /// Removes each listed object index from EntityContainer. Character data in EntityDataHolder
    /// and the NpcObjs mapping are not touched here.
    /// </summary>
    private void OnClearObjCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_ClearObj>(data);
        for (int i = 0; i < msg.Indexs.Count; i++)
        {
            EntityContainer.Remove(msg.Indexs[i]);
        }
    }

    /// <summary>
    /// Applies action, direction, effect and position updates in message order. Each object
    /// resolves to the player's entity or to a CharacterEntity in EntityContainer. An index with no
    /// such entity is skipped, and unless the player's etcFlag has one of the three shield flags,
    /// SendUpdateObj asks for a full update of it. Orderid keeps old or repeated updates from being
    /// applied to an entity.
    /// </summary>
    private void OnObjAdditionalCallback(byte[] data)
    {
        EntityBase entityBase = null;

        var msg = NetManager.ReadMsg<Proto_SC_ObjAdditional>(data);
        // The message is parsed before this check, so during battle it is read and then dropped.
        if (BattleDataHolder.IsInBattle)
        {
            return;
        }
        for (int i = 0; i < msg.Objs.Count; i++)
        {
            var item = msg.Objs[i];
            int index;
            int x;
            int y;
            int act;
            int direction;

            int effect = -1;
            int effectarg1 = -1;
            int effectarg2 = -1;

            index = item.Index;
            x = item.X;
            y = item.Y;
            act = item.Act;
            direction = item.Dir;
            effect = item.Effect;
            effectarg1 = item.Effectarg1;
            effectarg2 = item.Effectarg2;

            CharacterEntity charEntity = null;
            bool isPlayer = false;
            if (PlayerDataHolder.playerData.objindex == index)
            {
                isPlayer = true;
				charEntity = Manager<PlayerManager>.Instance.playerEntity;
                // For the local player, the effect field is also stored as familyBattleCaseName.
                PlayerDataHolder.playerData.familyBattleCaseName = effect;
            }
            else
            {
                EntityContainer.entities.TryGetValue(index, out entityBase);
                if(entityBase != null && entityBase is CharacterEntity)
                {
                    charEntity = entityBase as CharacterEntity;
                }
                else
                {
                    // etcFlag is read as PROTO_CHAR_FS flags. If any one of the three shield flags
                    // is set, unknown objects are skipped without sending a request.
                    PROTO_CHAR_FS charFs = (PROTO_CHAR_FS)PlayerDataHolder.playerData.etcFlag;
                    if (charFs.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER) || charFs.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPET)
                        || charFs.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDSTREET))
                    {
                    }
                    else
                        SendUpdateObj(index);
                    // An object without a character entity gets no further handling, including the
                    // EntityDataHolder refresh at the end of the loop.
                    continue;
                }
            }
            
            if(charEntity != null)
            {
                // Drops updates whose Orderid is not newer than the last one applied. For example,
                // with curOrderid 12, an item carrying 11 or 12 is skipped, while 13 is applied
                // and stored.
                if(item.Orderid <= charEntity.curOrderid)
                {
                    continue;
                }
                charEntity.curOrderid = item.Orderid;
                if (isPlayer)
                {
                    // For the player, stand, walk and run only record serverLocation. They do not
                    // change the player entity's action or location.
                    if (act == (int)CHAR_ACTION.PROTONPC_STAND || act == (int)CHAR_ACTION.PROTONPC_WALK || act == (int)CHAR_ACTION.PROTONPC_RUN)
                    {
                        PlayerDataHolder.serverLocation = new Vector2Int(x, y);
                        continue;
                    }
                }
                if (act == (int)CHAR_ACTION.PROTONPC_WALK || act == (int)CHAR_ACTION.PROTONPC_RUN)
                {
                    // Walk or run for an object that is missing from TeamObjs, or marked false
                    // there, goes to walkSys as a synced move target. It then skips ChangeAction,
                    // location snapping and the EntityDataHolder refresh. Team members marked true
                    // fall through to ChangeAction.
                    if (!Manager<TeamManager>.Instance.TeamObjs.ContainsKey(index) || Manager<TeamManager>.Instance.TeamObjs[index] == false)
                    {
                        
                        charEntity.Running = act == (int)CHAR_ACTION.PROTONPC_RUN;
                        charEntity.walkSys.ServerSynceMove(new Vector2Int(x, y));
                        continue;
                    }
                }
                // The direction arrives as an int and is narrowed to a byte before the enum cast.
                charEntity.ChangeAction(act, (Direction)(byte)direction, effect, effectarg1, effectarg2);
                // Resurrection keeps the entity where it is. Any other action moves it to the
                // server tile when they differ, through CorrectLocation while walkSys reports
                // movement and through SetLocation otherwise.
                if ((int)CHAR_ACTION.PROTONPC_RESURRECTION != act)
                {
                    if (charEntity.location.x != x || charEntity.location.y != y)
                    {
                        if (charEntity.walkSys.IsMoving)
                            charEntity.CorrectLocation(new Vector2Int(x, y));
                        else
                            charEntity.SetLocation(new Vector2Int(x, y));
                    }
                }
            }
            // Reached only for updates that were neither skipped nor handed to walkSys. Known
            // character data gets the new coordinates, and then listeners are told.
            if(EntityDataHolder.Contains(item.Index))
            {
                EntityDataHolder.RefreshCharacterXY(item.Index, item.X, item.Y);
                OnEventRefreshObjXY.Dispatch(item.Index, item.X, item.Y);
            }
        }
    }

    /// <summary>
    /// Entry point for the full-update protocol. During battle the payload is not parsed at all.
    /// </summary>
    private void OnUpdateObjCallback(byte[] data)
	{
		if (BattleDataHolder.IsInBattle)
		{
			return;
		}

		var msg = NetManager.ReadMsg<Proto_SC_UpdateObj>(data);
        OnUpdateObjCallback(msg);
	}

    /// <summary>
    /// Processes a full update by switching on each object's CHAROBJ_TYPE: characters, items and
    /// gold each get new data. An existing entity in EntityContainer is updated in place, and a
    /// missing one is created and stored under its object index. Other object types are ignored. If
    /// CheckGroupMember reports any non-player character as a group member, party info is refreshed
    /// once after the loop.
    /// </summary>
    public void OnUpdateObjCallback(Proto_SC_UpdateObj msg)
    {
        EntityBase entityBase = null;
        bool isRedraw = false;
        for (int i = 0; i < msg.Objs.Count; i++)
        {
            // Reset for each object so that a failed lookup does not reuse the previous object's
            // entity.
            entityBase = null;
            var item = msg.Objs[i];
            var newCat = (CHAROBJ_TYPE)item.Type;
            switch (newCat)
            {
                case CHAROBJ_TYPE.OBJTYPE_CHARA:
                    {
                        var temp = item.Char;
                        var playerData = PlayerDataHolder.playerData;
                        // Character objects are skipped until the player's own objindex is known,
                        // that is, while it is -1.
                        if (playerData.objindex == -1)
                            continue;
                        var objindex = temp.Index;
                        if (objindex == playerData.objindex)
                        {
                            entityBase = Manager<PlayerManager>.Instance.playerEntity;
							// For the player, NameColor is stored as familyBattleCaseName. The
							// additional-message handler stores its effect field in the same
							// place.
							PlayerDataHolder.playerData.familyBattleCaseName = temp.NameColor;
                        }
                        else
                        {
                            EntityContainer.entities.TryGetValue(objindex, out entityBase);
                        }
                        var id = temp.Id;
                        var npcType = (CharacterEntityType)temp.Type;
                        var headFrame = temp.HeadFrame;
                        var talkFrame = temp.TalkFrame;
                        var name = temp.Name;
                        var AnimationDataID = (uint)temp.Grano;
                        var headId = (uint)temp.Headgrano;
                        var level = temp.Level;
                        var x = temp.X;
                        var y = temp.Y;
                        var dir = temp.Dir;
                        var titleName = temp.Titlename;
                        var titleBack = temp.Titleback;
                        var showChat = temp.Chat;
                        var badge = temp.Badge;
                        var perfectPet = temp.Perfectpet;
                        var accessoryNo = (uint)temp.Accsoryno;
                        var rideSkinId = temp.Rideskin;
                        var halo = temp.Rolehalo;
                        var nameColor = temp.NameColor;
                        var canFight = temp.CanFight;
                        // A new CharacterData is built for every update. Rolehalo from the message
                        // is stored as roleHole and Halo as halo, and SetHalo below is given the
                        // Rolehalo value.
                        var charData = new CharacterData
                        {
                            useFlag = false,
                            objindex = objindex,
                            id = id,
                            charEntityType = npcType,
                            headFrame = headFrame,
                            talkFrame = talkFrame,
                            name = name,
                            animationDataID = AnimationDataID,
							headId = headId,
                            level = level,
                            x = x,
                            y = y,
                            direction = (Direction) (byte) dir,
                            category = newCat,
                            titleName = titleName,
                            titleBack = titleBack,
                            showChat = showChat,
                            Badge = badge,
                            PerfectPet = perfectPet,
                            AccesoryNo = accessoryNo,
                            npcindex = temp.Npcindex,
                            halo = temp.Halo,
                            rideSkinId = rideSkinId,
                            roleHole = halo,
                            nameColor = nameColor,
                            canFight = canFight,
                            teamLeader = temp.TeamLeader
                        };
                        // Characters listed in TeamManager.MulitObjindex also refresh the player
                        // data slot that index maps to. This uses the base weapon and head
                        // graphics from this message.
                        if (Manager<TeamManager>.Instance.MulitObjindex.ContainsKey(objindex))
                        {
                            var mulitObjindex = Manager<TeamManager>.Instance.MulitObjindex[objindex];
                            PlayerDataHolder.RefreshPlayerData(AnimationDataID, (uint)temp.Baseweapongrano, (uint)temp.Headgrano, mulitObjindex, name, level, headId, rideSkinId, halo);
                        }

                        // Character data is stored for every character object, whether or not an
                        // entity exists or gets created below.
                        EntityDataHolder.characterDatas[objindex] = charData;
                        CharacterEntity charEntity = null;
                        if (objindex == playerData.objindex)
                        {
                            charEntity = Manager<PlayerManager>.Instance.playerEntity;
                            // For the local player, effect switches are refreshed before the new
                            // data is applied.
                            charEntity.characterEffectManager.RefreshEffectSwitch();
                            charEntity.SetData(charData);

                            if (charEntity.walkSys.IsMoving)
                                charEntity.CorrectLocation(new Vector2Int(charData.x, charData.y));
                            else
                                charEntity.SetLocation(new Vector2Int(charData.x, charData.y));

                            charEntity.DisplaySys.SetAccessory(accessoryNo);
                            charEntity.DisplaySys.SetRide((uint)charData.RideSkinGrano);
                            charEntity.DisplaySys.SetHalo(halo);

                            // The server position is always recorded. Only when TeamManager has
                            // set IsRefreshPos, a one-shot flag cleared here, is the local
                            // location also moved and the map redrawn there.
                            PlayerDataHolder.serverLocation = new Vector2Int(x, y);
                            if (Manager<TeamManager>.Instance.IsRefreshPos)
                            {
                                Manager<TeamManager>.Instance.IsRefreshPos = false;
                                PlayerDataHolder.location = PlayerDataHolder.serverLocation;
                                MonoSingleton<MapManager>.instance.DrawMapAtLocation(PlayerDataHolder.serverLocation, true);
                            }
                        }
                        else
                        {
                            // NpcObjs maps an npc index to its current object index and overwrites
                            // any earlier mapping. An npc index of -1 is not mapped.
                            if (temp.Npcindex != -1)
                            {
                                if (!EntityContainer.NpcObjs.ContainsKey(temp.Npcindex))
                                {
                                    EntityContainer.NpcObjs.Add(temp.Npcindex, temp.Index);
                                }
                                else
                                {
                                    EntityContainer.NpcObjs[temp.Npcindex] = temp.Index;
                                }
                            }
                            // After one group member is found, no further checks run. The flag
                            // only triggers a single party refresh after the loop.
                            if (!isRedraw)
                            {
                                isRedraw = GroupManager.CheckGroupMember(objindex);
                            }
                            
                            if (entityBase != null)
                            {
                                if (entityBase is CharacterEntity)
                                {
                                    charEntity = entityBase as CharacterEntity;
                                    charEntity.SetData(charData);
                                    if (charEntity.walkSys.IsMoving)
                                        charEntity.CorrectLocation(new Vector2Int(charData.x, charData.y));
                                    else
                                        charEntity.SetLocation(new Vector2Int(charData.x, charData.y));
                                    charEntity.DisplaySys.SetAccessory(charData.AccesoryNo);
                                    charEntity.DisplaySys.SetRide((uint)charData.RideSkinGrano);
                                    charEntity.DisplaySys.SetHalo(halo);
                                }
                                // Vendor entities show the viewed marker when their stall id has
                                // been visited. Every other character has the marker closed.
                                if (npcType == CharacterEntityType.Vender)
                                {
                                    if (EntityContainer.IsStallVisited(id))
                                        (charEntity.worldUI as CharacterUI).SetHasViewed();
                                    else
                                        (charEntity.worldUI as CharacterUI).CloseHasViewed();
                                }
                                else
                                {
                                    (charEntity.worldUI as CharacterUI).CloseHasViewed();
                                }
                            }
                            else
                            {
                                // No entity is created when animationDataID is 999 or lower, but
                                // the character data stored above stays.
                                if (charData.animationDataID > 999)
                                {
                                    switch (charData.charEntityType)
                                    {
                                        case CharacterEntityType.Player:
                                        case CharacterEntityType.PlayerNpc:
                                            charEntity = EntityFactory.CreateOtherPlayerEntity(charData);
                                            // Other players are created with all their effects
                                            // hidden.
                                            charEntity.characterEffectManager.HideAllEffect();
                                            break;
                                        case CharacterEntityType.Pet:
                                            charEntity = EntityFactory.CreatePetEntity(charData);
                                            break;
                                        default:
                                            // When gmMode is not 999, NPC names get their npc
                                            // index appended. For example, name Guard with
                                            // npcindex 5 becomes Guard-5.
                                            if (PlayerDataHolder.playerData.gmMode != 999)
                                            {
                                                charData.name = $"{temp.Name}-{charData.npcindex}";
                                            }
                                            charEntity = EntityFactory.CreateNPCEntity(charData);
                                            break;
                                    }
                                    EntityContainer.entities[objindex] = charEntity;

                                    if (npcType == CharacterEntityType.Vender)
                                    {
                                        // A new vendor entity is linked to its stall id in
                                        // EntityContainer before its viewed marker is set.
                                        EntityContainer.AddStallRelation(id, charEntity);
                                        if (EntityContainer.IsStallVisited(id))
                                            (charEntity.worldUI as CharacterUI).SetHasViewed();
                                        else
                                            (charEntity.worldUI as CharacterUI).CloseHasViewed();
                                    }
                                    else
                                    {
                                        (charEntity.worldUI as CharacterUI).CloseHasViewed();
                                    }
                                }
                            }
                        }

                        // Four status actions are applied after every character update. The battle
                        // number and battle side are each reduced by one (BattleNo 1 becomes 0),
                        // while team leader, help number and injury values pass through unchanged.
                        if (charEntity != null)
                        {
                            charEntity.ChangeAction((int)CHAR_ACTION.PROTONPC_BATTLE, charData.direction, temp.BattleNo - 1, temp.BattleSideNo - 1, temp.BattleHelpNo);
                            charEntity.ChangeAction((int)CHAR_ACTION.PROTONPC_PARTYLEADER, charData.direction, temp.TeamLeader, -1, -1);
                            charEntity.ChangeAction((int)CHAR_ACTION.PROTONPC_INJURY, charData.direction, temp.InJury, -1, -1);
                            charEntity.ChangeAction((int)CHAR_ACTION.PROTONPC_PETINJURY, charData.direction, temp.PetInJury, -1, -1);
                        }

                        break;
                    }
                case CHAROBJ_TYPE.OBJTYPE_ITEM:
                    {
                        // Item objects always get dir 0. An existing entity at the index has its
                        // data replaced; otherwise a new item entity is created and stored.
                        var itemObj = item.Item;
                        var itemData = new ItemEntityData();
                        var objindex = itemObj.Index;
                        EntityContainer.entities.TryGetValue(objindex, out entityBase);
                        itemData.objindex = objindex;
                        itemData.category = newCat;
                        itemData.animationDataID = (uint)itemObj.Grano;
                        itemData.x = itemObj.X;
                        itemData.y = itemObj.Y;
                        itemData.dir = 0;
                        itemData.name = itemObj.Name;
                        itemData.pile = itemObj.Pile;
                        itemData.itemType = itemObj.Type;
                        if (entityBase != null)
                        {
                            (entityBase as ItemEntity).data = itemData;
                        }
                        else
                        {
                            entityBase = EntityFactory.CreatItemEntity(itemData);
                            EntityContainer.entities[objindex] = entityBase;
                        }

                        break;
                    }
                case CHAROBJ_TYPE.OBJTYPE_GOLD:
                    {
                        var goldObj = item.Gold;
                        var goldData = new ItemEntityData();
                        var objindex = goldObj.Index;
                        var x = goldObj.X;
                        var y = goldObj.Y;
                        var money = goldObj.Money;
                        EntityContainer.entities.TryGetValue(objindex, out entityBase);
                        // Chooses one of ten animation ids from the amount, with each upper bound
                        // exclusive. For example, 750 is not below 100 but is below 1000, so it
                        // takes 27402. Exactly 50 takes 27401.
                        uint animationId = 27400;
                        if (money < 50)
                            animationId = 27400;
                        else if (money < 100)
                            animationId = 27401;
                        else if (money < 1000)
                            animationId = 27402;
                        else if (money < 5000)
                            animationId = 27403;
                        else if (money < 10000)
                            animationId = 27404;
                        else if (money < 50000)
                            animationId = 27405;
                        else if (money < 100000)
                            animationId = 27406;
                        else if (money < 500000)
                            animationId = 27407;
                        else if (money < 1000000)
                            animationId = 27408;
                        else
                            animationId = 27409;

                        goldData.objindex = objindex;
                        goldData.category = newCat;
                        goldData.animationDataID = animationId;
                        goldData.x = x;
                        goldData.y = y;
                        goldData.dir = 0;
                        // Gold is shown with pile 1 and a name made of the amount followed by a
                        // fixed suffix.
                        goldData.name = money + " 魔币";
                        goldData.pile = 1;
                        if (entityBase != null)
                        {
                            (entityBase as ItemEntity).data = goldData;
                        }
                        else
                        {
                            entityBase = EntityFactory.CreatItemEntity(goldData);
                            EntityContainer.entities[objindex] = entityBase;
                        }

                        break;
                    }
            }
        }

        // The PartyInfo refresh uses the message's KUid and runs at most once per message.
        if (isRedraw)
        {
			PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, msg.KUid);
        }
    }

	/// <summary>
	/// Requests a full update for one object index, sent under the same protocol id that
	/// OnUpdateObjCallback is registered for.
	/// </summary>
	public void SendUpdateObj(int objindex)
	{
		var send = new Proto_CS_UpdateObj();
		send.KUid = PlayerDataHolder.MainPlayerUid;
		send.Objindex = objindex;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, send);
	}
}
