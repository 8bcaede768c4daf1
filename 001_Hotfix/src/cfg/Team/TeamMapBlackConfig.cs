/*
 * Holds one rectangle row read from a ByteBuf as six ints in a fixed order, with a static factory
 * that the list table calls once per record. Resolve and TranslateText do nothing here, and
 * ToString lists every field.
 */
namespace cfg.Team {

using cfg;
using System;


public sealed class TeamMapBlackConfig :  Bright.Config.BeanBase 
{
    public TeamMapBlackConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // These reads must follow the byte layout exactly; swapping any two would shift every
        // later field.
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        LeftX = _buf.ReadInt();
        LeftY = _buf.ReadInt();
        RightX = _buf.ReadInt();
        RightY = _buf.ReadInt();
    }

    public static TeamMapBlackConfig DeserializeTeamMapBlackConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Team.TeamMapBlackConfig(_buf);
    }

    /// <summary>
    /// 地图编号
    /// </summary>
    public int Mapid { get; private set; }
    /// <summary>
    /// 层数
    /// </summary>
    public int Floor { get; private set; }
    /// <summary>
    /// 左上角X
    /// </summary>
    public int LeftX { get; private set; }
    /// <summary>
    /// 左上角Y
    /// </summary>
    public int LeftY { get; private set; }
    /// <summary>
    /// 右下角X
    /// </summary>
    public int RightX { get; private set; }
    /// <summary>
    /// 右下角Y
    /// </summary>
    public int RightY { get; private set; }
   
    public const int __ID__ = -520175597;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Every field is followed by a comma, the last one included; Mapid 3 with zeros elsewhere
    /// gives "{ Mapid:3,Floor:0,LeftX:0,LeftY:0,RightX:0,RightY:0,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "LeftX:" + LeftX + ","
        + "LeftY:" + LeftY + ","
        + "RightX:" + RightX + ","
        + "RightY:" + RightY + ","
        + "}";
    }
}

}
