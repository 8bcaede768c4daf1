/*
 * Holds one row of forging cost, read from a ByteBuf in this order: an int Id, a Force flag and a
 * list of Award_s costs. Resolve and TranslateText only pass the table dictionary or translator on
 * to each non-null cost entry.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Item 
{
public sealed class EquipForceCostConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1223239781;
    public override int GetTypeId() => __ID__;

    public EquipForceCostConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Force is read as a bool between Id and the cost list. The list follows as a size prefix,
        // capped by _buf.Size, and then that many Award_s entries.
        Force = _buf.ReadBool();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf);Cost.Add(_e);}}
    }

    public static EquipForceCostConfig DeserializeEquipForceCostConfig(ByteBuf _buf)
    {
        return new cfg.Item.EquipForceCostConfig(_buf);
    }

    /// <summary>
    /// 锻造ID  友好：1001  强制：1002
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 是否强制锻造
    /// </summary>
    public bool Force { get; private set; }
    /// <summary>
    /// 1|2^3^4
    /// </summary>
    public System.Collections.Generic.List<Award_s> Cost { get; private set; }
   
    public void Resolve(Dictionary<string, object> _tables)
    {
      {foreach(var _e in Cost) { _e?.Resolve(_tables); }}
    }

    public void TranslateText(Func<string, string, string> translator)
    {
      {foreach(var _e in Cost) { _e?.TranslateText(translator); }}
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Force:" + Force + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "}";
    }
}

}
