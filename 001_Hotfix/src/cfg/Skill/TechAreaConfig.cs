/*
 * Holds one read-only row of the tech-area table, built from a Bright ByteBuf that
 * TbTechAreaConfig reads once per row. The constructor reads a string and then thirty-three
 * integers in a fixed order: identifiers and placement values, TECHAREAFAILEDPROB, ten item ids,
 * ten TECHAREAITEMPROB values and TECHAREANEEDITEM. Private setters keep the row fixed after
 * construction. Resolve does nothing, and TranslateText leaves the name unchanged.
 */
using System;

namespace cfg.Skill
{
public sealed class TechAreaConfig :  Bright.Config.BeanBase 
{
    public TechAreaConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Unlike in the other rows, the string comes first here; moving this read shifts the
        // layout for every field after it.
        TECHAREANAME = _buf.ReadString();
        // TbTechAreaConfig indexes rows by TECHAREAID, so it must differ between rows.
        TECHAREAID = _buf.ReadInt();
        TECHAREASKILLID = _buf.ReadInt();
        TECHAREACFGID = _buf.ReadInt();
        TECHAREASEQNO = _buf.ReadInt();
        TECHAREAMAPID = _buf.ReadInt();
        TECHAREAFLOOR = _buf.ReadInt();
        // Corner coordinates are read in the order FROMX, FROMY, TOX, TOY; the two pairs are not
        // ordered or checked against each other here.
        TECHAREAFROMX = _buf.ReadInt();
        TECHAREAFROMY = _buf.ReadInt();
        TECHAREATOX = _buf.ReadInt();
        TECHAREATOY = _buf.ReadInt();
        TECHAREAZORDER = _buf.ReadInt();
        TECHAREAFAILEDPROB = _buf.ReadInt();
        // The ten item ids come as one contiguous block before any of the ten TECHAREAITEMPROB
        // values, not as alternating id and value pairs.
        TECHAREAITEMID1 = _buf.ReadInt();
        TECHAREAITEMID2 = _buf.ReadInt();
        TECHAREAITEMID3 = _buf.ReadInt();
        TECHAREAITEMID4 = _buf.ReadInt();
        TECHAREAITEMID5 = _buf.ReadInt();
        TECHAREAITEMID6 = _buf.ReadInt();
        TECHAREAITEMID7 = _buf.ReadInt();
        TECHAREAITEMID8 = _buf.ReadInt();
        TECHAREAITEMID9 = _buf.ReadInt();
        TECHAREAITEMID10 = _buf.ReadInt();
        // Nothing in this class ties TECHAREAITEMPROBn to TECHAREAITEMIDn; they match only by
        // their numeric suffix.
        TECHAREAITEMPROB1 = _buf.ReadInt();
        TECHAREAITEMPROB2 = _buf.ReadInt();
        TECHAREAITEMPROB3 = _buf.ReadInt();
        TECHAREAITEMPROB4 = _buf.ReadInt();
        TECHAREAITEMPROB5 = _buf.ReadInt();
        TECHAREAITEMPROB6 = _buf.ReadInt();
        TECHAREAITEMPROB7 = _buf.ReadInt();
        TECHAREAITEMPROB8 = _buf.ReadInt();
        TECHAREAITEMPROB9 = _buf.ReadInt();
        TECHAREAITEMPROB10 = _buf.ReadInt();
        // Last read of the row; the next row in the buffer starts right after it.
        TECHAREANEEDITEM = _buf.ReadInt();
    }

    /// <summary>
    /// Factory the table calls once per row; it forwards to the constructor.
    /// </summary>
    public static TechAreaConfig DeserializeTechAreaConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new TechAreaConfig(_buf);
    }

    public string TECHAREANAME { get; private set; }
    public int TECHAREAID { get; private set; }
    public int TECHAREASKILLID { get; private set; }
    public int TECHAREACFGID { get; private set; }
    public int TECHAREASEQNO { get; private set; }
    public int TECHAREAMAPID { get; private set; }
    public int TECHAREAFLOOR { get; private set; }
    public int TECHAREAFROMX { get; private set; }
    public int TECHAREAFROMY { get; private set; }
    public int TECHAREATOX { get; private set; }
    public int TECHAREATOY { get; private set; }
    public int TECHAREAZORDER { get; private set; }
    public int TECHAREAFAILEDPROB { get; private set; }
    public int TECHAREAITEMID1 { get; private set; }
    public int TECHAREAITEMID2 { get; private set; }
    public int TECHAREAITEMID3 { get; private set; }
    public int TECHAREAITEMID4 { get; private set; }
    public int TECHAREAITEMID5 { get; private set; }
    public int TECHAREAITEMID6 { get; private set; }
    public int TECHAREAITEMID7 { get; private set; }
    public int TECHAREAITEMID8 { get; private set; }
    public int TECHAREAITEMID9 { get; private set; }
    public int TECHAREAITEMID10 { get; private set; }
    public int TECHAREAITEMPROB1 { get; private set; }
    public int TECHAREAITEMPROB2 { get; private set; }
    public int TECHAREAITEMPROB3 { get; private set; }
    public int TECHAREAITEMPROB4 { get; private set; }
    public int TECHAREAITEMPROB5 { get; private set; }
    public int TECHAREAITEMPROB6 { get; private set; }
    public int TECHAREAITEMPROB7 { get; private set; }
    public int TECHAREAITEMPROB8 { get; private set; }
    public int TECHAREAITEMPROB9 { get; private set; }
    public int TECHAREAITEMPROB10 { get; private set; }
    public int TECHAREANEEDITEM { get; private set; }

    /// <summary>
    /// Fixed identifier returned by GetTypeId, the same for every row.
    /// </summary>
    public const int __ID__ = 1074757346;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty: no field is looked up in other tables.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Empty, so TECHAREANAME keeps the text read from the buffer.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Debug text of all thirty-four fields as NAME:value, each followed by a comma, including the
    /// last; a null name prints as empty.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "TECHAREANAME:" + TECHAREANAME + ","
        + "TECHAREAID:" + TECHAREAID + ","
        + "TECHAREASKILLID:" + TECHAREASKILLID + ","
        + "TECHAREACFGID:" + TECHAREACFGID + ","
        + "TECHAREASEQNO:" + TECHAREASEQNO + ","
        + "TECHAREAMAPID:" + TECHAREAMAPID + ","
        + "TECHAREAFLOOR:" + TECHAREAFLOOR + ","
        + "TECHAREAFROMX:" + TECHAREAFROMX + ","
        + "TECHAREAFROMY:" + TECHAREAFROMY + ","
        + "TECHAREATOX:" + TECHAREATOX + ","
        + "TECHAREATOY:" + TECHAREATOY + ","
        + "TECHAREAZORDER:" + TECHAREAZORDER + ","
        + "TECHAREAFAILEDPROB:" + TECHAREAFAILEDPROB + ","
        + "TECHAREAITEMID1:" + TECHAREAITEMID1 + ","
        + "TECHAREAITEMID2:" + TECHAREAITEMID2 + ","
        + "TECHAREAITEMID3:" + TECHAREAITEMID3 + ","
        + "TECHAREAITEMID4:" + TECHAREAITEMID4 + ","
        + "TECHAREAITEMID5:" + TECHAREAITEMID5 + ","
        + "TECHAREAITEMID6:" + TECHAREAITEMID6 + ","
        + "TECHAREAITEMID7:" + TECHAREAITEMID7 + ","
        + "TECHAREAITEMID8:" + TECHAREAITEMID8 + ","
        + "TECHAREAITEMID9:" + TECHAREAITEMID9 + ","
        + "TECHAREAITEMID10:" + TECHAREAITEMID10 + ","
        + "TECHAREAITEMPROB1:" + TECHAREAITEMPROB1 + ","
        + "TECHAREAITEMPROB2:" + TECHAREAITEMPROB2 + ","
        + "TECHAREAITEMPROB3:" + TECHAREAITEMPROB3 + ","
        + "TECHAREAITEMPROB4:" + TECHAREAITEMPROB4 + ","
        + "TECHAREAITEMPROB5:" + TECHAREAITEMPROB5 + ","
        + "TECHAREAITEMPROB6:" + TECHAREAITEMPROB6 + ","
        + "TECHAREAITEMPROB7:" + TECHAREAITEMPROB7 + ","
        + "TECHAREAITEMPROB8:" + TECHAREAITEMPROB8 + ","
        + "TECHAREAITEMPROB9:" + TECHAREAITEMPROB9 + ","
        + "TECHAREAITEMPROB10:" + TECHAREAITEMPROB10 + ","
        + "TECHAREANEEDITEM:" + TECHAREANEEDITEM + ","
        + "}";
    }
}
}
