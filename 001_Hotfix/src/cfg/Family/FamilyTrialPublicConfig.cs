/*
 * Holds one activity exchange row of three ints (Id, Need and Active), read from a Bright ByteBuf
 * in that order. DeserializeFamilyTrialPublicConfig forwards to the constructor. The empty Resolve
 * and TranslateText still let a table call them on every row.
 */
namespace cfg.Family
{

/// <summary>
/// 宗族活跃度兑奖
/// </summary>
public sealed class FamilyTrialPublicConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1037534797;
    public override int GetTypeId() => __ID__;

    public FamilyTrialPublicConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Need = _buf.ReadInt();
        Active = _buf.ReadInt();
    }

    public static FamilyTrialPublicConfig DeserializeFamilyTrialPublicConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Family.FamilyTrialPublicConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 开启条件
    /// </summary>
    public int Need { get; private set; }
    /// <summary>
    /// 获得活跃度值
    /// </summary>
    public int Active { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Output looks like "{ Id:1,Need:100,Active:5,}", with a comma after every field.
        return "{ "
        + "Id:" + Id + ","
        + "Need:" + Need + ","
        + "Active:" + Active + ","
        + "}";
    }
}

}
