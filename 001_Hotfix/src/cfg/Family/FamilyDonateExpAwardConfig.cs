/*
 * Builds one read-only record that pairs Id and a DonateExpNeed threshold with a single Award_s
 * read inline, and forwards Resolve and TranslateText to that award.
 */
namespace cfg.Family
{
using Bright.Serialization;
using System.Collections.Generic;
using System;


public sealed class FamilyDonateExpAwardConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 624159807;
    public FamilyDonateExpAwardConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        DonateExpNeed = _buf.ReadInt();
        // The award is a single nested bean, not a size-prefixed list, so it is parsed directly
        // after the two ints.
        DonateExpAward = cfg.Award_s.DeserializeAward_s(_buf);
    }

    public static FamilyDonateExpAwardConfig DeserializeFamilyDonateExpAwardConfig(ByteBuf _buf)
    {
        return new cfg.Family.FamilyDonateExpAwardConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 需要捐赠经验值
    /// </summary>
    public int DonateExpNeed { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public cfg.Award_s DonateExpAward { get; private set; }
   
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
        // The null-conditional call makes Resolve do nothing when DonateExpAward is null.
        DonateExpAward?.Resolve(_tables);
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        DonateExpAward?.TranslateText(translator);
    }

    public override string ToString()
    {
        // DonateExpAward is appended through its own ToString rather than through
        // StringUtil.CollectionToString, since it is not a collection.
        return "{ "
        + "Id:" + Id + ","
        + "DonateExpNeed:" + DonateExpNeed + ","
        + "DonateExpAward:" + DonateExpAward + ","
        + "}";
    }
}
}
