/*
 * Holds one trial boss display row: an id, a list of ints, an int image value and a name string,
 * read from a Bright ByteBuf in that order. Resolve and TranslateText are empty, so BossName is
 * returned exactly as read.
 */
namespace cfg.Family
{

/// <summary>
/// 宗族试炼显示
/// </summary>
public sealed class FamilyTrialBossConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -140920393;
    public override int GetTypeId() => __ID__;

    public FamilyTrialBossConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Enemy = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); Enemy.Add(_e0);}}
        BoosImage = _buf.ReadInt();
        BossName = _buf.ReadString();
    }

    public static FamilyTrialBossConfig DeserializeFamilyTrialBossConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Family.FamilyTrialBossConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 敌人模型
    /// </summary>
    public System.Collections.Generic.List<int> Enemy { get; private set; }
    /// <summary>
    /// Boss头像
    /// </summary>
    public int BoosImage { get; private set; }
    /// <summary>
    /// Boss名字
    /// </summary>
    public string BossName { get; private set; }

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
        + "Enemy:" + Bright.Common.StringUtil.CollectionToString(Enemy) + ","
        + "BoosImage:" + BoosImage + ","
        + "BossName:" + BossName + ","
        + "}";
    }
}

}
