/*
 * Holds one server-to-client player buff update as a protobuf message and converts it to and from
 * the protobuf wire format. Incoming bytes go through Parser into InternalMergeFrom, which reads
 * each tag and stores it in a private field. Outgoing data goes through WriteTo into
 * InternalWriteTo, and CalculateSize predicts that output byte for byte. The scalar fields use
 * proto3 defaults: zero, false or empty string are never written, and MergeFrom never copies them.
 * Tags this class does not recognise are kept in _unknownFields, so they are written back out on
 * the next serialisation.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

/// <summary>
///Buff相关
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Proto_SC_PlayerBuff : pb::IMessage<Proto_SC_PlayerBuff>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory builds an empty message for each parse; InternalMergeFrom then
  /// fills that message, so Parser.ParseFrom(bytes) returns a new populated instance.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_PlayerBuff> _parser = new pb::MessageParser<Proto_SC_PlayerBuff>(() => new Proto_SC_PlayerBuff());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, which is why every method that uses
  /// it checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// Other messages that embed this type get their parser from here, for example through
  /// FieldCodec.ForMessage.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_PlayerBuff> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by fixed position in the shared GameReflection table, so this
    // index only returns the right descriptor while that table keeps its current order.
    get { return global::GameReflection.Descriptor.MessageTypes[209]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PlayerBuff() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PlayerBuff(Proto_SC_PlayerBuff other) : this() {
    // Fields are copied one by one; strings are immutable, so sharing them between the two
    // messages is harmless.
    type_ = other.type_;
    // info_ is readonly and already created by its initializer, so the copy gets its list through
    // Clone instead of being assigned the source's list object.
    info_ = other.info_.Clone();
    gold_ = other.gold_;
    fervertype_ = other.fervertype_;
    fervertime_ = other.fervertime_;
    moshi_ = other.moshi_;
    petexppool_ = other.petexppool_;
    petexpleft_ = other.petexpleft_;
    petexplimit_ = other.petexplimit_;
    battleSpeedTime_ = other.battleSpeedTime_;
    hpfpHp_ = other.hpfpHp_;
    hpfpFp_ = other.hpfpFp_;
    hpfpMaxhp_ = other.hpfpMaxhp_;
    hpfpMaxfp_ = other.hpfpMaxfp_;
    hpfpStatus_ = other.hpfpStatus_;
    hpStatus_ = other.hpStatus_;
    fpStatus_ = other.fpStatus_;
    kUid_ = other.kUid_;
    // Clone returns null when the source has no unknown fields, which keeps the copy in the same
    // lazy state.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PlayerBuff Clone() {
    return new Proto_SC_PlayerBuff(this);
  }

  /// <summary>Field number for the "Type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Starts as "" rather than null, so Length checks elsewhere never throw on a new message.
  /// </summary>
  private string type_ = "";
  /// <summary>
  ///更新类型 Full更新所有;Add更新单项buff(info第一个字段代表buff的最新值)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      // A null assignment throws ArgumentNullException; to clear the field, assign "", which is
      // also what stops it from being written.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Info" field.</summary>
  public const int InfoFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 shifted left by three (16) plus wire type 2 (length-delimited, 2), giving
  /// 18; each list element is written under this tag as its own length-prefixed Proto_BuffInfo.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_BuffInfo> _repeated_info_codec
      = pb::FieldCodec.ForMessage(18, global::Proto_BuffInfo.Parser);
  /// <summary>
  /// The list can be edited but not replaced; an empty list writes nothing and adds zero to the
  /// size.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_BuffInfo> info_ = new pbc::RepeatedField<global::Proto_BuffInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_BuffInfo> Info {
    get { return info_; }
  }

  /// <summary>Field number for the "gold" field.</summary>
  public const int GoldFieldNumber = 3;
  private int gold_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Gold {
    get { return gold_; }
    set {
      gold_ = value;
    }
  }

  /// <summary>Field number for the "fervertype" field.</summary>
  public const int FervertypeFieldNumber = 4;
  private int fervertype_;
  /// <summary>
  ///经验加成ID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Fervertype {
    get { return fervertype_; }
    set {
      fervertype_ = value;
    }
  }

  /// <summary>Field number for the "fervertime" field.</summary>
  public const int FervertimeFieldNumber = 5;
  private int fervertime_;
  /// <summary>
  ///经验加成时间
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Fervertime {
    get { return fervertime_; }
    set {
      fervertime_ = value;
    }
  }

  /// <summary>Field number for the "moshi" field.</summary>
  public const int MoshiFieldNumber = 6;
  private int moshi_;
  /// <summary>
  ///经验加成模式 0自动给？
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Moshi {
    get { return moshi_; }
    set {
      moshi_ = value;
    }
  }

  /// <summary>Field number for the "petexppool" field.</summary>
  public const int PetexppoolFieldNumber = 7;
  private int petexppool_;
  /// <summary>
  ///精灵经验池
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Petexppool {
    get { return petexppool_; }
    set {
      petexppool_ = value;
    }
  }

  /// <summary>Field number for the "petexpleft" field.</summary>
  public const int PetexpleftFieldNumber = 8;
  /// <summary>
  /// This is a 64-bit field, so it is encoded with WriteInt64/ReadInt64 and sized with
  /// ComputeInt64Size, unlike the int32 fields around it.
  /// </summary>
  private long petexpleft_;
  /// <summary>
  ///精灵经验池剩余时间
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Petexpleft {
    get { return petexpleft_; }
    set {
      petexpleft_ = value;
    }
  }

  /// <summary>Field number for the "petexplimit" field.</summary>
  public const int PetexplimitFieldNumber = 9;
  private long petexplimit_;
  /// <summary>
  ///精灵经验池时间已领取
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Petexplimit {
    get { return petexplimit_; }
    set {
      petexplimit_ = value;
    }
  }

  /// <summary>Field number for the "battle_speed_time" field.</summary>
  public const int BattleSpeedTimeFieldNumber = 11;
  /// <summary>
  /// The field number jumps from 9 to 11; a tag for field 10 has no case in InternalMergeFrom and
  /// ends up in _unknownFields.
  /// </summary>
  private long battleSpeedTime_;
  /// <summary>
  ///战斗加速奖励动态
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long BattleSpeedTime {
    get { return battleSpeedTime_; }
    set {
      battleSpeedTime_ = value;
    }
  }

  /// <summary>Field number for the "hpfp_hp" field.</summary>
  public const int HpfpHpFieldNumber = 12;
  private int hpfpHp_;
  /// <summary>
  ///收集后恢复hp
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int HpfpHp {
    get { return hpfpHp_; }
    set {
      hpfpHp_ = value;
    }
  }

  /// <summary>Field number for the "hpfp_fp" field.</summary>
  public const int HpfpFpFieldNumber = 13;
  private int hpfpFp_;
  /// <summary>
  ///收集后恢复fp
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int HpfpFp {
    get { return hpfpFp_; }
    set {
      hpfpFp_ = value;
    }
  }

  /// <summary>Field number for the "hpfp_maxhp" field.</summary>
  public const int HpfpMaxhpFieldNumber = 14;
  private int hpfpMaxhp_;
  /// <summary>
  ///收集后获得的hp最大值
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int HpfpMaxhp {
    get { return hpfpMaxhp_; }
    set {
      hpfpMaxhp_ = value;
    }
  }

  /// <summary>Field number for the "hpfp_maxfp" field.</summary>
  public const int HpfpMaxfpFieldNumber = 15;
  private int hpfpMaxfp_;
  /// <summary>
  ///收集后获得的fp最大值
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int HpfpMaxfp {
    get { return hpfpMaxfp_; }
    set {
      hpfpMaxfp_ = value;
    }
  }

  /// <summary>Field number for the "hpfp_status" field.</summary>
  public const int HpfpStatusFieldNumber = 16;
  /// <summary>
  /// Bool fields from number 16 upward need a two-byte tag, which is why their size branches add 2
  /// + 1.
  /// </summary>
  private bool hpfpStatus_;
  /// <summary>
  ///是否可以收集
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool HpfpStatus {
    get { return hpfpStatus_; }
    set {
      hpfpStatus_ = value;
    }
  }

  /// <summary>Field number for the "hp_status" field.</summary>
  public const int HpStatusFieldNumber = 17;
  private bool hpStatus_;
  /// <summary>
  ///收集后恢复hp最大值
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool HpStatus {
    get { return hpStatus_; }
    set {
      hpStatus_ = value;
    }
  }

  /// <summary>Field number for the "fp_status" field.</summary>
  public const int FpStatusFieldNumber = 18;
  private bool fpStatus_;
  /// <summary>
  ///收集后恢复fp最大值
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool FpStatus {
    get { return fpStatus_; }
    set {
      fpStatus_ = value;
    }
  }

  /// <summary>Field number for the "KUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Field 99 is the highest number here; its tag 99*8+2 = 794 takes two varint bytes.
  /// </summary>
  private string kUid_ = "";
  /// <summary>
  ///用户唯一ID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // A non-matching type becomes null through the as cast, and the typed overload returns false
    // for null.
    return Equals(other as Proto_SC_PlayerBuff);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_PlayerBuff other) {
    // Null is never equal; the check for the same reference skips the field-by-field comparison.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // string != compares by value, so two separate strings with the same text count as equal.
    if (Type != other.Type) return false;
    // RepeatedField.Equals compares the lists element by element, in order, so the same buffs in a
    // different order are not equal.
    if(!info_.Equals(other.info_)) return false;
    if (Gold != other.Gold) return false;
    if (Fervertype != other.Fervertype) return false;
    if (Fervertime != other.Fervertime) return false;
    if (Moshi != other.Moshi) return false;
    if (Petexppool != other.Petexppool) return false;
    if (Petexpleft != other.Petexpleft) return false;
    if (Petexplimit != other.Petexplimit) return false;
    if (BattleSpeedTime != other.BattleSpeedTime) return false;
    if (HpfpHp != other.HpfpHp) return false;
    if (HpfpFp != other.HpfpFp) return false;
    if (HpfpMaxhp != other.HpfpMaxhp) return false;
    if (HpfpMaxfp != other.HpfpMaxfp) return false;
    if (HpfpStatus != other.HpfpStatus) return false;
    if (HpStatus != other.HpStatus) return false;
    if (FpStatus != other.FpStatus) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields are included in the comparison, so two messages with the same known values
    // can still differ if they carry different unrecognised data.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Only non-default values are mixed in, which matches the fields that InternalWriteTo would
    // write.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    // The list hash is always mixed in, even when the list is empty.
    hash ^= info_.GetHashCode();
    if (Gold != 0) hash ^= Gold.GetHashCode();
    if (Fervertype != 0) hash ^= Fervertype.GetHashCode();
    if (Fervertime != 0) hash ^= Fervertime.GetHashCode();
    if (Moshi != 0) hash ^= Moshi.GetHashCode();
    if (Petexppool != 0) hash ^= Petexppool.GetHashCode();
    if (Petexpleft != 0L) hash ^= Petexpleft.GetHashCode();
    if (Petexplimit != 0L) hash ^= Petexplimit.GetHashCode();
    if (BattleSpeedTime != 0L) hash ^= BattleSpeedTime.GetHashCode();
    if (HpfpHp != 0) hash ^= HpfpHp.GetHashCode();
    if (HpfpFp != 0) hash ^= HpfpFp.GetHashCode();
    if (HpfpMaxhp != 0) hash ^= HpfpMaxhp.GetHashCode();
    if (HpfpMaxfp != 0) hash ^= HpfpMaxfp.GetHashCode();
    if (HpfpStatus != false) hash ^= HpfpStatus.GetHashCode();
    if (HpStatus != false) hash ^= HpStatus.GetHashCode();
    if (FpStatus != false) hash ^= FpStatus.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    // A message that never saw unknown fields contributes nothing extra, so it stays equal in hash
    // to a fresh message with the same values.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Returns a JSON rendering of the fields for logs and debugging, not wire bytes.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage sends control back into InternalWriteTo through the IBufferMessage
    // interface, so the field-writing logic lives in one place.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in ascending field number; a value equal to its default is skipped
    // entirely, so a reader sees it as absent and falls back to the same default.
    if (Type.Length != 0) {
      // 10 is field 1 shifted left by three (8) plus wire type 2, giving 10; WriteString then
      // writes the UTF-8 byte length followed by the bytes.
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    // The codec writes every element under tag 18 and writes nothing when the list is empty.
    info_.WriteTo(ref output, _repeated_info_codec);
    if (Gold != 0) {
      // 24 is field 3 shifted left by three plus wire type 0 (varint); the varint fields that
      // follow use 32, 40, 48 and so on in the same way.
      output.WriteRawTag(24);
      output.WriteInt32(Gold);
    }
    if (Fervertype != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Fervertype);
    }
    if (Fervertime != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Fervertime);
    }
    if (Moshi != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Moshi);
    }
    if (Petexppool != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Petexppool);
    }
    if (Petexpleft != 0L) {
      output.WriteRawTag(64);
      output.WriteInt64(Petexpleft);
    }
    if (Petexplimit != 0L) {
      output.WriteRawTag(72);
      output.WriteInt64(Petexplimit);
    }
    if (BattleSpeedTime != 0L) {
      // Field 11 shifted left by three is 88 with wire type 0.
      output.WriteRawTag(88);
      output.WriteInt64(BattleSpeedTime);
    }
    if (HpfpHp != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(HpfpHp);
    }
    if (HpfpFp != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(HpfpFp);
    }
    if (HpfpMaxhp != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(HpfpMaxhp);
    }
    if (HpfpMaxfp != 0) {
      output.WriteRawTag(120);
      output.WriteInt32(HpfpMaxfp);
    }
    if (HpfpStatus != false) {
      // Field 16 shifted left by three is 128, and as a varint that is the two bytes 128 (low
      // seven bits 0 with the continuation bit set) and 1.
      output.WriteRawTag(128, 1);
      output.WriteBool(HpfpStatus);
    }
    if (HpStatus != false) {
      output.WriteRawTag(136, 1);
      output.WriteBool(HpStatus);
    }
    if (FpStatus != false) {
      output.WriteRawTag(144, 1);
      output.WriteBool(FpStatus);
    }
    if (KUid.Length != 0) {
      // 794 as a varint: 794 mod 128 = 26, and 26 with the continuation bit set is 154; 794 >> 7 =
      // 6. That gives the bytes 154 and 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    // Unrecognised fields read earlier are written back unchanged after the known ones, so passing
    // a message through this class keeps data it cannot read.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Each branch here must match its branch in InternalWriteTo; if they drift apart, the buffer
    // sized from this value will not fit the bytes actually written.
    int size = 0;
    if (Type.Length != 0) {
      // One byte covers tag 10; ComputeStringSize already includes the length prefix, so "abc"
      // counts as 1 + 1 + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    // Includes a one-byte tag and a length prefix for every element of the list.
    size += info_.CalculateSize(_repeated_info_codec);
    if (Gold != 0) {
      // Example: Gold = 300 takes a two-byte varint, so it adds 1 + 2 = 3. A negative int32 is
      // sign-extended and always takes 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Gold);
    }
    if (Fervertype != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fervertype);
    }
    if (Fervertime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fervertime);
    }
    if (Moshi != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Moshi);
    }
    if (Petexppool != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Petexppool);
    }
    if (Petexpleft != 0L) {
      // Int64 varints run from 1 to 10 bytes, depending on magnitude and sign.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Petexpleft);
    }
    if (Petexplimit != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Petexplimit);
    }
    if (BattleSpeedTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(BattleSpeedTime);
    }
    if (HpfpHp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HpfpHp);
    }
    if (HpfpFp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HpfpFp);
    }
    if (HpfpMaxhp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HpfpMaxhp);
    }
    if (HpfpMaxfp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HpfpMaxfp);
    }
    if (HpfpStatus != false) {
      // Two bytes for the tag 128,1 plus one byte for the bool value.
      size += 2 + 1;
    }
    if (HpStatus != false) {
      size += 2 + 1;
    }
    if (FpStatus != false) {
      size += 2 + 1;
    }
    if (KUid.Length != 0) {
      // The 2 is the two-byte tag 154,6, and the string size already includes its length prefix.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      // Adds the exact byte count that _unknownFields.WriteTo will emit.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_PlayerBuff other) {
    // Merging null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Scalars are copied only when other holds a non-default value, so a merge can never set a
    // field back to 0, false or "". Example: if this.Gold is 5 and other.Gold is 0, Gold stays 5.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    // The list is appended to, not replaced: merging two messages that each hold two buffs leaves
    // four entries here.
    info_.Add(other.info_);
    if (other.Gold != 0) {
      Gold = other.Gold;
    }
    if (other.Fervertype != 0) {
      Fervertype = other.Fervertype;
    }
    if (other.Fervertime != 0) {
      Fervertime = other.Fervertime;
    }
    if (other.Moshi != 0) {
      Moshi = other.Moshi;
    }
    if (other.Petexppool != 0) {
      Petexppool = other.Petexppool;
    }
    if (other.Petexpleft != 0L) {
      Petexpleft = other.Petexpleft;
    }
    if (other.Petexplimit != 0L) {
      Petexplimit = other.Petexplimit;
    }
    if (other.BattleSpeedTime != 0L) {
      BattleSpeedTime = other.BattleSpeedTime;
    }
    if (other.HpfpHp != 0) {
      HpfpHp = other.HpfpHp;
    }
    if (other.HpfpFp != 0) {
      HpfpFp = other.HpfpFp;
    }
    if (other.HpfpMaxhp != 0) {
      HpfpMaxhp = other.HpfpMaxhp;
    }
    if (other.HpfpMaxfp != 0) {
      HpfpMaxfp = other.HpfpMaxfp;
    }
    if (other.HpfpStatus != false) {
      HpfpStatus = other.HpfpStatus;
    }
    if (other.HpStatus != false) {
      HpStatus = other.HpStatus;
    }
    if (other.FpStatus != false) {
      FpStatus = other.FpStatus;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Combines both unknown-field sets, creating one if this side was still null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage sends control back into InternalMergeFrom, which does the actual field
    // parsing.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; each non-zero tag is handled
    // by exactly one case.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // An unmatched tag, such as field 10 or a field added later, is kept with its value
          // instead of being dropped, so it survives being written out again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a scalar field appears more than once in the input, the last value read wins, which
          // matches how MergeFrom overwrites.
          Type = input.ReadString();
          break;
        }
        case 18: {
          // Appends each element read under tag 18 to the existing list, so repeated occurrences
          // add up instead of replacing each other.
          info_.AddEntriesFrom(ref input, _repeated_info_codec);
          break;
        }
        case 24: {
          Gold = input.ReadInt32();
          break;
        }
        case 32: {
          Fervertype = input.ReadInt32();
          break;
        }
        case 40: {
          Fervertime = input.ReadInt32();
          break;
        }
        case 48: {
          Moshi = input.ReadInt32();
          break;
        }
        case 56: {
          Petexppool = input.ReadInt32();
          break;
        }
        case 64: {
          Petexpleft = input.ReadInt64();
          break;
        }
        case 72: {
          Petexplimit = input.ReadInt64();
          break;
        }
        // There is no case 80, so field 10 falls through to the default branch above.
        case 88: {
          BattleSpeedTime = input.ReadInt64();
          break;
        }
        case 96: {
          HpfpHp = input.ReadInt32();
          break;
        }
        case 104: {
          HpfpFp = input.ReadInt32();
          break;
        }
        case 112: {
          HpfpMaxhp = input.ReadInt32();
          break;
        }
        case 120: {
          HpfpMaxfp = input.ReadInt32();
          break;
        }
        // The reader has already turned the two-byte varint 128,1 back into the single tag value
        // 128.
        case 128: {
          HpfpStatus = input.ReadBool();
          break;
        }
        case 136: {
          HpStatus = input.ReadBool();
          break;
        }
        case 144: {
          FpStatus = input.ReadBool();
          break;
        }
        // 794 is the value decoded from the bytes 154,6 that InternalWriteTo emits for KUid.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion
