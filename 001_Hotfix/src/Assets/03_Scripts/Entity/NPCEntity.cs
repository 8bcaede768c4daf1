/*
 * Makes an NPC clickable and runs the walk-to-talk flow. Setting the NPC's data turns its click
 * trigger and name label on or off. A press either faces and talks to the NPC at once, when the
 * player is within two tiles on both axes, or starts a 200 ms poll that waits for the player to
 * come close. Pending long-range clicks are kept in the shared EntityDataHolder.characterDownDatas
 * dictionary, keyed by objindex, so each new press cancels earlier polls before it registers its
 * own. The collider follows DisplaySys.OnCharacterChange: Init subscribes to it and OnDespawned
 * unsubscribes.
 */
using System;
using UnityEngine;
using UniRx;
using Elravex;
using Hotfix;

public class NPCEntity : CharacterEntity
{
    private SpriteRenderer m_SpriteRenderer;
    /// <summary>
    /// npcindex value that makes the data setter turn on the occlusion show effect.
    /// </summary>
    private const int CullingShowFlag = 1000000;
    private bool clickScaleflag;
    /// <summary>
    /// Handle of the 200 ms proximity poll started by OnDown. It is disposed by a newer press, by
    /// checkNpcDown, on arrival, or on despawn.
    /// </summary>
    public IDisposable clickdisposable;
    /// <summary>
    /// Mirrors trigger.enabled as set by the data setter.
    /// </summary>
    public bool isInteraction = true;

    public override void Init()
    {
        base.Init();

        // The matching unsubscribe is in OnDespawned.
        DisplaySys.OnCharacterChange += refreshCollider;
    }

    public override CharacterData data
    {
        protected set
        {
            // The base setter stores the value, and the checks below read it back through m_Data.
            base.data = value;

            // An NPC with no name, or with hidden or invalid data, cannot be clicked and shows no
            // name label.
            if (string.IsNullOrEmpty(m_Data.name) || m_Data.IsHide() || !m_Data.IsValid())
            {
                trigger.enabled = false;
                isInteraction = false;

                worldUI.SetNameEnabled(false);
            }
            else
            {
                trigger.enabled = true;
                isInteraction = true;
                // Any non-zero displayNameSwitch shows the label.
                worldUI.SetNameEnabled(GameConfig.systemConfig.displayNameSwitch != 0);
                worldUI.SetNameColor(new Color(1.0f, 0.9647059f, 0, 1));
                worldUI.InitNpc(this, value.objindex);
            }

            if (data.npcindex == CullingShowFlag)
            {
                OpenOcclusionShowEffect();
            }
        }
    }

    /// <summary>
    /// Keeps only the pending click whose NPC stands on the given tile. Every other entry has its
    /// poll disposed, the dictionary is cleared, and the match is re-added under its objindex. If
    /// several entries share the tile, the last one enumerated is kept.
    /// </summary>
    public static void checkNpcDown(Vector2Int point)
    {
        if (EntityDataHolder.characterDownDatas.Count > 0)
        {
            NPCEntity tempData = null;
            foreach (var item in EntityDataHolder.characterDownDatas)
            {
                if (point.x != item.Value.data.x || point.y != item.Value.data.y)
                {
                    item.Value.clickdisposable?.Dispose();
                }
                else
                {
                    tempData = item.Value;
                }
            }

            // Clearing and re-adding after the loop avoids changing the dictionary while it is
            // being enumerated.
            EntityDataHolder.characterDownDatas.Clear();

            if (tempData != null)
            {
                EntityDataHolder.characterDownDatas.Add(tempData.data.objindex, tempData);
            }
        }
    }

    /// <summary>
    /// Sizes the BoxCollider2D to the displayed sprite at 0.01 world units per pixel, with a
    /// minimum of 30 by 48 pixels. Example: a 20 by 60 sprite with pivot (0.5, 0) gives size (0.30,
    /// 0.60) and offset (0, 0.5) times size, which is (0, 0.30).
    /// </summary>
    void refreshCollider()
    {
        BoxCollider2D collider = gameObject.GetComponent<BoxCollider2D>();
        if (collider == null)
        {
            return;
        }

        var width = DisplaySys.GetWidth();
        var height = DisplaySys.GetHeight();
        // Fraction of the size that moves the box centre from the pivot to the middle of the
        // sprite.
        var offset = new Vector2(0.5f, 0.5f) - DisplaySys.GetPivot();

        // When a side is raised to its minimum, the box is centred on the pivot along that axis.
        if (width < 30)
        {
            width = 30;
            offset.x = 0f;
        }
        if (height < 48)
        {
            height = 48;
            offset.y = 0f;
        }

        collider.size = new Vector2(width, height) * 0.01f;
        collider.offset = offset * collider.size;
    }

    public override void OnDown()
    {
        base.OnDown();

        // Presses that land on UI are ignored unless ignoreRaycast is set.
        if (UIManager.IsClickUI() && !ignoreRaycast)
        {
            return;
        }

        // This is recorded before the vendor check, so vendors still become the current NPC but
        // get no walk-to-talk handling.
        EntityDataHolder.currentNPCData = this.data;

        if(data.charEntityType == CharacterEntityType.Vender)
        {
            return;
        }

        // A new press cancels every pending long-range click, including one on this same NPC.
        if(EntityDataHolder.characterDownDatas.Count > 0)
        {
            foreach (var item in EntityDataHolder.characterDownDatas)
            {
                item.Value.clickdisposable?.Dispose();
            }

            EntityDataHolder.characterDownDatas.Clear();
        }

        var point = location - PlayerDataHolder.location;
        var dx = Math.Abs(point.x);
        var dy = Math.Abs(point.y);

        // Farther than two tiles on either axis, the poll waits until both distances drop below 2.
        // Example: with the NPC at (10,10) and the player at (13,10), dx is 3 and the poll starts.
        // It fires once the player reaches (11,10).
        if (dx > 2 || dy > 2) // 2步的距离
        {
            clickdisposable?.Dispose();

            clickdisposable = Observable.Interval(TimeSpan.FromMilliseconds(200)).Subscribe(_ =>
            {
                var pointvalue = location - PlayerDataHolder.location;
                var dx1 = Math.Abs(pointvalue.x);
                var dy1 = Math.Abs(pointvalue.y);
                if (dx1 < 2 && dy1 < 2)
                {
                    // Disposing inside the callback stops the interval, so the talk request is
                    // sent once.
                    clickdisposable?.Dispose();
                    EntityDataHolder.characterDownDatas.Remove(this.data.objindex);
                    Manager<PlayerManager>.Instance.playerEntity.LookAtLocation(this.location);
                    Manager<PlayerManager>.Instance.walkSystem.StopMove(false, EWalkError.CustomCancel);

                    MonoSingleton<MapManager>.instance.IsNpcLookFlag = true;
                    // The look flag stays raised for one frame, and the NPC message is sent when
                    // it is lowered.
                    CommonUtils.DelayFrameDoAction(1, () =>
                    {
                        MonoSingleton<MapManager>.instance.IsNpcLookFlag = false;
                        if (this.data.charEntityType != CharacterEntityType.Vender)
                        {
                            SendNPCMessage(data.objindex);
                        }
                    });
                }
                // This is set on every tick, whether or not the player has arrived.
                MonoSingleton<MapManager>.instance.m_ClickFromNpc = true;
            });

            // Registers this NPC as the pending click, so checkNpcDown or a later press can cancel
            // its poll.
            if (!EntityDataHolder.characterDownDatas.ContainsKey(data.objindex))
            {
                EntityDataHolder.characterDownDatas.Add(data.objindex, this);
            }
        }
        else
        {
            // Close enough already: face the NPC, stop walking, mark the click location, and talk
            // on the next frame.
            Manager<PlayerManager>.Instance.playerEntity.LookAtLocation(this.location);
            Manager<PlayerManager>.Instance.walkSystem.StopMove(false, EWalkError.CustomCancel);

            MonoSingleton<MapManager>.instance.IsNpcLookFlag = true;
            MonoSingleton<MapManager>.instance.m_ClickFromNpc = true;
            MonoSingleton<MapManager>.instance.SetClickFlagLocation(this.location);
            CommonUtils.DelayFrameDoAction(1, () =>
            {
                MonoSingleton<MapManager>.instance.IsNpcLookFlag = false;
                if (this.data.charEntityType != CharacterEntityType.Vender)
                {
                    SendNPCMessage(data.objindex);
                }
            });
        }
    }

    public static void SendNPCMessage(int objindex)
    {
        // Sends the player's facing direction, narrowed to a byte, together with the NPC's
        // objindex.
        Manager<NpcManager>.Instance.SendLookNpc((byte)Manager<PlayerManager>.Instance.playerEntity.direction, objindex);
    }

    public override void OnSpawned()
    {
        base.OnSpawned();
    }

    public override void OnDespawned()
    {
        // Unsubscribing stops a despawned entity from reacting to display changes.
        DisplaySys.OnCharacterChange -= refreshCollider;

        clickdisposable?.Dispose();
        clickdisposable = null;

        // Restores the name label, which the data setter may have hidden, before the base despawn
        // runs.
        worldUI.SetNameEnabled(true);

        base.OnDespawned();
    }

    public override string GetDescription()
    {
        return m_Data.name;
    }

    public override Color GetDescriptionColor()
    {
        return Color.white;
    }
}
