/*
 * Deserializes one dialogue row for the brawl PK mode from a ByteBuf: a string id, a bool flag and
 * a dialogue string, read in that order by the constructor. TbFlurryPkTalkMapConfig indexes rows
 * by the string Id, so that value must be unique across the table.
 */
namespace cfg.Battle
{
/// <summary>
/// 乱斗pk对白表
/// </summary>
public sealed class FlurryPkTalkMapConfig :  Bright.Config.BeanBase 
{
    public FlurryPkTalkMapConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadString();
        NotCompleted = _buf.ReadBool();
        Talk = _buf.ReadString();
    }

    public static FlurryPkTalkMapConfig DeserializeFlurryPkTalkMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Battle.FlurryPkTalkMapConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public string Id { get; private set; }
    /// <summary>
    /// 没完成时对白
    /// </summary>
    public bool NotCompleted { get; private set; }
    /// <summary>
    /// 对白
    /// </summary>
    public string Talk { get; private set; }
   
    public const int __ID__ = -1362856777;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Nothing to resolve: all three fields are plain values.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "NotCompleted:" + NotCompleted + ","
        + "Talk:" + Talk + ","
        + "}";
    }
}
}
