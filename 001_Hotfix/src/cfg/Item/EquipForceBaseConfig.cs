/*
 * Holds one row of base forging settings, read from a ByteBuf in this order: an open level with
 * its tip text, an item id, a list of Award_s refine costs and an int value. Resolve and
 * TranslateText forward to each non-null Award_s in RefineCost, so every cost entry gets the same
 * table dictionary or translator that the row receives.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Item 
{
public sealed class EquipForceBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 526658665;
    public override int GetTypeId() => __ID__;

    public EquipForceBaseConfig(ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Itemid = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);RefineCost = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf);RefineCost.Add(_e);}}
        // RefineCost was read just above, with each element decoded by Award_s.DeserializeAward_s
        // and the count capped by _buf.Size. IntensifyValue comes after the whole list, so the
        // list must be fully consumed before this read.
        IntensifyValue = _buf.ReadInt();
    }

    public static EquipForceBaseConfig DeserializeEquipForceBaseConfig(ByteBuf _buf)
    {
        return new cfg.Item.EquipForceBaseConfig(_buf);
    }

    /// <summary>
    /// 强化开启等级
    /// </summary>
    public int OpenLevel { get; private set; }
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// 强化石道具Id
    /// </summary>
    public int Itemid { get; private set; }
    /// <summary>
    /// 重置属性消耗的道具和数量
    /// </summary>
    public System.Collections.Generic.List<Award_s> RefineCost { get; private set; }
    /// <summary>
    /// 0点强化对应的精炼储蓄值
    /// </summary>
    public int IntensifyValue { get; private set; }
   
    public void Resolve(Dictionary<string, object> _tables)
    {
      {foreach(var _e in RefineCost) { _e?.Resolve(_tables); }}
    }

    public void TranslateText(Func<string, string, string> translator)
    {
      {foreach(var _e in RefineCost) { _e?.TranslateText(translator); }}
    }

    public override string ToString()
    {
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "Itemid:" + Itemid + ","
        + "RefineCost:" + Bright.Common.StringUtil.CollectionToString(RefineCost) + ","
        + "IntensifyValue:" + IntensifyValue + ","
        + "}";
    }
}

}
