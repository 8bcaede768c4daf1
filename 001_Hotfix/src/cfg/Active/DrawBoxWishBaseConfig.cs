/*
 * Reads a settings row of seven ints followed by three strings from a ByteBuf. There are no
 * collections or nested records, so Resolve and TranslateText are empty.
 * DrawBoxWishDiffCostBaseConfig uses the same property names but reads OneCost as a list, so bytes
 * written for one of these layouts cannot be read by the other.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
public sealed partial class DrawBoxWishBaseConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 793628249;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Version comes first, then six ints in this order. Because all seven are plain ints, swapping
    /// two reads raises no error; it just moves values into the wrong properties.
    /// </summary>
    public  DrawBoxWishBaseConfig(ByteBuf _buf) 
    {
        Version = _buf.ReadInt();
        OneCost = _buf.ReadInt();
        GoldDayCount = _buf.ReadInt();
        OneGold = _buf.ReadInt();
        DefLikeId = _buf.ReadInt();
        ExpItem = _buf.ReadInt();
        PetMaxGetKey = _buf.ReadInt();
        // The three strings follow the ints; ExchangePetDetial keeps this spelling both as the
        // property name and as the ToString label.
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
        ExchangePetDetial = _buf.ReadString();
    }

    public static DrawBoxWishBaseConfig DeserializeDrawBoxWishBaseConfig(ByteBuf _buf)
    {
        return new Active.DrawBoxWishBaseConfig(_buf);
    }

    public int Version { get; private set; }
    /// <summary>
    /// 每次抽取消耗爆竹聚宝盆
    /// </summary>
    public int OneCost { get; private set; }
    /// <summary>
    /// 发放聚宝盆容器上限
    /// </summary>
    public int GoldDayCount { get; private set; }
    /// <summary>
    /// 单抽获取聚宝盆
    /// </summary>
    public int OneGold { get; private set; }
    public int DefLikeId { get; private set; }
    /// <summary>
    /// 转换经验道具id
    /// </summary>
    public int ExpItem { get; private set; }
    /// <summary>
    /// 每种宠物最大掉落组
    /// </summary>
    public int PetMaxGetKey { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }
    public string ExchangePetDetial { get; private set; }

    /// <summary>
    /// Empty because no property holds a record with its own Resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints the ten values in read order, ending in ",}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Version:" + Version + ","
        + "OneCost:" + OneCost + ","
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
