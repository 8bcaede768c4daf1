/*
 * Reads an ID and two length-prefixed byte lists, FontColor and then OutlineColor, from a ByteBuf,
 * taking each byte with ReadByte. Resolve and TranslateText are empty because raw bytes need no
 * linking or translation. ToString prints both lists through CollectionToString.
 */
namespace cfg.Other
{

/// <summary>
/// 
/// Gen By luban
/// 
/// Source File:other_kxkk.xlsx
/// Source Page:卡修框颜色
/// 
/// </summary>
public sealed class FrameColorConfig : Bright.Config.BeanBase 
{
    public FrameColorConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Each list's count is clamped to the buffer's Size before the loop, and no fixed length
        // is enforced, so a list can hold zero or more bytes; for example, a prefix of 4 yields
        // four bytes in stream order.
        ID = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);FontColor = new System.Collections.Generic.List<byte>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { byte _e0;  _e0 = _buf.ReadByte(); FontColor.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);OutlineColor = new System.Collections.Generic.List<byte>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { byte _e1;  _e1 = _buf.ReadByte(); OutlineColor.Add(_e1);}}
    }

    public static FrameColorConfig DeserializeFrameColorConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.FrameColorConfig(_buf);
    }

    public int ID { get; private set; }
    /// <summary>
    /// 字体颜色
    /// </summary>
    public System.Collections.Generic.List<byte> FontColor { get; private set; }
    /// <summary>
    /// 描边颜色
    /// </summary>
    public System.Collections.Generic.List<byte> OutlineColor { get; private set; }
   
    public const int __ID__ = -571971530;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "FontColor:" + Bright.Common.StringUtil.CollectionToString(FontColor) + ","
        + "OutlineColor:" + Bright.Common.StringUtil.CollectionToString(OutlineColor) + ","
        + "}";
    }
}
}
