/*
 * Decodes one record of one string followed by 47 integers from a ByteBuf into read-only
 * properties. The constructor, also reached through DeserializeEnemyCommBaseConfig, reads values
 * strictly in the order the properties are listed. The buffer's writer and this layout must
 * therefore match exactly. GetTypeId returns the class's fixed constant, Resolve and TranslateText
 * leave the object unchanged, and ToString prints every property. Values are kept exactly as read,
 * with no range or consistency checks.
 */
namespace cfg.Pet
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class EnemyCommBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Fixed type identifier returned by GetTypeId and shared by every instance of this class.
    /// </summary>
    public const int __ID__ = 829710264;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// ETNAME is read first with ReadString, and every other value with ReadInt. Swapping a string
    /// read for an int read, or changing the order, would misalign every value after that point.
    /// </summary>
    public EnemyCommBaseConfig(ByteBuf _buf) 
    {
        ETNAME = _buf.ReadString();
        ETTEMPNO = _buf.ReadInt();
        ETINITNUM = _buf.ReadInt();
        ETLVUPPOINT = _buf.ReadInt();
        ETTRIBE = _buf.ReadInt();
        ETALBUMNO = _buf.ReadInt();
        // PetTypes breaks the ET naming pattern but is still the seventh value read. Its place in
        // the sequence, not its name, decides what it receives.
        PetTypes = _buf.ReadInt();
        ETFIXMAXHP = _buf.ReadInt();
        ETBASEVITAL = _buf.ReadInt();
        ETBASESTR = _buf.ReadInt();
        ETBASETGH = _buf.ReadInt();
        ETBASEQUICK = _buf.ReadInt();
        ETBASEMAGIC = _buf.ReadInt();
        ETMODLOYALTY = _buf.ReadInt();
        ETGET = _buf.ReadInt();
        ETRUN = _buf.ReadInt();
        ETHITRATE = _buf.ReadInt();
        ETAVOIDRATE = _buf.ReadInt();
        // The four AT values and the five status values after them are separate scalar reads, not
        // an array. Adding another one means a new property, a new read at the matching position,
        // and a new ToString entry.
        ETEARTHAT = _buf.ReadInt();
        ETWATERAT = _buf.ReadInt();
        ETFIREAT = _buf.ReadInt();
        ETWINDAT = _buf.ReadInt();
        ETPOISON = _buf.ReadInt();
        ETSLEEP = _buf.ReadInt();
        ETSTONE = _buf.ReadInt();
        ETDRUNK = _buf.ReadInt();
        ETCONFUSION = _buf.ReadInt();
        ETAMNESIA = _buf.ReadInt();
        ETRARE = _buf.ReadInt();
        ETLEVELUPRANDOMPATTERN = _buf.ReadInt();
        ETCRITICAL = _buf.ReadInt();
        ETCOUNTER = _buf.ReadInt();
        ETSLOT = _buf.ReadInt();
        ETIMGNUMBER = _buf.ReadInt();
        ETMODEXP = _buf.ReadInt();
        ETSIZE = _buf.ReadInt();
        ETALBUMEXPLAINATION = _buf.ReadInt();
        ETALBUMCANPETFLG = _buf.ReadInt();
        // Ten skill slots close the record. ETPETSKILL1 is the 39th value read and ETPETSKILL10
        // the 48th and last.
        ETPETSKILL1 = _buf.ReadInt();
        ETPETSKILL2 = _buf.ReadInt();
        ETPETSKILL3 = _buf.ReadInt();
        ETPETSKILL4 = _buf.ReadInt();
        ETPETSKILL5 = _buf.ReadInt();
        ETPETSKILL6 = _buf.ReadInt();
        ETPETSKILL7 = _buf.ReadInt();
        ETPETSKILL8 = _buf.ReadInt();
        ETPETSKILL9 = _buf.ReadInt();
        ETPETSKILL10 = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that just forwards to the constructor. It does no validation or reuse, so
    /// each call yields a new instance.
    /// </summary>
    public static EnemyCommBaseConfig DeserializeEnemyCommBaseConfig(ByteBuf _buf)
    {
        return new EnemyCommBaseConfig(_buf);
    }

    /// <summary>
    /// ETNAME holds whatever ReadString returned. Like every property here, it has a private
    /// setter, so only the constructor writes it.
    /// </summary>
    public string ETNAME { get; private set; }
    public int ETTEMPNO { get; private set; }
    public int ETINITNUM { get; private set; }
    public int ETLVUPPOINT { get; private set; }
    public int ETTRIBE { get; private set; }
    public int ETALBUMNO { get; private set; }
    public int PetTypes { get; private set; }
    public int ETFIXMAXHP { get; private set; }
    public int ETBASEVITAL { get; private set; }
    public int ETBASESTR { get; private set; }
    public int ETBASETGH { get; private set; }
    public int ETBASEQUICK { get; private set; }
    public int ETBASEMAGIC { get; private set; }
    public int ETMODLOYALTY { get; private set; }
    public int ETGET { get; private set; }
    public int ETRUN { get; private set; }
    public int ETHITRATE { get; private set; }
    public int ETAVOIDRATE { get; private set; }
    public int ETEARTHAT { get; private set; }
    public int ETWATERAT { get; private set; }
    public int ETFIREAT { get; private set; }
    public int ETWINDAT { get; private set; }
    public int ETPOISON { get; private set; }
    public int ETSLEEP { get; private set; }
    public int ETSTONE { get; private set; }
    public int ETDRUNK { get; private set; }
    public int ETCONFUSION { get; private set; }
    public int ETAMNESIA { get; private set; }
    public int ETRARE { get; private set; }
    public int ETLEVELUPRANDOMPATTERN { get; private set; }
    public int ETCRITICAL { get; private set; }
    public int ETCOUNTER { get; private set; }
    public int ETSLOT { get; private set; }
    public int ETIMGNUMBER { get; private set; }
    public int ETMODEXP { get; private set; }
    public int ETSIZE { get; private set; }
    public int ETALBUMEXPLAINATION { get; private set; }
    public int ETALBUMCANPETFLG { get; private set; }
    public int ETPETSKILL1 { get; private set; }
    public int ETPETSKILL2 { get; private set; }
    public int ETPETSKILL3 { get; private set; }
    public int ETPETSKILL4 { get; private set; }
    public int ETPETSKILL5 { get; private set; }
    public int ETPETSKILL6 { get; private set; }
    public int ETPETSKILL7 { get; private set; }
    public int ETPETSKILL8 { get; private set; }
    public int ETPETSKILL9 { get; private set; }
    public int ETPETSKILL10 { get; private set; }

    /// <summary>
    /// Empty body: _tables is never read, so calling this has no effect on the record.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// The translator is never called, so ETNAME keeps the text decoded from the buffer.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The output ends with ",}" because every pair, the last included, gets a trailing comma.
        // If ETNAME were null, C# string concatenation would print it as empty, giving "ETNAME:,".
        return "{ "
        + "ETNAME:" + ETNAME + ","
        + "ETTEMPNO:" + ETTEMPNO + ","
        + "ETINITNUM:" + ETINITNUM + ","
        + "ETLVUPPOINT:" + ETLVUPPOINT + ","
        + "ETTRIBE:" + ETTRIBE + ","
        + "ETALBUMNO:" + ETALBUMNO + ","
        + "PetTypes:" + PetTypes + ","
        + "ETFIXMAXHP:" + ETFIXMAXHP + ","
        + "ETBASEVITAL:" + ETBASEVITAL + ","
        + "ETBASESTR:" + ETBASESTR + ","
        + "ETBASETGH:" + ETBASETGH + ","
        + "ETBASEQUICK:" + ETBASEQUICK + ","
        + "ETBASEMAGIC:" + ETBASEMAGIC + ","
        + "ETMODLOYALTY:" + ETMODLOYALTY + ","
        + "ETGET:" + ETGET + ","
        + "ETRUN:" + ETRUN + ","
        + "ETHITRATE:" + ETHITRATE + ","
        + "ETAVOIDRATE:" + ETAVOIDRATE + ","
        + "ETEARTHAT:" + ETEARTHAT + ","
        + "ETWATERAT:" + ETWATERAT + ","
        + "ETFIREAT:" + ETFIREAT + ","
        + "ETWINDAT:" + ETWINDAT + ","
        + "ETPOISON:" + ETPOISON + ","
        + "ETSLEEP:" + ETSLEEP + ","
        + "ETSTONE:" + ETSTONE + ","
        + "ETDRUNK:" + ETDRUNK + ","
        + "ETCONFUSION:" + ETCONFUSION + ","
        + "ETAMNESIA:" + ETAMNESIA + ","
        + "ETRARE:" + ETRARE + ","
        + "ETLEVELUPRANDOMPATTERN:" + ETLEVELUPRANDOMPATTERN + ","
        + "ETCRITICAL:" + ETCRITICAL + ","
        + "ETCOUNTER:" + ETCOUNTER + ","
        + "ETSLOT:" + ETSLOT + ","
        + "ETIMGNUMBER:" + ETIMGNUMBER + ","
        + "ETMODEXP:" + ETMODEXP + ","
        + "ETSIZE:" + ETSIZE + ","
        + "ETALBUMEXPLAINATION:" + ETALBUMEXPLAINATION + ","
        + "ETALBUMCANPETFLG:" + ETALBUMCANPETFLG + ","
        + "ETPETSKILL1:" + ETPETSKILL1 + ","
        + "ETPETSKILL2:" + ETPETSKILL2 + ","
        + "ETPETSKILL3:" + ETPETSKILL3 + ","
        + "ETPETSKILL4:" + ETPETSKILL4 + ","
        + "ETPETSKILL5:" + ETPETSKILL5 + ","
        + "ETPETSKILL6:" + ETPETSKILL6 + ","
        + "ETPETSKILL7:" + ETPETSKILL7 + ","
        + "ETPETSKILL8:" + ETPETSKILL8 + ","
        + "ETPETSKILL9:" + ETPETSKILL9 + ","
        + "ETPETSKILL10:" + ETPETSKILL10 + ","
        + "}";
    }
}

}
