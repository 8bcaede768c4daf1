/*
 * Decodes one level-up cost row: Level, Count and a counted list of Award_s read inline from the
 * same buffer. Resolve and TranslateText forward to each non-null Award_s in Cost.
 */
namespace cfg.Pet {
public sealed class PrayLevelupCostConfig : Bright.Config.BeanBase {
    public PrayLevelupCostConfig(Bright.Serialization.ByteBuf _buf)  {
        Level = _buf.ReadInt();
        // Count is a plain int field read before the list. Nothing ties it to the list length that
        // the next step reads from the buffer.
        Count = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); Cost.Add(_e1);}}
    }

    public static PrayLevelupCostConfig DeserializePrayLevelupCostConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PrayLevelupCostConfig(_buf);
    }

    public int Level { get; private set; }
    /// <summary>
    /// 次数
    /// </summary>
    public int Count { get; private set; }
    public System.Collections.Generic.List<Award_s> Cost { get; private set; }
    
    public const int __ID__ = -2034356859;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Forwards the table map to every non-null Award_s in Cost, in list order.
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Only the Cost elements receive the translator. Level and Count are untouched.
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Level:" + Level + ","
        + "Count:" + Count + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "}";
    }
}
}
