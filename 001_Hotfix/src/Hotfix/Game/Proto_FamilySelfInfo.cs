/*
 * Carries one protocol-buffers message of twenty-four numbered fields: four strings, eighteen
 * int32 values, a repeated list of Proto_FamilyLogInfo messages and a repeated list of int32
 * values. Bytes come in through Parser or MergeFrom(CodedInputStream), which hand off to
 * InternalMergeFrom to map each wire tag to a field. Bytes go out through WriteTo, which hands off
 * to InternalWriteTo, and CalculateSize must predict exactly the bytes InternalWriteTo emits. Zero
 * numbers and empty strings count as unset, so they are not written or hashed and never overwrite
 * values during a merge. Tags the switch does not know are kept in _unknownFields and written back
 * out, so a parse-then-write round trip preserves them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

#pragma warning disable 1591, 0612, 3021
#region Designer generated code

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed class Proto_FamilySelfInfo : pb::IMessage<Proto_FamilySelfInfo>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser; each parse starts from a fresh empty instance made by this factory, so parsing
  /// through Parser does not touch any existing message.
  /// </summary>
  private static readonly pb::MessageParser<Proto_FamilySelfInfo> _parser = new pb::MessageParser<Proto_FamilySelfInfo>(() => new Proto_FamilySelfInfo());
  /// <summary>
  /// Holds fields whose tags InternalMergeFrom does not recognise. It stays null until the first
  /// such field arrives, which is why each use below either checks for null or goes through a
  /// static UnknownFieldSet helper.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<Proto_FamilySelfInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by position in the GameReflection file descriptor's message list, so
    // this index has to keep matching the message's place in that list.
    get { return global::GameReflection.Descriptor.MessageTypes[164]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_FamilySelfInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_FamilySelfInfo(Proto_FamilySelfInfo other) : this() {
    familyName_ = other.familyName_;
    level_ = other.level_;
    num_ = other.num_;
    presidentName_ = other.presidentName_;
    active_ = other.active_;
    territory_ = other.territory_;
    badge_ = other.badge_;
    memo_ = other.memo_;
    // Clone gives the copy its own list, so adding to or clearing one message's Logs leaves the
    // other message's list alone.
    logs_ = other.logs_.Clone();
    status_ = other.status_;
    identity_ = other.identity_;
    id_ = other.id_;
    oneActive_ = other.oneActive_;
    maxnum_ = other.maxnum_;
    autoJoinLevel_ = other.autoJoinLevel_;
    money_ = other.money_;
    donateExp_ = other.donateExp_;
    coinDonateTimes_ = other.coinDonateTimes_;
    crystalDonateTimes_ = other.crystalDonateTimes_;
    donateExpAwardFlag_ = other.donateExpAwardFlag_;
    tech1Level_ = other.tech1Level_;
    tech2Level_ = other.tech2Level_;
    tech3Level_ = other.tech3Level_;
    canUseImages_ = other.canUseImages_.Clone();
    // Unknown fields are carried into the copy as well, so a clone writes back the same extra
    // fields as its source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_FamilySelfInfo Clone() {
    // Produces an independent copy through the copy constructor above; it is the usual way to
    // snapshot a message before changing it.
    return new Proto_FamilySelfInfo(this);
  }

  /// <summary>Field number for the "familyName" field.</summary>
  public const int FamilyNameFieldNumber = 1;
  /// <summary>
  /// Starts empty rather than null, and the setter rejects null. Because of that, InternalWriteTo,
  /// CalculateSize and GetHashCode can read FamilyName.Length without a null check.
  /// </summary>
  private string familyName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string FamilyName {
    get { return familyName_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, which keeps the non-null rule. To
      // clear the field, assign an empty string; it is then treated as unset and is not
      // serialized.
      familyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 2;
  /// <summary>
  /// In proto3, 0 is both the default and the "absent" value of an int32. A peer that receives a
  /// message with Level = 0 sees no field at all and cannot tell it apart from one that was never
  /// set.
  /// </summary>
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>Field number for the "num" field.</summary>
  public const int NumFieldNumber = 3;
  private int num_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Num {
    get { return num_; }
    set {
      num_ = value;
    }
  }

  /// <summary>Field number for the "presidentName" field.</summary>
  public const int PresidentNameFieldNumber = 4;
  private string presidentName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string PresidentName {
    get { return presidentName_; }
    set {
      presidentName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "active" field.</summary>
  public const int ActiveFieldNumber = 5;
  private int active_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Active {
    get { return active_; }
    set {
      active_ = value;
    }
  }

  /// <summary>Field number for the "territory" field.</summary>
  public const int TerritoryFieldNumber = 6;
  private string territory_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Territory {
    get { return territory_; }
    set {
      territory_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "badge" field.</summary>
  public const int BadgeFieldNumber = 7;
  private int badge_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Badge {
    get { return badge_; }
    set {
      badge_ = value;
    }
  }

  /// <summary>Field number for the "memo" field.</summary>
  public const int MemoFieldNumber = 8;
  private string memo_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Memo {
    get { return memo_; }
    set {
      memo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "logs" field.</summary>
  public const int LogsFieldNumber = 9;
  /// <summary>
  /// Codec for the field 9 elements. 74 is the wire tag (9 &lt;&lt; 3) | 2, and wire type 2 means
  /// each log entry is written as a length-prefixed embedded message that is read back with
  /// Proto_FamilyLogInfo.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_FamilyLogInfo> _repeated_logs_codec
      = pb::FieldCodec.ForMessage(74, global::Proto_FamilyLogInfo.Parser);
  /// <summary>
  /// Readonly and created once, so the list is never null. Callers change its contents through Logs
  /// but cannot swap in another list.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_FamilyLogInfo> logs_ = new pbc::RepeatedField<global::Proto_FamilyLogInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Proto_FamilyLogInfo> Logs {
    // No setter exists, so changes happen in place, for example Logs.Add(entry) or Logs.Clear().
    get { return logs_; }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 10;
  private int status_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "identity" field.</summary>
  public const int IdentityFieldNumber = 11;
  private int identity_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Identity {
    get { return identity_; }
    set {
      identity_ = value;
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 12;
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "oneActive" field.</summary>
  public const int OneActiveFieldNumber = 13;
  private int oneActive_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int OneActive {
    get { return oneActive_; }
    set {
      oneActive_ = value;
    }
  }

  /// <summary>Field number for the "maxnum" field.</summary>
  public const int MaxnumFieldNumber = 14;
  private int maxnum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Maxnum {
    get { return maxnum_; }
    set {
      maxnum_ = value;
    }
  }

  /// <summary>Field number for the "autoJoinLevel" field.</summary>
  public const int AutoJoinLevelFieldNumber = 15;
  private int autoJoinLevel_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int AutoJoinLevel {
    get { return autoJoinLevel_; }
    set {
      autoJoinLevel_ = value;
    }
  }

  /// <summary>Field number for the "money" field.</summary>
  public const int MoneyFieldNumber = 16;
  private int money_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Money {
    get { return money_; }
    set {
      money_ = value;
    }
  }

  /// <summary>Field number for the "donateExp" field.</summary>
  public const int DonateExpFieldNumber = 17;
  private int donateExp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int DonateExp {
    get { return donateExp_; }
    set {
      donateExp_ = value;
    }
  }

  /// <summary>Field number for the "coinDonateTimes" field.</summary>
  public const int CoinDonateTimesFieldNumber = 18;
  private int coinDonateTimes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CoinDonateTimes {
    get { return coinDonateTimes_; }
    set {
      coinDonateTimes_ = value;
    }
  }

  /// <summary>Field number for the "crystalDonateTimes" field.</summary>
  public const int CrystalDonateTimesFieldNumber = 19;
  private int crystalDonateTimes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CrystalDonateTimes {
    get { return crystalDonateTimes_; }
    set {
      crystalDonateTimes_ = value;
    }
  }

  /// <summary>Field number for the "donateExpAwardFlag" field.</summary>
  public const int DonateExpAwardFlagFieldNumber = 20;
  private int donateExpAwardFlag_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int DonateExpAwardFlag {
    get { return donateExpAwardFlag_; }
    set {
      donateExpAwardFlag_ = value;
    }
  }

  /// <summary>Field number for the "tech1Level" field.</summary>
  public const int Tech1LevelFieldNumber = 21;
  private int tech1Level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Tech1Level {
    get { return tech1Level_; }
    set {
      tech1Level_ = value;
    }
  }

  /// <summary>Field number for the "tech2Level" field.</summary>
  public const int Tech2LevelFieldNumber = 22;
  private int tech2Level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Tech2Level {
    get { return tech2Level_; }
    set {
      tech2Level_ = value;
    }
  }

  /// <summary>Field number for the "tech3Level" field.</summary>
  public const int Tech3LevelFieldNumber = 23;
  private int tech3Level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Tech3Level {
    get { return tech3Level_; }
    set {
      tech3Level_ = value;
    }
  }

  /// <summary>Field number for the "canUseImages" field.</summary>
  public const int CanUseImagesFieldNumber = 24;
  /// <summary>
  /// 194 is (24 &lt;&lt; 3) | 2, so the list is written packed as one tag, one length, then every
  /// value as a varint. Example: the values 1, 2, 3 take a two-byte tag, since 194 exceeds 127,
  /// plus a one-byte length of 3 plus three one-byte varints, which is 6 bytes.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_canUseImages_codec
      = pb::FieldCodec.ForInt32(194);
  /// <summary>
  /// Like logs_, it is readonly and never null; it is changed only through CanUseImages.
  /// </summary>
  private readonly pbc::RepeatedField<int> canUseImages_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<int> CanUseImages {
    get { return canUseImages_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as-cast turns any object of another type into null, and the typed overload reports null
    // as not equal.
    return Equals(other as Proto_FamilySelfInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(Proto_FamilySelfInfo other) {
    // Comparing with null is false rather than an exception.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // The same instance short-circuits to true without a field-by-field walk.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared in field-number order and the first difference returns false. Strings
    // compare by value through the != operator.
    if (FamilyName != other.FamilyName) return false;
    if (Level != other.Level) return false;
    if (Num != other.Num) return false;
    if (PresidentName != other.PresidentName) return false;
    if (Active != other.Active) return false;
    if (Territory != other.Territory) return false;
    if (Badge != other.Badge) return false;
    if (Memo != other.Memo) return false;
    // RepeatedField.Equals compares element by element in order, so the same log entries in a
    // different order count as unequal.
    if(!logs_.Equals(other.logs_)) return false;
    if (Status != other.Status) return false;
    if (Identity != other.Identity) return false;
    if (Id != other.Id) return false;
    if (OneActive != other.OneActive) return false;
    if (Maxnum != other.Maxnum) return false;
    if (AutoJoinLevel != other.AutoJoinLevel) return false;
    if (Money != other.Money) return false;
    if (DonateExp != other.DonateExp) return false;
    if (CoinDonateTimes != other.CoinDonateTimes) return false;
    if (CrystalDonateTimes != other.CrystalDonateTimes) return false;
    if (DonateExpAwardFlag != other.DonateExpAwardFlag) return false;
    if (Tech1Level != other.Tech1Level) return false;
    if (Tech2Level != other.Tech2Level) return false;
    if (Tech3Level != other.Tech3Level) return false;
    if(!canUseImages_.Equals(other.canUseImages_)) return false;
    // Static object.Equals treats two null unknown sets as equal, so two messages that never saw
    // unknown tags still compare equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only the non-default fields, so defaults add nothing.
    // Int32.GetHashCode is the value itself, so Level = 3 and Num = 3 together give 1 ^ 3 ^ 3 = 1,
    // the same as an empty message. Such collisions are allowed, because only Equals decides
    // equality.
    int hash = 1;
    if (FamilyName.Length != 0) hash ^= FamilyName.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (Num != 0) hash ^= Num.GetHashCode();
    if (PresidentName.Length != 0) hash ^= PresidentName.GetHashCode();
    if (Active != 0) hash ^= Active.GetHashCode();
    if (Territory.Length != 0) hash ^= Territory.GetHashCode();
    if (Badge != 0) hash ^= Badge.GetHashCode();
    if (Memo.Length != 0) hash ^= Memo.GetHashCode();
    // Repeated lists are mixed in without a default check, unlike the scalar fields around them;
    // the same holds for canUseImages_ below.
    hash ^= logs_.GetHashCode();
    if (Status != 0) hash ^= Status.GetHashCode();
    if (Identity != 0) hash ^= Identity.GetHashCode();
    if (Id != 0) hash ^= Id.GetHashCode();
    if (OneActive != 0) hash ^= OneActive.GetHashCode();
    if (Maxnum != 0) hash ^= Maxnum.GetHashCode();
    if (AutoJoinLevel != 0) hash ^= AutoJoinLevel.GetHashCode();
    if (Money != 0) hash ^= Money.GetHashCode();
    if (DonateExp != 0) hash ^= DonateExp.GetHashCode();
    if (CoinDonateTimes != 0) hash ^= CoinDonateTimes.GetHashCode();
    if (CrystalDonateTimes != 0) hash ^= CrystalDonateTimes.GetHashCode();
    if (DonateExpAwardFlag != 0) hash ^= DonateExpAwardFlag.GetHashCode();
    if (Tech1Level != 0) hash ^= Tech1Level.GetHashCode();
    if (Tech2Level != 0) hash ^= Tech2Level.GetHashCode();
    if (Tech3Level != 0) hash ^= Tech3Level.GetHashCode();
    hash ^= canUseImages_.GetHashCode();
    // Unknown fields join the hash only when present, which matches the null-tolerant comparison
    // at the end of Equals.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Renders the message as diagnostic JSON text through JsonFormatter, for logging and
    // debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage routes to InternalWriteTo below through the stream's write context.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields go out in ascending field-number order, and only when non-default, each as a tag
    // followed by its value. The tag is (field number << 3) | wire type. For example, FamilyName
    // is field 1 with wire type 2 (length-delimited), giving 10, and Level is field 2 with wire
    // type 0 (varint), giving 16.
    if (FamilyName.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(FamilyName);
    }
    if (Level != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Level);
    }
    if (Num != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Num);
    }
    if (PresidentName.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(PresidentName);
    }
    if (Active != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Active);
    }
    if (Territory.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(Territory);
    }
    if (Badge != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Badge);
    }
    if (Memo.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(Memo);
    }
    // Each log is written as its own tag-74 record with a length prefix, and an empty list writes
    // nothing, so no presence test is needed here.
    logs_.WriteTo(ref output, _repeated_logs_codec);
    if (Status != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Status);
    }
    if (Identity != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(Identity);
    }
    if (Id != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(Id);
    }
    if (OneActive != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(OneActive);
    }
    if (Maxnum != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(Maxnum);
    }
    if (AutoJoinLevel != 0) {
      output.WriteRawTag(120);
      output.WriteInt32(AutoJoinLevel);
    }
    if (Money != 0) {
      // From field 16 on, the tag no longer fits in one varint byte. Field 16 with wire type 0
      // gives 128, which encodes as the two bytes 128, 1, so these fields pass two bytes here and
      // count 2 in CalculateSize.
      output.WriteRawTag(128, 1);
      output.WriteInt32(Money);
    }
    if (DonateExp != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(DonateExp);
    }
    if (CoinDonateTimes != 0) {
      output.WriteRawTag(144, 1);
      output.WriteInt32(CoinDonateTimes);
    }
    if (CrystalDonateTimes != 0) {
      output.WriteRawTag(152, 1);
      output.WriteInt32(CrystalDonateTimes);
    }
    if (DonateExpAwardFlag != 0) {
      output.WriteRawTag(160, 1);
      output.WriteInt32(DonateExpAwardFlag);
    }
    if (Tech1Level != 0) {
      output.WriteRawTag(168, 1);
      output.WriteInt32(Tech1Level);
    }
    if (Tech2Level != 0) {
      output.WriteRawTag(176, 1);
      output.WriteInt32(Tech2Level);
    }
    if (Tech3Level != 0) {
      output.WriteRawTag(184, 1);
      output.WriteInt32(Tech3Level);
    }
    // Packed form: an empty list writes nothing; otherwise the codec writes tag 194, the byte
    // length, then the values.
    canUseImages_.WriteTo(ref output, _repeated_canUseImages_codec);
    // Unknown fields are written last, after all known ones, so the fields this class could not
    // interpret reach the next reader.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // The result must equal the byte count InternalWriteTo produces, because callers size buffers
    // and length prefixes from it. Any field added to one method needs the same condition and tag
    // width in the other.
    int size = 0;
    if (FamilyName.Length != 0) {
      // 1 is the one-byte tag for field 1, and ComputeStringSize adds the UTF-8 byte length plus
      // its varint length prefix. Example: FamilyName "abc" costs 1 + 1 + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(FamilyName);
    }
    if (Level != 0) {
      // Level = 5 costs 1 + 1 = 2 bytes. A negative int32 is sign-extended to a ten-byte varint,
      // so Level = -1 costs 1 + 10 = 11 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (Num != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
    }
    if (PresidentName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PresidentName);
    }
    if (Active != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Active);
    }
    if (Territory.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Territory);
    }
    if (Badge != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Badge);
    }
    if (Memo.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Memo);
    }
    // Includes the tag, length prefix and body of every log entry, and is 0 for an empty list.
    size += logs_.CalculateSize(_repeated_logs_codec);
    if (Status != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
    }
    if (Identity != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Identity);
    }
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (OneActive != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(OneActive);
    }
    if (Maxnum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Maxnum);
    }
    if (AutoJoinLevel != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(AutoJoinLevel);
    }
    if (Money != 0) {
      // The 2 counts the two-byte tag that fields 16 and above need. Money = 300 needs a two-byte
      // varint, so it costs 2 + 2 = 4 bytes.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Money);
    }
    if (DonateExp != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(DonateExp);
    }
    if (CoinDonateTimes != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(CoinDonateTimes);
    }
    if (CrystalDonateTimes != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(CrystalDonateTimes);
    }
    if (DonateExpAwardFlag != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(DonateExpAwardFlag);
    }
    if (Tech1Level != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Tech1Level);
    }
    if (Tech2Level != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Tech2Level);
    }
    if (Tech3Level != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Tech3Level);
    }
    // Packed size covers the two-byte tag, the length prefix and all elements, and is 0 for an
    // empty list. Example: 1, 2, 3 gives 2 + 1 + 3 = 6 bytes, matching what InternalWriteTo emits.
    size += canUseImages_.CalculateSize(_repeated_canUseImages_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(Proto_FamilySelfInfo other) {
    // A null source is ignored rather than treated as an error, so merging null leaves this
    // message unchanged.
    if (other == null) {
      return;
    }
    // Scalars overwrite only when the source holds a non-default value, so a merge cannot reset a
    // field. If this Level is 4 and other.Level is 0, Level stays 4; if other.Level is 6, it
    // becomes 6.
    if (other.FamilyName.Length != 0) {
      FamilyName = other.FamilyName;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    if (other.Num != 0) {
      Num = other.Num;
    }
    if (other.PresidentName.Length != 0) {
      PresidentName = other.PresidentName;
    }
    if (other.Active != 0) {
      Active = other.Active;
    }
    if (other.Territory.Length != 0) {
      Territory = other.Territory;
    }
    if (other.Badge != 0) {
      Badge = other.Badge;
    }
    if (other.Memo.Length != 0) {
      Memo = other.Memo;
    }
    // Repeated fields append instead of replacing: three logs here merged with two in other leave
    // five, with this message's entries first.
    logs_.Add(other.logs_);
    if (other.Status != 0) {
      Status = other.Status;
    }
    if (other.Identity != 0) {
      Identity = other.Identity;
    }
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.OneActive != 0) {
      OneActive = other.OneActive;
    }
    if (other.Maxnum != 0) {
      Maxnum = other.Maxnum;
    }
    if (other.AutoJoinLevel != 0) {
      AutoJoinLevel = other.AutoJoinLevel;
    }
    if (other.Money != 0) {
      Money = other.Money;
    }
    if (other.DonateExp != 0) {
      DonateExp = other.DonateExp;
    }
    if (other.CoinDonateTimes != 0) {
      CoinDonateTimes = other.CoinDonateTimes;
    }
    if (other.CrystalDonateTimes != 0) {
      CrystalDonateTimes = other.CrystalDonateTimes;
    }
    if (other.DonateExpAwardFlag != 0) {
      DonateExpAwardFlag = other.DonateExpAwardFlag;
    }
    if (other.Tech1Level != 0) {
      Tech1Level = other.Tech1Level;
    }
    if (other.Tech2Level != 0) {
      Tech2Level = other.Tech2Level;
    }
    if (other.Tech3Level != 0) {
      Tech3Level = other.Tech3Level;
    }
    // Appends as well, so duplicate image numbers from both sides are kept, not collapsed.
    canUseImages_.Add(other.canUseImages_);
    // Unknown fields from other are merged into this message's set, and the result replaces
    // _unknownFields, which may have been null before.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Routes to InternalMergeFrom, which merges into the current contents. Called on a fresh
    // instance it acts as a plain parse; called on a filled one it overlays the incoming fields.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current message's limit, which ends the
    // loop. Each case consumes the value that belongs to its tag.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below, such as one for a field this class lacks, is stored with its
          // value in _unknownFields rather than being dropped or failing the parse.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A scalar tag that appears more than once simply overwrites the field, so the last
          // value in the input wins.
          FamilyName = input.ReadString();
          break;
        }
        case 16: {
          Level = input.ReadInt32();
          break;
        }
        case 24: {
          Num = input.ReadInt32();
          break;
        }
        case 34: {
          PresidentName = input.ReadString();
          break;
        }
        case 40: {
          Active = input.ReadInt32();
          break;
        }
        case 50: {
          Territory = input.ReadString();
          break;
        }
        case 56: {
          Badge = input.ReadInt32();
          break;
        }
        case 66: {
          Memo = input.ReadString();
          break;
        }
        case 74: {
          // Each tag-74 record adds one log parsed by Proto_FamilyLogInfo.Parser. Entries
          // therefore accumulate in input order, and merging onto an existing message appends to
          // its logs.
          logs_.AddEntriesFrom(ref input, _repeated_logs_codec);
          break;
        }
        case 80: {
          Status = input.ReadInt32();
          break;
        }
        case 88: {
          Identity = input.ReadInt32();
          break;
        }
        case 96: {
          Id = input.ReadInt32();
          break;
        }
        case 104: {
          OneActive = input.ReadInt32();
          break;
        }
        case 112: {
          Maxnum = input.ReadInt32();
          break;
        }
        case 120: {
          AutoJoinLevel = input.ReadInt32();
          break;
        }
        case 128: {
          // 128 is the decoded tag for field 16 with wire type 0. ReadTag has already joined the
          // two wire bytes, so the case matches the number, not the first byte.
          Money = input.ReadInt32();
          break;
        }
        case 136: {
          DonateExp = input.ReadInt32();
          break;
        }
        case 144: {
          CoinDonateTimes = input.ReadInt32();
          break;
        }
        case 152: {
          CrystalDonateTimes = input.ReadInt32();
          break;
        }
        case 160: {
          DonateExpAwardFlag = input.ReadInt32();
          break;
        }
        case 168: {
          Tech1Level = input.ReadInt32();
          break;
        }
        case 176: {
          Tech2Level = input.ReadInt32();
          break;
        }
        case 184: {
          Tech3Level = input.ReadInt32();
          break;
        }
        // Both encodings of field 24 are accepted: 194 for the packed form this class writes, and
        // 192, which is (24 << 3) | 0, for single unpacked varints. AddEntriesFrom reads whichever
        // form the tag announces and appends the values.
        case 194:
        case 192: {
          canUseImages_.AddEntriesFrom(ref input, _repeated_canUseImages_codec);
          break;
        }
      }
    }
  }
}

#endregion
