/*
 * Reads one record from a ByteBuf: an Id, a length-prefixed Items list of Award_s, then seven
 * integers for purchase type and id, two prices, a limit and two time values. Its layout, read
 * order and members are the same as FlashSaleConfig's, and the two differ only in their type id.
 * Resolve and TranslateText reach only Items, calling each non-null element.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:game_gmscs.xlsx
/// Source Page:闪购限购配置
/// 
/// </summary>
public sealed class FlashLimitConfig : Bright.Config.BeanBase 
{
    public FlashLimitConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Items follows Id directly. Its count is the smaller of the ReadSize prefix and the
        // buffer's Size, and each Award_s must consume exactly its own bytes, or the seven
        // integers after the list are read from the wrong place.
        Id = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Items = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Items.Add(_e0);}}
        BuyType = _buf.ReadInt();
        BuyId = _buf.ReadInt();
        // OrgPrice and NowPrice are stored independently; nothing here relates one to the other or
        // checks their sign.
        OrgPrice = _buf.ReadInt();
        NowPrice = _buf.ReadInt();
        Limit = _buf.ReadInt();
        // StartTime and LastTime are kept as raw integers, with no conversion or range check in
        // this class.
        StartTime = _buf.ReadInt();
        LastTime = _buf.ReadInt();
    }

    public static FlashLimitConfig DeserializeFlashLimitConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.FlashLimitConfig(_buf);
    }

    /// <summary>
    /// 礼包id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 礼包内容
    /// </summary>
    public System.Collections.Generic.List<Award_s> Items { get; private set; }
    /// <summary>
    /// 购买物品类型
    /// </summary>
    public int BuyType { get; private set; }
    /// <summary>
    /// 购买物品id
    /// </summary>
    public int BuyId { get; private set; }
    /// <summary>
    /// 原价
    /// </summary>
    public int OrgPrice { get; private set; }
    /// <summary>
    /// 现价
    /// </summary>
    public int NowPrice { get; private set; }
    /// <summary>
    /// 个人可购买数量
    /// </summary>
    public int Limit { get; private set; }
    /// <summary>
    /// 开始时间（活动开放天数）
    /// </summary>
    public int StartTime { get; private set; }
    /// <summary>
    /// 持续时间（天）
    /// </summary>
    public int LastTime { get; private set; }
   
    public const int __ID__ = -2113504213;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Items) { _e?.Resolve(_tables); }
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Items) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Items:" + Bright.Common.StringUtil.CollectionToString(Items) + ","
        + "BuyType:" + BuyType + ","
        + "BuyId:" + BuyId + ","
        + "OrgPrice:" + OrgPrice + ","
        + "NowPrice:" + NowPrice + ","
        + "Limit:" + Limit + ","
        + "StartTime:" + StartTime + ","
        + "LastTime:" + LastTime + ","
        + "}";
    }
}
}
