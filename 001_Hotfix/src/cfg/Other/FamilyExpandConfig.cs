/*
 * Reads an Id, a Maxnum integer and a length-prefixed Cost list of Award_s from a ByteBuf, in that
 * order. Resolve and TranslateText reach only into Cost, since the two integers hold no references
 * or text.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:game_gwzjsjhb.xlsx
/// Source Page:帮派资金上限数值
/// 
/// </summary>
public sealed class FamilyExpandConfig : Bright.Config.BeanBase 
{
    public FamilyExpandConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Maxnum comes before the Cost list in the stream. The list's count is clamped to the
        // buffer's Size before any element is read, and a zero prefix leaves Cost empty but
        // non-null.
        Maxnum = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Cost.Add(_e0);}}
    }

    public static FamilyExpandConfig DeserializeFamilyExpandConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.FamilyExpandConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 人数上限
    /// </summary>
    public int Maxnum { get; private set; }
    /// <summary>
    /// 升级消耗帮派资金
    /// </summary>
    public System.Collections.Generic.List<Award_s> Cost { get; private set; }
   
    public const int __ID__ = 161752030;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Maxnum:" + Maxnum + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "}";
    }
}
}
