/*
 * Reads eight scalar fields from a ByteBuf, six ints followed by two strings, and keeps them as
 * read-only properties. With no nested beans, Resolve and TranslateText only call their partial
 * hooks.
 */
namespace cfg.Active
{
public sealed partial class FiveCharConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1488866930;
    /// <summary>
    /// The order Version, DropLimit, DropItem, DrawItem, DefLikeId, DropRate, Title, Msg must match
    /// the writer's. Two int fields swapped would not fail; each value would simply land in the
    /// other's property.
    /// </summary>
    public FiveCharConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Version = _buf.ReadInt();
        DropLimit = _buf.ReadInt();
        DropItem = _buf.ReadInt();
        DrawItem = _buf.ReadInt();
        DefLikeId = _buf.ReadInt();
        DropRate = _buf.ReadInt();
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static FiveCharConfig DeserializeFiveCharConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FiveCharConfig(_buf);
    }

    public int Version { get; private set; }
    public int DropLimit { get; private set; }
    public int DropItem { get; private set; }
    public int DrawItem { get; private set; }
    public int DefLikeId { get; private set; }
    public int DropRate { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }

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
    

    /// <summary>
    /// Title and Msg are printed unquoted, so a comma inside either string cannot be told apart
    /// from a field separator in the output.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Version:" + Version + ","
        + "DropLimit:" + DropLimit + ","
        + "DropItem:" + DropItem + ","
        + "DrawItem:" + DrawItem + ","
        + "DefLikeId:" + DefLikeId + ","
        + "DropRate:" + DropRate + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
