/*
 * Rebuilds the team follow chain each time party info changes. Init subscribes the handler and
 * Destroy removes it. Each refresh sets the player's running state from walkSpeed and releases all
 * previous followers. It then walks the team in order, skipping empty, unused and AFK entries,
 * records every remaining index, and links each member with a loaded entity to the previous one
 * found.
 */
using Hotfix;
using Elravex;
using Proto;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Hotfix
{
    public class GroupManager
    {
        private static GroupManagementConfig groupConfig;
        /// <summary>
        /// Slot 0 leads, and each later slot follows the one before it.
        /// </summary>
        static CharacterEntity[] groupEntities = new CharacterEntity[5];
        static HashSet<int> groupObjIndexSet = new HashSet<int>();
        public static void Init()
        {
            PlayerDataHolder.OnPartyInfoChanged += CheckGroupMember;
        }

        public static void Destroy()
        {
            PlayerDataHolder.OnPartyInfoChanged -= CheckGroupMember;
        }
        /// <summary>
        /// 是否能直接显示角色
        /// </summary>

        public static bool CheckGroupMember(int objindex)
        {
            // True for any member recorded in the last refresh, even one with no loaded entity.
            return (groupObjIndexSet.Contains(objindex));
        }

     

        static void CheckGroupMember()
        {
            var team = PlayerDataHolder.teamData;
         
            // The player runs when walkSpeed exceeds 100.
            Manager<PlayerManager>.Instance.playerEntity.Running = (PlayerDataHolder.playerData.walkSpeed > 100);
        
            for (int i = 0; i < groupEntities.Length;i++)
            {
                var entity = groupEntities[i];
                if (entity != null)
                {
                    entity.StopFollow();
                    groupEntities[i] = null;

                }
            }
           
            groupObjIndexSet.Clear();
            {
              
                int entityIndex = 0;
                    for (int i = 0; i < team.Length; i++)
                    {
                        // For example, team A, B (AFK), C with A and C loaded: C follows A, and B
                        // is not recorded.
                        if(team[i]== null||team[i].UseFlag == 0)
                        continue;
                    if (team[i].IsAfk)
                        continue;
                    groupObjIndexSet.Add(team[i].ObjIndex);
                        if (EntityContainer.Contains(team[i].ObjIndex))
                        {
                            var member = EntityContainer.entities[team[i].ObjIndex] as CharacterEntity;
                            if(member!=null)
                            {
                                groupEntities[entityIndex] = member;
                                if(entityIndex > 0)
                                {
                                    var leader = groupEntities[entityIndex -1];
                                    member.StartFollow(leader);
                                }
                                entityIndex++;
                            }
                        
                       
                        }
                        else
                        {
                            // The local player is matched by objindex when it is absent from
                            // EntityContainer, so it takes its team position in the chain.
                            if(team[i].ObjIndex == Manager<PlayerManager>.Instance.playerEntity.data.objindex)
                            {
                                groupEntities[entityIndex] = Manager<PlayerManager>.Instance.playerEntity;
                                if (entityIndex > 0)
                                {
                                    var leader = groupEntities[entityIndex - 1];
                                    Manager<PlayerManager>.Instance.playerEntity.StartFollow(leader);
                                }
                                entityIndex++;
                            }
                        }
                    
                    }
                

            }

        }
    }
}
