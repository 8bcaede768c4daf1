/*
 * Holds one record of four ints, Type followed by three rates, which the constructor reads from a
 * ByteBuf in that order; DeserializeMagicDamageCalConfig wraps the constructor. The record has no
 * lists or nested beans, so Resolve and TranslateText do nothing. ToString lists the four values.
 */
namespace cfg.Skill {
using Bright.Serialization;
using System.Collections.Generic;



public sealed class MagicDamageCalConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The four reads must stay in this order to match the stored layout; reordering them swaps
    /// values between properties.
    /// </summary>
    public MagicDamageCalConfig(ByteBuf _buf) 
    {
        Type = _buf.ReadInt();
        PlayerAdmRate = _buf.ReadInt();
        PlayerMagicRate = _buf.ReadInt();
        PetMagicRate = _buf.ReadInt();
    }

    public static MagicDamageCalConfig DeserializeMagicDamageCalConfig(ByteBuf _buf)
    {
        return new Skill.MagicDamageCalConfig(_buf);
    }

    public int Type { get; private set; }
    /// <summary>
    /// 属性对攻击生成的伤害比率
    /// </summary>
    public int PlayerAdmRate { get; private set; }
    public int PlayerMagicRate { get; private set; }
    public int PetMagicRate { get; private set; }

   public const int __ID__ = -1333154735;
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
        + "Type:" + Type + ","
        + "PlayerAdmRate:" + PlayerAdmRate + ","
        + "PlayerMagicRate:" + PlayerMagicRate + ","
        + "PetMagicRate:" + PetMagicRate + ","
        + "}";
    }
}

}
