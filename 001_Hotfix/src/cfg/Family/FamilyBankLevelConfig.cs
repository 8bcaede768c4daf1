/*
 * Describes one bank level. Five integers are read first, then two string-to-int dictionaries,
 * each stored as a count followed by that many key/value pairs. The constructor consumes the
 * buffer strictly in that order, so the coin dictionary must come before the crystal one in the
 * data. DeserializeFamilyBankLevelConfig is the factory a loader calls, while Resolve and
 * TranslateText only forward to partial hooks.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System.Linq;



namespace cfg.Family
{

public sealed partial class FamilyBankLevelConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1386776828;
    public override int GetTypeId() => __ID__;

    public FamilyBankLevelConfig(ByteBuf _buf) 
    {
            Level = _buf.ReadInt();
            UpgradeMoney = _buf.ReadInt();
            UpgradeSeconds = _buf.ReadInt();
            DailyFee = _buf.ReadInt();
            MaxMoney = _buf.ReadInt();
        {
            // The declared entry count is capped at _buf.Size, so a corrupt count larger than that
            // value cannot drive the loop further. The capacity n * 3 / 2 then presizes the
            // dictionary; for example, 4 entries give capacity 6.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            CoinDonateAward = new System.Collections.Generic.Dictionary<string, int>(n * 3 / 2);
            for(var i = 0 ; i < n ; i++)
            {
                string _k;  int _v;
                _k = _buf.ReadString();
                _v = _buf.ReadInt();
                // Add throws ArgumentException if the same key appears twice in the data, which
                // aborts construction of the whole row.
                CoinDonateAward.Add(_k, _v);
            }
        }
        {
            // Same count-then-pairs layout as the coin dictionary, read directly after it from the
            // same buffer position.
            int n = System.Math.Min(_buf.ReadSize(), _buf.Size);
            CrystalDonateAward = new System.Collections.Generic.Dictionary<string, int>(n * 3 / 2);
            for(var i = 0 ; i < n ; i++)
            {
                string _k;  int _v;
                _k = _buf.ReadString();
                _v = _buf.ReadInt();
                CrystalDonateAward.Add(_k, _v);
            }
        }
    }

    public static FamilyBankLevelConfig DeserializeFamilyBankLevelConfig(ByteBuf _buf)
    {
        return new cfg.Family.FamilyBankLevelConfig(_buf);
    }

    /// <summary>
    /// 家族银行等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 升级金币需求
    /// </summary>
    public int UpgradeMoney { get; private set; }
    /// <summary>
    /// 升级时长，单位：秒
    /// </summary>
    public int UpgradeSeconds { get; private set; }
    /// <summary>
    /// 日常维护费用
    /// </summary>
    public int DailyFee { get; private set; }
    /// <summary>
    /// 银行金币容量上限
    /// </summary>
    public int MaxMoney { get; private set; }
    /// <summary>
    /// [金币捐赠档次]:[加贡献值],...
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> CoinDonateAward { get; private set; }
    /// <summary>
    /// [钻石石捐赠档次]:[加贡献值],...
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> CrystalDonateAward { get; private set; }
   

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        OnResolveRef(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        OnTranslateText(translator);
    }

    partial void OnResolveRef(System.Collections.Generic.Dictionary<string, object> _tables);
    partial void OnTranslateText(System.Func<string, string, string> translator);

    /// <summary>
    /// Dictionaries are printed through StringUtil.CollectionToString. Like the scalar fields, each
    /// is followed by a trailing comma before the closing brace.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Level:" + Level + ","
        + "UpgradeMoney:" + UpgradeMoney + ","
        + "UpgradeSeconds:" + UpgradeSeconds + ","
        + "DailyFee:" + DailyFee + ","
        + "MaxMoney:" + MaxMoney + ","
        + "CoinDonateAward:" + Bright.Common.StringUtil.CollectionToString(CoinDonateAward) + ","
        + "CrystalDonateAward:" + Bright.Common.StringUtil.CollectionToString(CrystalDonateAward) + ","
        + "}";
    }
}

}
