/*
 * Reads one record from a ByteBuf holding Id, Type, a single Award_s Prize, Odds, a BroadFlg bool
 * and a BroadMsg string, in that order. Only Prize takes part in Resolve and TranslateText, and it
 * is skipped when null. BroadMsg is not passed to the translator.
 */
namespace cfg.Active
{
public sealed class LuckRocketsPoolConfig : Bright.Config.BeanBase 
{
    public LuckRocketsPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadString();
        Prize = Award_s.DeserializeAward_s(_buf);
        // Odds follows Prize directly, so it starts wherever Award_s.DeserializeAward_s left the
        // read position.
        Odds = _buf.ReadInt();
        BroadFlg = _buf.ReadBool();
        BroadMsg = _buf.ReadString();
    }

    public static LuckRocketsPoolConfig DeserializeLuckRocketsPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.LuckRocketsPoolConfig(_buf);
    }

    public int Id { get; private set; }
    public string Type { get; private set; }
    public Award_s Prize { get; private set; }
    public int Odds { get; private set; }
    public bool BroadFlg { get; private set; }
    public string BroadMsg { get; private set; }

    public const int __ID__ = -26380444;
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
        // BroadFlg prints as True or False through bool's ToString.
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "Prize:" + Prize + ","
        + "Odds:" + Odds + ","
        + "BroadFlg:" + BroadFlg + ","
        + "BroadMsg:" + BroadMsg + ","
        + "}";
    }
}
}
