/*
 * Wraps a single-row base settings table. The constructor requires the row count read from the
 * Bright ByteBuf to be exactly 1 and deserializes that one FamilyBaseConfig. The many properties
 * then read straight through to that row, and Resolve and TranslateText are forwarded to it, so
 * the table acts as a flat facade over its settings.
 */
namespace cfg.Family
{
public class TbFamilyBaseConfig
{
    private readonly FamilyBaseConfig _data;

    public TbFamilyBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A count of 0, or of 2 or more, throws SerializationException before any row is read. For
        // example, an empty export fails here rather than leaving _data null.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = FamilyBaseConfig.DeserializeFamilyBaseConfig(_buf);
    }

    /// <summary>
    /// Each property below re-reads the wrapped row on every access. None caches or transforms the
    /// value, so each reflects whatever the row holds after Resolve and TranslateText.
    /// </summary>
    public int Maxlevel => _data.Maxlevel;
    public int Minlevel => _data.Minlevel;
    public int CreateLevelLimit => _data.CreateLevelLimit;
    public int TrialLevel => _data.TrialLevel;
    public int CreateCost => _data.CreateCost;
    /// <summary>
    /// RedPackEndDate is the only long-typed setting, and it is forwarded without conversion.
    /// </summary>
    public long RedPackEndDate => _data.RedPackEndDate;
    public int RedPackRate => _data.RedPackRate;
    public string RedPackTitle => _data.RedPackTitle;
    public string RedPackMsg => _data.RedPackMsg;
    public string Actity1Name => _data.Actity1Name;
    public string Actity1Message => _data.Actity1Message;
    public string Actity1Detial => _data.Actity1Detial;
    public string Actity2Name => _data.Actity2Name;
    public string Actity2Message => _data.Actity2Message;
    public string Actity2Detial => _data.Actity2Detial;
    public int MinJoinLevel => _data.MinJoinLevel;
    public int MaxJoinLevel => _data.MaxJoinLevel;
    public int MapServer => _data.MapServer;
    public int MapNpc => _data.MapNpc;
    public int MapEnterX => _data.MapEnterX;
    public int MapEnterY => _data.MapEnterY;
    public int ActiveNpc => _data.ActiveNpc;
    public System.Collections.Generic.Dictionary<string, int> HallNpc => _data.HallNpc;
    public System.Collections.Generic.Dictionary<string, int> BankNpc => _data.BankNpc;
    public System.Collections.Generic.Dictionary<string, int> InstituteNpc => _data.InstituteNpc;
    public System.Collections.Generic.Dictionary<string, int> TaskNpc => _data.TaskNpc;
    public System.Collections.Generic.Dictionary<string, int> BossNpc => _data.BossNpc;
    public int MaxDebtDay => _data.MaxDebtDay;
    public int CoinDonateCost => _data.CoinDonateCost;
    public int CrystalDonateCost => _data.CrystalDonateCost;
    public int DonateTimes => _data.DonateTimes;
    public int CoinDonateExp => _data.CoinDonateExp;
    public int CrystalDonateExp => _data.CrystalDonateExp;
    public System.Collections.Generic.List<Award_s> ExperiencePointPrice => _data.ExperiencePointPrice;
    public int MaxExperiencePointPage => _data.MaxExperiencePointPage;
    public int ExperiencePointPagePrice => _data.ExperiencePointPagePrice;
    public int ResetExperiencePointPrice => _data.ResetExperiencePointPrice;
    public int MaxTaskCntPerDay => _data.MaxTaskCntPerDay;
    public System.Collections.Generic.List<string> ExplainList => _data.ExplainList;
    public int TrialTimes => _data.TrialTimes;
    public int BossChallengeTimes => _data.BossChallengeTimes;
    public int BossResetWeeks => _data.BossResetWeeks;
    public int ActiveItemPrice => _data.ActiveItemPrice;
    public int ActiveItemId => _data.ActiveItemId;
    public int OccupyTaskAwardAdd => _data.OccupyTaskAwardAdd;

    /// <summary>
    /// Forwards to the single row. With no list to walk, this call is the whole resolution step for
    /// the table.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// Translation likewise reaches only the one wrapped row.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
