/*
 * Reads one record from a ByteBuf: an Id int followed by a Rate int. The static method wraps the
 * constructor. Resolve and TranslateText have empty bodies, and ToString prints both fields.
 */
namespace cfg.Pet
{

/// <summary>
/// 精灵随机分配概率表
/// </summary>
public sealed class PetRandAttrRateConfig :  Bright.Config.BeanBase 
{
    public PetRandAttrRateConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The two ints are read in this order with no check, so Rate can hold any int value.
        Id = _buf.ReadInt();
        Rate = _buf.ReadInt();
    }

    public static PetRandAttrRateConfig DeserializePetRandAttrRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetRandAttrRateConfig(_buf);
    }

    public int Id { get; private set; }
    public int Rate { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = -1517846456;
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
        + "Rate:" + Rate + ","
        + "}";
    }
}

}
