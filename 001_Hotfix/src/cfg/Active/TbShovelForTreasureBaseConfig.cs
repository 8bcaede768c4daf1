/*
 * Holds the one ShovelForTreasureBaseConfig record deserialized from a ByteBuf and exposes its
 * many scalar and string fields as read-through properties. Resolve and TranslateText delegate to
 * that record.
 */
namespace cfg.Active
{
public class TbShovelForTreasureBaseConfig
{
    private readonly ShovelForTreasureBaseConfig _data;

    public TbShovelForTreasureBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // The buffer must report exactly one record; any other size throws SerializationException.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = ShovelForTreasureBaseConfig.DeserializeShovelForTreasureBaseConfig(_buf);
    }

    /// <summary>
    /// Each property reads from the stored record on every access and keeps no value of its own, so
    /// this list of properties must track the fields the record offers.
    /// </summary>
    public string Name => _data.Name;
    public int Servernumber => _data.Servernumber;
    public int ShoveId => _data.ShoveId;
    public int ShoveDifSec => _data.ShoveDifSec;
    public int EnterNpc => _data.EnterNpc;
    public int StartWeek => _data.StartWeek;
    public int StartHour => _data.StartHour;
    public int StartMin => _data.StartMin;
    public int CloseHour => _data.CloseHour;
    public int CloseMin => _data.CloseMin;
    public int BroadHour => _data.BroadHour;
    public int BroadMin => _data.BroadMin;
    public int BroadDif => _data.BroadDif;
    public int BroadCnt => _data.BroadCnt;
    public string BroadMsg => _data.BroadMsg;
    public int BroadMap => _data.BroadMap;
    public int Mapid => _data.Mapid;
    public int Floor => _data.Floor;
    public int X => _data.X;
    public int Y => _data.Y;
    public int Level => _data.Level;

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
