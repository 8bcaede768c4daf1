/*
 * Wraps a table that must hold exactly one AccountBankBaseConfig record. The constructor checks
 * the count and then deserializes that one record, and every property forwards to it. Resolve and
 * TranslateText pass straight through to the same record.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public class TbAccountBankBaseConfig
{
    /// <summary>
    /// This is the only record in the table; every property reads from it.
    /// </summary>
    private readonly AccountBankBaseConfig _data;

    public TbAccountBankBaseConfig(ByteBuf _buf)
    {
        // A count of 0, 2 or more throws SerializationException before the record is read, so a
        // constructed table never lacks its single entry.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = AccountBankBaseConfig.DeserializeAccountBankBaseConfig(_buf);
    }

    /// <summary>
    ///  账号银行道具存储上限 
    /// </summary>
    public int ITEMPOOLMAX => _data.ITEMPOOLMAX;
    /// <summary>
    ///  账号银行宠物存储上限 
    /// </summary>
    public int PETPOOLMAX => _data.PETPOOLMAX;
    /// <summary>
    ///  账号银行初始化道具池数量 
    /// </summary>
    public int InitPoolItem => _data.InitPoolItem;
    /// <summary>
    ///  账号银行初始化宠物池数量 
    /// </summary>
    public int InitPoolPet => _data.InitPoolPet;
    /// <summary>
    /// Pip账单
    /// </summary>
    public int ItemPipMax => _data.ItemPipMax;
    /// <summary>
    /// 货币上限
    /// </summary>
    public System.Collections.Generic.Dictionary<int,int> MoneyMax => _data.MoneyMax;

    public void Resolve(Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables); 
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
