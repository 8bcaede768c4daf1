/*
 * Reads a record holding an int Id, a string Type and a single Award_s Prize from a ByteBuf, in
 * that order, and exposes them read-only. Resolve and TranslateText forward only to Prize and skip
 * it when it is null.
 */
namespace cfg.Active
{
public sealed class LegacyOfTheLostPoolConfig : Bright.Config.BeanBase 
{
    public LegacyOfTheLostPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadString();
        Prize = Award_s.DeserializeAward_s(_buf);
    }

    public static LegacyOfTheLostPoolConfig DeserializeLegacyOfTheLostPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.LegacyOfTheLostPoolConfig(_buf);
    }

    public int Id { get; private set; }
    public string Type { get; private set; }
    public Award_s Prize { get; private set; }

    public const int __ID__ = -414878965;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        this.Prize?.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        this.Prize?.TranslateText(translator);
    }

    public override string ToString()
    {
        // Every field ends with a comma, including the last, before the closing brace.
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "Prize:" + Prize + ","
        + "}";
    }
}
}
