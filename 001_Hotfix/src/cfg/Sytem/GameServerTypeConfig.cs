/*
 * Holds one server-type record read from a ByteBuf: two ints and two lists of cfg.MapInfo_s beans,
 * each list stored as a size prefix followed by that many nested records. Unlike the scalar-only
 * records, Resolve and TranslateText here do real work: they forward to every element of both
 * lists. The owning table therefore has to call them for the nested beans to be resolved or
 * translated. ToString prints the lists through CollectionToString.
 */
namespace cfg.Sytem {
using Bright.Serialization;
using System.Collections.Generic;



public sealed class GameServerTypeConfig :  Bright.Config.BeanBase 
{
    public GameServerTypeConfig(ByteBuf _buf) 
    {
        ServerType = _buf.ReadInt();
        IncludeAll = _buf.ReadInt();
        {
            // Each element is read by MapInfo_s.DeserializeMapInfo_s, which consumes its own
            // bytes. ExcludeMap's prefix is read only after every IncludeMap element has been
            // read.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            IncludeMap = new System.Collections.Generic.List<cfg.MapInfo_s>(n);
            for(var i = 0 ; i < n ; i++)
            {
                cfg.MapInfo_s _e;  _e = cfg.MapInfo_s.DeserializeMapInfo_s(_buf);
                IncludeMap.Add(_e);
            }
        }
        {
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            ExcludeMap = new System.Collections.Generic.List<cfg.MapInfo_s>(n);
            for(var i = 0 ; i < n ; i++)
            {
                cfg.MapInfo_s _e;  _e = cfg.MapInfo_s.DeserializeMapInfo_s(_buf);
                ExcludeMap.Add(_e);
            }
        }
    }

    public static GameServerTypeConfig DeserializeGameServerTypeConfig(ByteBuf _buf)
    {
        return new Sytem.GameServerTypeConfig(_buf);
    }

    /// <summary>
    /// 服务器类型
    /// </summary>
    public int ServerType { get; private set; }
    public int IncludeAll { get; private set; }
    public System.Collections.Generic.List<cfg.MapInfo_s> IncludeMap { get; private set; }
    public System.Collections.Generic.List<cfg.MapInfo_s> ExcludeMap { get; private set; }

   public const int __ID__ = 1039269385;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
        // The ?. skips null elements. IncludeMap is resolved before ExcludeMap.
        foreach(var _e in IncludeMap) { _e?.Resolve(_tables); }
        foreach(var _e in ExcludeMap) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in IncludeMap) { _e?.TranslateText(translator); }
        foreach(var _e in ExcludeMap) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "ServerType:" + ServerType + ","
        + "IncludeAll:" + IncludeAll + ","
        + "IncludeMap:" + Bright.Common.StringUtil.CollectionToString(IncludeMap) + ","
        + "ExcludeMap:" + Bright.Common.StringUtil.CollectionToString(ExcludeMap) + ","
        + "}";
    }
}

}
