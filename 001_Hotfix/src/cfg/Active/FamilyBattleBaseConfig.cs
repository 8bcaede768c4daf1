/*
 * Builds one configuration record from a Bright.Serialization.ByteBuf and exposes it through
 * get-only properties: single ints, single strings, int lists and one string list. The constructor
 * is the only place values enter. It consumes the buffer field by field in the order the
 * assignments are written, and reads each list as a size prefix followed by that many ints or
 * strings. DeserializeFamilyBattleBaseConfig only forwards the buffer to that constructor. After
 * construction no property can be reassigned, although each list is an ordinary mutable List.
 * ToString prints every field, and GetTypeId reports the class's fixed type code.
 */
namespace cfg.Active
{

/// <summary>
/// Sealed subclass of Bright.Config.BeanBase that overrides GetTypeId. All state lives in
/// auto-properties with only getters, so each one is assigned exactly once, inside the constructor
/// below.
/// </summary>
public sealed class FamilyBattleBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads strictly top to bottom, and each ReadInt, ReadString or ReadSize advances the buffer.
    /// The binary layout of a record must therefore match this sequence exactly. Inserting,
    /// removing or reordering one read would shift every later property onto the wrong bytes. When
    /// the constructor returns, _buf sits just past this record, so the next record can be read
    /// from the same buffer.
    /// </summary>
    public FamilyBattleBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Every list block in this constructor follows one pattern. ReadSize gives a count,
        // Math.Min caps it at _buf.Size, a List is created with that capacity, and the loop
        // performs that many element reads. For example, a count of 3 with Size 200 gives three
        // ReadInt calls and a three-item list. A count of 1000 with Size 40 performs only 40
        // reads. A count of 0 yields an empty list rather than null.
        Description = _buf.ReadString();
        // BaseLine is the only plain int before the first list block. The thirteen int lists from
        // BattleLine through BattleTime2 follow in the order shown, and then ZoneName, which is
        // read with ReadString per element.
        BaseLine = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleLine = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); BattleLine.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);SignWday = new System.Collections.Generic.List<int>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { int _e1;  _e1 = _buf.ReadInt(); SignWday.Add(_e1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);SignTime = new System.Collections.Generic.List<int>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _e2;  _e2 = _buf.ReadInt(); SignTime.Add(_e2);}}
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);AssistTime = new System.Collections.Generic.List<int>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { int _e3;  _e3 = _buf.ReadInt(); AssistTime.Add(_e3);}}
        {int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);WaitTime = new System.Collections.Generic.List<int>(n4);for(var i4 = 0 ; i4 < n4 ; i4++) { int _e4;  _e4 = _buf.ReadInt(); WaitTime.Add(_e4);}}
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);EnterTime0 = new System.Collections.Generic.List<int>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { int _e5;  _e5 = _buf.ReadInt(); EnterTime0.Add(_e5);}}
        {int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);EnterTime1 = new System.Collections.Generic.List<int>(n6);for(var i6 = 0 ; i6 < n6 ; i6++) { int _e6;  _e6 = _buf.ReadInt(); EnterTime1.Add(_e6);}}
        {int n7 = System.Math.Min(_buf.ReadSize(), _buf.Size);EnterTime2 = new System.Collections.Generic.List<int>(n7);for(var i7 = 0 ; i7 < n7 ; i7++) { int _e7;  _e7 = _buf.ReadInt(); EnterTime2.Add(_e7);}}
        {int n8 = System.Math.Min(_buf.ReadSize(), _buf.Size);PrepareTime0 = new System.Collections.Generic.List<int>(n8);for(var i8 = 0 ; i8 < n8 ; i8++) { int _e8;  _e8 = _buf.ReadInt(); PrepareTime0.Add(_e8);}}
        {int n9 = System.Math.Min(_buf.ReadSize(), _buf.Size);PrepareTime1 = new System.Collections.Generic.List<int>(n9);for(var i9 = 0 ; i9 < n9 ; i9++) { int _e9;  _e9 = _buf.ReadInt(); PrepareTime1.Add(_e9);}}
        {int n10 = System.Math.Min(_buf.ReadSize(), _buf.Size);PrepareTime2 = new System.Collections.Generic.List<int>(n10);for(var i10 = 0 ; i10 < n10 ; i10++) { int _e10;  _e10 = _buf.ReadInt(); PrepareTime2.Add(_e10);}}
        {int n11 = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleTime0 = new System.Collections.Generic.List<int>(n11);for(var i11 = 0 ; i11 < n11 ; i11++) { int _e11;  _e11 = _buf.ReadInt(); BattleTime0.Add(_e11);}}
        {int n12 = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleTime1 = new System.Collections.Generic.List<int>(n12);for(var i12 = 0 ; i12 < n12 ; i12++) { int _e12;  _e12 = _buf.ReadInt(); BattleTime1.Add(_e12);}}
        {int n13 = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleTime2 = new System.Collections.Generic.List<int>(n13);for(var i13 = 0 ; i13 < n13 ; i13++) { int _e13;  _e13 = _buf.ReadInt(); BattleTime2.Add(_e13);}}
        {int n14 = System.Math.Min(_buf.ReadSize(), _buf.Size);ZoneName = new System.Collections.Generic.List<string>(n14);for(var i14 = 0 ; i14 < n14 ; i14++) { string _e14;  _e14 = _buf.ReadString(); ZoneName.Add(_e14);}}
        // The eleven single strings from SignTalk to CloseTalk are read back to back, with no list
        // block between them, so they occupy consecutive string entries in the record.
        SignTalk = _buf.ReadString();
        AssistTalk = _buf.ReadString();
        WaitTalk = _buf.ReadString();
        PrepareTalk = _buf.ReadString();
        // BattleTalk is read before BattleTalk1 through BattleTalk5, so in the layout the
        // unnumbered text sits ahead of the five numbered ones.
        BattleTalk = _buf.ReadString();
        BattleTalk1 = _buf.ReadString();
        BattleTalk2 = _buf.ReadString();
        BattleTalk3 = _buf.ReadString();
        BattleTalk4 = _buf.ReadString();
        BattleTalk5 = _buf.ReadString();
        // CloseTalk ends the run of strings. The reads that follow switch back to int lists,
        // starting with LeaveBattlePoint1, 2 and 3.
        CloseTalk = _buf.ReadString();
        {int n15 = System.Math.Min(_buf.ReadSize(), _buf.Size);LeaveBattlePoint1 = new System.Collections.Generic.List<int>(n15);for(var i15 = 0 ; i15 < n15 ; i15++) { int _e15;  _e15 = _buf.ReadInt(); LeaveBattlePoint1.Add(_e15);}}
        {int n16 = System.Math.Min(_buf.ReadSize(), _buf.Size);LeaveBattlePoint2 = new System.Collections.Generic.List<int>(n16);for(var i16 = 0 ; i16 < n16 ; i16++) { int _e16;  _e16 = _buf.ReadInt(); LeaveBattlePoint2.Add(_e16);}}
        {int n17 = System.Math.Min(_buf.ReadSize(), _buf.Size);LeaveBattlePoint3 = new System.Collections.Generic.List<int>(n17);for(var i17 = 0 ; i17 < n17 ; i17++) { int _e17;  _e17 = _buf.ReadInt(); LeaveBattlePoint3.Add(_e17);}}
        {int n18 = System.Math.Min(_buf.ReadSize(), _buf.Size);StatueIds = new System.Collections.Generic.List<int>(n18);for(var i18 = 0 ; i18 < n18 ; i18++) { int _e18;  _e18 = _buf.ReadInt(); StatueIds.Add(_e18);}}
        {int n19 = System.Math.Min(_buf.ReadSize(), _buf.Size);NpcIds = new System.Collections.Generic.List<int>(n19);for(var i19 = 0 ; i19 < n19 ; i19++) { int _e19;  _e19 = _buf.ReadInt(); NpcIds.Add(_e19);}}
        {int n20 = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleMapId = new System.Collections.Generic.List<int>(n20);for(var i20 = 0 ; i20 < n20 ; i20++) { int _e20;  _e20 = _buf.ReadInt(); BattleMapId.Add(_e20);}}
        {int n21 = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleFloorId = new System.Collections.Generic.List<int>(n21);for(var i21 = 0 ; i21 < n21 ; i21++) { int _e21;  _e21 = _buf.ReadInt(); BattleFloorId.Add(_e21);}}
        {int n22 = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleX = new System.Collections.Generic.List<int>(n22);for(var i22 = 0 ; i22 < n22 ; i22++) { int _e22;  _e22 = _buf.ReadInt(); BattleX.Add(_e22);}}
        {int n23 = System.Math.Min(_buf.ReadSize(), _buf.Size);BattleY = new System.Collections.Generic.List<int>(n23);for(var i23 = 0 ; i23 < n23 ; i23++) { int _e23;  _e23 = _buf.ReadInt(); BattleY.Add(_e23);}}
        {int n24 = System.Math.Min(_buf.ReadSize(), _buf.Size);DamageDown = new System.Collections.Generic.List<int>(n24);for(var i24 = 0 ; i24 < n24 ; i24++) { int _e24;  _e24 = _buf.ReadInt(); DamageDown.Add(_e24);}}
        {int n25 = System.Math.Min(_buf.ReadSize(), _buf.Size);DefenceDown = new System.Collections.Generic.List<int>(n25);for(var i25 = 0 ; i25 < n25 ; i25++) { int _e25;  _e25 = _buf.ReadInt(); DefenceDown.Add(_e25);}}
        // Eleven int lists, from LeaveBattlePoint1 through DefenceDown, precede these two scalar
        // ints. The constructor does not compare the counts of BattleMapId, BattleFloorId, BattleX
        // and BattleY, so any code that indexes them by the same position relies on the data
        // having equal lengths.
        AssistCount = _buf.ReadInt();
        // BattleCd is the last scalar int. TaxRate, the next list, is read immediately after it.
        BattleCd = _buf.ReadInt();
        {int n26 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxRate = new System.Collections.Generic.List<int>(n26);for(var i26 = 0 ; i26 < n26 ; i26++) { int _e26;  _e26 = _buf.ReadInt(); TaxRate.Add(_e26);}}
        // EmailTitle and EmailContent are read between the TaxRate and TaxReward lists, so this
        // pair of strings sits in the middle of the int lists in the layout.
        EmailTitle = _buf.ReadString();
        EmailContent = _buf.ReadString();
        {int n27 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxReward = new System.Collections.Generic.List<int>(n27);for(var i27 = 0 ; i27 < n27 ; i27++) { int _e27;  _e27 = _buf.ReadInt(); TaxReward.Add(_e27);}}
        {int n28 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxRewardZone1 = new System.Collections.Generic.List<int>(n28);for(var i28 = 0 ; i28 < n28 ; i28++) { int _e28;  _e28 = _buf.ReadInt(); TaxRewardZone1.Add(_e28);}}
        {int n29 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxRewardZone2 = new System.Collections.Generic.List<int>(n29);for(var i29 = 0 ; i29 < n29 ; i29++) { int _e29;  _e29 = _buf.ReadInt(); TaxRewardZone2.Add(_e29);}}
        {int n30 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaxRewardZone3 = new System.Collections.Generic.List<int>(n30);for(var i30 = 0 ; i30 < n30 ; i30++) { int _e30;  _e30 = _buf.ReadInt(); TaxRewardZone3.Add(_e30);}}
        {int n31 = System.Math.Min(_buf.ReadSize(), _buf.Size);PetRide = new System.Collections.Generic.List<int>(n31);for(var i31 = 0 ; i31 < n31 ; i31++) { int _e31;  _e31 = _buf.ReadInt(); PetRide.Add(_e31);}}
        {int n32 = System.Math.Min(_buf.ReadSize(), _buf.Size);TitleFrame = new System.Collections.Generic.List<int>(n32);for(var i32 = 0 ; i32 < n32 ; i32++) { int _e32;  _e32 = _buf.ReadInt(); TitleFrame.Add(_e32);}}
   }

    /// <summary>
    /// Takes only the buffer and returns a new instance via the constructor. It adds no validation
    /// or positioning of its own, so the caller must hand over a buffer already positioned at the
    /// start of a record.
    /// </summary>
    public static FamilyBattleBaseConfig DeserializeFamilyBattleBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Active.FamilyBattleBaseConfig(_buf);
    }

    /// <summary>
    /// 实例描述
    /// </summary>
    public string Description { get; }
    /// <summary>
    /// 基础限制间距
    /// </summary>
    public int BaseLine { get; }
    /// <summary>
    /// 城市排名间距
    /// </summary>
    public System.Collections.Generic.List<int> BattleLine { get; }
    /// <summary>
    /// 领地管理开启周一
    /// </summary>
    public System.Collections.Generic.List<int> SignWday { get; }
    /// <summary>
    /// 领地管理开启时间段
    /// </summary>
    public System.Collections.Generic.List<int> SignTime { get; }
    /// <summary>
    /// 协助开始时间
    /// </summary>
    public System.Collections.Generic.List<int> AssistTime { get; }
    /// <summary>
    /// Filled by the list read directly after AssistTime and before EnterTime0.
    /// </summary>
    public System.Collections.Generic.List<int> WaitTime { get; }
    /// <summary>
    /// 报名开始时间1(领主宣告)
    /// </summary>
    public System.Collections.Generic.List<int> EnterTime0 { get; }
    /// <summary>
    /// 报名开始时间2（公会筹备）
    /// </summary>
    public System.Collections.Generic.List<int> EnterTime1 { get; }
    /// <summary>
    /// 报名开始时间3（全服宣告）
    /// </summary>
    public System.Collections.Generic.List<int> EnterTime2 { get; }
    /// <summary>
    /// 备战开始时间1（领主宣告）
    /// </summary>
    public System.Collections.Generic.List<int> PrepareTime0 { get; }
    /// <summary>
    /// 备战开始时间2（公会筹备）
    /// </summary>
    public System.Collections.Generic.List<int> PrepareTime1 { get; }
    /// <summary>
    /// 备战开始时间3（全服宣告）
    /// </summary>
    public System.Collections.Generic.List<int> PrepareTime2 { get; }
    /// <summary>
    /// 战斗开始时间1(城战施工)
    /// </summary>
    public System.Collections.Generic.List<int> BattleTime0 { get; }
    /// <summary>
    /// 战斗开始时间2（城战备战）
    /// </summary>
    public System.Collections.Generic.List<int> BattleTime1 { get; }
    /// <summary>
    /// 战斗开始时间3（城战开战）
    /// </summary>
    public System.Collections.Generic.List<int> BattleTime2 { get; }
    /// <summary>
    /// 城战开启地图
    /// </summary>
    public System.Collections.Generic.List<string> ZoneName { get; }
    /// <summary>
    /// 领地管理（宣告文字）
    /// </summary>
    public string SignTalk { get; }
    /// <summary>
    /// 协助招募文字
    /// </summary>
    public string AssistTalk { get; }
    /// <summary>
    /// 领队招募文字
    /// </summary>
    public string WaitTalk { get; }
    /// <summary>
    /// 玩家筹备文字
    /// </summary>
    public string PrepareTalk { get; }
    /// <summary>
    /// 战斗发起文字
    /// </summary>
    public string BattleTalk { get; }
    /// <summary>
    /// 战斗状态文字1
    /// </summary>
    public string BattleTalk1 { get; }
    /// <summary>
    /// 战斗状态文字2
    /// </summary>
    public string BattleTalk2 { get; }
    /// <summary>
    /// 战斗状态文字3
    /// </summary>
    public string BattleTalk3 { get; }
    /// <summary>
    /// 战斗状态文字4
    /// </summary>
    public string BattleTalk4 { get; }
    /// <summary>
    /// 战斗状态文字5
    /// </summary>
    public string BattleTalk5 { get; }
    /// <summary>
    /// 领地管理（关闭文字）
    /// </summary>
    public string CloseTalk { get; }
    /// <summary>
    /// 离开指引位置1
    /// </summary>
    public System.Collections.Generic.List<int> LeaveBattlePoint1 { get; }
    /// <summary>
    /// 离开指引位置2
    /// </summary>
    public System.Collections.Generic.List<int> LeaveBattlePoint2 { get; }
    /// <summary>
    /// 离开指引位置3
    /// </summary>
    public System.Collections.Generic.List<int> LeaveBattlePoint3 { get; }
    /// <summary>
    /// 城战雕像Id
    /// </summary>
    public System.Collections.Generic.List<int> StatueIds { get; }
    /// <summary>
    /// 城战小兵Id
    /// </summary>
    public System.Collections.Generic.List<int> NpcIds { get; }
    /// <summary>
    /// 城战地图
    /// </summary>
    public System.Collections.Generic.List<int> BattleMapId { get; }
    /// <summary>
    /// 城战地图块Id
    /// </summary>
    public System.Collections.Generic.List<int> BattleFloorId { get; }
    /// <summary>
    /// 城战坐标X
    /// </summary>
    public System.Collections.Generic.List<int> BattleX { get; }
    /// <summary>
    /// 城战坐标Y
    /// </summary>
    public System.Collections.Generic.List<int> BattleY { get; }
    /// <summary>
    /// 雕像损伤BUFF
    /// </summary>
    public System.Collections.Generic.List<int> DamageDown { get; }
    /// <summary>
    /// 雕像防御BUFF
    /// </summary>
    public System.Collections.Generic.List<int> DefenceDown { get; }
    /// <summary>
    /// 使用召唤符个数
    /// </summary>
    public int AssistCount { get; }
    /// <summary>
    /// 刷新时间CD
    /// </summary>
    public int BattleCd { get; }
    /// <summary>
    /// 税收临近结算
    /// </summary>
    public System.Collections.Generic.List<int> TaxRate { get; }
    /// <summary>
    /// 领地收税邮件Title
    /// </summary>
    public string EmailTitle { get; }
    /// <summary>
    /// 领地收税邮件具体消息
    /// </summary>
    public string EmailContent { get; }
    /// <summary>
    /// 全部领地
    /// </summary>
    public System.Collections.Generic.List<int> TaxReward { get; }
    /// <summary>
    /// 单个领地1块领地
    /// </summary>
    public System.Collections.Generic.List<int> TaxRewardZone1 { get; }
    /// <summary>
    /// 单个领地2块领地
    /// </summary>
    public System.Collections.Generic.List<int> TaxRewardZone2 { get; }
    /// <summary>
    /// 单个领地3块领地
    /// </summary>
    public System.Collections.Generic.List<int> TaxRewardZone3 { get; }
    /// <summary>
    /// 领地管理时获得坐骑
    /// </summary>
    public System.Collections.Generic.List<int> PetRide { get; }
    /// <summary>
    /// 累计三天后奖励称号边框
    /// </summary>
    public System.Collections.Generic.List<int> TitleFrame { get; }
   
    /// <summary>
    /// GetTypeId returns this constant for every instance, so changing the value changes the type
    /// code that every object of this class reports.
    /// </summary>
    public const int __ID__ = 1731523511;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Leaves every property as the constructor read it. The _tables argument is never consulted,
    /// so no field here is replaced or linked by looking up another table.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        
    }

    /// <summary>
    /// The translator delegate is never invoked, so strings such as SignTalk, EmailTitle and
    /// EmailContent keep the exact text read from the buffer.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Concatenates every field as Name:value followed by a comma, in the same order the
    /// constructor reads them. Lists go through StringUtil.CollectionToString, while ints and
    /// strings are appended directly.
    /// </summary>
    public override string ToString()
    {
        // A null string concatenates as empty in C#. A comma also follows the last field, so
        // output has the shape "{ Description:x,BaseLine:3,...,TitleFrame:...,}".
        return "{ "
        + "Description:" + Description + ","
        + "BaseLine:" + BaseLine + ","
        + "BattleLine:" + Bright.Common.StringUtil.CollectionToString(BattleLine) + ","
        + "SignWday:" + Bright.Common.StringUtil.CollectionToString(SignWday) + ","
        + "SignTime:" + Bright.Common.StringUtil.CollectionToString(SignTime) + ","
        + "AssistTime:" + Bright.Common.StringUtil.CollectionToString(AssistTime) + ","
        + "WaitTime:" + Bright.Common.StringUtil.CollectionToString(WaitTime) + ","
        + "EnterTime0:" + Bright.Common.StringUtil.CollectionToString(EnterTime0) + ","
        + "EnterTime1:" + Bright.Common.StringUtil.CollectionToString(EnterTime1) + ","
        + "EnterTime2:" + Bright.Common.StringUtil.CollectionToString(EnterTime2) + ","
        + "PrepareTime0:" + Bright.Common.StringUtil.CollectionToString(PrepareTime0) + ","
        + "PrepareTime1:" + Bright.Common.StringUtil.CollectionToString(PrepareTime1) + ","
        + "PrepareTime2:" + Bright.Common.StringUtil.CollectionToString(PrepareTime2) + ","
        + "BattleTime0:" + Bright.Common.StringUtil.CollectionToString(BattleTime0) + ","
        + "BattleTime1:" + Bright.Common.StringUtil.CollectionToString(BattleTime1) + ","
        + "BattleTime2:" + Bright.Common.StringUtil.CollectionToString(BattleTime2) + ","
        + "ZoneName:" + Bright.Common.StringUtil.CollectionToString(ZoneName) + ","
        + "SignTalk:" + SignTalk + ","
        + "AssistTalk:" + AssistTalk + ","
        + "WaitTalk:" + WaitTalk + ","
        + "PrepareTalk:" + PrepareTalk + ","
        + "BattleTalk:" + BattleTalk + ","
        + "BattleTalk1:" + BattleTalk1 + ","
        + "BattleTalk2:" + BattleTalk2 + ","
        + "BattleTalk3:" + BattleTalk3 + ","
        + "BattleTalk4:" + BattleTalk4 + ","
        + "BattleTalk5:" + BattleTalk5 + ","
        + "CloseTalk:" + CloseTalk + ","
        + "LeaveBattlePoint1:" + Bright.Common.StringUtil.CollectionToString(LeaveBattlePoint1) + ","
        + "LeaveBattlePoint2:" + Bright.Common.StringUtil.CollectionToString(LeaveBattlePoint2) + ","
        + "LeaveBattlePoint3:" + Bright.Common.StringUtil.CollectionToString(LeaveBattlePoint3) + ","
        + "StatueIds:" + Bright.Common.StringUtil.CollectionToString(StatueIds) + ","
        + "NpcIds:" + Bright.Common.StringUtil.CollectionToString(NpcIds) + ","
        + "BattleMapId:" + Bright.Common.StringUtil.CollectionToString(BattleMapId) + ","
        + "BattleFloorId:" + Bright.Common.StringUtil.CollectionToString(BattleFloorId) + ","
        + "BattleX:" + Bright.Common.StringUtil.CollectionToString(BattleX) + ","
        + "BattleY:" + Bright.Common.StringUtil.CollectionToString(BattleY) + ","
        + "DamageDown:" + Bright.Common.StringUtil.CollectionToString(DamageDown) + ","
        + "DefenceDown:" + Bright.Common.StringUtil.CollectionToString(DefenceDown) + ","
        + "AssistCount:" + AssistCount + ","
        + "BattleCd:" + BattleCd + ","
        + "TaxRate:" + Bright.Common.StringUtil.CollectionToString(TaxRate) + ","
        + "EmailTitle:" + EmailTitle + ","
        + "EmailContent:" + EmailContent + ","
        + "TaxReward:" + Bright.Common.StringUtil.CollectionToString(TaxReward) + ","
        + "TaxRewardZone1:" + Bright.Common.StringUtil.CollectionToString(TaxRewardZone1) + ","
        + "TaxRewardZone2:" + Bright.Common.StringUtil.CollectionToString(TaxRewardZone2) + ","
        + "TaxRewardZone3:" + Bright.Common.StringUtil.CollectionToString(TaxRewardZone3) + ","
        + "PetRide:" + Bright.Common.StringUtil.CollectionToString(PetRide) + ","
        + "TitleFrame:" + Bright.Common.StringUtil.CollectionToString(TitleFrame) + ","
        + "}";
    }
}
}
