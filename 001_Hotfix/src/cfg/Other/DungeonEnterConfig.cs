/*
 * Reads one record from a ByteBuf: twelve integers and two strings in a fixed, interleaved order,
 * then two Award_s lists (EnterCost and Reward), then a trailing Desc string. Every read advances
 * the same buffer, so each field's position depends on all the reads before it. Resolve and
 * TranslateText walk both lists in the same order, EnterCost before Reward, and hand the tables or
 * translator to each non-null element. ToString lists every field, including both lists.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:game_fbsjb.xlsx
/// Source Page:副本配置
/// 
/// </summary>
public sealed class DungeonEnterConfig : Bright.Config.BeanBase 
{
    public DungeonEnterConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Read order must match the serialized layout exactly: Id, Name, OpenLevel, MinRole,
        // MaxRole, Type, then the run of integers through Y. Inserting or swapping a read
        // misaligns every later field, including the lists and Desc.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        OpenLevel = _buf.ReadInt();
        MinRole = _buf.ReadInt();
        MaxRole = _buf.ReadInt();
        Type = _buf.ReadString();
        Times = _buf.ReadInt();
        Vtimes = _buf.ReadInt();
        BuyLimit = _buf.ReadInt();
        BoosImage = _buf.ReadInt();
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        X = _buf.ReadInt();
        // After Y come two length-prefixed lists. Each count is clamped to the buffer's Size,
        // which limits both the allocation and the loop; for example, a prefix of 1000 with a Size
        // of 64 reads at most 64 awards.
        Y = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);EnterCost = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); EnterCost.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); Reward.Add(_e1);}}
        // Desc is read last, after both lists, so it is found at the right place only if every
        // Award_s consumed exactly its own bytes.
        Desc = _buf.ReadString();
    }

    public static DungeonEnterConfig DeserializeDungeonEnterConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.DungeonEnterConfig(_buf);
    }

    /// <summary>
    /// 副本配置id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 开放等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 最低人数
    /// </summary>
    public int MinRole { get; private set; }
    /// <summary>
    /// 最大人数
    /// </summary>
    public int MaxRole { get; private set; }
    /// <summary>
    /// 副本分类
    /// </summary>
    public string Type { get; private set; }
    /// <summary>
    /// 每日次数
    /// </summary>
    public int Times { get; private set; }
    /// <summary>
    /// vip额外
    /// </summary>
    public int Vtimes { get; private set; }
    /// <summary>
    /// 购买上限
    /// </summary>
    public int BuyLimit { get; private set; }
    /// <summary>
    /// 副本BOSS形象
    /// </summary>
    public int BoosImage { get; private set; }
    /// <summary>
    /// 场景MAPID
    /// </summary>
    public int Mapid { get; private set; }
    /// <summary>
    /// 对应层
    /// </summary>
    public int Floor { get; private set; }
    /// <summary>
    /// 坐标x
    /// </summary>
    public int X { get; private set; }
    /// <summary>
    /// 坐标y
    /// </summary>
    public int Y { get; private set; }
    /// <summary>
    /// 费用，进入消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> EnterCost { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> Reward { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }
   
    public const int __ID__ = 1703141630;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Both lists are always created in the constructor, so these loops guard only against null
    /// elements, not null lists.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in EnterCost) { _e?.Resolve(_tables); }
        foreach(var _e in Reward) { _e?.Resolve(_tables); }
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in EnterCost) { _e?.TranslateText(translator); }
        foreach(var _e in Reward) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Integers and strings are concatenated directly, and the lists go through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "OpenLevel:" + OpenLevel + ","
        + "MinRole:" + MinRole + ","
        + "MaxRole:" + MaxRole + ","
        + "Type:" + Type + ","
        + "Times:" + Times + ","
        + "Vtimes:" + Vtimes + ","
        + "BuyLimit:" + BuyLimit + ","
        + "BoosImage:" + BoosImage + ","
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "EnterCost:" + Bright.Common.StringUtil.CollectionToString(EnterCost) + ","
        + "Reward:" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
