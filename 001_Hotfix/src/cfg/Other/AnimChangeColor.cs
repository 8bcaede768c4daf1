/*
 * Holds one record read from a config buffer in this order: a target animator ID, an art-text
 * animation ID, a material name and an outline-expand flag. No field references other tables or
 * text, so Resolve and TranslateText are empty.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class AnimChangeColor :  Bright.Config.BeanBase 
{
    public AnimChangeColor(ByteBuf _buf) 
    {
        TargetAnimID = _buf.ReadInt();
        ChangeColorAnimID = _buf.ReadInt();
        ChangeColorMat = _buf.ReadString();
        // Expand is read last as a boolean, so any field added to the layout must be read at its
        // serialized position.
        Expand = _buf.ReadBool();
    }

    public static AnimChangeColor DeserializeAnimChangeColor(ByteBuf _buf)
    {
        return new cfg.Other.AnimChangeColor(_buf);
    }

    /// <summary>
    /// animatorID
    /// </summary>
    public int TargetAnimID { get; private set; }
    /// <summary>
    /// 艺术字ID
    /// </summary>
    public int ChangeColorAnimID { get; private set; }
    /// <summary>
    /// 更换材质球
    /// </summary>
    public string ChangeColorMat { get; private set; }
    /// <summary>
    /// 描边是否需要外扩
    /// </summary>
    public bool Expand { get; private set; }

    public const int __ID__ = 1590484900;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "TargetAnimID:" + TargetAnimID + ","
        + "ChangeColorAnimID:" + ChangeColorAnimID + ","
        + "ChangeColorMat:" + ChangeColorMat + ","
        + "Expand:" + Expand + ","
        + "}";
    }
}
}
