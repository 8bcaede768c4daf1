/*
 * Builds one enemy-talk record from a ByteBuf as twenty-six consecutive ints. An id comes first,
 * then five groups of five values each. DeserializeEnemyTalkConfig forwards to the constructor.
 * The properties have private setters, so the record stays as read. Resolve and TranslateText have
 * empty bodies, so no step after loading changes the record. ToString lists all twenty-six values
 * in the same order they are read.
 */
namespace cfg.Pet
{

/// <summary>
/// 敌方对话
/// </summary>
public sealed class EnemyTalkConfig :  Bright.Config.BeanBase 
{
    public EnemyTalkConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Every field is a plain int read in sequence, with no size prefixes. One extra or missing
        // read shifts all the following values by four bytes.
        ENEMYMSGID = _buf.ReadInt();
        // The layout is grouped by kind and not by slot. All five ACTION values come first, then
        // five ATTRIBUTE, five MSG, five SIZE and five COLOR values. So slot 1 of each kind is
        // read at the 2nd, 7th, 12th, 17th and 22nd positions.
        ENEMYMSGACTION1 = _buf.ReadInt();
        ENEMYMSGACTION2 = _buf.ReadInt();
        ENEMYMSGACTION3 = _buf.ReadInt();
        ENEMYMSGACTION4 = _buf.ReadInt();
        ENEMYMSGACTION5 = _buf.ReadInt();
        ENEMYMSGATTRIBUTE1 = _buf.ReadInt();
        ENEMYMSGATTRIBUTE2 = _buf.ReadInt();
        ENEMYMSGATTRIBUTE3 = _buf.ReadInt();
        ENEMYMSGATTRIBUTE4 = _buf.ReadInt();
        ENEMYMSGATTRIBUTE5 = _buf.ReadInt();
        // The MSG values are stored as ints, not as text. This is one reason TranslateText has
        // nothing to translate in this type.
        ENEMYMSGMSG1 = _buf.ReadInt();
        ENEMYMSGMSG2 = _buf.ReadInt();
        ENEMYMSGMSG3 = _buf.ReadInt();
        ENEMYMSGMSG4 = _buf.ReadInt();
        ENEMYMSGMSG5 = _buf.ReadInt();
        ENEMYMSGSIZE1 = _buf.ReadInt();
        ENEMYMSGSIZE2 = _buf.ReadInt();
        ENEMYMSGSIZE3 = _buf.ReadInt();
        ENEMYMSGSIZE4 = _buf.ReadInt();
        ENEMYMSGSIZE5 = _buf.ReadInt();
        ENEMYMSGCOLOR1 = _buf.ReadInt();
        ENEMYMSGCOLOR2 = _buf.ReadInt();
        ENEMYMSGCOLOR3 = _buf.ReadInt();
        ENEMYMSGCOLOR4 = _buf.ReadInt();
        ENEMYMSGCOLOR5 = _buf.ReadInt();
    }

    public static EnemyTalkConfig DeserializeEnemyTalkConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.EnemyTalkConfig(_buf);
    }

    /// <summary>
    /// Fields with the same number suffix belong together across the five groups. A slot is
    /// described by the five properties sharing that suffix.
    /// </summary>
    public int ENEMYMSGID { get; private set; }
    public int ENEMYMSGACTION1 { get; private set; }
    public int ENEMYMSGACTION2 { get; private set; }
    public int ENEMYMSGACTION3 { get; private set; }
    public int ENEMYMSGACTION4 { get; private set; }
    public int ENEMYMSGACTION5 { get; private set; }
    public int ENEMYMSGATTRIBUTE1 { get; private set; }
    public int ENEMYMSGATTRIBUTE2 { get; private set; }
    public int ENEMYMSGATTRIBUTE3 { get; private set; }
    public int ENEMYMSGATTRIBUTE4 { get; private set; }
    public int ENEMYMSGATTRIBUTE5 { get; private set; }
    public int ENEMYMSGMSG1 { get; private set; }
    public int ENEMYMSGMSG2 { get; private set; }
    public int ENEMYMSGMSG3 { get; private set; }
    public int ENEMYMSGMSG4 { get; private set; }
    public int ENEMYMSGMSG5 { get; private set; }
    public int ENEMYMSGSIZE1 { get; private set; }
    public int ENEMYMSGSIZE2 { get; private set; }
    public int ENEMYMSGSIZE3 { get; private set; }
    public int ENEMYMSGSIZE4 { get; private set; }
    public int ENEMYMSGSIZE5 { get; private set; }
    public int ENEMYMSGCOLOR1 { get; private set; }
    public int ENEMYMSGCOLOR2 { get; private set; }
    public int ENEMYMSGCOLOR3 { get; private set; }
    public int ENEMYMSGCOLOR4 { get; private set; }
    public int ENEMYMSGCOLOR5 { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant as this bean's type identifier.
    /// </summary>
    public const int __ID__ = -1413593689;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// This class references no other tables, so the table map passed in is ignored.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables) 
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString() 
    {
        // Each entry ends in a comma, so the text closes with ",}".
        return "{ "
        + "ENEMYMSGID:" + ENEMYMSGID + ","
        + "ENEMYMSGACTION1:" + ENEMYMSGACTION1 + ","
        + "ENEMYMSGACTION2:" + ENEMYMSGACTION2 + ","
        + "ENEMYMSGACTION3:" + ENEMYMSGACTION3 + ","
        + "ENEMYMSGACTION4:" + ENEMYMSGACTION4 + ","
        + "ENEMYMSGACTION5:" + ENEMYMSGACTION5 + ","
        + "ENEMYMSGATTRIBUTE1:" + ENEMYMSGATTRIBUTE1 + ","
        + "ENEMYMSGATTRIBUTE2:" + ENEMYMSGATTRIBUTE2 + ","
        + "ENEMYMSGATTRIBUTE3:" + ENEMYMSGATTRIBUTE3 + ","
        + "ENEMYMSGATTRIBUTE4:" + ENEMYMSGATTRIBUTE4 + ","
        + "ENEMYMSGATTRIBUTE5:" + ENEMYMSGATTRIBUTE5 + ","
        + "ENEMYMSGMSG1:" + ENEMYMSGMSG1 + ","
        + "ENEMYMSGMSG2:" + ENEMYMSGMSG2 + ","
        + "ENEMYMSGMSG3:" + ENEMYMSGMSG3 + ","
        + "ENEMYMSGMSG4:" + ENEMYMSGMSG4 + ","
        + "ENEMYMSGMSG5:" + ENEMYMSGMSG5 + ","
        + "ENEMYMSGSIZE1:" + ENEMYMSGSIZE1 + ","
        + "ENEMYMSGSIZE2:" + ENEMYMSGSIZE2 + ","
        + "ENEMYMSGSIZE3:" + ENEMYMSGSIZE3 + ","
        + "ENEMYMSGSIZE4:" + ENEMYMSGSIZE4 + ","
        + "ENEMYMSGSIZE5:" + ENEMYMSGSIZE5 + ","
        + "ENEMYMSGCOLOR1:" + ENEMYMSGCOLOR1 + ","
        + "ENEMYMSGCOLOR2:" + ENEMYMSGCOLOR2 + ","
        + "ENEMYMSGCOLOR3:" + ENEMYMSGCOLOR3 + ","
        + "ENEMYMSGCOLOR4:" + ENEMYMSGCOLOR4 + ","
        + "ENEMYMSGCOLOR5:" + ENEMYMSGCOLOR5 + ","
        + "}";
    }
}

}
