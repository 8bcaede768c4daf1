/*
 * Holds one row that names a group of gem ids, read from a ByteBuf in this order: an int Id, a
 * Name and an int list Lvids. Resolve and TranslateText are empty, and ToString prints Lvids
 * through CollectionToString.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Item 
{
public sealed class GemLvIdsConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1520512228;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Lvids keeps its ints in buffer order. They are read after a size prefix that is capped by
    /// _buf.Size.
    /// </summary>
    public GemLvIdsConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Lvids = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt();Lvids.Add(_e);}}
    }

    public static GemLvIdsConfig DeserializeGemLvIdsConfig(ByteBuf _buf)
    {
        return new cfg.Item.GemLvIdsConfig(_buf);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    /// <summary>
    /// 宝石等级(从弱到强)
    /// </summary>
    public System.Collections.Generic.List<int> Lvids { get; private set; }
   
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Lvids:" + Bright.Common.StringUtil.CollectionToString(Lvids) + ","
        + "}";
    }
}

}
