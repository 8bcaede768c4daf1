/*
 * Holds one message record decoded from a ByteBuf. The constructor reads Id and then Msg, and then
 * runs the optional PostInit hook. Resolve and TranslateText are per-record steps that the message
 * table calls on each row.
 */
namespace cfg.Message
{
/// <summary>
///  消息弹窗
/// </summary>
public sealed partial class MsgConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 895830204;
    public override int GetTypeId() => __ID__;

    public MsgConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The read order must match the serialized layout, because swapping these two reads would
        // misalign every later byte in the table.
        Id = _buf.ReadInt();
        Msg = _buf.ReadString();
        PostInit();
    }

    public static MsgConfig DeserializeMsgConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new MsgConfig(_buf);
    }

    /// <summary>
    /// 键值
    /// </summary>
    public int Id { get; private set; }
    public string Msg { get; private set; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
      this.PostResolve();
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }
    
    partial void PostInit();
    partial void PostResolve();

    
    
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}

}
