/*
 * Reads one chat bubble style into a read-only record: an id, left and right image names and a
 * mirror flag, taken from a binary buffer. TbChatBoxConfig indexes these records by Id.
 */
namespace cfg.Chat
{
public sealed class ChatBoxConfig : Bright.Config.BeanBase 
{
    public ChatBoxConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id is read first and later becomes the lookup key in TbChatBoxConfig, so it has to be
        // unique across the table.
        Id = _buf.ReadInt();
        Left = _buf.ReadString();
        Right = _buf.ReadString();
        Mirror = _buf.ReadBool();
    }

    public static ChatBoxConfig DeserializeChatBoxConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Chat.ChatBoxConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 气泡使用的左图
    /// </summary>
    public string Left { get; private set; }
    /// <summary>
    /// 气泡使用的右图
    /// </summary>
    public string Right { get; private set; }
    /// <summary>
    /// 是否可以左右镜像
    /// </summary>
    public bool Mirror { get; private set; }
    
    public const int __ID__ = 771225695;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Left:" + Left + ","
        + "Right:" + Right + ","
        + "Mirror:" + Mirror + ","
        + "}";
    }
}

}
