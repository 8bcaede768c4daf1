/*
 * Reads a battle drop record: an id, a list of Award_s beans each deserialized from the same
 * buffer, and a resource path string. Unlike the plain records, Resolve and TranslateText forward
 * to every award, so the awards get their own linking and translation steps.
 */
namespace cfg.Battle
{
public sealed class BattleProcDropConfig : Bright.Config.BeanBase 
{
    public BattleProcDropConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Batid = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DropAward = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                cfg.Award_s _e0; _e0 = cfg.Award_s.DeserializeAward_s(_buf); DropAward.Add(_e0);
            } }
        Origin = _buf.ReadString();
    }

    public static BattleProcDropConfig DeserializeBattleProcDropConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.BattleProcDropConfig(_buf);
    }

    public int Batid { get; private set; }
    /// <summary>
    /// 战斗掉落
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> DropAward { get; private set; }
    /// <summary>
    /// 资源地址
    /// </summary>
    public string Origin { get; private set; }
    
    public const int __ID__ = 1569964373;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The ?. skips any null element. The list itself is always created by the constructor, so
        // it is never null here.
        foreach(var _e in DropAward) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in DropAward) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Batid:" + Batid + ","
        + "DropAward:" + Bright.Common.StringUtil.CollectionToString(DropAward) + ","
        + "Origin:" + Origin + ","
        + "}";
    }
}

}
