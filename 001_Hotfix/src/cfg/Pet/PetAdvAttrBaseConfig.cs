/*
 * Reads a record that has no id field: a MaxHave int followed by a RareUpgrade int list. The
 * static method wraps the constructor. Resolve and TranslateText are empty, and ToString prints
 * both values.
 */
namespace cfg.Pet
{

/// <summary>
/// 限定属性获取-读表
/// </summary>
public sealed class PetAdvAttrBaseConfig :  Bright.Config.BeanBase 
{
    public PetAdvAttrBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // MaxHave comes before the list's size prefix, and that order must match the data.
        MaxHave = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);RareUpgrade = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();RareUpgrade.Add(_e0); }}
    }

    public static PetAdvAttrBaseConfig DeserializePetAdvAttrBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetAdvAttrBaseConfig(_buf);
    }

    public int MaxHave { get; private set; }
    /// <summary>
    /// The list's length is min(ReadSize(), _buf.Size). A size of 0 gives an empty list, never
    /// null, so callers can index only within Count.
    /// </summary>
    public System.Collections.Generic.List<int> RareUpgrade { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = 1003204647;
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
        + "MaxHave:" + MaxHave + ","
        + "RareUpgrade:" + Bright.Common.StringUtil.CollectionToString(RareUpgrade) + ","
        + "}";
    }
}

}
