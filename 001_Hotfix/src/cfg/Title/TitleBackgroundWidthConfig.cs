/*
 * Holds one row of three ints, an Id plus a left and a right width, read from a ByteBuf in that
 * order. Id is the key the table's dictionary uses.
 */
namespace cfg.Title {

using cfg;
using System;


public sealed class TitleBackgroundWidthConfig :  Bright.Config.BeanBase 
{
    public TitleBackgroundWidthConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The field order must match the serialized layout, because each ReadInt consumes the next
        // value.
        Id = _buf.ReadInt();
        LeftWidth = _buf.ReadInt();
        RightWidth = _buf.ReadInt();
    }

    public static TitleBackgroundWidthConfig DeserializeTitleBackgroundWidthConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Title.TitleBackgroundWidthConfig(_buf);
    }

    public int Id { get; private set; }
    public int LeftWidth { get; private set; }
    public int RightWidth { get; private set; }
   
    public const int __ID__ = -1145898824;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// With Id 1, LeftWidth 10 and RightWidth 20 the result is "{
    /// Id:1,LeftWidth:10,RightWidth:20,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "LeftWidth:" + LeftWidth + ","
        + "RightWidth:" + RightWidth + ","
        + "}";
    }
}

}
