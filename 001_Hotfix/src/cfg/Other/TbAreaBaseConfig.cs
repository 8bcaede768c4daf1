using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
/// <summary>
/// Wraps a table that must hold exactly one AreaBaseConfig record. The constructor checks the count
/// and then reads that one record. The seven properties return the record's values, and Resolve and
/// TranslateText delegate to the record.
/// </summary>
public class TbAreaBaseConfig
{
    /// <summary>
    /// This is the single backing record that every property reads.
    /// </summary>
    private readonly AreaBaseConfig _data;

    public TbAreaBaseConfig(ByteBuf _buf)
    {
        // Any count other than 1 throws SerializationException with the message "table mode=one,
        // but size != 1", so no table is built from an empty or multi-row buffer.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = AreaBaseConfig.DeserializeAreaBaseConfig(_buf);
    }

    /// <summary>
    ///  经脉解锁等级 
    /// </summary>
    public int OpenLevel => _data.OpenLevel;
    /// <summary>
    ///  经脉解锁等级提示 
    /// </summary>
    public string OpenLevelTip => _data.OpenLevelTip;
    /// <summary>
    /// 职业上限
    /// </summary>
    public System.Collections.Generic.Dictionary<int,int> JobMax => _data.JobMax;
    /// <summary>
    /// 经脉学习时间上限
    /// </summary>
    public int WorkTimeMax => _data.WorkTimeMax;
    /// <summary>
    /// 经脉学习费用
    /// </summary>
    public System.Collections.Generic.Dictionary<int,double> TakeMoney => _data.TakeMoney;
    /// <summary>
    /// 经脉技能
    /// </summary>
    public System.Collections.Generic.List<int> Skills => _data.Skills;
    /// <summary>
    ///  1小时秒数 
    /// </summary>
    public int Hour1sec => _data.Hour1sec;

    /// <summary>
    /// Resolving the wrapper simply resolves its single record with the same tables dictionary.
    /// </summary>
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
