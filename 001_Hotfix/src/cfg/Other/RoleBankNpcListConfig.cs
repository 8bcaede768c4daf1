/*
 * Holds a pair of integers, Id and Npcidx, read from a ByteBuf through the static factory. Resolve
 * is empty, so Npcidx stays a plain integer and is never turned into a reference to another table.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class RoleBankNpcListConfig :  Bright.Config.BeanBase 
{
    public RoleBankNpcListConfig(ByteBuf _buf) 
    {
            // Id is read first and Npcidx second. The two ReadInt calls read the buffer in
            // sequence, so their order decides which value lands in which property.
            Id = _buf.ReadInt();
            Npcidx = _buf.ReadInt();
            
        
    }

    public static RoleBankNpcListConfig DeserializeRoleBankNpcListConfig(ByteBuf _buf)
    {
        return new Other.RoleBankNpcListConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    
    /// <summary>
    /// 中继nid注册表id
    /// </summary>
    public int Npcidx { get; private set; }
   
    public const int __ID__ = -40858639;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Npcidx:" + Npcidx + ","
        + "}";
    }
}
}
