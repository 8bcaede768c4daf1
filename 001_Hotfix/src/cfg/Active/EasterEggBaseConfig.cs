namespace cfg.Active
{
public sealed class EasterEggBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1472903386;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each collection starts with its own length prefix, capped at _buf.Size. Lists get exactly
    /// that capacity and maps get n*3/2, so 10 pairs reserve 15 slots. LastDay sits between
    /// EggReward and OpenCost in the stream, so moving any read shifts every field after it. A
    /// duplicate key in FirstDraw, FreeDraw or ProtectDraw makes Dictionary.Add throw. A zero
    /// length yields an empty, non-null collection.
    /// </summary>
    public  EasterEggBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);EggCost = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;_e = Award_s.DeserializeAward_s(_buf); EggCost.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);EggReward = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;_e = Award_s.DeserializeAward_s(_buf); EggReward.Add(_e);}}
        LastDay = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);OpenCost = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;_e = Award_s.DeserializeAward_s(_buf); OpenCost.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);FirstDraw = new System.Collections.Generic.Dictionary<int, int>(n*3/2);for(var i = 0 ; i < n ; i++) { int _k;  _k = _buf.ReadInt(); int _v;  _v = _buf.ReadInt(); FirstDraw.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);FreeDraw = new System.Collections.Generic.Dictionary<int, int>(n*3/2);for(var i = 0 ; i < n ; i++) { int _k;  _k = _buf.ReadInt(); int _v;  _v = _buf.ReadInt(); FreeDraw.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);ProtectDraw = new System.Collections.Generic.Dictionary<int, int>(n*3/2);for(var i = 0 ; i < n ; i++) { int _k;  _k = _buf.ReadInt(); int _v;  _v = _buf.ReadInt(); ProtectDraw.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);ProtectArgs = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); ProtectArgs.Add(_e);}}
    }

    public static EasterEggBaseConfig DeserializeEasterEggBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.EasterEggBaseConfig(_buf);
    }

    /// <summary>
    /// 砸蛋费用
    /// </summary>
    public System.Collections.Generic.List<Award_s> EggCost {get; private set;}
    /// <summary>
    /// 砸蛋奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> EggReward {get; private set;}
    /// <summary>
    /// 剩余天数
    /// </summary>
    public int LastDay {get; private set;}
    /// <summary>
    /// 开启每层消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> OpenCost {get; private set;}
    /// <summary>
    /// 首次砸蛋概率
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> FirstDraw {get; private set;}
    /// <summary>
    /// 免费砸蛋概率
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> FreeDraw {get; private set;}
    /// <summary>
    /// 保护砸蛋概率
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> ProtectDraw {get; private set;}
    /// <summary>
    /// 脱保护参数
    /// </summary>
    public System.Collections.Generic.List<int> ProtectArgs {get; private set;}
 
   
   
    /// <summary>
    /// The three lists are always non-null after construction, so the foreach loops cannot fail on
    /// them. Null elements are skipped by the ?. call.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach (var _e0 in EggCost) { _e0?.Resolve(_tables); }
        foreach (var _e0 in EggReward) { _e0?.Resolve(_tables); }
        foreach (var _e0 in OpenCost) { _e0?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e0 in EggCost) { _e0?.TranslateText(translator); }
        foreach (var _e0 in EggReward) { _e0?.TranslateText(translator); }
        foreach (var _e0 in OpenCost) { _e0?.TranslateText(translator); }
    }

    
    /// <summary>
    /// Collections are formatted through StringUtil.CollectionToString, and every field, including
    /// the last, is followed by a comma before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "EggCost:" + Bright.Common.StringUtil.CollectionToString(EggCost) + ","
        + "EggReward:" + Bright.Common.StringUtil.CollectionToString(EggReward) + ","
        + "LastDay:" + LastDay + ","
        + "OpenCost:" + Bright.Common.StringUtil.CollectionToString(OpenCost) + ","
        + "FirstDraw:" + Bright.Common.StringUtil.CollectionToString(FirstDraw) + ","
        + "FreeDraw:" + Bright.Common.StringUtil.CollectionToString(FreeDraw) + ","
        + "ProtectDraw:" + Bright.Common.StringUtil.CollectionToString(ProtectDraw) + ","
        + "ProtectArgs:" + Bright.Common.StringUtil.CollectionToString(ProtectArgs) + ","
        + "}";
    }
}
}
