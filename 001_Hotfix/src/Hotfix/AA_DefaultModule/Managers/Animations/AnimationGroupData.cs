/*
 * Holds the parsed animation records and the sprite atlas for one animation id, shared by
 * reference count and recycled through ClassPool. Create hands out a pooled or new instance with
 * its flags reset. LoadAnimInfo reads the binary data file into AnimationInfo records and sets
 * IsValid, and LoadAtlas loads the atlas, sets AtlasIsReady and fires OnAtlasLoadedEvent. Record
 * lookups return null until IsValid is set, and sprite lookups until AtlasIsReady is set. When the
 * last reference is released the atlas and sprites are freed, and an instance without parsed data
 * is destroyed and pooled.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.U2D;

public class AnimationGroupData
{
    /// <summary>
    /// Shared instance built directly with id 0 rather than taken from the pool; IsValid and
    /// AtlasIsReady stay false until something loads it.
    /// </summary>
    public static readonly AnimationGroupData Default = new AnimationGroupData(0);
    public static readonly string animDataF = "assets/res/animationdata/{0}/animdata.bytes";
    public static readonly string animAtlasF = "assets/res/animationdata/{0}/animatlas.spriteatlas";

    public uint animId { get; private set; }
    public int referenceCount { get; private set; }
    public bool IsValid { get; private set; }
    public int animationCount { get; private set; }
    /// <summary>
    /// -1 means no data has been parsed; onAnimDataLoaded overwrites width and height from the
    /// file, and Destroy puts height back to -1.
    /// </summary>
    public int height { get; private set; } = -1;
    public int width { get; private set; } = -1;
    public float pivotx { get; private set; } = 0.5f;
    public float pivoty { get; private set; } = 0.5f;
    // 斩要击的特殊属性
    public bool StartRun { get; private set; }
    public bool EndRun { get; private set; }

    private bool isDestoryed = false;

    /// <summary>
    /// Handle of a pending async atlas load, or 0 when none is pending; clearAsset hands it to
    /// RemoveAssetLoadHandle.
    /// </summary>
    private int animAtlasLoadHandle = 0;
    /// <summary>
    /// Keyed by AnimationInfo.id (action value * 1000 + direction byte) and holds the first record
    /// read for each id.
    /// </summary>
    private Dictionary<int, AnimationInfo> dicAnimInfos;
    /// <summary>
    /// Ids in file order, used for index lookups; an id repeated in the file is appended again even
    /// though the dictionary keeps only the first record.
    /// </summary>
    private List<int> listAnimInfoIds;
    /// <summary>
    /// Sprites fetched from the atlas, cached by sprite id so each id is looked up once; clearAsset
    /// destroys and clears them.
    /// </summary>
    private Dictionary<uint, Sprite> dicAllSprite;

    private SpriteAtlas atlas;
    public MEvent OnAtlasLoadedEvent
    {
        get; private set;
    }
    private bool atlasIsReady;
    public bool AtlasIsReady { get => atlasIsReady; }

    public static AnimationGroupData Create(uint animId)
    {
        // A pooled instance had its collections emptied in Destroy, and the assignments below
        // restore the per-use flags; referenceCount is not reset here.
        AnimationGroupData newData = ClassPool.Instance.Pop<AnimationGroupData>();
        if (newData == null)
        {
            newData = new AnimationGroupData(animId);
        }

        newData.animId = animId;
        newData.isDestoryed = false;
        newData.atlasIsReady = false;
        newData.IsValid = false;
        newData.StartRun = false;
        newData.EndRun = false;
        // Drops listeners left over from a previous use so they do not fire for this animation.
        newData.OnAtlasLoadedEvent.Clean();

        return newData;
    }

    private AnimationGroupData(uint animId)
    {
        this.animId = animId;

        dicAnimInfos = new Dictionary<int, AnimationInfo>();
        listAnimInfoIds = new List<int>();
        dicAllSprite = new Dictionary<uint, Sprite>();

        OnAtlasLoadedEvent = MEvent.Create();
    }

    public void LoadAnimInfo()
    {
        string path = string.Format(animDataF, animId);

        // Marked invalid first so a missing asset leaves the object invalid; parsing is
        // synchronous and the TextAsset is disposed once its bytes are read.
        IsValid = false;
        TextAsset timesAsset = ExternalAbManager.ResMgr.LoadAsset(path, typeof(TextAsset)) as TextAsset;
        if (timesAsset != null)
        {
            onAnimDataLoaded(timesAsset.bytes);
            ExternalAbManager.ResMgr.DisposeAsset(timesAsset);
        }
    }

    /// <summary>
    /// The animId parameter, not the property, selects the coordinate table: the accessory id when
    /// the manager returns a non-zero one, otherwise animId itself. A record with no entry in the
    /// table keeps its old coordinates.
    /// </summary>
    public void RefreshAnimCoord(uint animId, int animInfoId)
    {
        if (dicAnimInfos.TryGetValue(animInfoId, out AnimationInfo tempInfo))
        {
            uint accessoryId = Manager<AnimationManager>.Instance.GetAccessoryId(animId);
            Dictionary<int, Vector2[]> animcoord = Manager<AnimationManager>.Instance.GetAnimationCoordInfo(accessoryId == 0 ? animId : accessoryId);
            if (animcoord != null)
            {
                if (animcoord.TryGetValue(tempInfo.id, out Vector2[] coord))
                {
                    tempInfo.coordInfos = coord;
                }
            }
            
            dicAnimInfos[animInfoId] = tempInfo;
        }
    }

    public void LoadAtlas(bool asyncLoad = true)
    {
        if (atlas != null)
        {
            return;
        }

        atlasIsReady = false;
        string path = string.Format(animAtlasF, animId);

        if (asyncLoad)
        {
            // The callback runs later; until then AtlasIsReady stays false and GetSprite returns
            // null.
            animAtlasLoadHandle = ExternalAbManager.ResMgr.LoadAssetAsync(path, typeof(SpriteAtlas), onAnimAtlasLoaded);
        }
        else
        {
            UnityEngine.Object obj = ExternalAbManager.ResMgr.LoadAsset(path, typeof(SpriteAtlas));
            // The sync path calls the same callback directly, so OnAtlasLoadedEvent fires before
            // this method returns.
            onAnimAtlasLoaded(obj);
        }
    }

    /// <summary>
    /// Reads in BitConverter's byte order: an int16 action count; for each action a uint16 whose
    /// low byte is the ActionType and an int16 direction count; for each direction a uint16 whose
    /// low byte is the Direction, a uint32 duration, a uint32 frame count, and per frame a uint32
    /// sprite id plus a uint16 sound id. The file ends with float pivot x, float pivot y, uint16
    /// width and uint16 height. A direction with 3 frames takes 2+4+4+3*6 = 28 bytes.
    /// </summary>
    private void onAnimDataLoaded(byte[] bytes)
    {
        uint accessoryId = Manager<AnimationManager>.Instance.GetAccessoryId(animId);
        Dictionary<int, Vector2[]> animcoord = Manager<AnimationManager>.Instance.GetAnimationCoordInfo(accessoryId == 0 ? animId : accessoryId);
        // Attack12 and Attack14 actions set StartRun and EndRun only for these fixed ids.
        bool isNeedAnimSpecialInfoId = 101120 <= animId && animId <= 101123 || 101510 <= animId && animId <= 101513 || 101530 <= animId && animId <= 101533;
        isNeedAnimSpecialInfoId = isNeedAnimSpecialInfoId || animId == 108161;
        int byteIndex = 0;
        short actionCount = BitConverter.ToInt16(bytes, byteIndex);
        byteIndex += 2;
        for (short loopAction = 0; loopAction < actionCount; loopAction++)
        {
            ushort action = BitConverter.ToUInt16(bytes, byteIndex);
            byteIndex += 2;
            ActionType actionType = (ActionType)(byte)action;
            if (isNeedAnimSpecialInfoId){
                if( actionType == ActionType.Attack12 ){
                    StartRun = true;
                }else if( actionType == ActionType.Attack14 ){
                    EndRun = true;
                }
            }
            short directionCount = BitConverter.ToInt16(bytes, byteIndex);
            byteIndex += 2;
            for (byte loopDirection = 0; loopDirection < directionCount; loopDirection++)
            {
                ushort direction = BitConverter.ToUInt16(bytes, byteIndex);
                byteIndex += 2;
                Direction animDirection = (Direction)(byte)direction;

                AnimationInfo animInfo = new AnimationInfo(actionType, animDirection);
                // A duplicate id is logged and not stored, but its bytes are still read below so
                // the records after it stay aligned.
                if (dicAnimInfos.ContainsKey(animInfo.id))
                {
                    Log.Error(string.Format("动画数据中存在同ID动画:{0}", animInfo.id), false);
                }
                else
                {
                    dicAnimInfos.Add(animInfo.id, animInfo);
                }
                listAnimInfoIds.Add(animInfo.id);

                animInfo.duration = BitConverter.ToUInt32(bytes, byteIndex);
                byteIndex += 4;
                animInfo.frameCount = (int)BitConverter.ToUInt32(bytes, byteIndex);
                byteIndex += 4;

                // Both arrays are sized by the frame count, so a count of 0 gives empty arrays and
                // no frame bytes.
                animInfo.frameSounds = new ushort[animInfo.frameCount];
                animInfo.frameSprites = new UInt32[animInfo.frameCount];
                for (int loopFrameIndex = 0; loopFrameIndex < animInfo.frameCount; loopFrameIndex++)
                {
                    animInfo.frameSprites[loopFrameIndex] = BitConverter.ToUInt32(bytes, byteIndex);
                    byteIndex += 4;

                    animInfo.frameSounds[loopFrameIndex] = BitConverter.ToUInt16(bytes, byteIndex);
                    byteIndex += 2;
                }

                // Coordinates are attached only when the table has an entry for this id; otherwise
                // coordInfos stays null.
                if (animcoord != null)
                {
                    if (animcoord.TryGetValue(animInfo.id, out Vector2[] coord))
                    {
                        animInfo.coordInfos = coord;
                    }
                }
            }
        }

        pivotx = BitConverter.ToSingle(bytes, byteIndex);
        byteIndex += 4;
        pivoty = BitConverter.ToSingle(bytes, byteIndex);
        byteIndex += 4;

        width = BitConverter.ToUInt16(bytes, byteIndex);
        byteIndex += 2;
        height = BitConverter.ToUInt16(bytes, byteIndex);
        byteIndex += 2;

        // Counts distinct ids, so it can be smaller than listAnimInfoIds.Count when the file
        // repeats an id.
        animationCount = dicAnimInfos.Count;
        IsValid = true;
    }

    private void onAnimAtlasLoaded(UnityEngine.Object obj)
    {
        // The handle is cleared on either outcome; a null result returns with AtlasIsReady still
        // false and the listeners still registered.
        animAtlasLoadHandle = 0;
        if (obj == null)
        {
            return;
        }
        atlas = obj as SpriteAtlas;

        atlasIsReady = true;
        // Listeners fire once and are then removed, so each subscription covers a single load.
        OnAtlasLoadedEvent.Dispatch();
        OnAtlasLoadedEvent.Clean();
    }

    /// <summary>
    /// Right-facing directions resolve to their left-facing counterparts; all other directions pass
    /// through unchanged.
    /// </summary>
    protected Direction getDisplayDirection(Direction direction)
    {
        if (direction == Direction.RightUp)
        {
            return Direction.LeftUp;
        }

        if (direction == Direction.Right)
        {
            return Direction.Left;
        }

        if (direction == Direction.RightDown)
        {
            return Direction.LeftDown;
        }

        return direction;
    }

    public AnimationInfo GetAnimInfo(ActionType animType, Direction animDirection)
    {
        if (IsValid)
        {
            // Same key formula as AnimationInfo.id, applied to the mapped direction; an action
            // value of 12 with a mapped direction byte of 2 gives key 12002.
            int tempActionType = (int)animType * 1000 + (byte)getDisplayDirection(animDirection);
            if (dicAnimInfos.TryGetValue(tempActionType, out AnimationInfo animInfo))
            {
                return animInfo;
            }
        }

        return null;
    }

    public AnimationInfo GetAnimInfo(int index)
    {
        if (IsValid && animationCount > 0 && index >= 0 && index < animationCount)
        {
            return dicAnimInfos[listAnimInfoIds[index]];
        }

        return null;
    }

    public AnimationInfo GetFirstAnimInfo()
    {
        if (IsValid && listAnimInfoIds.Count > 0)
        {
            return dicAnimInfos[listAnimInfoIds[0]];
        }

        return null;
    }

    public Sprite GetSprite(ActionType animType, Direction animDirection, int frameIndex, out AnimationInfo animInfo)
    {
        animInfo = null;
        if (!atlasIsReady)
        {
            return null;
        }

        // Unlike GetAnimInfo, the direction is used as given, without mapping right to left;
        // animInfo is still returned when the sprite lookup yields null.
        int tempActionType = (int)animType * 1000 + (byte)animDirection;
        if (dicAnimInfos.TryGetValue(tempActionType, out animInfo))
        {
            // The frame index wraps around the clip length: with 8 frames, frame 19 becomes 3.
            frameIndex %= animInfo.frameCount;
            return GetSprite(animInfo.frameSprites[frameIndex]);
        }
        return null;
    }

    public Sprite GetSprite(UInt32 spriteId)
    {
        if (!atlasIsReady)
        {
            return null;
        }

        if (dicAllSprite.TryGetValue(spriteId, out Sprite temp))
        {
            return temp;
        }
        else if (atlas != null)
        {
            Sprite targetSprite = atlas.GetSprite(spriteId.ToString());
            // The result is cached even when the atlas has no sprite named by the decimal id, so
            // that id is not looked up again.
            dicAllSprite.Add(spriteId, targetSprite);
            return targetSprite;
        }


        return null;
    }

    public void AddReference()
    {
        referenceCount++;
    }

    /// <summary>
    /// The count is clamped at zero, so an extra call runs the release again. At zero, parsed data
    /// is kept and only the atlas is released; an instance with no parsed data is destroyed
    /// instead.
    /// </summary>
    public void SubReference()
    {
        referenceCount--;
        if (referenceCount < 0)
        {
            referenceCount = 0;
        }

        if (referenceCount == 0)
        {
            if (IsValid)
            {
                clearAsset();
            }
            else
            {
                Destroy();
            }
        }
    }

    /// <summary>
    /// Releases everything tied to the atlas but keeps the parsed records, so a later LoadAtlas can
    /// reload it. It destroys the cached sprites, returns a pending load handle, disposes the atlas
    /// and removes the listeners.
    /// </summary>
    private void clearAsset()
    {
        atlasIsReady = false;

        foreach (var temp in dicAllSprite)
        {
            UnityEngine.Object.Destroy(temp.Value);
        }
        dicAllSprite.Clear();

        if (animAtlasLoadHandle != 0)
        {
            ExternalAbManager.ResMgr.RemoveAssetLoadHandle(animAtlasLoadHandle);
        }
        animAtlasLoadHandle = 0;


        if (atlas != null)
        {
            ExternalAbManager.ResMgr.DisposeAsset(atlas);
        }
        atlas = null;

        //清除监听事件
        OnAtlasLoadedEvent.Clean();
    }

    /// <summary>
    /// Runs once per use; Create resets isDestoryed when the instance comes back out of the pool.
    /// </summary>
    public void Destroy()
    {
        if (isDestoryed)
        {
            return;
        }

        isDestoryed = true;

        clearAsset();

        // If the pool accepts the instance, its records and event are emptied for reuse. If it
        // refuses, they are dropped, the event is destroyed and the instance cannot be used again.
        if (ClassPool.Instance.Push(this))
        {
            dicAnimInfos.Clear();
            listAnimInfoIds.Clear();
            OnAtlasLoadedEvent.Clean();
        }
        else
        {
            dicAllSprite = null;
            dicAnimInfos = null;
            listAnimInfoIds = null;
            OnAtlasLoadedEvent.Destroy();
            OnAtlasLoadedEvent = null;
        }
        height = -1;
    }
}
