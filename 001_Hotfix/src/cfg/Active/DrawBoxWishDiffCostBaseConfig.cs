/*
 * Reads the same fields as DrawBoxWishBaseConfig, except that OneCost is a list of ints instead of
 * a single int. That one change alters the byte layout from the second field on. There are no
 * nested records, so Resolve and TranslateText are empty.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
public sealed partial class DrawBoxWishDiffCostBaseConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1088396437;
    public override int GetTypeId() => __ID__;

    public  DrawBoxWishDiffCostBaseConfig(ByteBuf _buf) 
    {
        // Version is read first; the OneCost count that follows is capped by _buf.Size, and that
        // many ints are read into the list.
        Version = _buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);OneCost = new System.Collections.Generic.List<int>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { int _e5;  _e5 = _buf.ReadInt(); OneCost.Add(_e5);}}
        // GoldDayCount is read right after the last OneCost element, so a wrong list count shifts
        // it and every later field.
        GoldDayCount = _buf.ReadInt();
        OneGold = _buf.ReadInt();
        DefLikeId = _buf.ReadInt();
        ExpItem = _buf.ReadInt();
        PetMaxGetKey = _buf.ReadInt();
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
        ExchangePetDetial = _buf.ReadString();
    }

    public static DrawBoxWishDiffCostBaseConfig DeserializeDrawBoxWishDiffCostBaseConfig(ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostBaseConfig(_buf);
    }

    public int Version { get; private set; }
    /// <summary>
    /// 每次抽取消耗爆竹聚宝盆
    /// </summary>
    public System.Collections.Generic.List<int> OneCost { get; private set; }
    public int GoldDayCount { get; private set; }
    public int OneGold { get; private set; }
    public int DefLikeId { get; private set; }
    public int ExpItem { get; private set; }
    public int PetMaxGetKey { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }
    public string ExchangePetDetial { get; private set; }

    /// <summary>
    /// Has nothing to resolve, since OneCost holds plain ints.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// OneCost prints through StringUtil.CollectionToString; the other fields print directly.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Version:" + Version + ","
        + "OneCost:" + Bright.Common.StringUtil.CollectionToString(OneCost) + ","
        + "GoldDayCount:" + GoldDayCount + ","
        + "OneGold:" + OneGold + ","
        + "DefLikeId:" + DefLikeId + ","
        + "ExpItem:" + ExpItem + ","
        + "PetMaxGetKey:" + PetMaxGetKey + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "ExchangePetDetial:" + ExchangePetDetial + ","
        + "}";
    }
}
}
