/*
 * Wraps the one-row base table. The constructor requires the stored row count to be exactly 1 and
 * then reads that row, and each property forwards straight to it. Resolve and TranslateText pass
 * through to the row.
 */
namespace cfg.Activity
{

/// <summary>
/// 魔塔基础表
/// </summary>
public class TbMonsterTowerBaseConfig
{
    private readonly Activity.MonsterTowerBaseConfig _data;

    public TbMonsterTowerBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // A count of 0 or 2 throws SerializationException before the row is read, so after
        // construction _data is non-null.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = Activity.MonsterTowerBaseConfig.DeserializeMonsterTowerBaseConfig(_buf);
    }
    /// <summary>
    /// The list properties return the row's own List instances, so changes made through them are
    /// seen by every reader.
    /// </summary>
    public System.Collections.Generic.List<int> BattleMapId => _data.BattleMapId;
    public System.Collections.Generic.List<int> BattleFloorId => _data.BattleFloorId;
    public System.Collections.Generic.List<int> BattleX => _data.BattleX;
    public System.Collections.Generic.List<int> BattleY => _data.BattleY;
    public System.Collections.Generic.List<int> BattleNpcId => _data.BattleNpcId;
    public int NpcId => _data.NpcId;
    public string Desc => _data.Desc;
    public int DayTimes => _data.DayTimes;
    public int GoldCost => _data.GoldCost;
    public int CrystalCost => _data.CrystalCost;
    public int VipCardCost => _data.VipCardCost;
    public System.Collections.Generic.List<int> QuitPos => _data.QuitPos;
    public string PmdStr => _data.PmdStr;
    public string MailTitle => _data.MailTitle;
    public string MailContent => _data.MailContent;
    public int AttrCycle => _data.AttrCycle;
    public string EctypeName => _data.EctypeName;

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
