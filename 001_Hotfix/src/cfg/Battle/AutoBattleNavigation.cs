/*
 * Builds one read-only auto-battle navigation record from a binary config buffer, reading scalars,
 * int lists, a string-to-int map and a list of Unity Vector2 values in a fixed order. Every
 * property has a private setter, so the constructor is the only place values are assigned.
 * DeserializeAutoBattleNavigation simply wraps the constructor. Resolve and TranslateText are
 * empty, so nothing is linked or translated after loading.
 */
namespace cfg.Battle
{
public sealed class AutoBattleNavigation : Bright.Config.BeanBase 
{
    public AutoBattleNavigation(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads must follow the stored layout exactly, because the buffer carries no field
        // names; reading one value out of order shifts every later value.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);BelongLevel = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                int _e0; _e0 = _buf.ReadInt(); BelongLevel.Add(_e0);
            } }
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);RecommendLevel = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                int _e0; _e0 = _buf.ReadInt(); RecommendLevel.Add(_e0);
            } }
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Element = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);
            for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                string _k0; _k0 = _buf.ReadString();
                int _v0; _v0 = _buf.ReadInt();
                Element.Add(_k0, _v0);
            }
        }
        PredecessorTaskID = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);MonsterID = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                int _e0; _e0 = _buf.ReadInt(); MonsterID.Add(_e0);
            } }
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);MonsterLevel = new System.Collections.Generic.List<UnityEngine.Vector2>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                // Each Vector2 comes from the ByteBuf extension that reads a Unity vector,
                // consuming its components from the same buffer before the next element is read.
                UnityEngine.Vector2 _e0 = Bright.Serialization.ByteBufExtensions.ReadUnityVector2(_buf); MonsterLevel.Add(_e0);
            } }
        WayId = _buf.ReadInt();
    }

    public static AutoBattleNavigation DeserializeAutoBattleNavigation(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.AutoBattleNavigation(_buf);
    }

    /// <summary>
    /// 唯一标识ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 图鉴名字
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 所属等级阶段
    /// </summary>
    public System.Collections.Generic.List<int> BelongLevel { get; private set; }
    /// <summary>
    /// 推荐等级
    /// </summary>
    public System.Collections.Generic.List<int> RecommendLevel { get; private set; }
    /// <summary>
    /// 属性-等级
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> Element { get; private set; }
    /// <summary>
    /// 前置任务ID
    /// </summary>
    public int PredecessorTaskID { get; private set; }
    /// <summary>
    /// 怪物id
    /// </summary>
    public System.Collections.Generic.List<int> MonsterID { get; private set; }
    /// <summary>
    /// 怪物等级要求下限和上限
    /// </summary>
    public System.Collections.Generic.List<UnityEngine.Vector2> MonsterLevel { get; private set; }
    /// <summary>
    /// 引路条ID
    /// </summary>
    public int WayId { get; private set; }
    
    public const int __ID__ = -1856331727;
    /// <summary>
    /// Returns the fixed __ID__ constant, which tags this bean type for code that dispatches on
    /// type ids.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Builds debug text of every field in read order; collections go through
    /// StringUtil.CollectionToString, and a trailing comma comes before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "BelongLevel:" + Bright.Common.StringUtil.CollectionToString(BelongLevel) + ","
        + "RecommendLevel:" + Bright.Common.StringUtil.CollectionToString(RecommendLevel) + ","
        + "Element:" + Bright.Common.StringUtil.CollectionToString(Element) + ","
        + "PredecessorTaskID:" + PredecessorTaskID + ","
        + "MonsterID:" + Bright.Common.StringUtil.CollectionToString(MonsterID) + ","
        + "MonsterLevel:" + Bright.Common.StringUtil.CollectionToString(MonsterLevel) + ","
        + "WayId:" + WayId + ","
        + "}";
    }
}

}
