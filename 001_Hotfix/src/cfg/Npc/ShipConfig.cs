/*
 * Decodes one ship row from a ByteBuf: a name, several scalar integers and two integer lists, read
 * strictly in declaration order and then passed to the PostInit hook. Each list is read as a
 * length prefix followed by that many ints, with the count capped by the buffer's Size. Resolve
 * only invokes PostResolve, and TranslateText leaves Name untouched.
 */
using System.Collections.Generic;
using Bright.Common;


namespace cfg.Npc
{
public sealed partial class ShipConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1912086005;
    public override int GetTypeId() => __ID__;

    public ShipConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        EnterMapid = _buf.ReadInt();
        EnterFloor = _buf.ReadInt();
        EnterX = _buf.ReadInt();
        EnterY = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);InFloors = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); InFloors.Add(_e0);}}
        // These five ints follow the InFloors list in the stream, so inserting a read before them
        // would shift every value after it.
        AnnounceTime = _buf.ReadInt();
        OriHarbor = _buf.ReadInt();
        DestHarbor = _buf.ReadInt();
        StopTime = _buf.ReadInt();
        ReqTime = _buf.ReadInt();
        {int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);Routes = new System.Collections.Generic.List<int>(n6);for(var i6 = 0 ; i6 < n6 ; i6++) { int _e6;  _e6 = _buf.ReadInt(); Routes.Add(_e6);}}
        PostInit();
    }

    public static ShipConfig DeserializeShipConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ShipConfig(_buf);
    }

    /// <summary>
    /// 船ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 船名字
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 入场地图ID
    /// </summary>
    public int EnterMapid { get; private set; }
    /// <summary>
    /// 入场层数
    /// </summary>
    public int EnterFloor { get; private set; }
    /// <summary>
    /// 入场x坐标
    /// </summary>
    public int EnterX { get; private set; }
    /// <summary>
    /// 入场Y坐标
    /// </summary>
    public int EnterY { get; private set; }
    /// <summary>
    /// 预告显示的船停留层数
    /// </summary>
    public System.Collections.Generic.List<int> InFloors { get; private set; }
    /// <summary>
    /// 船靠港时间
    /// </summary>
    public int AnnounceTime { get; private set; }
    /// <summary>
    /// 起航港口
    /// </summary>
    public int OriHarbor { get; private set; }
    /// <summary>
    /// 目的港口
    /// </summary>
    public int DestHarbor { get; private set; }
    /// <summary>
    /// 船停留时间(靠港预告和停留时间最大值才影响下一次进度)
    /// </summary>
    public int StopTime { get; private set; }
    /// <summary>
    /// 自己起航到对方港口所需的时间/min
    /// </summary>
    public int ReqTime { get; private set; }
    /// <summary>
    /// 船路线
    /// </summary>
    public System.Collections.Generic.List<int> Routes { get; private set; }
   
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
      this.PostResolve();
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }
    
    partial void PostInit();
    partial void PostResolve();

    
    
    /// <summary>
    /// The two lists are rendered through StringUtil.CollectionToString, and every field, including
    /// the last, ends with a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "EnterMapid:" + EnterMapid + ","
        + "EnterFloor:" + EnterFloor + ","
        + "EnterX:" + EnterX + ","
        + "EnterY:" + EnterY + ","
        + "InFloors:" + Bright.Common.StringUtil.CollectionToString(InFloors) + ","
        + "AnnounceTime:" + AnnounceTime + ","
        + "OriHarbor:" + OriHarbor + ","
        + "DestHarbor:" + DestHarbor + ","
        + "StopTime:" + StopTime + ","
        + "ReqTime:" + ReqTime + ","
        + "Routes:" + Bright.Common.StringUtil.CollectionToString(Routes) + ","
        + "}";
    }
}

}
