/*
 * Reads one shop item row from a ByteBuf: an Id, a string limit type Tlimit, an int Limit, a
 * Price, a Goods list of Award_s, then Title and Msg. Goods is the only nested data, so Resolve
 * and TranslateText walk it and skip null entries.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
public sealed partial class CivilianShopConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1807676835;
    public override int GetTypeId() => __ID__;

    public  CivilianShopConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Tlimit is read as a string and Limit as an int, back to back; nothing here checks what
        // Tlimit contains or ties Limit to it.
        Tlimit = _buf.ReadString();
        Limit = _buf.ReadInt();
        Price = _buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);Goods = new System.Collections.Generic.List<Award_s>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { Award_s _e5;  _e5 = Award_s.DeserializeAward_s(_buf); Goods.Add(_e5);}}
        // Title is read after the whole Goods list, whose length is the stream count capped by
        // _buf.Size.
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static CivilianShopConfig DeserializeCivilianShopConfig(ByteBuf _buf)
    {
        return new Active.CivilianShopConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 限制类型
    /// </summary>
    public string Tlimit { get; private set; }
    /// <summary>
    /// 数量限制
    /// </summary>
    public int Limit { get; private set; }
    /// <summary>
    /// 价格
    /// </summary>
    public int Price { get; private set; }
    /// <summary>
    /// 商品列表
    /// </summary>
    public System.Collections.Generic.List<Award_s> Goods { get; private set; }
    /// <summary>
    /// 标题
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 信息
    /// </summary>
    public string Msg { get; private set; }

    /// <summary>
    /// Only the Goods entries are resolved; Id, Limit and Price stay plain ints.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Goods) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Goods) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Like the other rows, the output ends in ",}"; a null Msg gives "Msg:,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Tlimit:" + Tlimit + ","
        + "Limit:" + Limit + ","
        + "Price:" + Price + ","
        + "Goods:" + Bright.Common.StringUtil.CollectionToString(Goods) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
