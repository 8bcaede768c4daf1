/*
 * Wraps the single CommonConfig record and exposes its fields as read-only forwarding properties,
 * so callers read settings straight off the table.
 */
namespace cfg.Common
{
public class TbCommonConfig
{
    private readonly CommonConfig _data;

    public TbCommonConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // The table holds exactly one record: any count other than 1, including 0, throws
        // SerializationException before any record is read.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        else {
            _data = Common.CommonConfig.DeserializeCommonConfig(_buf);
        }
    }

    /// <summary>
    /// Each property reads through _data on every access, so callers get the same list and map
    /// instances that the record holds.
    /// </summary>
    public int HpPoolValueTips => _data.HpPoolValueTips;
    public int MpPoolValueTips => _data.MpPoolValueTips;
    public System.Collections.Generic.List<int> StopHookMoveMapID => _data.StopHookMoveMapID;
    public string PraySpecification => _data.PraySpecification;
    public System.Collections.Generic.Dictionary<int, int> FastEquipExceptMap => _data.FastEquipExceptMap;
    public string CustomNameColor => _data.CustomNameColor;
    public System.Collections.Generic.List<byte> CustomOutlineColor => _data.CustomOutlineColor;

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
