/*
 * Holds one record read from a ByteBuf: a monster flag, two int lists, a single int and a third
 * int list, in that order. Each list is a size prefix followed by that many ints, so where each
 * later field starts depends on the lengths of the lists before it.
 * DeserializeMagicDamageBaseConfig wraps the constructor for the loader. Resolve and TranslateText
 * do nothing, and ToString prints the lists through CollectionToString.
 */
namespace cfg.Skill {
using Bright.Serialization;
using System.Collections.Generic;



public sealed class MagicDamageBaseConfig :  Bright.Config.BeanBase 
{
    public MagicDamageBaseConfig(ByteBuf _buf) 
    {
        MonsterFlag = _buf.ReadInt();
        {
            // n is the smaller of the prefix and _buf.Size. With a prefix of 4, four ints go into
            // CritRate, and then CritRet's own prefix is read.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            CritRate = new System.Collections.Generic.List<int>(n);
            for(var i = 0 ; i < n ; i++)
            {
                int _e;  _e = _buf.ReadInt();
                CritRate.Add(_e);
            }
        }
        {
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            CritRet = new System.Collections.Generic.List<int>(n);
            for(var i = 0 ; i < n ; i++)
            {
                int _e;  _e = _buf.ReadInt();
                CritRet.Add(_e);
            }
        }
        // This is a lone int, read between the second and third lists.
        BossCritRet = _buf.ReadInt();
        {
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            UnableMap = new System.Collections.Generic.List<int>(n);
            for(var i = 0 ; i < n ; i++)
            {
                int _e;  _e = _buf.ReadInt();
                UnableMap.Add(_e);
            }
        }
    }

    public static MagicDamageBaseConfig DeserializeMagicDamageBaseConfig(ByteBuf _buf)
    {
        return new Skill.MagicDamageBaseConfig(_buf);
    }

    /// <summary>
    /// 怪物标识
    /// </summary>
    public int MonsterFlag { get; private set; }
    /// <summary>
    /// 暴击概率
    /// </summary>
    public System.Collections.Generic.List<int> CritRate { get; private set; }
    /// <summary>
    /// 暴击恢复攻击次数
    /// </summary>
    public System.Collections.Generic.List<int> CritRet { get; private set; }
    /// <summary>
    /// BOSS暴击恢复次数
    /// </summary>
    public int BossCritRet { get; private set; }
    /// <summary>
    /// The constructor always creates this list, so it is never null after construction; it is
    /// empty when its prefix is 0.
    /// </summary>
    public System.Collections.Generic.List<int> UnableMap { get; private set; }

   public const int __ID__ = -15009294;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "MonsterFlag:" + MonsterFlag + ","
        + "CritRate:" + Bright.Common.StringUtil.CollectionToString(CritRate) + ","
        + "CritRet:" + Bright.Common.StringUtil.CollectionToString(CritRet) + ","
        + "BossCritRet:" + BossCritRet + ","
        + "UnableMap:" + Bright.Common.StringUtil.CollectionToString(UnableMap) + ","
        + "}";
    }
}

}
