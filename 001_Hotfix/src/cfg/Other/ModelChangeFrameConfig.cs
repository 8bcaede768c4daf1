/*
 * Reads two Award_s lists, CostMJ and then CostMB, and nothing else, so the record has no id field
 * of its own. Each list is length-prefixed, and its count is clamped to the buffer's Size before
 * elements are read. Resolve and TranslateText visit CostMJ first and then CostMB, skipping null
 * elements.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:other_qtsz.xlsx
/// Source Page:马甲显示框
/// 
/// </summary>
public sealed class ModelChangeFrameConfig : Bright.Config.BeanBase 
{
    public ModelChangeFrameConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);CostMJ = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); CostMJ.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);CostMB = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); CostMB.Add(_e1);}}
    }

    public static ModelChangeFrameConfig DeserializeModelChangeFrameConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.ModelChangeFrameConfig(_buf);
    }

    /// <summary>
    /// Both lists are created in the constructor, so they are empty rather than null when their
    /// prefix is zero.
    /// </summary>
    public System.Collections.Generic.List<Award_s> CostMJ { get; private set; }
    public System.Collections.Generic.List<Award_s> CostMB { get; private set; }
   
    public const int __ID__ = 1345433076;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in CostMJ) { _e?.Resolve(_tables); }
        foreach(var _e in CostMB) { _e?.Resolve(_tables); }
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in CostMJ) { _e?.TranslateText(translator); }
        foreach(var _e in CostMB) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Output has the form "{ CostMJ:...,CostMB:...,}", with each list rendered by
        // CollectionToString.
        return "{ "
        + "CostMJ:" + Bright.Common.StringUtil.CollectionToString(CostMJ) + ","
        + "CostMB:" + Bright.Common.StringUtil.CollectionToString(CostMB) + ","
        + "}";
    }
}
}
