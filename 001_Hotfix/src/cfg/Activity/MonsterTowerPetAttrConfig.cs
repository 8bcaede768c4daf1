/*
 * Holds per-Id pet attribute adjustments as two maps from attribute name to a double ratio, one
 * for additions and one for subtractions. The constructor reads the Id and both maps from a
 * ByteBuf. Resolve and TranslateText are empty.
 */
namespace cfg.Activity
{

/// <summary>
/// 魔塔宠物属性配置
/// </summary>
public sealed class MonsterTowerPetAttrConfig :  Bright.Config.BeanBase 
{
    public MonsterTowerPetAttrConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);AttrAdd = new System.Collections.Generic.Dictionary<string, double>(n * 3 / 2);for(var i = 0 ; i < n ; i++) { string _k; _k = _buf.ReadString(); double _v; _v = _buf.ReadDouble(); AttrAdd.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);AttrDec = new System.Collections.Generic.Dictionary<string, double>(n * 3 / 2);for(var i = 0 ; i < n ; i++) { string _k; _k = _buf.ReadString(); double _v; _v = _buf.ReadDouble(); AttrDec.Add(_k, _v); }}
    }

    public static MonsterTowerPetAttrConfig DeserializeMonsterTowerPetAttrConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Activity.MonsterTowerPetAttrConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 宠物累加比率
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> AttrAdd { get; private set; }
    /// <summary>
    /// 宠物累减比率
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> AttrDec { get; private set; }

    public const int __ID__ = -15565340;
    public override int GetTypeId() => __ID__;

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
        + "AttrAdd:" + Bright.Common.StringUtil.CollectionToString(AttrAdd) + ","
        + "AttrDec:" + Bright.Common.StringUtil.CollectionToString(AttrDec) + ","
        + "}";
    }
}

}
