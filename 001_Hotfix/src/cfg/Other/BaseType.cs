/*
 * Loads game configuration tables from a Bright.Serialization.ByteBuf and exposes them for
 * reading. There are two table shapes. A single-record table reads a size that must equal 1,
 * deserializes one record, and forwards that record's fields through properties. A keyed table
 * reads a count, then deserializes that many records in stream order into a list and an int-keyed
 * dictionary that share the same instances. Every table has Resolve, which hands a name-to-table
 * dictionary to each record, and TranslateText, which hands a translator delegate to each record.
 * Both walk only data the constructor has already filled, so they work only on a fully built
 * table.
 */
namespace cfg.Other {
/// <summary>
/// Single-record table: the whole table is the one record held in _data, and each property below
/// reads through to it.
/// </summary>
public class TbFlashBaseConfig
{
    /// <summary>
    /// Assigned only in the constructor; readonly keeps the same record for the table's lifetime.
    /// </summary>
    private readonly FlashBaseConfig _data;

    public TbFlashBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // ReadSize takes the row count stored ahead of the record and advances the buffer past it.
        int n = _buf.ReadSize();
        // A count of 0 or 2 throws here before any record bytes are read, so a table with no row
        // or with extra rows fails to load instead of giving an empty or partial config.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        // Deserialization starts right after the size and consumes the record's bytes from the
        // shared buffer.
        _data = FlashBaseConfig.DeserializeFlashBaseConfig(_buf);
    }

    /// <summary>
    /// Each access reads the record's current value; no copy is made at construction.
    /// </summary>
    public int FlashSaleVersion => _data.FlashSaleVersion;
    public int FlashLimitVersion => _data.FlashLimitVersion;

    /// <summary>
    /// The dictionary maps table names to loaded table objects; what the record resolves from it is
    /// decided by the record type, and this wrapper only forwards the call.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// The translator takes two strings and returns one; it is passed through unchanged to the
    /// single record.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

/// <summary>
/// Keyed table: records are reachable in stream order through the list and by their integer Id
/// through the map.
/// </summary>
public class TbFlashLimitConfig
{
    /// <summary>
    /// Map from each record's Id to the same instance stored in _dataList, filled in the
    /// constructor.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, FlashLimitConfig> _dataMap;
    /// <summary>
    /// Keeps records in the order they were read from the buffer; Resolve and TranslateText iterate
    /// this list.
    /// </summary>
    private readonly System.Collections.Generic.List<FlashLimitConfig> _dataList;

    public TbFlashLimitConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FlashLimitConfig>();
        _dataList = new System.Collections.Generic.List<FlashLimitConfig>();

        // The loop counts n down from the stored size and reads one record each pass, so a size of
        // 0 gives an empty table whose lookups all return null.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FlashLimitConfig _v;
            _v = FlashLimitConfig.DeserializeFlashLimitConfig(_buf);
            // The record is added to the list before the map, so list order always follows buffer
            // order.
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated key. Two rows with the same Id
            // abort the constructor, so no table with duplicate Ids is ever returned.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the field itself, not a copy, so changes made by a caller are seen by every later
    /// lookup.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, FlashLimitConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FlashLimitConfig> DataList => _dataList;

    /// <summary>
    /// TryGetValue is used so that a missing key returns null instead of throwing; for example, key
    /// 7 with no row 7 yields null.
    /// </summary>
    public FlashLimitConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    /// <summary>
    /// Same lookup as GetOrDefault, so a missing key also returns null here and callers must check
    /// the result.
    /// </summary>
    public FlashLimitConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    /// <summary>
    /// The indexer follows the same rule and returns null for an absent key, unlike Dictionary's
    /// own indexer, which throws.
    /// </summary>
    public FlashLimitConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Visits every record in load order; each record receives the same tables dictionary.
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Forwards the one translator to each record in list order.
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Keyed table built the same way as TbFlashLimitConfig, with records keyed by their Id.
/// </summary>
public class TbFlashSaleConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FlashSaleConfig> _dataMap;
    private readonly System.Collections.Generic.List<FlashSaleConfig> _dataList;

    public TbFlashSaleConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FlashSaleConfig>();
        _dataList = new System.Collections.Generic.List<FlashSaleConfig>();

        // Reads the count, then exactly that many records; the buffer is left positioned after the
        // last one.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FlashSaleConfig _v;
            _v = FlashSaleConfig.DeserializeFlashSaleConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id throws from Add, so Ids in this table must be distinct.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Live reference to the internal map.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, FlashSaleConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FlashSaleConfig> DataList => _dataList;

    /// <summary>
    /// Absent keys return null through TryGetValue rather than throwing.
    /// </summary>
    public FlashSaleConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlashSaleConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlashSaleConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Resolve touches only records already read by the constructor.
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Keyed table whose records are indexed by the ID property rather than Id.
/// </summary>
public class TbFrameColorConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FrameColorConfig> _dataMap;
    private readonly System.Collections.Generic.List<FrameColorConfig> _dataList;

    public TbFrameColorConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FrameColorConfig>();
        _dataList = new System.Collections.Generic.List<FrameColorConfig>();

        // Each iteration consumes one FrameColorConfig from the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FrameColorConfig _v;
            _v = FrameColorConfig.DeserializeFrameColorConfig(_buf);
            _dataList.Add(_v);
            // The map key is taken from ID; a duplicate ID throws from Add and aborts loading.
            _dataMap.Add(_v.ID, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FrameColorConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FrameColorConfig> DataList => _dataList;

    /// <summary>
    /// A missing ID returns null; Get and the indexer below behave the same.
    /// </summary>
    public FrameColorConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FrameColorConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FrameColorConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Translation is applied record by record in list order.
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Single-record table exposing one GlobConfig row through read-through properties.
/// </summary>
public class TbGlobConfig
{
    private readonly GlobConfig _data;

    public TbGlobConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // The size must be exactly 1; any other count throws before the record is read.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = GlobConfig.DeserializeGlobConfig(_buf);
    }

    public int M2bRadio => _data.M2bRadio;
    public int RiskLevel => _data.RiskLevel;
    /// <summary>
    /// Returns the record's list reference itself, so callers see the same Award_s list object the
    /// record holds.
    /// </summary>
    public System.Collections.Generic.List<Award_s> ChangNameMoney => _data.ChangNameMoney;
    public System.Collections.Generic.List<Award_s> ChangNameItem => _data.ChangNameItem;
    public long PetExpPoolLimit => _data.PetExpPoolLimit;
    public int PetExpPoolRate => _data.PetExpPoolRate;
    public int GmsvLimitLogin => _data.GmsvLimitLogin;
    public int HealInjuryFreeLv => _data.HealInjuryFreeLv;
    public System.Collections.Generic.List<int> HealinjuryCostLv => _data.HealinjuryCostLv;
    public int SafeErrCount => _data.SafeErrCount;
    /// <summary>
    /// Returns the record's dictionary instance directly; no copy is made.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> WildEmbrace => _data.WildEmbrace;
    public int TradeItemLimit => _data.TradeItemLimit;
    public System.Collections.Generic.List<int> EncounterRandom => _data.EncounterRandom;
    public int EncounterFixsec => _data.EncounterFixsec;
    public int NotCaptuerJobFixes => _data.NotCaptuerJobFixes;

    /// <summary>
    /// Forwards the tables dictionary to the one GlobConfig record.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

/// <summary>
/// Keyed table of HaloConfig records, stored in both load order and by Id.
/// </summary>
public class TbHaloConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HaloConfig> _dataMap;
    private readonly System.Collections.Generic.List<HaloConfig> _dataList;

    public TbHaloConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HaloConfig>();
        _dataList = new System.Collections.Generic.List<HaloConfig>();

        // A stored size of 0 skips the loop and leaves both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HaloConfig _v;
            _v = HaloConfig.DeserializeHaloConfig(_buf);
            _dataList.Add(_v);
            // Add throws on a repeated Id, so no map entry is ever silently overwritten.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, HaloConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HaloConfig> DataList => _dataList;

    /// <summary>
    /// Returns null for an Id not present in the map.
    /// </summary>
    public HaloConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HaloConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HaloConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Keyed table of HeaddressFrameConfig records with the same list-plus-map layout.
/// </summary>
public class TbHeaddressFrameConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HeaddressFrameConfig> _dataMap;
    private readonly System.Collections.Generic.List<HeaddressFrameConfig> _dataList;

    public TbHeaddressFrameConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HeaddressFrameConfig>();
        _dataList = new System.Collections.Generic.List<HeaddressFrameConfig>();

        // Records are read one after another from the current buffer position.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HeaddressFrameConfig _v;
            _v = HeaddressFrameConfig.DeserializeHeaddressFrameConfig(_buf);
            _dataList.Add(_v);
            // The map and the list hold the same record objects, so a change through one is
            // visible through the other.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, HeaddressFrameConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HeaddressFrameConfig> DataList => _dataList;

    /// <summary>
    /// TryGetValue makes an absent key give null instead of an exception.
    /// </summary>
    public HeaddressFrameConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HeaddressFrameConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HeaddressFrameConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Resolve reaches every record in stream order.
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Single-record table for ModelChangeFrameConfig, exposing its two Award_s lists.
/// </summary>
public class TbModelChangeFrameConfig
{
    private readonly ModelChangeFrameConfig _data;

    public TbModelChangeFrameConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // Throws SerializationException unless exactly one row is stored.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = ModelChangeFrameConfig.DeserializeModelChangeFrameConfig(_buf);
    }

    /// <summary>
    /// Passes through the record's list reference.
    /// </summary>
    public System.Collections.Generic.List<Award_s> CostMJ => _data.CostMJ;
    public System.Collections.Generic.List<Award_s> CostMB => _data.CostMB;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

/// <summary>
/// Single-record table whose properties each read one field of the ModelFlurryPkConfig record.
/// </summary>
public class TbModelFlurryPkConfig
{
    private readonly ModelFlurryPkConfig _data;

    public TbModelFlurryPkConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // The one-row rule is checked before deserializing, so malformed data fails without
        // reading a record.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = ModelFlurryPkConfig.DeserializeModelFlurryPkConfig(_buf);
    }

    public int SignUpWday => _data.SignUpWday;
    public int ActiveLine => _data.ActiveLine;
    public int WarpMapid => _data.WarpMapid;
    public int WarpFloor => _data.WarpFloor;
    public int WarpX => _data.WarpX;
    public int WarpY => _data.WarpY;
    public int WinScore => _data.WinScore;
    public int LosScore => _data.LosScore;
    public int NoMatchScire => _data.NoMatchScire;
    public int TeamLimit => _data.TeamLimit;
    public int LevelLimit => _data.LevelLimit;
    public int TeamPlayerLimit => _data.TeamPlayerLimit;
    public string RewardTitle => _data.RewardTitle;
    public string RewardMsg => _data.RewardMsg;
    /// <summary>
    /// A list of Award_s lists, returned as the record's own nested list object.
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.List<Award_s>> RewardPrize => _data.RewardPrize;
    public string RewardJoinTitle => _data.RewardJoinTitle;
    public string RewardJoinMsg => _data.RewardJoinMsg;
    public System.Collections.Generic.List<Award_s> RewardJoinPrize => _data.RewardJoinPrize;
    public string BroadCastStage1Msg => _data.BroadCastStage1Msg;
    public int BroadCastStage1 => _data.BroadCastStage1;
    public int BroadCastStage1IntelVal => _data.BroadCastStage1IntelVal;
    public int BroadCastStage2 => _data.BroadCastStage2;
    public int BroadCastStage2IntelVal => _data.BroadCastStage2IntelVal;
    public string BroadCastStage2Msg => _data.BroadCastStage2Msg;
    public int BroadCastStage3 => _data.BroadCastStage3;
    public int BroadCastStage3IntelVal => _data.BroadCastStage3IntelVal;
    public string BroadCastStage3Msg => _data.BroadCastStage3Msg;
    public int BroadCastStageStart => _data.BroadCastStageStart;
    public int BroadCastStageStartIntelVal => _data.BroadCastStageStartIntelVal;
    public string BroadCastStageStartMsg => _data.BroadCastStageStartMsg;
    public int BroadCastStageFightIntelVal => _data.BroadCastStageFightIntelVal;
    public string BroadCastStageFightMsg => _data.BroadCastStageFightMsg;
    public string BroadCastStageEndMsg => _data.BroadCastStageEndMsg;
    public int FightMaxTime => _data.FightMaxTime;
    public int FightRestTime => _data.FightRestTime;
    public string BroatCastFightReady => _data.BroatCastFightReady;
    public string BroadCastStageFightDrop => _data.BroadCastStageFightDrop;
    public string FightTickMsg => _data.FightTickMsg;
    public string BroatCastFight => _data.BroatCastFight;
    /// <summary>
    /// Last forwarded field; adding a field means adding a matching property here that reads from
    /// _data.
    /// </summary>
    public int NpcId => _data.NpcId;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Resolve and TranslateText act only on the single record.
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

/// <summary>
/// Single-record table exposing the OfflineTradeConfig fields as read-through integer properties.
/// </summary>
public class TbOfflineTradeConfig
{
    private readonly OfflineTradeConfig _data;

    public TbOfflineTradeConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A size other than 1 throws before the record is read.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = OfflineTradeConfig.DeserializeOfflineTradeConfig(_buf);
    }

    public int FeeMoneyType => _data.FeeMoneyType;
    public int FeeRatio => _data.FeeRatio;
    public int FeeLimit => _data.FeeLimit;
    public int LockSeconds => _data.LockSeconds;
    public int AutoFinishSeconds => _data.AutoFinishSeconds;
    public int MaxGrids => _data.MaxGrids;

    /// <summary>
    /// Forwards table resolution to the single OfflineTradeConfig record.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

/// <summary>
/// Keyed table of PetDrowPoolListConfig records indexed by Id.
/// </summary>
public class TbPetDrowPoolListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetDrowPoolListConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetDrowPoolListConfig> _dataList;

    public TbPetDrowPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetDrowPoolListConfig>();
        _dataList = new System.Collections.Generic.List<PetDrowPoolListConfig>();

        // One record is deserialized per counted row.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetDrowPoolListConfig _v;
            _v = PetDrowPoolListConfig.DeserializePetDrowPoolListConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id throws from Add and stops construction.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetDrowPoolListConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetDrowPoolListConfig> DataList => _dataList;

    /// <summary>
    /// Missing Id gives null.
    /// </summary>
    public PetDrowPoolListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetDrowPoolListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetDrowPoolListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Keyed table of PetJKPoolListConfig records; its block-bodied getters below return the same
/// fields and lookups as the expression-bodied form in the other tables.
/// </summary>
public class TbPetJKPoolListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetJKPoolListConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetJKPoolListConfig> _dataList;

    public TbPetJKPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetJKPoolListConfig>();
        _dataList = new System.Collections.Generic.List<PetJKPoolListConfig>();

        // The count is read once and decremented until every record has been read.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetJKPoolListConfig _v;
            _v = PetJKPoolListConfig.DeserializePetJKPoolListConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id throws from Add, so each Id appears once in the map.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the internal map itself.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetJKPoolListConfig> DataMap { get { return _dataMap; } }
    public System.Collections.Generic.List<PetJKPoolListConfig> DataList { get { return _dataList; } }

    /// <summary>
    /// Same null-on-miss lookup as the expression-bodied tables.
    /// </summary>
    public PetJKPoolListConfig GetOrDefault(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public PetJKPoolListConfig Get(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public PetJKPoolListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Keyed table of PetPKPoolListConfig records, laid out like TbPetJKPoolListConfig.
/// </summary>
public class TbPetPKPoolListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetPKPoolListConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetPKPoolListConfig> _dataList;

    public TbPetPKPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetPKPoolListConfig>();
        _dataList = new System.Collections.Generic.List<PetPKPoolListConfig>();

        // Reads exactly the stored number of records from the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetPKPoolListConfig _v;
            _v = PetPKPoolListConfig.DeserializePetPKPoolListConfig(_buf);
            _dataList.Add(_v);
            // Add rejects a repeated Id with an exception.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetPKPoolListConfig> DataMap { get { return _dataMap; } }
    public System.Collections.Generic.List<PetPKPoolListConfig> DataList { get { return _dataList; } }

    /// <summary>
    /// Returns null if the key is absent.
    /// </summary>
    public PetPKPoolListConfig GetOrDefault(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public PetPKPoolListConfig Get(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public PetPKPoolListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Translation goes to each record in load order.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Single-record table exposing PetSacrificeBaseConfig fields, including Award_s and integer lists.
/// </summary>
public class TbPetSacrificeBaseConfig
{
    private readonly PetSacrificeBaseConfig _data;

    public TbPetSacrificeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // Requires exactly one stored row or throws.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = PetSacrificeBaseConfig.DeserializePetSacrificeBaseConfig(_buf);
    }

    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public int PetSlotMax => _data.PetSlotMax;
    /// <summary>
    /// Returns the record's list reference, not a copy.
    /// </summary>
    public System.Collections.Generic.List<Award_s> FlushSlotCost => _data.FlushSlotCost;
    public System.Collections.Generic.List<int> FlushPoolWgt => _data.FlushPoolWgt;
    public string Notice => _data.Notice;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// Forwards the translator to the single record, which owns its string fields such as
    /// OpenLevelTip and Notice.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

/// <summary>
/// Keyed table of PetSoltRandPoolConfig records indexed by Id.
/// </summary>
public class TbPetSoltRandPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetSoltRandPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetSoltRandPoolConfig> _dataList;

    public TbPetSoltRandPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetSoltRandPoolConfig>();
        _dataList = new System.Collections.Generic.List<PetSoltRandPoolConfig>();

        // A size of 0 leaves the table empty; each pass reads one record.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetSoltRandPoolConfig _v;
            _v = PetSoltRandPoolConfig.DeserializePetSoltRandPoolConfig(_buf);
            _dataList.Add(_v);
            // Repeated Ids throw from Add during loading.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetSoltRandPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetSoltRandPoolConfig> DataList => _dataList;

    /// <summary>
    /// Null is returned for an unknown key.
    /// </summary>
    public PetSoltRandPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetSoltRandPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetSoltRandPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Keyed table of PetYKPoolListConfig records indexed by Id.
/// </summary>
public class TbPetYKPoolListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetYKPoolListConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetYKPoolListConfig> _dataList;

    public TbPetYKPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetYKPoolListConfig>();
        _dataList = new System.Collections.Generic.List<PetYKPoolListConfig>();

        // Reads the row count, then that many records in order.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetYKPoolListConfig _v;
            _v = PetYKPoolListConfig.DeserializePetYKPoolListConfig(_buf);
            _dataList.Add(_v);
            // Add throws on a duplicate Id.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetYKPoolListConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetYKPoolListConfig> DataList => _dataList;

    /// <summary>
    /// Missing keys yield null through TryGetValue.
    /// </summary>
    public PetYKPoolListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetYKPoolListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetYKPoolListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Single-record table exposing RechargeBaseConfig, including two string-keyed dictionaries.
/// </summary>
public class TbRechargeBaseConfig
{
    private readonly RechargeBaseConfig _data;

    public TbRechargeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // Exactly one row is required; any other size throws.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = RechargeBaseConfig.DeserializeRechargeBaseConfig(_buf);
    }

    public int MagicCoreClustom => _data.MagicCoreClustom;
    /// <summary>
    /// Returns the record's dictionary instance directly.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> MagicClustomPlats => _data.MagicClustomPlats;
    public System.Collections.Generic.Dictionary<string, int> MagicCoreMaxClustom => _data.MagicCoreMaxClustom;
    public int MagicCoreMultiple => _data.MagicCoreMultiple;

    /// <summary>
    /// Resolve forwards the tables dictionary to the one record; TranslateText below does the same
    /// with the translator.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
