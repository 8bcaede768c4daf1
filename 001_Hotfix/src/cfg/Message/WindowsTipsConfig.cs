/*
 * Holds one window tip row with Id, Title and Msg, read from a ByteBuf in that fixed order before
 * the PostInit hook runs. Resolve only triggers PostResolve, and TranslateText leaves the strings
 * unchanged.
 */
namespace cfg.Message
{
/// <summary>
///  窗口提示文字
/// </summary>
public sealed partial class WindowsTipsConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1386685162;
    public override int GetTypeId() => __ID__;

    public WindowsTipsConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
        PostInit();
    }

    public static WindowsTipsConfig DeserializeWindowsTipsConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new WindowsTipsConfig(_buf);
    }

    /// <summary>
    /// 编号
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 标题
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 文本
    /// </summary>
    public string Msg { get; private set; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
      this.PostResolve();
    }

    /// <summary>
    /// The translator is never invoked, so Title and Msg keep the text read from the buffer.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }
    
    partial void PostInit();
    partial void PostResolve();

    
    
    /// <summary>
    /// Produces output such as { Id:7,Title:Hi,Msg:Ok,}, where every field is followed by a comma,
    /// including the last one.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}

}
