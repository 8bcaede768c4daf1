/*
 * Holds one pet reset settings row, decoded from a ByteBuf. The constructor reads a fixed sequence
 * of ints, int-to-int dictionaries and int lists. DeserializePetResetBaseConfig is a static entry
 * point that only forwards to that constructor. Resolve and TranslateText do nothing here because
 * no field is a nested bean. Every property has a private setter, so values are set only during
 * construction, and ToString renders all of them as text.
 */
namespace cfg.Pet {
public sealed class PetResetBaseConfig : Bright.Config.BeanBase {
    /// <summary>
    /// Reads fields strictly in the serialized order. Swapping two reads or inserting one shifts
    /// every later read, giving wrong values or a failed read. Each collection first reads a count
    /// and caps it at _buf.Size. For example, a count of 1000000 with _buf.Size 40 loops only 40
    /// times. Dictionaries get capacity n*3/2, so 4 entries reserve 6 slots. Dictionary.Add throws
    /// on a repeated key and aborts the whole row.
    /// </summary>
    public PetResetBaseConfig(Bright.Serialization.ByteBuf _buf)  {
        ResetPoint = _buf.ReadInt();
        ResetBpPoint = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);RarePower = new System.Collections.Generic.Dictionary<int, int>(n1*3/2);for(var i1 = 0 ; i1 < n1 ; i1++) { int _k1;  _k1 = _buf.ReadInt();int _v1;  _v1 = _buf.ReadInt();RarePower.Add(_k1, _v1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);SkillPower = new System.Collections.Generic.Dictionary<int, int>(n2*3/2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _k2;  _k2 = _buf.ReadInt();int _v2;  _v2 = _buf.ReadInt();SkillPower.Add(_k2, _v2);}}
        // MaxLock sits between the SkillPower dictionary and the LockAddTimes list in the stream,
        // so it has to stay after both dictionary blocks.
        MaxLock = _buf.ReadInt();
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);LockAddTimes = new System.Collections.Generic.List<int>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { int _e3;  _e3 = _buf.ReadInt(); LockAddTimes.Add(_e3);}}
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);LockOpen = new System.Collections.Generic.List<int>(n4);for(var i4 = 0 ; i4 < n4 ; i4++) { int _e4;  _e4 = _buf.ReadInt(); LockOpen.Add(_e4);}}
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);Luck = new System.Collections.Generic.List<int>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { int _e5;  _e5 = _buf.ReadInt(); Luck.Add(_e5);}}
        {int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);ProtectTimes = new System.Collections.Generic.Dictionary<int, int>(n6*3/2);for(var i6 = 0 ; i6 < n6 ; i6++) { int _k6;  _k6 = _buf.ReadInt();int _v6;  _v6 = _buf.ReadInt();ProtectTimes.Add(_k6, _v6);}}
        {int n7 = System.Math.Min(_buf.ReadSize(), _buf.Size);MutationRareMin = new System.Collections.Generic.Dictionary<int, int>(n7*3/2);for(var i7 = 0 ; i7 < n7 ; i7++) { int _k7;  _k7 = _buf.ReadInt();int _v7;  _v7 = _buf.ReadInt();MutationRareMin.Add(_k7, _v7);}}
        {int n8 = System.Math.Min(_buf.ReadSize(), _buf.Size);MutationRareMax = new System.Collections.Generic.Dictionary<int, int>(n8*3/2);for(var i8 = 0 ; i8 < n8 ; i8++) { int _k8;  _k8 = _buf.ReadInt();int _v8;  _v8 = _buf.ReadInt();MutationRareMax.Add(_k8, _v8);}}
        // MutationLevel and MutationMustItem come after the MutationRareMin and MutationRareMax
        // maps and before MutationRareRate. Moving them breaks the alignment of every remaining
        // read.
        MutationLevel = _buf.ReadInt();
        MutationMustItem = _buf.ReadInt();
        {int n9 = System.Math.Min(_buf.ReadSize(), _buf.Size);MutationRareRate = new System.Collections.Generic.Dictionary<int, int>(n9*3/2);for(var i9 = 0 ; i9 < n9 ; i9++) { int _k9;  _k9 = _buf.ReadInt();int _v9;  _v9 = _buf.ReadInt();MutationRareRate.Add(_k9, _v9);}}
        MutationItem = _buf.ReadInt();
        ResetBasePointCost = _buf.ReadInt();
        // StoneItemId is the last value read. The constructor does not check that the buffer has
        // been fully consumed afterwards.
        StoneItemId = _buf.ReadInt();
    }

    /// <summary>
    /// Adds nothing beyond calling the constructor. It matches the Deserialize-plus-type-name form
    /// that the other beans in this namespace expose.
    /// </summary>
    public static PetResetBaseConfig DeserializePetResetBaseConfig(Bright.Serialization.ByteBuf _buf) {
        return new Pet.PetResetBaseConfig(_buf);
    }

    public int ResetPoint { get; private set; }
    public int ResetBpPoint { get; private set; }
    /// <summary>
    /// RarePower and SkillPower are plain int-to-int maps. Reading a missing key through the
    /// indexer throws KeyNotFoundException, so use TryGetValue when a key may be absent.
    /// </summary>
    public System.Collections.Generic.Dictionary<int,int> RarePower { get; private set; }
    public System.Collections.Generic.Dictionary<int,int> SkillPower { get; private set; }
    public int MaxLock { get; private set; }
    /// <summary>
    /// LockAddTimes, LockOpen and Luck keep the element order of the stream, and an empty count
    /// gives an empty list rather than null.
    /// </summary>
    public System.Collections.Generic.List<int> LockAddTimes { get; private set; }
    public System.Collections.Generic.List<int> LockOpen { get; private set; }
    public System.Collections.Generic.List<int> Luck { get; private set; }
    public System.Collections.Generic.Dictionary<int,int> ProtectTimes { get; private set; }
    public System.Collections.Generic.Dictionary<int,int> MutationRareMin { get; private set; }
    public System.Collections.Generic.Dictionary<int,int> MutationRareMax { get; private set; }
    public int MutationLevel { get; private set; }
    public int MutationMustItem { get; private set; }
    public System.Collections.Generic.Dictionary<int,int> MutationRareRate { get; private set; }
    public int MutationItem { get; private set; }
    /// <summary>
    /// 洗练模块基础价格
    /// </summary>
    public int ResetBasePointCost { get; private set; }
    /// <summary>
    /// 突破用的道具
    /// </summary>
    public int StoneItemId { get; private set; }
    
    /// <summary>
    /// GetTypeId returns this constant, so it is the run-time identifier of this bean type.
    /// </summary>
    public const int __ID__ = 396597874;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Has no body because no field is a nested bean, so there is nothing to forward _tables to.
    /// PrayCostConfig shows the forwarding form.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Writes each field as Name:value followed by a comma, with collections rendered through
        // StringUtil.CollectionToString, so the text always ends in ",}".
        return "{ "
        + "ResetPoint:" + ResetPoint + ","
        + "ResetBpPoint:" + ResetBpPoint + ","
        + "RarePower:" + Bright.Common.StringUtil.CollectionToString(RarePower) + ","
        + "SkillPower:" + Bright.Common.StringUtil.CollectionToString(SkillPower) + ","
        + "MaxLock:" + MaxLock + ","
        + "LockAddTimes:" + Bright.Common.StringUtil.CollectionToString(LockAddTimes) + ","
        + "LockOpen:" + Bright.Common.StringUtil.CollectionToString(LockOpen) + ","
        + "Luck:" + Bright.Common.StringUtil.CollectionToString(Luck) + ","
        + "ProtectTimes:" + Bright.Common.StringUtil.CollectionToString(ProtectTimes) + ","
        + "MutationRareMin:" + Bright.Common.StringUtil.CollectionToString(MutationRareMin) + ","
        + "MutationRareMax:" + Bright.Common.StringUtil.CollectionToString(MutationRareMax) + ","
        + "MutationLevel:" + MutationLevel + ","
        + "MutationMustItem:" + MutationMustItem + ","
        + "MutationRareRate:" + Bright.Common.StringUtil.CollectionToString(MutationRareRate) + ","
        + "MutationItem:" + MutationItem + ","
        + "ResetBasePointCost:" + ResetBasePointCost + ","
        + "StoneItemId:" + StoneItemId + ","
        + "}";
    }
}
}
