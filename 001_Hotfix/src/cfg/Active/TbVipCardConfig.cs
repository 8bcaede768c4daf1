/*
 * Wraps a table that must hold exactly one VipCardConfig. The constructor reads the size, throws
 * SerializationException unless it is 1, and then deserializes the single record. Each property
 * forwards to that record, so the lists and dictionary it returns are the record's own instances.
 * Resolve and TranslateText pass straight through.
 */
namespace cfg.Active
{
public class TbVipCardConfig 
{  
	private readonly VipCardConfig _data;

	public TbVipCardConfig(Bright.Serialization.ByteBuf _buf)
	{
		// A size of 0 or 2 fails here, before any record is read.
		if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
		_data = VipCardConfig.DeserializeVipCardConfig(_buf);
	}

    public System.Collections.Generic.List<Award_s> DayGet => _data.DayGet;
    public System.Collections.Generic.List<Award_s> MonthGet => _data.MonthGet;
    public System.Collections.Generic.List<Award_s> ForeverGet => _data.ForeverGet;
    public int HeadFrameId => _data.HeadFrameId;
    public int TitleFrameId => _data.TitleFrameId;
    public System.Collections.Generic.Dictionary<string, int> GirdExtend => _data.GirdExtend;
    public int Speed => _data.Speed;
    public System.Collections.Generic.List<int> FastItems => _data.FastItems;
    public bool FastSell => _data.FastSell;
    public bool FastWarp => _data.FastWarp;
    public bool AutoDrop => _data.AutoDrop;
    public bool AutoCrystal => _data.AutoCrystal;
    public bool FphpDouble => _data.FphpDouble;
    public string RightDiscrib => _data.RightDiscrib;
    public int OpenCost => _data.OpenCost;
    public string Notice => _data.Notice;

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
