/*
 * Holds one row of card settings read from a binary ByteBuf: integer rates and limits, on/off
 * flags, two text fields, a list of integer prices and a list of Award_s entries. The constructor
 * reads every value in a fixed order, and the static Deserialize method only wraps it. After
 * loading, Resolve and TranslateText pass through to each Award_s in DayGet so those nested
 * entries can link to other tables and swap their text. TreatPrice holds plain integers and takes
 * part in neither step.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using Bright.Config;
using Newtonsoft.Json;

using cfg.Common;

namespace cfg.Active
{
/// <summary>
/// 探险月卡
/// </summary>
public sealed partial class AdvVipCardConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant type identifier; GetTypeId returns this same value for every instance of the class.
    /// </summary>
    public const int __ID__ = -712662428;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads values in the exact order the buffer stores them. Moving, adding or dropping a read
    /// shifts every later value; for example, swapping the Speed and RatePetExp lines would load
    /// each number into the other's property.
    /// </summary>
    public AdvVipCardConfig(ByteBuf _buf) 
    {
            Speed = _buf.ReadInt();
            RatePetExp = _buf.ReadInt();
            RateRoleExp = _buf.ReadInt();
            BattleSpeedup = _buf.ReadBool();
            RemoteBank = _buf.ReadBool();
            FastRepair = _buf.ReadBool();
            RemoteSellMoshi = _buf.ReadBool();
            FastJudge = _buf.ReadBool();
            FastSellMoshi = _buf.ReadBool();
            AddDropMoshiLimit = _buf.ReadInt();
            Message = _buf.ReadString();
            OpenCost = _buf.ReadInt();
            // Notice is the last single value. Each of the two lists after it starts with a count,
            // and that count is capped by _buf.Size. A stored count of 3 with a larger Size yields
            // three elements, while an oversized count stops at Size.
            Notice = _buf.ReadString();
            {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);TreatPrice = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); TreatPrice.Add(_e0);}}
            {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DayGet = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); DayGet.Add(_e0);}}
    }

    /// <summary>
    /// Static entry point that builds an instance from a buffer by calling the constructor
    /// directly.
    /// </summary>
    public static AdvVipCardConfig DeserializeAdvVipCardConfig(ByteBuf _buf)
    {
        return new Active.AdvVipCardConfig(_buf);
    }

    /// <summary>
    /// 战斗速度(1,2,3倍)
    /// </summary>
    public int Speed { get; private set; }
    /// <summary>
    /// 精灵经验比例
    /// </summary>
    public int RatePetExp { get; private set; }
    /// <summary>
    /// 玩家经验比例
    /// </summary>
    public int RateRoleExp { get; private set; }
    /// <summary>
    /// 战斗开始显示快速战斗
    /// </summary>
    public bool BattleSpeedup { get; private set; }
    /// <summary>
    /// 是否可以使用远程银行
    /// </summary>
    public bool RemoteBank { get; private set; }
    /// <summary>
    /// 法宝快速修缮
    /// </summary>
    public bool FastRepair { get; private set; }
    /// <summary>
    /// 远程售卖碎魂石
    /// </summary>
    public bool RemoteSellMoshi { get; private set; }
    /// <summary>
    /// 战局快速检测
    /// </summary>
    public bool FastJudge { get; private set; }
    /// <summary>
    /// 开启快速售卖碎魂石
    /// </summary>
    public bool FastSellMoshi { get; private set; }
    /// <summary>
    /// 增加掉落碎魂石上限
    /// </summary>
    public int AddDropMoshiLimit { get; private set; }
    /// <summary>
    /// 激活成功提示
    /// </summary>
    public string Message { get; private set; }
    /// <summary>
    /// 开通价格（与周卡价格同字段取值）
    /// </summary>
    public int OpenCost { get; private set; }
    /// <summary>
    /// 新系统解锁|解锁提示内容
    /// </summary>
    public string Notice { get; private set; }
    /// <summary>
    /// 疗伤消耗价格
    /// </summary>
    public System.Collections.Generic.List<int> TreatPrice { get; private set; }
    /// <summary>
    /// 每日领取
    /// </summary>
    public System.Collections.Generic.List<Award_s> DayGet { get; private set; }
   
    /// <summary>
    /// Forwards the tables to each DayGet award. The ?. call skips null elements, and an empty list
    /// does nothing.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach (var _e in this.DayGet) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Uses the same traversal as Resolve but hands over the translator. Message and Notice on this
    /// class are not passed to it here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in this.DayGet) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Builds a debug string of name:value pairs in field order, with lists rendered by
    /// CollectionToString. Every pair, including the last, is followed by a comma before the
    /// closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Speed" + ":" + Speed + ","
        + "RatePetExp" + ":" + RatePetExp + ","
        + "RateRoleExp" + ":" + RateRoleExp + ","
        + "BattleSpeedup" + ":" + BattleSpeedup + ","
        + "RemoteBank" + ":" + RemoteBank + ","
        + "FastRepair" + ":" + FastRepair + ","
        + "RemoteSellMoshi" + ":" + RemoteSellMoshi + ","
        + "FastJudge" + ":" + FastJudge + ","
        + "FastSellMoshi" + ":" + FastSellMoshi + ","
        + "AddDropMoshiLimit" + ":" + AddDropMoshiLimit + ","
        + "Message" + ":" + Message + ","
        + "OpenCost" + ":" + OpenCost + ","
        + "Notice" + ":" + Notice + ","
        + "TreatPrice" + ":" + Bright.Common.StringUtil.CollectionToString(TreatPrice) + ","
        + "DayGet" + ":" + Bright.Common.StringUtil.CollectionToString(DayGet) + ","
        + "}";
    }
}

}
