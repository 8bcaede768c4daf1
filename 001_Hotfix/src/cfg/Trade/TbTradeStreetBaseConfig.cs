/*
 * Wraps the only row of a one-row table of TradeStreetBaseConfig. Its values are exposed through
 * forwarding properties, and Resolve and TranslateText are passed on to that row.
 */
namespace cfg.Trade
{

/// <summary>
/// 集市基础配置
/// </summary>
public class TbTradeStreetBaseConfig
{
    private readonly TradeStreetBaseConfig _data;

    public TbTradeStreetBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Any row count other than exactly one, including zero, throws SerializationException
        // before the row is read.
        if(_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = TradeStreetBaseConfig.DeserializeTradeStreetBaseConfig(_buf);
    }

    /// <summary>
    /// 交易行最长时间
    /// </summary>
    public int TIMECOST => _data.TIMECOST;
    /// <summary>
    /// 出摊者优惠比例
    /// </summary>
    public double STREETRATE => _data.STREETRATE;
    /// <summary>
    /// 出摊长度
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> STREETMAP => _data.STREETMAP;
    /// <summary>
    /// Delegates to the single row; the wrapper itself holds nothing else to resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
