/*
 * Describes one shop entry read from a ByteBuf: an Id, a string limit type, an integer limit, a
 * price, a Goods list of Award_s, and a title and message. The constructor reads them in a fixed
 * order, and the static method wraps it. Resolve and TranslateText reach only the Goods awards, so
 * the strings on this class stay as read.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using Bright.Config;
using Newtonsoft.Json;

using cfg.Common;

namespace cfg.Active
{
/// <summary>
/// 百强活动商店
/// </summary>
public sealed partial class ApexShopConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -2008619902;
    public override int GetTypeId() => __ID__;

    public ApexShopConfig(ByteBuf _buf) 
    {
            // Reads follow the stored layout, with Tlimit as a string between two ints. The Goods
            // count is capped at _buf.Size before its elements are read.
            Id = _buf.ReadInt();
            Tlimit = _buf.ReadString();
            // Limit and Price are stored without checks. This class does not interpret Tlimit or
            // relate it to Limit.
            Limit = _buf.ReadInt();
            Price = _buf.ReadInt();
            {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Goods = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Goods.Add(_e0);}}
            Title = _buf.ReadString();
            Msg = _buf.ReadString();
    }

    public static ApexShopConfig DeserializeApexShopConfig(ByteBuf _buf)
    {
        return new Active.ApexShopConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 限购类型
    /// </summary>
    public string Tlimit { get; private set; }
    /// <summary>
    /// 赛季限购0为不限购
    /// </summary>
    public int Limit { get; private set; }
    /// <summary>
    /// 礼包价格
    /// </summary>
    public int Price { get; private set; }
    /// <summary>
    /// 购买商品
    /// </summary>
    public System.Collections.Generic.List<Award_s> Goods { get; private set; }
    /// <summary>
    /// 发送邮件标题
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 邮件描述
    /// </summary>
    public string Msg { get; private set; }
   
    /// <summary>
    /// Forwards the tables to each Goods award, skipping null elements. An empty list does nothing.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach (var _e in this.Goods) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Translates only the awards. Tlimit, Title and Msg are left as read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in this.Goods) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Renders the fields as name:value pairs, with Goods shown through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id" + ":" + Id + ","
        + "Tlimit" + ":" + Tlimit + ","
        + "Limit" + ":" + Limit + ","
        + "Price" + ":" + Price + ","
        + "Goods" + ":" + Bright.Common.StringUtil.CollectionToString(Goods) + ","
        + "Title" + ":" + Title + ","
        + "Msg" + ":" + Msg + ","
        + "}";
    }
}

}
