/*
 * Reads one record from a ByteBuf: Id and Petid ints, then two int-to-int maps, then a Desc
 * string. Each map is stored as a size followed by key-value int pairs. The static method wraps
 * the constructor. Resolve and TranslateText are empty, and ToString prints both maps through
 * StringUtil.CollectionToString.
 */
namespace cfg.Pet
{

/// <summary>
/// 限时属性池
/// </summary>
public sealed class PetAdvAttrAPoolConfig :  Bright.Config.BeanBase 
{
    public PetAdvAttrAPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // After Petid come NumPoolList and then AttrPoolList. Reading them in the other order
        // would swap their contents without any error.
        Petid = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);NumPoolList = new System.Collections.Generic.Dictionary<int, int>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); NumPoolList.Add(_k0, _v0); }}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);AttrPoolList = new System.Collections.Generic.Dictionary<int, int>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); AttrPoolList.Add(_k0, _v0); }}
        Desc = _buf.ReadString();
    }

    public static PetAdvAttrAPoolConfig DeserializePetAdvAttrAPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetAdvAttrAPoolConfig(_buf);
    }

    public int Id { get; private set; }
    public int Petid { get; private set; }
    /// <summary>
    /// Entries are added with Add, so a duplicate key throws ArgumentException. The count is
    /// min(ReadSize(), _buf.Size), and 10 pairs give an initial capacity of 15.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> NumPoolList { get; private set; }
    /// <summary>
    /// Built the same way as NumPoolList, starting right where that map's last pair ended.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> AttrPoolList { get; private set; }
    public string Desc { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = 1534793099;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables) 
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString() 
    {
        return "{ "
        + "Id:" + Id + ","
        + "Petid:" + Petid + ","
        + "NumPoolList:" + Bright.Common.StringUtil.CollectionToString(NumPoolList) + ","
        + "AttrPoolList:" + Bright.Common.StringUtil.CollectionToString(AttrPoolList) + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}

}
