/*
 * Holds one halo-effect record of four integers followed by two strings, read from a ByteBuf in a
 * fixed order. The static factory builds the record and ToString lists all six fields. Resolve and
 * TranslateText are empty, so Name and Memo keep the text exactly as it was read.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class RoleHaloConfig :  Bright.Config.BeanBase 
{
    public RoleHaloConfig(ByteBuf _buf) 
    {
            // The four ReadInt calls must come before the two ReadString calls, in exactly this
            // order, to match the serialized layout. Moving any one read shifts every later field.
            Id = _buf.ReadInt();
            Grano = _buf.ReadInt();
            Time = _buf.ReadInt();
            Icon = _buf.ReadInt();
            Name = _buf.ReadString();
            Memo = _buf.ReadString();
            
        
    }

    public static RoleHaloConfig DeserializeRoleHaloConfig(ByteBuf _buf)
    {
        return new Other.RoleHaloConfig(_buf);
    }

    /// <summary>
    /// 编号
    /// </summary>
    public int Id { get; private set; }
    
    /// <summary>
    ///  #状态0维持
    /// </summary>
    public int Grano { get; private set; }
    
    /// <summary>
    /// 持续时间(min)
    /// </summary>
    public int Time { get; private set; }
    
    /// <summary>
    /// 道具表情id
    /// </summary>
    public int Icon { get; private set; }
    
    /// <summary>
    /// 效果名称
    /// </summary>
    public string Name { get; private set; }
    
    /// <summary>
    /// 描述
    /// </summary>
    public string Memo { get; private set; }
   
    public const int __ID__ = -773625198;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The strings are joined with +, so a null Name shows as empty text. For example, the
        // result could be { Id:1,Grano:0,Time:30,Icon:5,Name:,Memo:x,}.
        return "{ "
        + "Id:" + Id + ","
        + "Grano:" + Grano + ","
        + "Time:" + Time + ","
        + "Icon:" + Icon + ","
        + "Name:" + Name + ","
        + "Memo:" + Memo + ","
        + "}";
    }
}
}
