/*
 * Holds one record of bank storage limits decoded from a binary config buffer. The constructor
 * reads five integers and then an integer-to-integer map, in that fixed order. The static
 * Deserialize method only wraps the constructor. Properties are set only during construction.
 * Resolve and TranslateText do nothing because no field refers to other tables or holds
 * translatable text.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class AccountBankBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The map count is capped at _buf.Size, and the dictionary is created with capacity count*3/2,
    /// so 4 entries reserve 6 slots. A repeated key makes Dictionary.Add throw.
    /// </summary>
    public AccountBankBaseConfig(ByteBuf _buf) 
    {
        // Fields are read in the exact order they were written, so moving any read shifts every
        // later value.
        ITEMPOOLMAX = _buf.ReadInt();
        PETPOOLMAX = _buf.ReadInt();
        InitPoolItem = _buf.ReadInt();
        InitPoolPet = _buf.ReadInt();
        ItemPipMax = _buf.ReadInt();
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);MoneyMax = new System.Collections.Generic.Dictionary<int, int>(n2*3/2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _k2;  _k2 = _buf.ReadInt();  int _v2;  _v2 = _buf.ReadInt();  MoneyMax.Add(_k2, _v2); }}
    }

    public static AccountBankBaseConfig DeserializeAccountBankBaseConfig(ByteBuf _buf)
    {
        return new cfg.Other.AccountBankBaseConfig(_buf);
    }

    /// <summary>
    /// 物品保管库上限
    /// </summary>
    public int ITEMPOOLMAX { get; private set; }
    /// <summary>
    /// 宠物保管库上限
    /// </summary>
    public int PETPOOLMAX { get; private set; }
    /// <summary>
    /// 初始货币格子 物品库
    /// </summary>
    public int InitPoolItem { get; private set; }
    /// <summary>
    /// 初始货币格子 宠物库
    /// </summary>
    public int InitPoolPet { get; private set; }
    /// <summary>
    /// 货币库上限
    /// </summary>
    public int ItemPipMax { get; private set; }
    /// <summary>
    /// 货币库最大容量上限
    /// </summary>
    public System.Collections.Generic.Dictionary<int,int> MoneyMax { get; private set; }

    public const int __ID__ = 945992638;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Produces text such as "{ ITEMPOOLMAX:10,...,}", with a trailing comma after the last
        // field. MoneyMax is rendered through CollectionToString.
        return "{ "
        + "ITEMPOOLMAX:" + ITEMPOOLMAX + ","
        + "PETPOOLMAX:" + PETPOOLMAX + ","
        + "InitPoolItem:" + InitPoolItem + ","
        + "InitPoolPet:" + InitPoolPet + ","
        + "ItemPipMax:" + ItemPipMax + ","
        + "MoneyMax:" + Bright.Common.StringUtil.CollectionToString(MoneyMax) + ","
        + "}";
    }
}
}
