/*
 * Holds the settings for one blind box feature, read from a ByteBuf. These are a single price, two
 * message strings, a total count, a per-pool count list, a discount count and price, a draw cap, a
 * reset price and a capacity. No field is a nested bean or a reference to another table. For that
 * reason Resolve and TranslateText are empty, and the constructor does all the work.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using Bright.Config;
using Newtonsoft.Json;

namespace cfg.Active
{
/// <summary>
/// 盲盒配置
/// </summary>
public sealed partial class BlindBoxBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -793914319;
    public override int GetTypeId() => __ID__;

    public BlindBoxBaseConfig(ByteBuf _buf) 
    {
            // Reads values in the stored order. A read moved here would shift every later value
            // into the wrong property.
            SingleCost = _buf.ReadInt();
            Message = _buf.ReadString();
            MessageTitle = _buf.ReadString();
            TotalNums = _buf.ReadInt();
            {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);PoolNums = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); PoolNums.Add(_e0);}}
            // The PoolNums list read just before this line has the smaller of the stored count and
            // _buf.Size as its length. The code does not check that its entries add up to
            // TotalNums; for example, PoolNums {3, 4} with TotalNums 10 loads unchanged.
            DiscountNums = _buf.ReadInt();
            // The discount count and discount price are independent ints. Nothing here ties
            // DiscountCost to SingleCost or limits DiscountNums to MaxDraw.
            DiscountCost = _buf.ReadInt();
            MaxDraw = _buf.ReadInt();
            ResetCost = _buf.ReadInt();
            MaxBag = _buf.ReadInt();
    }

    public static BlindBoxBaseConfig DeserializeBlindBoxBaseConfig(ByteBuf _buf)
    {
        return new Active.BlindBoxBaseConfig(_buf);
    }

    /// <summary>
    /// 单个盲盒价格
    /// </summary>
    public int SingleCost { get; private set; }
    /// <summary>
    /// 到期提示内容
    /// </summary>
    public string Message { get; private set; }
    /// <summary>
    /// 到期提示标题
    /// </summary>
    public string MessageTitle { get; private set; }
    /// <summary>
    /// 总奖励个数
    /// </summary>
    public int TotalNums { get; private set; }
    /// <summary>
    /// 奖池个数
    /// </summary>
    public System.Collections.Generic.List<int> PoolNums { get; private set; }
    /// <summary>
    /// 折扣次数
    /// </summary>
    public int DiscountNums { get; private set; }
    /// <summary>
    /// 折扣价格
    /// </summary>
    public int DiscountCost { get; private set; }
    /// <summary>
    /// 最大开启次数
    /// </summary>
    public int MaxDraw { get; private set; }
    /// <summary>
    /// 刷新奖池价格
    /// </summary>
    public int ResetCost { get; private set; }
    /// <summary>
    /// 最大背包容纳数量
    /// </summary>
    public int MaxBag { get; private set; }
   
    /// <summary>
    /// Has an empty body because no field needs linking to other tables.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Has an empty body, so Message and MessageTitle are never handed to the translator by this
    /// method.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Renders the fields as name:value pairs in read order, formatting PoolNums with
    /// CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "SingleCost" + ":" + SingleCost + ","
        + "Message" + ":" + Message + ","
        + "MessageTitle" + ":" + MessageTitle + ","
        + "TotalNums" + ":" + TotalNums + ","
        + "PoolNums" + ":" + Bright.Common.StringUtil.CollectionToString(PoolNums) + ","
        + "DiscountNums" + ":" + DiscountNums + ","
        + "DiscountCost" + ":" + DiscountCost + ","
        + "MaxDraw" + ":" + MaxDraw + ","
        + "ResetCost" + ":" + ResetCost + ","
        + "MaxBag" + ":" + MaxBag + ","
        + "}";
    }
}

}
