/*
 * Reads an Id followed by a length-prefixed list of Award_s beans, each parsed by
 * Award_s.DeserializeAward_s from the same buffer. After loading, Resolve and TranslateText pass
 * the tables or translator on to every award and skip null entries.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:game_jlscb.xlsx
/// Source Page:通用奖励id
/// 
/// </summary>
public sealed class CommonRewardConfig : Bright.Config.BeanBase 
{
    public CommonRewardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // After Id, the award count from ReadSize is capped by the buffer's Size before it sets
        // the list capacity and bounds the loop, so a count of 500 against a Size of 20 reads only
        // 20 awards.
        Id = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Award = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Award.Add(_e0);}}
    }

    public static CommonRewardConfig DeserializeCommonRewardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.CommonRewardConfig(_buf);
    }

    /// <summary>
    /// 通用奖励表id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 奖励内容
    /// </summary>
    public System.Collections.Generic.List<Award_s> Award { get; private set; }
   
    public const int __ID__ = -1758376774;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Award) { _e?.Resolve(_tables); }
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Award) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Award:" + Bright.Common.StringUtil.CollectionToString(Award) + ","
        + "}";
    }
}
}
