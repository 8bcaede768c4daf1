/*
 * Decodes one pray level row: AttrId, Level, a counted list of Award_s costs, a counted list of
 * int BonusId values and three strings. Each Award_s in Cost is read by Award_s.DeserializeAward_s
 * from the same buffer, so its layout sits inline between Level and the BonusId count. Resolve and
 * TranslateText pass through to the Cost elements only. The BonusId ints and the three string
 * fields are not touched by either.
 */
using System.Collections.Generic;
namespace cfg.Pet {
public sealed class PrayLevelConfig : Bright.Config.BeanBase {
    /// <summary>
    /// Both counts are capped at _buf.Size before looping. If the Cost count reads as 2, exactly
    /// two Award_s are decoded before the BonusId count is read.
    /// </summary>
    public PrayLevelConfig(Bright.Serialization.ByteBuf _buf)  {
        AttrId = _buf.ReadInt();
        Level = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); Cost.Add(_e1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);BonusId = new System.Collections.Generic.List<int>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _e2;  _e2 = _buf.ReadInt(); BonusId.Add(_e2);}}
        // The three strings are read only after the BonusId list is complete, in the order
        // SimpleExplain, Explain, LevelExplain.
        SimpleExplain = _buf.ReadString();
        Explain = _buf.ReadString();
        LevelExplain = _buf.ReadString();
    }

    public static PrayLevelConfig DeserializePrayLevelConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PrayLevelConfig(_buf);
    }

    /// <summary>
    /// 属性id
    /// </summary>
    public int AttrId { get; private set; }
    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; private set; }
    public System.Collections.Generic.List<Award_s> Cost { get; private set; }
    /// <summary>
    /// 技能加成id列表
    /// </summary>
    public System.Collections.Generic.List<int> BonusId { get; private set; }
    /// <summary>
    /// 简单描述
    /// </summary>
    public string SimpleExplain { get; private set; }
    /// <summary>
    /// 技能描述
    /// </summary>
    public string Explain { get; private set; }
    /// <summary>
    /// 用于显示在玩法描述处的单个技能说明（选读字段）
    /// </summary>
    public string LevelExplain { get; private set; }
    
    public const int __ID__ = 1173542589;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // A null Award_s is skipped by ?. rather than throwing.
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // SimpleExplain, Explain and LevelExplain are not handed to the translator. Only the
        // Award_s elements in Cost receive it.
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "AttrId:" + AttrId + ","
        + "Level:" + Level + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "BonusId:" + Bright.Common.StringUtil.CollectionToString(BonusId) + ","
        + "SimpleExplain:" + SimpleExplain + ","
        + "Explain:" + Explain + ","
        + "LevelExplain:" + LevelExplain + ","
        + "}";
    }
}
}
