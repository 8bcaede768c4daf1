/*
 * Decodes one broadcast-item record from a config buffer: three integers, then a list of Award_s
 * entries each decoded by Award_s's own deserializer, then a string. Resolve and TranslateText
 * pass their argument on to every SendCost entry, so those entries are linked and translated only
 * when this record's methods are called.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class AcousticConfig :  Bright.Config.BeanBase 
{
    public AcousticConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        ItemId = _buf.ReadInt();
        LongTime = _buf.ReadInt();
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);SendCost = new System.Collections.Generic.List<cfg.Award_s>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { cfg.Award_s _e3;  _e3 = cfg.Award_s.DeserializeAward_s(_buf); SendCost.Add(_e3);}}
        // BgName is read after the whole SendCost list, so the list's count must match the number
        // of entries actually written.
        BgName = _buf.ReadString();
    }

    public static AcousticConfig DeserializeAcousticConfig(ByteBuf _buf)
    {
        return new cfg.Other.AcousticConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 广播物品
    /// </summary>
    public int ItemId { get; private set; }
    public int LongTime { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> SendCost { get; private set; }
    public string BgName { get; private set; }

    public const int __ID__ = 1616954563;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The ?. skips null entries. The list itself is always created by the constructor, even
        // when its count is zero.
        foreach (var _e in SendCost) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in SendCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "ItemId:" + ItemId + ","
        + "LongTime:" + LongTime + ","
        + "SendCost:" + Bright.Common.StringUtil.CollectionToString(SendCost) + ","
        + "BgName:" + BgName + ","
        + "}";
    }
}
}
