/*
 * Holds one row of four integers, Id, Mp, Max and Percent, read from a ByteBuf in that order;
 * TbFpPoolItemConfig keys rows by Id. The bean only stores the values; it does not check their
 * ranges or relate Mp, Max and Percent to each other.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.HpFp
{
public sealed partial class FpPoolItemConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1816500393;
    public override int GetTypeId() => __ID__;

    public FpPoolItemConfig(ByteBuf _buf) 
    {
        // All four fields are read as ints back to back, and their order here defines the expected
        // layout.
        Id = _buf.ReadInt();
        Mp = _buf.ReadInt();
        Max = _buf.ReadInt();
        Percent = _buf.ReadInt();
    }

    public static FpPoolItemConfig DeserializeFpPoolItemConfig(ByteBuf _buf)
    {
        return new cfg.HpFp.FpPoolItemConfig(_buf);
    }

    public int Id { get; private set; }
    public int Mp { get; private set; }
    public int Max { get; private set; }
    public int Percent { get; private set; }
   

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

    public override string ToString()
    {
        // Prints for example "{ Id:1,Mp:50,Max:200,Percent:10,}", keeping a comma after the last
        // field.
        return "{ "
        + "Id:" + Id + ","
        + "Mp:" + Mp + ","
        + "Max:" + Max + ","
        + "Percent:" + Percent + ","
        + "}";
    }
}

}
