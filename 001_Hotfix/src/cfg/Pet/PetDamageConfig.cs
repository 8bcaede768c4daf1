/*
 * Reads one record from a ByteBuf: an Id int, a Remake string, then two int lists, DamageRate
 * followed by DefenceRate. Each list is stored as a size followed by its ints. The static method
 * wraps the constructor. Resolve and TranslateText are empty, and ToString prints all four fields.
 */
namespace cfg.Pet
{

/// <summary>
/// 属性克制关系表
/// </summary>
public sealed class PetDamageConfig :  Bright.Config.BeanBase 
{
    public PetDamageConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Remake is read before the first list's size prefix.
        Remake = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DamageRate = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();DamageRate.Add(_e0); }}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DefenceRate = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();DefenceRate.Add(_e0); }}
    }

    public static PetDamageConfig DeserializePetDamageConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetDamageConfig(_buf);
    }

    public int Id { get; private set; }
    public string Remake { get; private set; }
    /// <summary>
    /// The count is min(ReadSize(), _buf.Size). Nothing here requires this list to be as long as
    /// DefenceRate.
    /// </summary>
    public System.Collections.Generic.List<int> DamageRate { get; private set; }
    /// <summary>
    /// Read starting right after DamageRate's last element, so that list's size decides where this
    /// one starts.
    /// </summary>
    public System.Collections.Generic.List<int> DefenceRate { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = -158749887;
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
        + "Remake:" + Remake + ","
        + "DamageRate:" + Bright.Common.StringUtil.CollectionToString(DamageRate) + ","
        + "DefenceRate:" + Bright.Common.StringUtil.CollectionToString(DefenceRate) + ","
        + "}";
    }
}

}
