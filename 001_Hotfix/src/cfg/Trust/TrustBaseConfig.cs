/*
 * Deserializes the base settings of the Trust namespace from a ByteBuf. In order, it reads three
 * ints around a tip string, then a length-prefixed Award_s list named ResetMJ, then a bool and a
 * notice string. Resolve and TranslateText reach only the Award_s entries in ResetMJ and skip null
 * ones.
 */
namespace cfg.Trust
{
public sealed class TrustBaseConfig : Bright.Config.BeanBase
{
    public const int __ID__ = -748104171;
    
    public TrustBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Fields are read strictly in buffer order, so reordering these statements would misalign
        // every later field.
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Taskcount = _buf.ReadInt();
        ResetCount = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);ResetMJ = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;  _e0 = cfg.Award_s.DeserializeAward_s(_buf); ResetMJ.Add(_e0);}}
        ConverMB = _buf.ReadBool();
        Notice = _buf.ReadString();
    }

    public static TrustBaseConfig DeserializeTrustBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Trust.TrustBaseConfig(_buf);
    }

    /// <summary>
    /// 开启等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 等级提示
    /// </summary>
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// 任务数量
    /// </summary>
    public int Taskcount { get; private set; }
    /// <summary>
    /// 重置花费
    /// </summary>
    public int ResetCount { get; private set; }
    /// <summary>
    /// 重置代价
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> ResetMJ { get; private set; }
    /// <summary>
    /// 委托幻兽转换MB
    /// </summary>
    public bool ConverMB { get; private set; }
    /// <summary>
    /// 通告
    /// </summary>
    public string Notice { get; private set; }

    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The list is always assigned by the constructor, so only its entries need the
        // null-conditional check.
        foreach (var _e in ResetMJ) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in ResetMJ) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// ResetMJ is rendered through StringUtil.CollectionToString, while the other fields are
    /// concatenated directly, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "Taskcount:" + Taskcount + ","
        + "ResetCount:" + ResetCount + ","
        + "ResetMJ:" + Bright.Common.StringUtil.CollectionToString(ResetMJ) + ","
        + "ConverMB:" + ConverMB + ","
        + "Notice:" + Notice + ","
        + "}";
    }
}
}
