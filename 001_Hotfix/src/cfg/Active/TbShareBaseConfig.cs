/*
 * Wraps the single ShareBaseConfig record read from a ByteBuf and exposes its fields, including a
 * string-to-int dictionary, as read-through properties. Resolve and TranslateText are delegated to
 * it.
 */
namespace cfg.Active
{
public class TbShareBaseConfig
{
    private readonly ShareBaseConfig _data;

    public TbShareBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // A size other than exactly 1 throws SerializationException before deserialization starts.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = ShareBaseConfig.DeserializeShareBaseConfig(_buf);
    }

    public int OneShare => _data.OneShare;
    public System.Collections.Generic.List<Award_s> DayGot => _data.DayGot;
    /// <summary>
    /// This returns the record's own dictionary instance rather than a copy.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> ShareRankEndDate => _data.ShareRankEndDate;
    public int ShareRankCalcLine => _data.ShareRankCalcLine;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
