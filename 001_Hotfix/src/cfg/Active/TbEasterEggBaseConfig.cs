/*
 * Wraps the single row of the EasterEgg base table read from a Bright ByteBuf and exposes its cost
 * and reward lists, day count, draw dictionaries and protection arguments as read-only properties.
 * Resolve and TranslateText pass straight through to that row.
 */
namespace cfg.Active
{
/// <summary>
/// 这是砸金蛋活动的基础表
/// </summary>
public class TbEasterEggBaseConfig
{
    private readonly EasterEggBaseConfig _data;

    public TbEasterEggBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Exactly one row is allowed; a count of 0 or 2 throws SerializationException before any
        // field is read.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = EasterEggBaseConfig.DeserializeEasterEggBaseConfig(_buf);
    }

    /// <summary>
    /// 每次砸蛋需求的物品
    /// </summary>
    public System.Collections.Generic.List<Award_s> EggCost => _data.EggCost;
    /// <summary>
    /// 每次砸蛋获得的物品
    /// </summary>
    public System.Collections.Generic.List<Award_s> EggReward => _data.EggReward;
    /// <summary>
    /// 活动天数（天数达到会后清空金蛋进度）
    /// </summary>
    public int LastDay => _data.LastDay;
    /// <summary>
    /// 开启金蛋层数需求的物品
    /// </summary>
    public System.Collections.Generic.List<Award_s> OpenCost => _data.OpenCost;
    /// <summary>
    /// GM使用的第一次免费抽取出金蛋的层数对应需求的随机值
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> FirstDraw => _data.FirstDraw;
    /// <summary>
    /// GM使用的免费抽取出金蛋的层数对应需求的随机值
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> FreeDraw => _data.FreeDraw;
    /// <summary>
    /// GM使用的收费抽取出金蛋的层数对应需求的随机值
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> ProtectDraw => _data.ProtectDraw;
    /// <summary>
    /// 特殊发放保护值的参数
    /// </summary>
    public System.Collections.Generic.List<int> ProtectArgs => _data.ProtectArgs;

    /// <summary>
    /// Resolve forwards the shared table dictionary to the one row.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// TranslateText hands the two-string translator to the row, which applies it to its own text.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
