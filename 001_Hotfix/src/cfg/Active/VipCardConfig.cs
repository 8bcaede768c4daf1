/*
 * Builds the single VIP card record from a ByteBuf. Fields are read in a fixed order: three award
 * lists, two frame ids, the GirdExtend map, Speed, the FastItems list, five bools, a string,
 * OpenCost and another string. Each count-prefixed collection reads the smaller of its stored
 * count and _buf.Size. Resolve and TranslateText touch only the three award lists, and ToString
 * prints every field.
 */
using Bright.Common;
using Bright.Serialization;
using System.Collections.Generic;
using System;


namespace cfg.Active
{

/// <summary>
/// 表名：p_vip_card_config
/// </summary>
public sealed class VipCardConfig :  Bright.Config.BeanBase 
{
    public VipCardConfig(ByteBuf _buf) 
    {
    
        {int __n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);DayGet = new System.Collections.Generic.List<Award_s>(__n4);for(var __i4 = 0 ; __i4 < __n4 ; __i4++) { Award_s __e4;  __e4 = Award_s.DeserializeAward_s(_buf);DayGet.Add(__e4);}}
        {int __n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);MonthGet = new System.Collections.Generic.List<Award_s>(__n5);for(var __i5 = 0 ; __i5 < __n5 ; __i5++) { Award_s __e5;  __e5 = Award_s.DeserializeAward_s(_buf);MonthGet.Add(__e5);}}
        {int __n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);ForeverGet = new System.Collections.Generic.List<Award_s>(__n6);for(var __i6 = 0 ; __i6 < __n6 ; __i6++) { Award_s __e6;  __e6 = Award_s.DeserializeAward_s(_buf);ForeverGet.Add(__e6);}}
        // These two ints follow the three award lists. After them comes GirdExtend, a count of
        // string-key and int-value pairs whose capacity is the count times 3/2, so 4 entries
        // reserve 6 slots; a repeated key makes Dictionary.Add throw.
        HeadFrameId = _buf.ReadInt();
        TitleFrameId = _buf.ReadInt();
        {int __n9 = System.Math.Min(_buf.ReadSize(), _buf.Size);GirdExtend = new System.Collections.Generic.Dictionary<string, int>(__n9 * 3 / 2);for(var __i9 = 0 ; __i9 < __n9 ; __i9++) { string __k9;__k9 = _buf.ReadString(); int __v9;__v9 = _buf.ReadInt(); GirdExtend.Add(__k9, __v9); }}
        // Speed sits between the GirdExtend map and the FastItems list, which is read as a count
        // followed by that many ints.
        Speed = _buf.ReadInt();
        {int __n14 = System.Math.Min(_buf.ReadSize(), _buf.Size);FastItems = new System.Collections.Generic.List<int>(__n14);for(var __i14 = 0 ; __i14 < __n14 ; __i14++) { int __e14;  __e14 = _buf.ReadInt();FastItems.Add(__e14);}}
        // The five bools are read in this exact order; swapping two of these lines gives each flag
        // the other's value without any error, since both are bools.
        FastSell = _buf.ReadBool();
        FastWarp = _buf.ReadBool();
        AutoDrop = _buf.ReadBool();
        AutoCrystal = _buf.ReadBool();
        FphpDouble = _buf.ReadBool();
        // A string, an int and a string close the record, so the last value read is Notice.
        RightDiscrib = _buf.ReadString();
        OpenCost = _buf.ReadInt();
        Notice = _buf.ReadString();
    }

    public static VipCardConfig DeserializeVipCardConfig(ByteBuf _buf)
    {
        return new Active.VipCardConfig(_buf);
    }
    /// <summary>
    /// 每日领取
    /// </summary>
    public System.Collections.Generic.List<Award_s> DayGet { get; private set; }
    /// <summary>
    /// 每月领取
    /// </summary>
    public System.Collections.Generic.List<Award_s> MonthGet { get; private set; }
    /// <summary>
    /// 永久
    /// </summary>
    public System.Collections.Generic.List<Award_s> ForeverGet { get; private set; }
    /// <summary>
    /// 头像框
    /// </summary>
    public int HeadFrameId { get; private set; }
    /// <summary>
    /// 称号框
    /// </summary>
    public int TitleFrameId { get; private set; }
    /// <summary>
    /// 格子扩充
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> GirdExtend { get; private set; }
    /// <summary>
    /// 移动速度
    /// </summary>
    public int Speed { get; private set; }
    /// <summary>
    /// 快捷使用物品
    /// </summary>
    public System.Collections.Generic.List<int> FastItems { get; private set; }
    /// <summary>
    /// 快捷出售
    /// </summary>
    public bool FastSell { get; private set; }
    /// <summary>
    /// 快捷离开
    /// </summary>
    public bool FastWarp { get; private set; }
    /// <summary>
    /// 快捷丢弃
    /// </summary>
    public bool AutoDrop { get; private set; }
    /// <summary>
    /// 自动吸收缤纷之石
    /// </summary>
    public bool AutoCrystal { get; private set; }
    /// <summary>
    /// 加倍掉落捡取
    /// </summary>
    public bool FphpDouble { get; private set; }
    /// <summary>
    /// 右键描述
    /// </summary>
    public string RightDiscrib { get; private set; }
    /// <summary>
    /// 开通价格
    /// </summary>
    public int OpenCost { get; private set; }
    /// <summary>
    /// 广告
    /// </summary>
    public string Notice { get; private set; }
 
    public const int __ID__ = 1901632903;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Only the award lists have entries that need resolving; GirdExtend and FastItems hold plain
    /// values.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _e in DayGet) { _e?.Resolve(_tables); }
        foreach(var _e in MonthGet) { _e?.Resolve(_tables); }
        foreach(var _e in ForeverGet) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in DayGet) { _e?.TranslateText(translator); }
        foreach(var _e in MonthGet) { _e?.TranslateText(translator); }
        foreach(var _e in ForeverGet) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Collections are printed through StringUtil.CollectionToString, and the other fields are
    /// printed directly.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "DayGet:" + StringUtil.CollectionToString(DayGet) + ","
        + "MonthGet:" + StringUtil.CollectionToString(MonthGet) + ","
        + "ForeverGet:" + StringUtil.CollectionToString(ForeverGet) + ","
        + "HeadFrameId:" + HeadFrameId + ","
        + "TitleFrameId:" + TitleFrameId + ","
        + "GirdExtend:" + StringUtil.CollectionToString(GirdExtend) + ","
        + "Speed:" + Speed + ","
        + "FastItems:" + StringUtil.CollectionToString(FastItems) + ","
        + "FastSell:" + FastSell + ","
        + "FastWarp:" + FastWarp + ","
        + "AutoDrop:" + AutoDrop + ","
        + "AutoCrystal:" + AutoCrystal + ","
        + "FphpDouble:" + FphpDouble + ","
        + "RightDiscrib:" + RightDiscrib + ","
        + "OpenCost:" + OpenCost + ","
        + "Notice:" + Notice + ","
        + "}";
    }
}

}
