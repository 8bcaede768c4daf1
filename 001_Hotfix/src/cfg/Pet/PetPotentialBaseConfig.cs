/*
 * Reads a record with no id field: UnlockItem followed by UnlockLevel, both ints. The static
 * method wraps the constructor. Resolve and TranslateText are empty, and ToString prints both
 * values.
 */
namespace cfg.Pet
{

/// <summary>
/// 开启潜能功能的基础条件
/// </summary>
public sealed class PetPotentialBaseConfig :  Bright.Config.BeanBase 
{
    public PetPotentialBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // UnlockItem is read before UnlockLevel. Both are plain ints with no range check.
        UnlockItem = _buf.ReadInt();
        UnlockLevel = _buf.ReadInt();
    }

    public static PetPotentialBaseConfig DeserializePetPotentialBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetPotentialBaseConfig(_buf);
    }

    public int UnlockItem { get; private set; }
    public int UnlockLevel { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as the type identifier.
    /// </summary>
    public const int __ID__ = -236872063;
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
        + "UnlockItem:" + UnlockItem + ","
        + "UnlockLevel:" + UnlockLevel + ","
        + "}";
    }
}

}
