/*
 * Holds one row of gem base settings, read from a ByteBuf in this order: an open level, its tip
 * string, and two int limits named Bsxl and Bssj. No field needs linking or translating, so
 * Resolve and TranslateText are empty.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Item 
{
public sealed class GemBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 816868999;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The string OpenLevelTip sits between two ints in the layout, so its read must stay second
    /// for Bsxl and Bssj to line up.
    /// </summary>
    public GemBaseConfig(ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Bsxl = _buf.ReadInt();
        Bssj = _buf.ReadInt();
    }

    public static GemBaseConfig DeserializeGemBaseConfig(ByteBuf _buf)
    {
        return new cfg.Item.GemBaseConfig(_buf);
    }

    /// <summary>
    /// 开启角色等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 开启角色等级tips
    /// </summary>
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// 品质上限
    /// </summary>
    public int Bsxl { get; private set; }
    /// <summary>
    /// 时空储量上限
    /// </summary>
    public int Bssj { get; private set; }
   
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "Bsxl:" + Bsxl + ","
        + "Bssj:" + Bssj + ","
        + "}";
    }
}

}
