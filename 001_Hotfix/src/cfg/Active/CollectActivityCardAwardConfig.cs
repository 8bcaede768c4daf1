/*
 * Reads an award row from a ByteBuf. The row holds an Id, an Awards list of Award_s, a RealAwards
 * map from string to double, a Cost map from int to int, and a DayLimits count. Only Awards holds
 * nested records, so Resolve and TranslateText walk that list alone and leave both maps as read.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
public sealed partial class CollectActivityCardAwardConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1852569374;
    public override int GetTypeId() => __ID__;

    public  CollectActivityCardAwardConfig(ByteBuf _buf) 
    {
        // Id is followed by three collections in a row: the Awards list, then RealAwards, then
        // Cost. Each count is capped by _buf.Size. Each map is pre-sized at count*3/2, so 4
        // entries give a capacity of 6. Dictionary.Add throws on a repeated key, so a duplicate
        // key in either map stops construction.
        Id = _buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);Awards = new System.Collections.Generic.List<Award_s>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { Award_s _e5;  _e5 = Award_s.DeserializeAward_s(_buf); Awards.Add(_e5);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);RealAwards = new System.Collections.Generic.Dictionary<string, double>(n1*3/2);for(var i1 = 0 ; i1 < n1 ; i1++) { string _k1;  _k1 = _buf.ReadString();  double _v1;  _v1 = _buf.ReadDouble(); RealAwards.Add(_k1, _v1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.Dictionary<int, int>(n2*3/2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _k2;  _k2 = _buf.ReadInt();  int _v2;  _v2 = _buf.ReadInt(); Cost.Add(_k2, _v2);}}
        // DayLimits is the last read, so any change to the collection reads before it changes
        // which bytes it gets.
        DayLimits = _buf.ReadInt();
    }

    public static CollectActivityCardAwardConfig DeserializeCollectActivityCardAwardConfig(ByteBuf _buf)
    {
        return new Active.CollectActivityCardAwardConfig(_buf);
    }

    public int Id { get; private set; }
    public System.Collections.Generic.List<Award_s> Awards { get; private set; }
    public System.Collections.Generic.Dictionary<string, double> RealAwards { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> Cost { get; private set; }
    /// <summary>
    /// 每日领取次数
    /// </summary>
    public int DayLimits { get; private set; }

    /// <summary>
    /// RealAwards and Cost hold only strings, doubles and ints, so only Awards is resolved.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Awards) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Awards) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// All three collections print through StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Awards:" + Bright.Common.StringUtil.CollectionToString(Awards) + ","
        + "RealAwards:" + Bright.Common.StringUtil.CollectionToString(RealAwards) + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "DayLimits:" + DayLimits + ","
        + "}";
    }
}
}
