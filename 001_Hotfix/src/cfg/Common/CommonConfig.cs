/*
 * Reads game-wide common settings from a binary buffer. These are hp and mp pool thresholds, a
 * list of map ids, a free-form string, an int-to-int map, a name colour string and a list of raw
 * bytes. The values live in one record, which TbCommonConfig exposes and which must be the only
 * record in its buffer.
 */
namespace cfg.Common
{
public sealed class CommonConfig : Bright.Config.BeanBase 
{
    public CommonConfig(Bright.Serialization.ByteBuf _buf) 
    {
        HpPoolValueTips = _buf.ReadInt();
        MpPoolValueTips = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);StopHookMoveMapID = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                int _e0; _e0 = _buf.ReadInt(); StopHookMoveMapID.Add(_e0);
            } }
        PraySpecification = _buf.ReadString();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);FastEquipExceptMap = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);
            for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                int _k0; _k0 = _buf.ReadInt();
                int _v0; _v0 = _buf.ReadInt();
                FastEquipExceptMap.Add(_k0, _v0);
            }
        }
        CustomNameColor = _buf.ReadString();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);CustomOutlineColor = new System.Collections.Generic.List<byte>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) 
            { 
                byte _e0; _e0 = _buf.ReadByte(); CustomOutlineColor.Add(_e0);
            } }
    }

    public static CommonConfig DeserializeCommonConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Common.CommonConfig(_buf);
    }

    /// <summary>
    /// 血池数值提示规则，低于该值严重提示
    /// </summary>
    public int HpPoolValueTips { get; private set; }
    /// <summary>
    /// 蓝池数值提示规则，低于该值严重提示
    /// </summary>
    public int MpPoolValueTips { get; private set; }
    /// <summary>
    /// 停止挂机移动的地图id
    /// </summary>
    public System.Collections.Generic.List<int> StopHookMoveMapID { get; private set; }
    public string PraySpecification { get; private set; }
    /// <summary>
    /// 装备选项例外
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> FastEquipExceptMap { get; private set; }
    /// <summary>
    /// 自定义显示的名字颜色
    /// </summary>
    public string CustomNameColor { get; private set; }
    public System.Collections.Generic.List<byte> CustomOutlineColor { get; private set; }
    
    public const int __ID__ = 1183256624;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Collections print through StringUtil.CollectionToString, while PraySpecification and
        // CustomNameColor print as raw strings.
        return "{ "
        + "HpPoolValueTips:" + HpPoolValueTips + ","
        + "MpPoolValueTips:" + MpPoolValueTips + ","
        + "StopHookMoveMapID:" + Bright.Common.StringUtil.CollectionToString(StopHookMoveMapID) + ","
        + "PraySpecification:" + PraySpecification + ","
        + "FastEquipExceptMap:" + Bright.Common.StringUtil.CollectionToString(FastEquipExceptMap) + ","
        + "CustomNameColor:" + CustomNameColor + ","
        + "CustomOutlineColor:" + Bright.Common.StringUtil.CollectionToString(CustomOutlineColor) + ","
        + "}";
    }
}

}
