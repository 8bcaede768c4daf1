/*
 * Pet enhancement cost config record holding an id and a minimum and maximum level, read as three
 * ints from a ByteBuf and exposed read-only.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg
{
/// <summary>
///宠物强化消耗
/// </summary>
public sealed class PetCommit_s :  Bright.Config.BeanBase 
{
    public const int __ID__ = -144182902;
    /// <summary>
    /// Fields are read in the order Id, Minlv, Maxlv; no check is made that Minlv does not exceed
    /// Maxlv.
    /// </summary>
    public PetCommit_s(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Minlv = _buf.ReadInt();
        Maxlv = _buf.ReadInt();
    }

    public static PetCommit_s DeserializePetCommit_s(ByteBuf _buf)
    {
        return new cfg.PetCommit_s(_buf);
    }

    /// <summary>
    /// 需求配置
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 当前等级*号的最小强化配置取道具k2
    /// </summary>
    public int Minlv { get; private set; }
    /// <summary>
    /// 当前等级*号的最大强化配置取道具k2
    /// </summary>
    public int Maxlv { get; private set; }
   
    /// <summary>
    /// Returns the fixed __ID__ constant that identifies this record type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Both this and TranslateText have empty bodies, so the record is unchanged by them.
    /// </summary>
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
        + "Minlv:" + Minlv + ","
        + "Maxlv:" + Maxlv + ","
        + "}";
    }
}

}
