/*
 * Holds one row with a single integer, GraNo, read from a ByteBuf. The mirror table builds these
 * rows and keys them by GraNo, and Resolve only invokes the PostResolve hook.
 */
namespace cfg.Npc
{
/// <summary>
///  需要表示Npc镜像的activity
/// </summary>
public sealed partial class NpcMirrorConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 359181333;
    public override int GetTypeId() => __ID__;

    public NpcMirrorConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Only this one field is read, and no PostInit hook is called after it, unlike the other
        // record constructors here.
        GraNo = _buf.ReadInt();
    }

    public static NpcMirrorConfig DeserializeNpcMirrorConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new NpcMirrorConfig(_buf);
    }

    /// <summary>
    /// 范围活动编号
    /// </summary>
    public int GraNo { get; private set; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
      this.PostResolve();
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }
    
    partial void PostResolve();

    
    
    public override string ToString()
    {
        return "{ "
        + "GraNo:" + GraNo + ","
        + "}";
    }
}

}
