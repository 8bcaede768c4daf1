/*
 * Reads one record from a ByteBuf: an Id int, a Bonus int list stored with a size prefix, and a
 * Detail string. The static method wraps the constructor. Resolve and TranslateText are empty, and
 * ToString prints all three fields.
 */
namespace cfg.Pet
{

/// <summary>
/// 精灵加成描述
/// </summary>
public sealed class PetAttributeBounsConfig :  Bright.Config.BeanBase 
{
    public PetAttributeBounsConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id is read first. Then comes the Bonus list, whose length decides where Detail begins in
        // the buffer.
        Id = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Bonus = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();Bonus.Add(_e0); }}
        // If the list's count is clamped below its stored size, the remaining ints are read as
        // this string.
        Detail = _buf.ReadString();
    }

    public static PetAttributeBounsConfig DeserializePetAttributeBounsConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetAttributeBounsConfig(_buf);
    }

    public int Id { get; private set; }
    public System.Collections.Generic.List<int> Bonus { get; private set; }
    public string Detail { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = -77160797;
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
        + "Bonus:" + Bright.Common.StringUtil.CollectionToString(Bonus) + ","
        + "Detail:" + Detail + ","
        + "}";
    }
}

}
