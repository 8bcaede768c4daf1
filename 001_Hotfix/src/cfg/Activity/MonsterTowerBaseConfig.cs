/*
 * Holds the single row of the tower's base settings. These are the battle map, floor, coordinate
 * and NPC lists; a daily limit; three reset costs; a quick-exit position; notice and mail strings;
 * an attribute cycle id; and a dungeon name. The constructor reads them from a ByteBuf in
 * declaration order. TbMonsterTowerBaseConfig creates exactly one instance and forwards its
 * properties. Resolve and TranslateText are empty, so no field is linked to another table or
 * passed through a translator.
 */
namespace cfg.Activity
{

/// <summary>
/// 魔塔基础表
/// </summary>
public sealed class MonsterTowerBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Five int lists come first, each prefixed by a count that is capped by _buf.Size before that
    /// many ints are read. The lists are read independently, so nothing here checks that
    /// BattleMapId, BattleFloorId, BattleX, BattleY and BattleNpcId have equal lengths.
    /// </summary>
    public MonsterTowerBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleMapId = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e; _e = _buf.ReadInt(); BattleMapId.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleFloorId = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e; _e = _buf.ReadInt(); BattleFloorId.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleX = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e; _e = _buf.ReadInt(); BattleX.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleY = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e; _e = _buf.ReadInt(); BattleY.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleNpcId = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e; _e = _buf.ReadInt(); BattleNpcId.Add(_e);}}
        // Scalars and strings follow in a fixed order that must match the exported data. Swapping
        // two reads of the same type would silently swap their values, while mismatched types
        // corrupt every later field.
        NpcId = _buf.ReadInt();
        Desc = _buf.ReadString();
        DayTimes = _buf.ReadInt();
        GoldCost = _buf.ReadInt();
        CrystalCost = _buf.ReadInt();
        VipCardCost = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);QuitPos = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e; _e = _buf.ReadInt(); QuitPos.Add(_e);}}
        PmdStr = _buf.ReadString();
        MailTitle = _buf.ReadString();
        MailContent = _buf.ReadString();
        // AttrCycle is stored as a bare int, and Resolve does not turn it into an object
        // reference, so any lookup by it is left to callers.
        AttrCycle = _buf.ReadInt();
        EctypeName = _buf.ReadString();
    }

    /// <summary>
    /// Static factory that only runs the constructor; the table class calls it after checking the
    /// row count.
    /// </summary>
    public static MonsterTowerBaseConfig DeserializeMonsterTowerBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Activity.MonsterTowerBaseConfig(_buf);
    }

    /// <summary>
    ///  战斗地图
    /// </summary>
    public System.Collections.Generic.List<int> BattleMapId { get; private set; }
    /// <summary>
    ///  层面
    /// </summary>
    public System.Collections.Generic.List<int> BattleFloorId { get; private set; }
    /// <summary>
    ///  x坐标
    /// </summary>
    public System.Collections.Generic.List<int> BattleX { get; private set; }
    /// <summary>
    ///  Y坐标
    /// </summary>
    public System.Collections.Generic.List<int> BattleY { get; private set; }
    /// <summary>
    ///  小怪列表
    /// </summary>
    public System.Collections.Generic.List<int> BattleNpcId { get; private set; }
    /// <summary>
    /// 战斗NpcID
    /// </summary>
    public int NpcId { get; private set; }
    /// <summary>
    /// 功能描述
    /// </summary>
    public string Desc { get; private set; }
    /// <summary>
    /// 次数限制
    /// </summary>
    public int DayTimes { get; private set; }
    /// <summary>
    /// 重置消耗元宝
    /// </summary>
    public int GoldCost { get; private set; }
    /// <summary>
    /// 重置消耗传送魔晶
    /// </summary>
    public int CrystalCost { get; private set; }
    /// <summary>
    /// 重置消耗VIP次数
    /// </summary>
    public int VipCardCost { get; private set; }
    /// <summary>
    /// 速退坐标
    /// </summary>
    public System.Collections.Generic.List<int> QuitPos { get; private set; }
    /// <summary>
    /// 结束提示字符串
    /// </summary>
    public string PmdStr { get; private set; }
    /// <summary>
    /// 邮件标题
    /// </summary>
    public string MailTitle { get; private set; }
    /// <summary>
    /// 邮件内容
    /// </summary>
    public string MailContent { get; private set; }
    /// <summary>
    /// 属性加成周期ID
    /// </summary>
    public int AttrCycle { get; private set; }
    /// <summary>
    /// 挑战小怪引导副本
    /// </summary>
    public string EctypeName { get; private set; }

    public const int __ID__ = -1878303775;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Lists go through CollectionToString, while strings are concatenated directly, so a null
    /// string prints as nothing. Every field, including the last, is followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "BattleMapId:" + Bright.Common.StringUtil.CollectionToString(BattleMapId) + ","
        + "BattleFloorId:" + Bright.Common.StringUtil.CollectionToString(BattleFloorId) + ","
        + "BattleX:" + Bright.Common.StringUtil.CollectionToString(BattleX) + ","
        + "BattleY:" + Bright.Common.StringUtil.CollectionToString(BattleY) + ","
        + "BattleNpcId:" + Bright.Common.StringUtil.CollectionToString(BattleNpcId) + ","
        + "NpcId:" + NpcId + ","
        + "Desc:" + Desc + ","
        + "DayTimes:" + DayTimes + ","
        + "GoldCost:" + GoldCost + ","
        + "CrystalCost:" + CrystalCost + ","
        + "VipCardCost:" + VipCardCost + ","
        + "QuitPos:" + Bright.Common.StringUtil.CollectionToString(QuitPos) + ","
        + "PmdStr:" + PmdStr + ","
        + "MailTitle:" + MailTitle + ","
        + "MailContent:" + MailContent + ","
        + "AttrCycle:" + AttrCycle + ","
        + "EctypeName:" + EctypeName + ","
        + "}";
    }
}

}
