/*
 * Reads exactly one PetResetBaseConfig row from a ByteBuf and exposes each of its fields as a
 * pass-through property; Resolve and TranslateText are forwarded to that row.
 */
namespace cfg.Pet
{
public class TbPetResetBaseConfig
{
    private readonly PetResetBaseConfig _data;

    public TbPetResetBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // The buffer must declare a size of exactly 1; any other count throws
        // SerializationException before the row is read.
        if(_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = PetResetBaseConfig.DeserializePetResetBaseConfig(_buf);

    }

    /// <summary>
    /// _data is assigned only in the constructor, so every property below reads the same row for
    /// the table's lifetime.
    /// </summary>
    public int ResetPoint => _data.ResetPoint;
    public int ResetBpPoint => _data.ResetBpPoint;
    public System.Collections.Generic.Dictionary<int, int> RarePower => _data.RarePower;
    public System.Collections.Generic.Dictionary<int, int> SkillPower => _data.SkillPower;
    public int MaxLock => _data.MaxLock;
    public System.Collections.Generic.List<int> LockAddTimes => _data.LockAddTimes;
    public System.Collections.Generic.List<int> LockOpen => _data.LockOpen;
    public System.Collections.Generic.List<int> Luck => _data.Luck;
    public System.Collections.Generic.Dictionary<int, int> ProtectTimes => _data.ProtectTimes;
    public System.Collections.Generic.Dictionary<int, int> MutationRareMin => _data.MutationRareMin;
    public System.Collections.Generic.Dictionary<int, int> MutationRareMax => _data.MutationRareMax;
    public int MutationLevel => _data.MutationLevel;
    public int MutationMustItem => _data.MutationMustItem;
    public System.Collections.Generic.Dictionary<int, int> MutationRareRate => _data.MutationRareRate;
    public int MutationItem => _data.MutationItem;
    public int ResetBasePointCost => _data.ResetBasePointCost;
    public int StoneItemId => _data.StoneItemId;

    /// <summary>
    /// The tables dictionary is passed unchanged to the one row.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// Only the single row is translated.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
