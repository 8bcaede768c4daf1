/*
 * Holds the single family-brawl settings record of a one-row table and exposes each of its fields
 * as a forwarding property. The constructor checks that the buffer holds exactly one record and
 * deserializes it into _data. After that, every property reads straight from that object on each
 * access. Resolve and TranslateText pass their arguments on to the record, so the table is a thin
 * facade over one FamilyBrawlConfig.
 */
namespace cfg.Family
{ 

public class TbFamilyBrawlConfig
{
    /// <summary>
    /// This is the only record. It is set once in the constructor and never replaced, so every
    /// property below reads from the same object.
    /// </summary>
    private readonly FamilyBrawlConfig _data;

    /// <summary>
    /// The size prefix must equal 1. A buffer whose count reads 0 or 2 throws
    /// SerializationException before any record is deserialized, so no table object exists without
    /// its row.
    /// </summary>
    public TbFamilyBrawlConfig(Bright.Serialization.ByteBuf _buf)
    {
        {  if (_buf.ReadSize() != 1) throw new  Bright.Serialization.SerializationException("table mode=one, but size != 1"); _data = FamilyBrawlConfig.DeserializeFamilyBrawlConfig(_buf); }
    }

    /// <summary>
    /// Each property is an expression body over _data. It returns whatever the record holds at the
    /// time of the read and adds no checks or defaults of its own.
    /// </summary>
    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public string Description => _data.Description;
    public string SigBeginTalk => _data.SigBeginTalk;
    public string SigEndTalk => _data.SigEndTalk;
    public string SigReadEndTalk => _data.SigReadEndTalk;
    public long BeginTime => _data.BeginTime;
    public int CoinId => _data.CoinId;
    public int SigWday => _data.SigWday;
    public int SigCost => _data.SigCost;
    public int SigLine => _data.SigLine;
    public int WarpMapid => _data.WarpMapid;
    public int WarpFloor => _data.WarpFloor;
    public int WarpX => _data.WarpX;
    public int WarpY => _data.WarpY;
    public int WinScore => _data.WinScore;
    public int LosScore => _data.LosScore;
    public int NoMatchScire => _data.NoMatchScire;
    public int BroadCastStage1 => _data.BroadCastStage1;
    public int BroadCastStage1IntelVal => _data.BroadCastStage1IntelVal;
    public string BroadCastStage1Msg => _data.BroadCastStage1Msg;
    public int BroadCastStage2 => _data.BroadCastStage2;
    public int BroadCastStage2IntelVal => _data.BroadCastStage2IntelVal;
    public string BroadCastStage2Msg => _data.BroadCastStage2Msg;
    public int BroadCastStageSignIn => _data.BroadCastStageSignIn;
    public int BroadCastStageSignInIntelVal => _data.BroadCastStageSignInIntelVal;
    public string BroadCastStageSignInMsg => _data.BroadCastStageSignInMsg;
    public int FigthStartTime => _data.FigthStartTime;
    public string BroatCastFigthReady => _data.BroatCastFigthReady;
    public string BroatCastFigth => _data.BroatCastFigth;
    public int FamilyNumLimit => _data.FamilyNumLimit;
    public int TeamLimit => _data.TeamLimit;
    public int PlayerLimit => _data.PlayerLimit;
    public int LevelLimit => _data.LevelLimit;
    public int TeamPlayerLimit => _data.TeamPlayerLimit;
    public string BroadCastStageFigthDrop => _data.BroadCastStageFigthDrop;
    public string FigthTickMsg => _data.FigthTickMsg;
    public int FigthMaxTime => _data.FigthMaxTime;
    public int FigthRestTime => _data.FigthRestTime;
    public int FigthMaxRound => _data.FigthMaxRound;
    public int BroadCastFightIntelVal => _data.BroadCastFightIntelVal;
    public string BroadCastFightMsg => _data.BroadCastFightMsg;
    public string BroadCastFightEndMsg => _data.BroadCastFightEndMsg;
    public int ActiveLine => _data.ActiveLine;
    public string BroadCastGameOverMsg => _data.BroadCastGameOverMsg;
    /// <summary>
    /// Reward entries come in five sets: Family1 to Family3, FamilyJoin and Team. Each set has a
    /// title, a message and an Award_s list, all read from the record.
    /// </summary>
    public string RewardFamily1Title => _data.RewardFamily1Title;
    public string RewardFamily1Msg => _data.RewardFamily1Msg;
    public System.Collections.Generic.List<Award_s> RewardFamily1Prize => _data.RewardFamily1Prize;
    public string RewardFamily2Title => _data.RewardFamily2Title;
    public string RewardFamily2Msg => _data.RewardFamily2Msg;
    public System.Collections.Generic.List<Award_s> RewardFamily2Prize => _data.RewardFamily2Prize;
    public string RewardFamily3Title => _data.RewardFamily3Title;
    public string RewardFamily3Msg => _data.RewardFamily3Msg;
    public System.Collections.Generic.List<Award_s> RewardFamily3Prize => _data.RewardFamily3Prize;
    public string RewardFamilyJoinTitle => _data.RewardFamilyJoinTitle;
    public string RewardFamilyJoinMsg => _data.RewardFamilyJoinMsg;
    public System.Collections.Generic.List<Award_s> RewardFamilyJoinPrize => _data.RewardFamilyJoinPrize;
    public string RewardTeamTitle => _data.RewardTeamTitle;
    public string RewardTeamMsg => _data.RewardTeamMsg;
    public System.Collections.Generic.List<Award_s> RewardTeamPrize => _data.RewardTeamPrize;
    
    /// <summary>
    /// Hands the dictionary of tables to the record's own Resolve. The facade does nothing else
    /// with it.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// Passes the translator to the record unchanged. Because the string properties forward to
    /// _data, they return whatever text the record holds after this call.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
