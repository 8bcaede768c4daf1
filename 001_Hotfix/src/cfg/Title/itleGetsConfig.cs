/*
 * Decodes one itleGetsConfig row from a ByteBuf, in the exact order the constructor gives. The row
 * holds an Id, two bool flags, several Min and Max int pairs, an equipment id and an item id, and
 * an int list EndFlg. Resolve and TranslateText are empty, so the row is complete once
 * constructed. ToString prints every field, with EndFlg rendered by CollectionToString.
 */
namespace cfg.Title {

using cfg;
using System;


public sealed class itleGetsConfig :  Bright.Config.BeanBase 
{
    public itleGetsConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Every field after Id depends on the earlier reads having consumed exactly the right
        // bytes; one misplaced read shifts everything that follows.
        Id = _buf.ReadInt();
        EquipFlg = _buf.ReadBool();
        FameFlg = _buf.ReadBool();
        MinFame = _buf.ReadInt();
        MaxFame = _buf.ReadInt();
        MinJob = _buf.ReadInt();
        MaxJob = _buf.ReadInt();
        EquipId = _buf.ReadInt();
        // EndFlg follows ItemId. Its size is capped at _buf.Size with Math.Min, then that many
        // ints are read into a new list; a size of 0 leaves an empty list, not null.
        ItemId = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);EndFlg = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;_e = _buf.ReadInt(); EndFlg.Add(_e);}}
        MinGold = _buf.ReadInt();
        MaxGold = _buf.ReadInt();
    }

    public static itleGetsConfig DeserializeitleGetsConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Title.itleGetsConfig(_buf);
    }

    public int Id { get; private set; }
    public bool EquipFlg { get; private set; }
    public bool FameFlg { get; private set; }
    public int MinFame { get; private set; }
    public int MaxFame { get; private set; }
    public int MinJob { get; private set; }
    public int MaxJob { get; private set; }
    public int EquipId { get; private set; }
    public int ItemId { get; private set; }
    public System.Collections.Generic.List<int> EndFlg { get; private set; }
    public int MinGold { get; private set; }
    public int MaxGold { get; private set; }
   
    public const int __ID__ = -608916743;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "EquipFlg:" + EquipFlg + ","
        + "FameFlg:" + FameFlg + ","
        + "MinFame:" + MinFame + ","
        + "MaxFame:" + MaxFame + ","
        + "MinJob:" + MinJob + ","
        + "MaxJob:" + MaxJob + ","
        + "EquipId:" + EquipId + ","
        + "ItemId:" + ItemId + ","
        + "EndFlg:" + Bright.Common.StringUtil.CollectionToString(EndFlg) + ","
        + "MinGold:" + MinGold + ","
        + "MaxGold:" + MaxGold + ","
        + "}";
    }
}

}
