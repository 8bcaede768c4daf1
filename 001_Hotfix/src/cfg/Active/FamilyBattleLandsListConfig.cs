/*
 * Builds one configuration row from a Bright.Serialization.ByteBuf and keeps it in get-only
 * properties: four ints, nine single strings, one string list and five maps from string keys to
 * double values. The constructor consumes the buffer in the order its assignments are written,
 * reading each map as a size prefix followed by ReadString key and ReadDouble value pairs.
 * DeserializeFamilyBattleLandsListConfig only forwards to that constructor. ToString prints each
 * field, and GetTypeId returns the class's fixed type code.
 */
namespace cfg.Active
{

/// <summary>
/// Sealed BeanBase subclass whose properties are set once in the constructor and cannot be
/// reassigned afterwards.
/// </summary>
public sealed class FamilyBattleLandsListConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The read order defines the binary layout. A record must store Id, Name and PetRide first,
    /// then the four maps, then NpcModel and NpcSign, and so on. Changing the order of any read
    /// misaligns every later property.
    /// </summary>
    public FamilyBattleLandsListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        // Each map block reads a count, caps it at _buf.Size and creates the Dictionary with
        // capacity n*3/2 (n=4 gives 6, n=1 gives 1, n=0 gives an empty map). It then reads n key
        // and value pairs. Dictionary.Add throws ArgumentException when a key repeats within one
        // map, which aborts construction of the whole row.
        PetRide = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxArea = new System.Collections.Generic.Dictionary<string, double>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0; double _v0;  _k0 = _buf.ReadString(); _v0 = _buf.ReadDouble(); TaxArea.Add(_k0, _v0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);ACampEnter = new System.Collections.Generic.Dictionary<string, double>(n1 * 3 / 2);for(var i1 = 0 ; i1 < n1 ; i1++) { string _k1; double _v1;  _k1 = _buf.ReadString(); _v1 = _buf.ReadDouble(); ACampEnter.Add(_k1, _v1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);BCampEnter = new System.Collections.Generic.Dictionary<string, double>(n2 * 3 / 2);for(var i2 = 0 ; i2 < n2 ; i2++) { string _k2; double _v2;  _k2 = _buf.ReadString(); _v2 = _buf.ReadDouble(); BCampEnter.Add(_k2, _v2);}}
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);LeaveMap = new System.Collections.Generic.Dictionary<string, double>(n3 * 3 / 2);for(var i3 = 0 ; i3 < n3 ; i3++) { string _k3; double _v3;  _k3 = _buf.ReadString(); _v3 = _buf.ReadDouble(); LeaveMap.Add(_k3, _v3);}}
        // NpcModel and NpcSign are plain ints read after the LeaveMap map and before the SignTime
        // map.
        NpcModel = _buf.ReadInt();
        NpcSign = _buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);SignTime = new System.Collections.Generic.Dictionary<string, double>(n5 * 3 / 2);for(var i5 = 0 ; i5 < n5 ; i5++) { string _k5; double _v5;  _k5 = _buf.ReadString(); _v5 = _buf.ReadDouble(); SignTime.Add(_k5, _v5);}}
        // After SignTime come SignTalk and HelpTalk, then the EnterTalk string list, then six more
        // single strings ending with TipWin.
        SignTalk = _buf.ReadString();
        HelpTalk = _buf.ReadString();
        {int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);EnterTalk = new System.Collections.Generic.List<string>(n6);for(var i6 = 0 ; i6 < n6 ; i6++) { string _e6;  _e6 = _buf.ReadString(); EnterTalk.Add(_e6);}}
        ReadyTalk = _buf.ReadString();
        BattleTalk = _buf.ReadString();
        CancelTalk = _buf.ReadString();
        TaxEMsg = _buf.ReadString();
        TipFMsg = _buf.ReadString();
        TipWin = _buf.ReadString();
   }

    /// <summary>
    /// Adds nothing beyond calling the constructor, so the buffer must already point at the start
    /// of a row.
    /// </summary>
    public static FamilyBattleLandsListConfig DeserializeFamilyBattleLandsListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Active.FamilyBattleLandsListConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; }
    /// <summary>
    /// 地块名称
    /// </summary>
    public string Name { get; }
    /// <summary>
    /// 安全区坐骑
    /// </summary>
    public int PetRide { get; }
    /// <summary>
    /// 收税范围
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> TaxArea { get; }
    /// <summary>
    /// A入口范围
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> ACampEnter { get; }
    /// <summary>
    /// B入口范围
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> BCampEnter { get; }
    /// <summary>
    /// 离开地图范围
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> LeaveMap { get; }
    /// <summary>
    /// npc模型
    /// </summary>
    public int NpcModel { get; }
    /// <summary>
    /// Npc标签
    /// </summary>
    public int NpcSign { get; }
    /// <summary>
    /// 打开领地时间判断
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> SignTime { get; }
    /// <summary>
    /// 领管员文字
    /// </summary>
    public string SignTalk { get; }
    /// <summary>
    /// 协助NPC文字
    /// </summary>
    public string HelpTalk { get; }
    /// <summary>
    /// 领队尚未进入文字
    /// </summary>
    public System.Collections.Generic.List<string> EnterTalk { get; }
    /// <summary>
    /// 玩家筹备文字
    /// </summary>
    public string ReadyTalk { get; }
    /// <summary>
    /// 战斗发起文字
    /// </summary>
    public string BattleTalk { get; }
    /// <summary>
    /// 尚未选择取消文字
    /// </summary>
    public string CancelTalk { get; }
    /// <summary>
    /// 收费超时发送邮件
    /// </summary>
    public string TaxEMsg { get; }
    /// <summary>
    /// 尚未报名浮窗提示
    /// </summary>
    public string TipFMsg { get; }
    /// <summary>
    /// 报名成功浮窗提示
    /// </summary>
    public string TipWin { get; }
   
    /// <summary>
    /// Returned unchanged by GetTypeId for every instance of this class.
    /// </summary>
    public const int __ID__ = -1573313596;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads nothing from _tables and changes no property, so the maps and strings stay exactly as
    /// decoded.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        
    }

    /// <summary>
    /// Never calls translator, so Name and the text fields keep their decoded values.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints fields in constructor order. Maps and the EnterTalk list pass through
    /// StringUtil.CollectionToString, and a trailing comma precedes the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "PetRide:" + PetRide + ","
        + "TaxArea:" + Bright.Common.StringUtil.CollectionToString(TaxArea) + ","
        + "ACampEnter:" + Bright.Common.StringUtil.CollectionToString(ACampEnter) + ","
        + "BCampEnter:" + Bright.Common.StringUtil.CollectionToString(BCampEnter) + ","
        + "LeaveMap:" + Bright.Common.StringUtil.CollectionToString(LeaveMap) + ","
        + "NpcModel:" + NpcModel + ","
        + "NpcSign:" + NpcSign + ","
        + "SignTime:" + Bright.Common.StringUtil.CollectionToString(SignTime) + ","
        + "SignTalk:" + SignTalk + ","
        + "HelpTalk:" + HelpTalk + ","
        + "EnterTalk:" + Bright.Common.StringUtil.CollectionToString(EnterTalk) + ","
        + "ReadyTalk:" + ReadyTalk + ","
        + "BattleTalk:" + BattleTalk + ","
        + "CancelTalk:" + CancelTalk + ","
        + "TaxEMsg:" + TaxEMsg + ","
        + "TipFMsg:" + TipFMsg + ","
        + "TipWin:" + TipWin + ","
        + "}";
    }
}
}
