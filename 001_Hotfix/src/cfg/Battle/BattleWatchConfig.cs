/*
 * Reads a two-field record, an int type and its display name, from a binary buffer; the record has
 * nothing to resolve or translate.
 */
namespace cfg.Battle
{
public sealed class BattleWatchConfig : Bright.Config.BeanBase 
{
    public BattleWatchConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Type is read before Name to match the stored layout; reversing the two reads would
        // misinterpret both values.
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static BattleWatchConfig DeserializeBattleWatchConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.BattleWatchConfig(_buf);
    }

    /// <summary>
    /// 查看类型
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 类型名字
    /// </summary>
    public string Name { get; private set; }
    
    public const int __ID__ = 1693968739;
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
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "}";
    }
}

}
