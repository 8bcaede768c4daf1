/*
 * Holds one per-level row of gem costs, read from a ByteBuf in this order: five ints starting with
 * Lv, then two Award_s lists, XlCostItem and SjCostItem. Resolve and TranslateText walk XlCostItem
 * before SjCostItem and forward to each non-null entry, so every cost entry sees the same table
 * dictionary or translator. ToString prints both lists through CollectionToString.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Item 
{
public sealed class GemCostConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1513450115;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The ints are read as Lv, Xlmb, Xlrate, Sjmb, Sjrate. Each list is then a size prefix, capped
    /// by _buf.Size, followed by that many Award_s entries. The two lists are back to back, so
    /// XlCostItem must be fully read before the SjCostItem prefix. For example, prefixes of 2 and 1
    /// give two Xl entries, then one Sj entry.
    /// </summary>
    public GemCostConfig(ByteBuf _buf) 
    {
        Lv = _buf.ReadInt();
        Xlmb = _buf.ReadInt();
        Xlrate = _buf.ReadInt();
        Sjmb = _buf.ReadInt();
        Sjrate = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);XlCostItem = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf);XlCostItem.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);SjCostItem = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf);SjCostItem.Add(_e);}}
    }

    public static GemCostConfig DeserializeGemCostConfig(ByteBuf _buf)
    {
        return new cfg.Item.GemCostConfig(_buf);
    }

    /// <summary>
    /// 等级
    /// </summary>
    public int Lv { get; private set; }
    /// <summary>
    /// 品质目标
    /// </summary>
    public int Xlmb { get; private set; }
    /// <summary>
    /// 品质成功率
    /// </summary>
    public int Xlrate { get; private set; }
    /// <summary>
    /// 时效目标
    /// </summary>
    public int Sjmb { get; private set; }
    /// <summary>
    /// 时效成功率
    /// </summary>
    public int Sjrate { get; private set; }
    /// <summary>
    /// 品质消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> XlCostItem { get; private set; }
    /// <summary>
    /// 时效消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> SjCostItem { get; private set; }
   
    public void Resolve(Dictionary<string, object> _tables)
    {
      {foreach(var _e in XlCostItem) { _e?.Resolve(_tables); }}
      {foreach(var _e in SjCostItem) { _e?.Resolve(_tables); }}
    }

    public void TranslateText(Func<string, string, string> translator)
    {
      {foreach(var _e in XlCostItem) { _e?.TranslateText(translator); }}
      {foreach(var _e in SjCostItem) { _e?.TranslateText(translator); }}
    }

    public override string ToString()
    {
        return "{ "
        + "Lv:" + Lv + ","
        + "Xlmb:" + Xlmb + ","
        + "Xlrate:" + Xlrate + ","
        + "Sjmb:" + Sjmb + ","
        + "Sjrate:" + Sjrate + ","
        + "XlCostItem:" + Bright.Common.StringUtil.CollectionToString(XlCostItem) + ","
        + "SjCostItem:" + Bright.Common.StringUtil.CollectionToString(SjCostItem) + ","
        + "}";
    }
}

}
