/*
 * Reads one record from a ByteBuf: Id, MapId, X and Y ints, then Desc and From strings, then a
 * GetWay int list with a size prefix. The static method wraps the constructor. Resolve and
 * TranslateText are empty, so the strings are kept as stored. ToString prints every field.
 */
namespace cfg.Pet
{

/// <summary>
/// 图鉴表
/// </summary>
public sealed class PetBookConfig :  Bright.Config.BeanBase 
{
    public PetBookConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        MapId = _buf.ReadInt();
        // X is read before Y. Swapping these reads would swap the two values without any error.
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        Desc = _buf.ReadString();
        From = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);GetWay = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();GetWay.Add(_e0); }}
    }

    public static PetBookConfig DeserializePetBookConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetBookConfig(_buf);
    }

    public int Id { get; private set; }
    public int MapId { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }
    public string Desc { get; private set; }
    public string From { get; private set; }
    /// <summary>
    /// Read last, with its count set to min(ReadSize(), _buf.Size). An empty list is still
    /// allocated rather than left null.
    /// </summary>
    public System.Collections.Generic.List<int> GetWay { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = 1856930619;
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
        + "MapId:" + MapId + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "Desc:" + Desc + ","
        + "From:" + From + ","
        + "GetWay:" + Bright.Common.StringUtil.CollectionToString(GetWay) + ","
        + "}";
    }
}

}
