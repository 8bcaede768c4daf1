/*
 * Deserializes one countdown step of the brawl PK preparation: a string-to-int timer map, an
 * announcement string and a list of callback strings, read in that order. The row carries no key
 * field, so TbFlurryPkTimerListConfig keeps these rows only as an ordered list.
 */
namespace cfg.Battle
{
/// <summary>
/// 乱斗pk备战
/// </summary>
public sealed class FlurryPkTimerListConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The map comes first, as a size capped at _buf.Size followed by key/value pairs; a repeated
    /// key makes Dictionary.Add throw. Capacity is n*3/2, so 2 pairs reserve 3 slots.
    /// </summary>
    public FlurryPkTimerListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Timer = new System.Collections.Generic.Dictionary<string, int>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); Timer.Add(_k0, _v0); }}
        // The callback list read after Talk is again a capped size followed by that many strings,
        // kept in buffer order.
        Talk = _buf.ReadString();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Callback = new System.Collections.Generic.List<string>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { string _e1;  _e1 = _buf.ReadString(); Callback.Add(_e1);}}
    }

    public static FlurryPkTimerListConfig DeserializeFlurryPkTimerListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.FlurryPkTimerListConfig(_buf);
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    public System.Collections.Generic.Dictionary<string,int> Timer { get; private set; }
    /// <summary>
    /// 公告说话
    /// </summary>
    public string Talk { get; private set; }
    /// <summary>
    /// 倒计时结束之后流程
    /// </summary>
    public System.Collections.Generic.List<string> Callback { get; private set; }
   
    public const int __ID__ = -2050855510;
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
        + "Timer:" + Bright.Common.StringUtil.CollectionToString(Timer) + ","
        + "Talk:" + Talk + ","
        + "Callback:" + Bright.Common.StringUtil.CollectionToString(Callback) + ","
        + "}";
    }
}
}
