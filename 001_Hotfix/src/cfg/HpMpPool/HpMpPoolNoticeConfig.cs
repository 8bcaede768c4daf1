/*
 * Holds one notice row of seven fields read from a ByteBuf in the order ID, Name, Level, Base,
 * Charge, FinalCharge, Max. Charge is kept as a raw string while FinalCharge is a separate int,
 * and the bean does no conversion between them. TbHpMpPoolNoticeConfig keys these rows by ID.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.HpMpPool
{
public sealed partial class HpMpPoolNoticeConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1110102376;
    public override int GetTypeId() => __ID__;

    public HpMpPoolNoticeConfig(ByteBuf _buf) 
    {
        ID = _buf.ReadInt();
        Name = _buf.ReadString();
        Level = _buf.ReadInt();
        // Base and Charge sit between Level and FinalCharge in the layout. Reading Charge as an
        // int instead of a string would misalign every later field.
        Base = _buf.ReadInt();
        Charge = _buf.ReadString();
        FinalCharge = _buf.ReadInt();
        Max = _buf.ReadInt();
    }

    public static HpMpPoolNoticeConfig DeserializeHpMpPoolNoticeConfig(ByteBuf _buf)
    {
        return new cfg.HpMpPool.HpMpPoolNoticeConfig(_buf);
    }

    public int ID { get; private set; }
    public string Name { get; private set; }
    public int Level { get; private set; }
    public int Base { get; private set; }
    public string Charge { get; private set; }
    public int FinalCharge { get; private set; }
    public int Max { get; private set; }
   

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        OnResolveRef(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        OnTranslateText(translator);
    }

    partial void OnResolveRef(System.Collections.Generic.Dictionary<string, object> _tables);
    partial void OnTranslateText(System.Func<string, string, string> translator);

    /// <summary>
    /// Lists the seven fields in read order, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "Name:" + Name + ","
        + "Level:" + Level + ","
        + "Base:" + Base + ","
        + "Charge:" + Charge + ","
        + "FinalCharge:" + FinalCharge + ","
        + "Max:" + Max + ","
        + "}";
    }
}

}
