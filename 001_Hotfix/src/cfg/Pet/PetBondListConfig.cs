/*
 * Reads one record from a ByteBuf: BondId, an int List, three ints, then a string-to-double Attr
 * map. The list and the map each start with a size prefix. The static method wraps the
 * constructor. Resolve and TranslateText are empty, and ToString prints every field.
 */
namespace cfg.Pet
{

/// <summary>
/// 精灵亲密度表
/// </summary>
public sealed class PetBondListConfig :  Bright.Config.BeanBase 
{
    public PetBondListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        BondId = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);List = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();List.Add(_e0); }}
        // NeedPoint, NeedLevel and CostNums are read in that order, right after the list's
        // elements.
        NeedPoint = _buf.ReadInt();
        NeedLevel = _buf.ReadInt();
        CostNums = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Attr = new System.Collections.Generic.Dictionary<string, double>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); double _v0;  _v0 = _buf.ReadDouble(); Attr.Add(_k0, _v0); }}
    }

    public static PetBondListConfig DeserializePetBondListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetBondListConfig(_buf);
    }

    public int BondId { get; private set; }
    /// <summary>
    /// The count is min(ReadSize(), _buf.Size). For example, a size of 2 reads two ints before
    /// NeedPoint.
    /// </summary>
    public System.Collections.Generic.List<int> List { get; private set; }
    public int NeedPoint { get; private set; }
    public int NeedLevel { get; private set; }
    public int CostNums { get; private set; }
    /// <summary>
    /// This map is read last and filled with Add, so a repeated key throws. Its capacity is
    /// count*3/2, for example 3 entries give 4.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> Attr { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = 1338344531;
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
        + "BondId:" + BondId + ","
        + "List:" + Bright.Common.StringUtil.CollectionToString(List) + ","
        + "NeedPoint:" + NeedPoint + ","
        + "NeedLevel:" + NeedLevel + ","
        + "CostNums:" + CostNums + ","
        + "Attr:" + Bright.Common.StringUtil.CollectionToString(Attr) + ","
        + "}";
    }
}

}
