/*
 * Holds one road-lamp record of three integers read from a ByteBuf; the static factory only calls
 * the constructor, GetTypeId reports a fixed constant, and ToString prints the three fields.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class RoadLampConfig :  Bright.Config.BeanBase 
{
    public RoadLampConfig(ByteBuf _buf) 
    {
            // The reads run in a fixed order: Id, then OffsetX, then OffsetY. Swapping two lines
            // would put each value into the wrong property for the same bytes.
            Id = _buf.ReadInt();
            OffsetX = _buf.ReadInt();
            OffsetY = _buf.ReadInt();
            
        
    }

    public static RoadLampConfig DeserializeRoadLampConfig(ByteBuf _buf)
    {
        return new Other.RoadLampConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    
    /// <summary>
    ///  x偏移量（正值向右，负值向左）
    /// </summary>
    public int OffsetX { get; private set; }
    
    /// <summary>
    ///  y偏移量（正值向下，负值向上）
    /// </summary>
    public int OffsetY { get; private set; }
   
    public const int __ID__ = 1447676248;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Each field is followed by a comma, so the text ends with ",}". For example, Id 1 with
        // offsets -2 and 3 gives { Id:1,OffsetX:-2,OffsetY:3,}.
        return "{ "
        + "Id:" + Id + ","
        + "OffsetX:" + OffsetX + ","
        + "OffsetY:" + OffsetY + ","
        + "}";
    }
}
}
