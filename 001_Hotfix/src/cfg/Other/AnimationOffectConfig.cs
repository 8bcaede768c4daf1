/*
 * Decodes one record of an ID plus x and y offsets as three integers read in order from a config
 * buffer. There are no cross-table links or text, so Resolve and TranslateText do nothing.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class AnimationOffectConfig :  Bright.Config.BeanBase 
{
    public AnimationOffectConfig(ByteBuf _buf) 
    {
        ID = _buf.ReadInt();
        OffectX = _buf.ReadInt();
        OffectY = _buf.ReadInt();
    }

    public static AnimationOffectConfig DeserializeAnimationOffectConfig(ByteBuf _buf)
    {
        return new cfg.Other.AnimationOffectConfig(_buf);
    }

    public int ID { get; private set; }
    /// <summary>
    /// x轴上的偏移
    /// </summary>
    public int OffectX { get; private set; }
    /// <summary>
    /// y轴上偏移
    /// </summary>
    public int OffectY { get; private set; }

    public const int __ID__ = -714913041;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Formats as "{ ID:…,OffectX:…,OffectY:…,}", keeping the trailing comma after the last
        // field.
        return "{ "
        + "ID:" + ID + ","
        + "OffectX:" + OffectX + ","
        + "OffectY:" + OffectY + ","
        + "}";
    }
}
}
