/*
 * Builds one enemy-group record from a ByteBuf. The constructor reads two strings, then three
 * ints, then three int lists, each list stored as a size followed by its elements.
 * DeserializeEnemyGroupConfig only forwards to that constructor. Every property has a private
 * setter, so a record cannot be changed after it is read. Resolve and TranslateText do nothing
 * here, and ToString writes every field out for logging.
 */
namespace cfg.Pet
{

public sealed class EnemyGroupConfig :  Bright.Config.BeanBase 
{
    public EnemyGroupConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads must follow the byte layout exactly. Moving one read shifts every value after
        // it into the wrong property and can misalign the list sizes.
        GROUPNAME = _buf.ReadString();
        GROUPFORMATION = _buf.ReadString();
        GROUPID = _buf.ReadInt();
        GROUPAPPEARBYITEMID = _buf.ReadInt();
        GROUPNOTAPPEARBYITEMID = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);ENEMYID = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();ENEMYID.Add(_e0); }}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);CREATEPROB = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();CREATEPROB.Add(_e0); }}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);ABSOLUTE = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();ABSOLUTE.Add(_e0); }}
    }

    public static EnemyGroupConfig DeserializeEnemyGroupConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.EnemyGroupConfig(_buf);
    }

    public string GROUPNAME { get; private set; }
    public string GROUPFORMATION { get; private set; }
    public int GROUPID { get; private set; }
    public int GROUPAPPEARBYITEMID { get; private set; }
    public int GROUPNOTAPPEARBYITEMID { get; private set; }
    /// <summary>
    /// Each list's count is Math.Min(ReadSize(), _buf.Size), and that count both sets the capacity
    /// and bounds the loop. For example, a size of 3 with Size 64 reads three ints, and a size of 0
    /// gives an empty list rather than null.
    /// </summary>
    public System.Collections.Generic.List<int> ENEMYID { get; private set; }
    public System.Collections.Generic.List<int> CREATEPROB { get; private set; }
    public System.Collections.Generic.List<int> ABSOLUTE { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant to tell this bean type apart from others.
    /// </summary>
    public const int __ID__ = 1113312040;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables) 
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString() 
    {
        // Every entry ends with a comma, including the last one before the closing brace.
        return "{ "
        + "GROUPNAME:" + GROUPNAME + ","
        + "GROUPFORMATION:" + GROUPFORMATION + ","
        + "GROUPID:" + GROUPID + ","
        + "GROUPAPPEARBYITEMID:" + GROUPAPPEARBYITEMID + ","
        + "GROUPNOTAPPEARBYITEMID:" + GROUPNOTAPPEARBYITEMID + ","
        + "ENEMYID:" + Bright.Common.StringUtil.CollectionToString(ENEMYID) + ","
        + "CREATEPROB:" + Bright.Common.StringUtil.CollectionToString(CREATEPROB) + ","
        + "ABSOLUTE:" + Bright.Common.StringUtil.CollectionToString(ABSOLUTE) + ","
        + "}";
    }
}

}
