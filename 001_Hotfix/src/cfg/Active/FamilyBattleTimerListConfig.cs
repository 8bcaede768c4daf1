/*
 * Reads a record from a ByteBuf in this exact order: a string-to-int Timer map, two ints Land and
 * Index, a State string and a list of Callback strings. No field holds nested beans, so Resolve
 * and TranslateText only call their partial hooks.
 */
namespace cfg.Active
{
public sealed partial class FamilyBattleTimerListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 72134369;
    /// <summary>
    /// The Timer map comes first: a count capped at _buf.Size, then that many string-key and
    /// int-value pairs. Dictionary.Add throws ArgumentException on a repeated key, so each timer
    /// name may appear only once. The capacity is n * 3 / 2, so 2 entries reserve 3 slots.
    /// </summary>
    public FamilyBattleTimerListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Timer = new System.Collections.Generic.Dictionary<string, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) { string _k; _k = _buf.ReadString(); int _v; _v = _buf.ReadInt(); Timer.Add(_k, _v);}}
        Land = _buf.ReadInt();
        Index = _buf.ReadInt();
        State = _buf.ReadString();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Callback = new System.Collections.Generic.List<string>(n);for(var i = 0 ; i < n ; i++) { string _e;  _e = _buf.ReadString(); Callback.Add(_e);}}
    }

    public static FamilyBattleTimerListConfig DeserializeFamilyBattleTimerListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FamilyBattleTimerListConfig(_buf);
    }

    public System.Collections.Generic.Dictionary<string, int> Timer { get; private set; }
    public int Land { get; private set; }
    public int Index { get; private set; }
    public string State { get; private set; }
    /// <summary>
    /// Callback holds plain strings in buffer order and is an empty list, not null, when the count
    /// read is zero.
    /// </summary>
    public System.Collections.Generic.List<string> Callback { get; private set; }

    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        OnResolveFinished();
    }

    partial void OnResolveFinished();
    
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        OnTranslateText(translator);
    }

    partial void OnTranslateText(System.Func<string, string, string> translator);
    

    public override string ToString()
    {
        return "{ "
        + "Timer:" + Bright.Common.StringUtil.CollectionToString(Timer) + ","
        + "Land:" + Land + ","
        + "Index:" + Index + ","
        + "State:" + State + ","
        + "Callback:" + Bright.Common.StringUtil.CollectionToString(Callback) + ","
        + "}";
    }
}
}
