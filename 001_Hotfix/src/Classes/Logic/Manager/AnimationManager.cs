/*
 * Caches animation group data by id with reference counting, and edits per-animation coordinate
 * tables. GetAnimationData returns data from an active cache, moves it back from an idle cache, or
 * creates and loads it, and every non-default return adds a reference. RecycleAnimationData gives
 * a reference back and, on the last one, moves valid data to the idle cache. IsValidAnim answers
 * from a memo, from the two caches, or from a fresh info load. Coordinate edits first resolve an
 * id through the accessory map and change only the in-memory table, which reaches storage through
 * WriteCoordInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using cfg;
using cfg.Acessory;
using cfg.Other;

public class AnimationManager : Manager<AnimationManager>
{
    /// <summary>
    /// Animation data that callers currently hold; GetAnimationData adds entries here and
    /// RecycleAnimationData removes them when the last reference is released.
    /// </summary>
    private Dictionary<uint, AnimationGroupData> dicAllAnimData;
    /// <summary>
    /// Valid animation data that no caller holds, so a later GetAnimationData can move it back to
    /// dicAllAnimData without loading its info again.
    /// </summary>
    private Dictionary<uint, AnimationGroupData> dicIdleAnimData;
    /// <summary>
    /// Memo of IsValidAnim results; an invalid result is stored only when no asset is missing, so
    /// the id can be checked again after a download.
    /// </summary>
    private Dictionary<uint, bool> dicAnimValid;
    /// <summary>
    /// Maps an animation id to a table of animation info ids, each with one coordinate per frame;
    /// ReadCoordData replaces the whole table.
    /// </summary>
    private Dictionary<uint, Dictionary<int, Vector2[]>> dicAllAnimationCoordInfo;
    /// <summary>
    /// Maps SprNo to UseSprNo from the accessory table; a later row with the same SprNo overwrites
    /// an earlier one.
    /// </summary>
    private Dictionary<uint, uint> dicAccessoryMap;
    /// <summary>
    /// Maps an id to its Mirror bit flags; IsAdditiveEffect reads only the bit with value 8.
    /// </summary>
    private Dictionary<uint, ushort> dicMirrorData;

    protected override void OnInit()
    {
        base.OnInit();
        dicAllAnimData = new Dictionary<uint, AnimationGroupData>();
        dicIdleAnimData = new Dictionary<uint, AnimationGroupData>();
        dicAnimValid = new Dictionary<uint, bool>();
        dicAllAnimationCoordInfo = ClientResourceLoader.ReadCoordData();

        TbAccessoryConfig tbAccessoryConfig = ConfigManager.Instance.GetTbAccessoryConfig();
        dicAccessoryMap = new Dictionary<uint, uint>(tbAccessoryConfig.DataList.Count);

        for (int i = 0, max = tbAccessoryConfig.DataList.Count; i < max; i++)
        {
            AccessoryConfig accessoryData = tbAccessoryConfig.DataList[i];
            dicAccessoryMap[(uint)accessoryData.SprNo] = (uint)accessoryData.UseSprNo;
        }

        List<AnimatorMirrorConfig> animatorMirrorConfigDataList = ConfigManager.Instance.GetTbAnimatorMirrorConfig().DataList;
        int count = animatorMirrorConfigDataList.Count;
        dicMirrorData = new Dictionary<uint, ushort>(count);
        for (int i = 0; i < count; i++)
        {
            AnimatorMirrorConfig mirrorData = animatorMirrorConfigDataList[i];
            dicMirrorData[(uint)mirrorData.Id] = (ushort)mirrorData.Mirror;
        }
    }

    /// <summary>
    /// Looks up the id as given, without the accessory mapping that the setters apply, and returns
    /// null for an unknown id.
    /// </summary>
    public Dictionary<int, Vector2[]> GetAnimationCoordInfo(uint animId)
    {
        Dictionary<int, Vector2[]> coordValue;
        if (dicAllAnimationCoordInfo.TryGetValue(animId, out coordValue))
        {
            return coordValue;
        }
        return null;
    }

    public void SetAnimationCoordInfo(uint animId, int frameIndex, int animaInfoId, Vector2 value)
    {
        // Ids in the accessory table keep their coordinates under the mapped id; a 0 from
        // GetAccessoryId means no mapping, so the original id is kept.
        uint accessoryId = GetAccessoryId(animId);
        animId = accessoryId == 0 ? animId : accessoryId;

        // An animId with no coordinate table is left unchanged, and nothing is logged.
        Dictionary<int, Vector2[]> coordValue;
        if (dicAllAnimationCoordInfo.TryGetValue(animId, out coordValue))
        {
            if (!coordValue.ContainsKey(animaInfoId))
            {
                Debug.LogError(string.Format("未找到{0}", animaInfoId));
                return;
            }

            Vector2[] infos = coordValue[animaInfoId];
            // An index inside the array is overwritten in place, so the cached table shows the
            // change at once.
            if (infos.Length > frameIndex)
                infos[frameIndex] = value;
            //帧数越界
            else
            {
                // Grows the array to frameIndex + 1, copying the existing frames and zero-filling
                // the rest: for length 3 and frameIndex 5, the new array has 6 entries, with 0 to
                // 2 copied and 3 to 5 zero.
                Vector2[] full = new Vector2[frameIndex + 1];
                for (int i = 0; i < full.Length; i++)
                {
                    if (infos.Length > i)
                    {
                        full[i] = infos[i];
                    }
                    else
                    {
                        full[i] = new Vector2();
                    }
                }

                coordValue[animaInfoId] = full;
                Debug.LogError("coord帧数错误，已添加");
            }

            dicAllAnimationCoordInfo[animId] = coordValue;
        }
    }

    public void SetAnimationCoordInfo(uint animId, int animaInfoId, float X, float Y)
    {
        uint accessoryId = GetAccessoryId(animId);
        animId = accessoryId == 0 ? animId : accessoryId;

        // Reloads the table from storage first, so edits not yet saved by WriteCoordInfo are
        // dropped before the offset is applied.
        dicAllAnimationCoordInfo = ClientResourceLoader.ReadCoordData();

        Dictionary<int, Vector2[]> coordValue;
        if (dicAllAnimationCoordInfo.TryGetValue(animId, out coordValue))
        {
            // A missing animaInfoId throws KeyNotFoundException here, while the other overload
            // logs and returns.
            Vector2[] infos = coordValue[animaInfoId];
            // Each frame of this info moves by (X, Y): a frame at (1, 2) with X 3 and Y -1 becomes
            // (4, 1); the array elements are changed directly.
            for (int i = 0; i < infos.Length; i++)
            {
                infos[i].x += X;
                infos[i].y += Y;
            }
            dicAllAnimationCoordInfo[animId] = coordValue;
        }
    }

    public void ReloadCoordInfo()
    {
        dicAllAnimationCoordInfo = ClientResourceLoader.ReadCoordData();
    }

    public Dictionary<uint, Dictionary<int, Vector2[]>> GetAllAnimationCoordInfo()
    {
        return dicAllAnimationCoordInfo;
    }

    /// <summary>
    /// 增加新动画默认坐标数据
    /// </summary>
	public void AddCoordInfo(uint animId)
    {
        // Loaded without async atlas loading, only to read its animation list; the
        // RecycleAnimationData call at the end gives back the reference taken here.
        AnimationGroupData animGroupData = GetAnimationData(animId, false);

        uint accessoryId = GetAccessoryId(animId);
        animId = accessoryId == 0 ? animId : accessoryId;

        if (!dicAllAnimationCoordInfo.ContainsKey(animId))
        {
            Dictionary<int, Vector2[]> valueDict = new Dictionary<int, Vector2[]>();
            // Builds one zero-filled array per animation info, sized by its frame count and keyed
            // by its info id; two infos with the same id would make Add throw.
            for (int i = 0; i < animGroupData.animationCount; i++)
            {
                AnimationInfo animInfo = animGroupData.GetAnimInfo(i);
                Vector2[] value = new Vector2[animInfo.frameCount];
                valueDict.Add(animInfo.id, value);
            }

            dicAllAnimationCoordInfo.Add(animId, valueDict);
            NotifyManager.Instance.Tip("添加成功", false);
        }
        else
        {
            NotifyManager.Instance.Tip("已有ID", false);
        }

        RecycleAnimationData(animGroupData);
    }

    public void WriteCoordInfo()
    {
        ClientResourceLoader.WriteCoordData(dicAllAnimationCoordInfo);
    }

    public AnimationGroupData GetAnimationData(uint animId, bool asyncLoadAtlas = true)
    {
        // Ids below ANI_ID_START share the Default instance, which RecycleAnimationData ignores,
        // so it is neither cached nor reference counted.
        if (animId < HotfixDef.ANI_ID_START)
        {
            return AnimationGroupData.Default;
        }

        AnimationGroupData animData = null;
        if (dicAllAnimData.TryGetValue(animId, out animData))
        {
            // Cached data that failed to load is loaded again only while the resource manager
            // reports missing assets, so a finished download can be picked up.
            if (!animData.IsValid && ResourceManager.HaveAssetMiss)
            {
                animData.LoadAnimInfo();
                animData.LoadAtlas(asyncLoadAtlas);
            }
        }
        else if (dicIdleAnimData.TryGetValue(animId, out animData))
        {
            // Moves idle data back to the active cache; its info is already loaded, so only the
            // atlas is loaded.
            dicIdleAnimData.Remove(animId);
            dicAllAnimData.Add(animId, animData);
            animData.LoadAtlas(asyncLoadAtlas);
        }
        else
        {
            animData = AnimationGroupData.Create(animId);
            dicAllAnimData.Add(animId, animData);
            animData.LoadAnimInfo();
            animData.LoadAtlas(asyncLoadAtlas);
        }
        // Each non-default return takes one reference, which the caller gives back through
        // RecycleAnimationData.
        animData.AddReference();
        return animData;
    }

    public bool IsValidAnim(uint animId)
    {
        if (animId < HotfixDef.ANI_ID_START) return false;

        bool valid;
        if (dicAnimValid.TryGetValue(animId, out valid))
        {
            return valid;
        }
        else
        {
            AnimationGroupData animData;
            if (dicAllAnimData.TryGetValue(animId, out animData))
            {
                // A valid result is always memoized; an invalid one is memoized only when no asset
                // is missing.
                if (animData.IsValid)
                {
                    dicAnimValid[animId] = animData.IsValid;
                }
                else if (!ResourceManager.HaveAssetMiss)
                {
                    dicAnimValid[animId] = animData.IsValid;
                }
                //否则等待下载成功验证后保存是否能播放
                return animData.IsValid;
            }
            AnimationGroupData value1;

            // Idle data answers at once, and its result is memoized whatever it is.
            if (dicIdleAnimData.TryGetValue(animId, out value1))
            {
                dicAnimValid[animId] = value1.IsValid;
                return value1.IsValid;
            }
            // With nothing cached, a new instance loads only its info, not its atlas; a load
            // exception is logged with the id and rethrown to the caller.
            AnimationGroupData animDataCreate = AnimationGroupData.Create(animId);
            try
            {
                animDataCreate.LoadAnimInfo();
            }
            catch (Exception)
            {
                Log.Error("动画ID：" + animId + "加载失败", false);
                throw;
            }

            bool createValid = animDataCreate.IsValid;
            // Valid data is kept in the idle cache so a later GetAnimationData can reuse it;
            // invalid data is destroyed, and neither result is memoized on this path.
            if (createValid)
            {
                dicIdleAnimData[animId] = animDataCreate;
                return createValid;
            }
            else
            {
                animDataCreate.Destroy();
                return createValid;
            }
        }
    }

    /// <summary>
    /// 角色动画是否存在
    /// </summary>
    public bool HaveAnimAsset(uint animId)
    {
        // Builds the bundle asset name from the id with animDataF; returns false when no bundle is
        // registered, otherwise whether that bundle exists in the asset path.
        string assetName = string.Format(AnimationGroupData.animDataF, animId);
        BundleData bundleData = ExternalAbManager.ResMgr.GetBundleData(assetName);
        if (bundleData == null)
        {
            return false;
        }
        else
        {
            return ExternalAbManager.ResMgr.IsExistBundleInAssetPath(bundleData.Name);
        }
    }

    public bool CanWaitAnimDownLoad(uint animId)
    {
        return ExternalAbManager.ResMgr.CanWaitDownLoading(string.Format(AnimationGroupData.animDataF, animId));
    }

    public void RecycleAnimationData(AnimationGroupData animData)
    {
        if (animData == null || animData == AnimationGroupData.Default)
            return;

        // With one reference or fewer left, this release is the last, so the data leaves the
        // active cache; only valid data is kept in the idle cache.
        if (animData.referenceCount <= 1)
        {
            dicAllAnimData.Remove(animData.animId);
            if (animData.IsValid)
            {
                dicIdleAnimData[animData.animId] = animData;
            }
        }
        animData.SubReference();
    }

    /// <summary>
    /// 获取动作使用
    /// </summary>
    /// <returns>非0使用index对应id的动作数据</returns>
    public uint GetAccessoryId(uint animId)
    {
        uint accessoryId;
        // A return of 0 means the id has no accessory mapping; callers then keep their own id.
        if (dicAccessoryMap.TryGetValue(animId, out accessoryId))
        {
            return accessoryId;
        }
        return 0;
    }

    /// <summary>
    /// 是否为特效
    /// </summary>
    public bool IsAdditiveEffect(uint animId)
    {
        ushort mirrorValue;
        if (dicMirrorData.TryGetValue(animId, out mirrorValue))
        {
            // Tests the bit with value 8: Mirror 9 gives 9 & 8 = 8, so true, and Mirror 7 gives 0,
            // so false; ids missing from the table return false.
            return (mirrorValue & 8) == 8;
        }
        return false;
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
    }
}
