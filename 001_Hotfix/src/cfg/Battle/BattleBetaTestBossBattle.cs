/*
 * Reads one boss spawn batch for the beta-test boss event: a batch index, two int lists, a map id
 * and floor, and a string-keyed map of spawn coordinates. BossIdx and BossNum are read as separate
 * lists, each with its own count, so nothing here checks that they have the same length.
 */
namespace cfg.Battle
{
public sealed class BattleBetaTestBossBattle : Bright.Config.BeanBase 
{
    public BattleBetaTestBossBattle(Bright.Serialization.ByteBuf _buf) 
    {
        Index = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);BossIdx = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                int _e0; _e0 = _buf.ReadInt(); BossIdx.Add(_e0);
            } }
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);BossNum = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                int _e0; _e0 = _buf.ReadInt(); BossNum.Add(_e0);
            } }
        MapId = _buf.ReadInt();
        Floor = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);RefreshCoords = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);
            for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                string _k0; _k0 = _buf.ReadString();
                int _v0; _v0 = _buf.ReadInt();
                RefreshCoords.Add(_k0, _v0);
            }
        }
    }

    public static BattleBetaTestBossBattle DeserializeBattleBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.BattleBetaTestBossBattle(_buf);
    }

    /// <summary>
    /// 第n批次刷新的boss，对应BossBetaTestBossBattle.Index
    /// </summary>
    public int Index { get; private set; }
    /// <summary>
    /// 第n批次刷新的boss数组，对应BossBetaTestBossBattle.Index
    /// </summary>
    public System.Collections.Generic.List<int> BossIdx { get; private set; }
    /// <summary>
    /// boss数组各个boss数量
    /// </summary>
    public System.Collections.Generic.List<int> BossNum { get; private set; }
    /// <summary>
    /// 刷新地图ID
    /// </summary>
    public int MapId { get; private set; }
    /// <summary>
    /// 刷新层数
    /// </summary>
    public int Floor { get; private set; }
    /// <summary>
    /// 刷新坐标，X为key，Y为value
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> RefreshCoords { get; private set; }
    
    public const int __ID__ = -810421739;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Prints both lists and the coordinate map through StringUtil.CollectionToString, with the
        // scalars in between in read order.
        return "{ "
        + "Index:" + Index + ","
        + "BossIdx:" + Bright.Common.StringUtil.CollectionToString(BossIdx) + ","
        + "BossNum:" + Bright.Common.StringUtil.CollectionToString(BossNum) + ","
        + "MapId:" + MapId + ","
        + "Floor:" + Floor + ","
        + "RefreshCoords:" + Bright.Common.StringUtil.CollectionToString(RefreshCoords) + ","
        + "}";
    }
}

}
