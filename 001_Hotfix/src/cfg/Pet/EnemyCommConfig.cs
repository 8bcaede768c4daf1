/*
 * Builds a read-only record of two strings and 46 integers from a ByteBuf, in one fixed read
 * order. The constructor, also used by the static DeserializeEnemyCommConfig, is the only place
 * values are set; everything afterwards only reads them. Besides single scalar fields, the
 * integers include numbered blocks: ten ITEM slots, ten ITEMPROB slots, five STEALITEM slots and
 * five STEALITEMPROB slots. Each block is read whole before the next one starts. GetTypeId returns
 * the class constant, Resolve and TranslateText do nothing, and ToString lists all 48 values.
 */
namespace cfg.Pet
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class EnemyCommConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Type identifier handed out by GetTypeId. It is a constant, so it is the same for every
    /// record of this class.
    /// </summary>
    public const int __ID__ = 1615427591;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Both strings are read before any integer, so ENEMYID is the third value read even though it
    /// is the first int.
    /// </summary>
    public EnemyCommConfig(ByteBuf _buf) 
    {
        ENEMYNAME = _buf.ReadString();
        ENEMYTACTICSOPTION = _buf.ReadString();
        ENEMYID = _buf.ReadInt();
        ENEMYTEMPNO = _buf.ReadInt();
        // ENEMYLVMIN and ENEMYLVMAX, like the CREATE MIN/MAX pair after them, are stored as read.
        // Nothing here ensures the minimum is not above the maximum.
        ENEMYLVMIN = _buf.ReadInt();
        ENEMYLVMAX = _buf.ReadInt();
        ENEMYCREATEMINNUM = _buf.ReadInt();
        ENEMYCREATEMAXNUM = _buf.ReadInt();
        ENEMYTACTICS = _buf.ReadInt();
        ENEMYEXP = _buf.ReadInt();
        ENEMYDUELPOINT = _buf.ReadInt();
        ENEMYSTYLE = _buf.ReadInt();
        ENEMYPETFLG = _buf.ReadInt();
        // ENEMYITEM1 is the 14th value read and ENEMYITEMPROB1 the 24th, so same-numbered slots of
        // the two blocks sit ten reads apart. Adding an eleventh item slot would move every
        // ITEMPROB value by one.
        ENEMYITEM1 = _buf.ReadInt();
        ENEMYITEM2 = _buf.ReadInt();
        ENEMYITEM3 = _buf.ReadInt();
        ENEMYITEM4 = _buf.ReadInt();
        ENEMYITEM5 = _buf.ReadInt();
        ENEMYITEM6 = _buf.ReadInt();
        ENEMYITEM7 = _buf.ReadInt();
        ENEMYITEM8 = _buf.ReadInt();
        ENEMYITEM9 = _buf.ReadInt();
        ENEMYITEM10 = _buf.ReadInt();
        // The ITEMPROB block runs from read 24 to read 33. It is taken only from its position in
        // the stream, with no sum or range check against other values.
        ENEMYITEMPROB1 = _buf.ReadInt();
        ENEMYITEMPROB2 = _buf.ReadInt();
        ENEMYITEMPROB3 = _buf.ReadInt();
        ENEMYITEMPROB4 = _buf.ReadInt();
        ENEMYITEMPROB5 = _buf.ReadInt();
        ENEMYITEMPROB6 = _buf.ReadInt();
        ENEMYITEMPROB7 = _buf.ReadInt();
        ENEMYITEMPROB8 = _buf.ReadInt();
        ENEMYITEMPROB9 = _buf.ReadInt();
        ENEMYITEMPROB10 = _buf.ReadInt();
        // The steal blocks are half the size of the item blocks: five ENEMYSTEALITEM values (reads
        // 34 to 38), then five ENEMYSTEALITEMPROB values (reads 39 to 43).
        ENEMYSTEALITEM1 = _buf.ReadInt();
        ENEMYSTEALITEM2 = _buf.ReadInt();
        ENEMYSTEALITEM3 = _buf.ReadInt();
        ENEMYSTEALITEM4 = _buf.ReadInt();
        ENEMYSTEALITEM5 = _buf.ReadInt();
        ENEMYSTEALITEMPROB1 = _buf.ReadInt();
        ENEMYSTEALITEMPROB2 = _buf.ReadInt();
        ENEMYSTEALITEMPROB3 = _buf.ReadInt();
        ENEMYSTEALITEMPROB4 = _buf.ReadInt();
        ENEMYSTEALITEMPROB5 = _buf.ReadInt();
        // Final scalars. ENEMYMSG is the 48th and last read, and nothing afterwards checks whether
        // the buffer has more data.
        ENEMYBOSSFLG = _buf.ReadInt();
        ENEMYACTIONFLG = _buf.ReadInt();
        ENEMYSUMMON1 = _buf.ReadInt();
        ENEMYSUMMON2 = _buf.ReadInt();
        ENEMYMSG = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that only calls the constructor. It does no caching and no checks, so each
    /// call builds a fresh record.
    /// </summary>
    public static EnemyCommConfig DeserializeEnemyCommConfig(ByteBuf _buf)
    {
        return new EnemyCommConfig(_buf);
    }

    /// <summary>
    /// Private setters: once the constructor returns, none of these 48 values can be reassigned,
    /// since nothing else in the class writes them.
    /// </summary>
    public string ENEMYNAME { get; private set; }
    public string ENEMYTACTICSOPTION { get; private set; }
    public int ENEMYID { get; private set; }
    public int ENEMYTEMPNO { get; private set; }
    public int ENEMYLVMIN { get; private set; }
    public int ENEMYLVMAX { get; private set; }
    public int ENEMYCREATEMINNUM { get; private set; }
    public int ENEMYCREATEMAXNUM { get; private set; }
    public int ENEMYTACTICS { get; private set; }
    public int ENEMYEXP { get; private set; }
    public int ENEMYDUELPOINT { get; private set; }
    public int ENEMYSTYLE { get; private set; }
    public int ENEMYPETFLG { get; private set; }
    public int ENEMYITEM1 { get; private set; }
    public int ENEMYITEM2 { get; private set; }
    public int ENEMYITEM3 { get; private set; }
    public int ENEMYITEM4 { get; private set; }
    public int ENEMYITEM5 { get; private set; }
    public int ENEMYITEM6 { get; private set; }
    public int ENEMYITEM7 { get; private set; }
    public int ENEMYITEM8 { get; private set; }
    public int ENEMYITEM9 { get; private set; }
    public int ENEMYITEM10 { get; private set; }
    public int ENEMYITEMPROB1 { get; private set; }
    public int ENEMYITEMPROB2 { get; private set; }
    public int ENEMYITEMPROB3 { get; private set; }
    public int ENEMYITEMPROB4 { get; private set; }
    public int ENEMYITEMPROB5 { get; private set; }
    public int ENEMYITEMPROB6 { get; private set; }
    public int ENEMYITEMPROB7 { get; private set; }
    public int ENEMYITEMPROB8 { get; private set; }
    public int ENEMYITEMPROB9 { get; private set; }
    public int ENEMYITEMPROB10 { get; private set; }
    public int ENEMYSTEALITEM1 { get; private set; }
    public int ENEMYSTEALITEM2 { get; private set; }
    public int ENEMYSTEALITEM3 { get; private set; }
    public int ENEMYSTEALITEM4 { get; private set; }
    public int ENEMYSTEALITEM5 { get; private set; }
    public int ENEMYSTEALITEMPROB1 { get; private set; }
    public int ENEMYSTEALITEMPROB2 { get; private set; }
    public int ENEMYSTEALITEMPROB3 { get; private set; }
    public int ENEMYSTEALITEMPROB4 { get; private set; }
    public int ENEMYSTEALITEMPROB5 { get; private set; }
    public int ENEMYBOSSFLG { get; private set; }
    public int ENEMYACTIONFLG { get; private set; }
    public int ENEMYSUMMON1 { get; private set; }
    public int ENEMYSUMMON2 { get; private set; }
    public int ENEMYMSG { get; private set; }

    /// <summary>
    /// Empty body: _tables is never consulted, so the record stays exactly as decoded.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// The translator is never called, so ENEMYNAME and ENEMYTACTICSOPTION keep the text read from
    /// the buffer.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Pairs appear in declaration order, which matches the read order, and each pair ends in a
        // comma, including the last. A null string field would print as an empty value, e.g.
        // "ENEMYNAME:,".
        return "{ "
        + "ENEMYNAME:" + ENEMYNAME + ","
        + "ENEMYTACTICSOPTION:" + ENEMYTACTICSOPTION + ","
        + "ENEMYID:" + ENEMYID + ","
        + "ENEMYTEMPNO:" + ENEMYTEMPNO + ","
        + "ENEMYLVMIN:" + ENEMYLVMIN + ","
        + "ENEMYLVMAX:" + ENEMYLVMAX + ","
        + "ENEMYCREATEMINNUM:" + ENEMYCREATEMINNUM + ","
        + "ENEMYCREATEMAXNUM:" + ENEMYCREATEMAXNUM + ","
        + "ENEMYTACTICS:" + ENEMYTACTICS + ","
        + "ENEMYEXP:" + ENEMYEXP + ","
        + "ENEMYDUELPOINT:" + ENEMYDUELPOINT + ","
        + "ENEMYSTYLE:" + ENEMYSTYLE + ","
        + "ENEMYPETFLG:" + ENEMYPETFLG + ","
        + "ENEMYITEM1:" + ENEMYITEM1 + ","
        + "ENEMYITEM2:" + ENEMYITEM2 + ","
        + "ENEMYITEM3:" + ENEMYITEM3 + ","
        + "ENEMYITEM4:" + ENEMYITEM4 + ","
        + "ENEMYITEM5:" + ENEMYITEM5 + ","
        + "ENEMYITEM6:" + ENEMYITEM6 + ","
        + "ENEMYITEM7:" + ENEMYITEM7 + ","
        + "ENEMYITEM8:" + ENEMYITEM8 + ","
        + "ENEMYITEM9:" + ENEMYITEM9 + ","
        + "ENEMYITEM10:" + ENEMYITEM10 + ","
        + "ENEMYITEMPROB1:" + ENEMYITEMPROB1 + ","
        + "ENEMYITEMPROB2:" + ENEMYITEMPROB2 + ","
        + "ENEMYITEMPROB3:" + ENEMYITEMPROB3 + ","
        + "ENEMYITEMPROB4:" + ENEMYITEMPROB4 + ","
        + "ENEMYITEMPROB5:" + ENEMYITEMPROB5 + ","
        + "ENEMYITEMPROB6:" + ENEMYITEMPROB6 + ","
        + "ENEMYITEMPROB7:" + ENEMYITEMPROB7 + ","
        + "ENEMYITEMPROB8:" + ENEMYITEMPROB8 + ","
        + "ENEMYITEMPROB9:" + ENEMYITEMPROB9 + ","
        + "ENEMYITEMPROB10:" + ENEMYITEMPROB10 + ","
        + "ENEMYSTEALITEM1:" + ENEMYSTEALITEM1 + ","
        + "ENEMYSTEALITEM2:" + ENEMYSTEALITEM2 + ","
        + "ENEMYSTEALITEM3:" + ENEMYSTEALITEM3 + ","
        + "ENEMYSTEALITEM4:" + ENEMYSTEALITEM4 + ","
        + "ENEMYSTEALITEM5:" + ENEMYSTEALITEM5 + ","
        + "ENEMYSTEALITEMPROB1:" + ENEMYSTEALITEMPROB1 + ","
        + "ENEMYSTEALITEMPROB2:" + ENEMYSTEALITEMPROB2 + ","
        + "ENEMYSTEALITEMPROB3:" + ENEMYSTEALITEMPROB3 + ","
        + "ENEMYSTEALITEMPROB4:" + ENEMYSTEALITEMPROB4 + ","
        + "ENEMYSTEALITEMPROB5:" + ENEMYSTEALITEMPROB5 + ","
        + "ENEMYBOSSFLG:" + ENEMYBOSSFLG + ","
        + "ENEMYACTIONFLG:" + ENEMYACTIONFLG + ","
        + "ENEMYSUMMON1:" + ENEMYSUMMON1 + ","
        + "ENEMYSUMMON2:" + ENEMYSUMMON2 + ","
        + "ENEMYMSG:" + ENEMYMSG + ","
        + "}";
    }
}

}
