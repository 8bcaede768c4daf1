/*
 * Holds one condition record made of two strings, read from a Bright ByteBuf in the order
 * Condition then Name. The static factory only calls the constructor, and Resolve and
 * TranslateText do nothing here.
 */
namespace cfg
{
public sealed class TaskCondition : Bright.Config.BeanBase
{
    public const int __ID__ = 1859644662;
    
    public TaskCondition(Bright.Serialization.ByteBuf _buf) 
    {
        // The buffer is consumed in sequence, so these two reads must keep this order; swapping
        // them would put each string into the other property.
        Condition = _buf.ReadString();
        Name = _buf.ReadString();
    }

    public static TaskCondition DeserializeTaskCondition(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.TaskCondition(_buf);
    }

    /// <summary>
    /// 条件
    /// </summary>
    public string Condition { get; private set; }
    /// <summary>
    /// 条件名
    /// </summary>
    public string Name { get; private set; }

    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The result always ends with a comma before the closing brace, for example "{
        // Condition:a,Name:b,}".
        return "{ "
        + "Condition:" + Condition + ","
        + "Name:" + Name + ","
        + "}";
    }
}
}
