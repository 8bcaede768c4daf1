/*
 * Describes one clip, one action in one direction as filled in by AnimationGroupData, and sorts
 * per-frame sound ids into kinds by numeric range.
 */
using UnityEngine;

public class AnimationInfo
{
    public int id { get; private set; }
    public Direction animDirection;
    public ActionType animType;

    public uint duration;
    public bool continuity;
    public uint startSpriteID;
    public byte continuityCount;

    public int frameCount;
    public ushort[] frameSounds;
    public uint[] frameSprites;
    public Vector2[] coordInfos;

    public AnimationInfo(ActionType animType, Direction animDirection)
    {
        this.animType = animType;
        this.animDirection = animDirection;

        // The direction byte is at most 255, so each action and direction pair gets a distinct
        // key, for example 12002 for action value 12 and direction byte 2.
        this.id = (int)animType * 1000 + (byte)animDirection;
    }

    public bool IsValid()
    {
        return frameCount != 0;
    }

    /// <summary>
    /// 0 is None, 1-9999 Sound, 10000-19999 DamageEffect and 20000-30000 ContinueAttack. Above
    /// 30000 the id is lowered by 30000: under 10000 is Sound, 10000-10099 is DamageEffect and the
    /// rest is ContinueAttack, so 40050 becomes 10050, a DamageEffect.
    /// </summary>
    public static SoundIDType GetSoundIDType(ushort soundID)
    {
        if (soundID == 0)
        {
            return SoundIDType.None;
        }
        else if (soundID < 10000)
        {
            return SoundIDType.Sound;
        }
        else if (soundID >= 10000 && soundID < 20000)
        {
            return SoundIDType.DamageEffect;
        }
        else if (soundID > 30000)
        {
            soundID -= 30000;
            if (soundID < 10000)
            {
                return SoundIDType.Sound;
            }
            else if (soundID < 10100)
            {
                return SoundIDType.DamageEffect;
            }
            else
            {
                return SoundIDType.ContinueAttack;
            }
        }
        else
        {
            return SoundIDType.ContinueAttack;
        }
    }
}
