/*
 * Reads one record from a ByteBuf: Id and Type ints, then a string-to-double map named Attr, then
 * a Tribe int and the Name and Desc strings. The static method wraps the constructor. Resolve and
 * TranslateText are empty, so Name and Desc stay exactly as stored.
 */
namespace cfg.Pet
{

/// <summary>
/// 精灵限时属性语言表
/// </summary>
public sealed class PetAdvAttrAListConfig :  Bright.Config.BeanBase 
{
    public PetAdvAttrAListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Attr is read right after Type. Its entries must be fully read before Tribe, so the map
        // size decides where Tribe starts.
        Type = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Attr = new System.Collections.Generic.Dictionary<string, double>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); double _v0;  _v0 = _buf.ReadDouble(); Attr.Add(_k0, _v0); }}
        Tribe = _buf.ReadInt();
        Name = _buf.ReadString();
        Desc = _buf.ReadString();
    }

    public static PetAdvAttrAListConfig DeserializePetAdvAttrAListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetAdvAttrAListConfig(_buf);
    }

    public int Id { get; private set; }
    public int Type { get; private set; }
    /// <summary>
    /// The map is filled with Add, so a repeated key in the data throws and stops construction. Its
    /// count is min(ReadSize(), _buf.Size) and its capacity is count*3/2, for example 4 entries
    /// give room for 6.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> Attr { get; private set; }
    public int Tribe { get; private set; }
    public string Name { get; private set; }
    public string Desc { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = 1467040909;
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
        + "Type:" + Type + ","
        + "Attr:" + Bright.Common.StringUtil.CollectionToString(Attr) + ","
        + "Tribe:" + Tribe + ","
        + "Name:" + Name + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}

}
