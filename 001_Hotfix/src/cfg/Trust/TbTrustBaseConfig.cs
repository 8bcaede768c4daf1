/*
 * Wraps the single TrustBaseConfig row of a one-row table. Each property forwards to that row, so
 * callers read the settings without reaching the row object, and Resolve and TranslateText are
 * passed straight through.
 */
namespace cfg.Trust
{

/// <summary>
/// 委托系统基础配置
/// </summary>
public class TbTrustBaseConfig
{
    private readonly TrustBaseConfig _data;

    public TbTrustBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // A row count of zero, two or more throws SerializationException, so the table cannot load
        // without exactly one row.
        if(_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = TrustBaseConfig.DeserializeTrustBaseConfig(_buf);
    }

    /// <summary>
    /// 开启等级
    /// </summary>
    public int OpenLevel => _data.OpenLevel;
    /// <summary>
    /// 等级提示
    /// </summary>
    public string OpenLevelTip => _data.OpenLevelTip;
    /// <summary>
    /// 任务数量
    /// </summary>
    public int Taskcount => _data.Taskcount;
    /// <summary>
    /// 重置花费
    /// </summary>
    public int ResetCount => _data.ResetCount;
    /// <summary>
    /// 重置代价
    /// </summary>
    public System.Collections.Generic.List<Award_s> ResetMJ => _data.ResetMJ;
    /// <summary>
    /// 委托幻兽转换MB
    /// </summary>
    public bool ConverMB => _data.ConverMB;
    /// <summary>
    /// 通告
    /// </summary>
    public string Notice => _data.Notice;
    /// <summary>
    /// Forwards to the row, whose Resolve walks the Award_s entries of ResetMJ.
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
