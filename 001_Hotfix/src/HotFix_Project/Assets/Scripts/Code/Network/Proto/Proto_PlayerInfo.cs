/*
 * Holds one player record as a protobuf message of 22 numbered fields: strings, 32-bit integers
 * and one nested Proto_FamilyInfo. It converts the record to and from the protobuf binary wire
 * format. Writing goes WriteTo → CodedOutputStream.WriteRawMessage → InternalWriteTo, which emits
 * each field in ascending field-number order only when it differs from its default (empty string,
 * zero, or null for Family); CalculateSize repeats the same checks so the byte count matches what
 * is written. Reading goes through Parser or MergeFrom(CodedInputStream) to InternalMergeFrom,
 * which reads tags until the input ends and routes each to its property setter, keeping
 * unrecognised tags in _unknownFields so they are written back out. Equals, GetHashCode, the copy
 * constructor, MergeFrom(Proto_PlayerInfo), InternalWriteTo, CalculateSize and InternalMergeFrom
 * each walk the same field list, so a field added to one must be added to all of them.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_PlayerInfo : pb::IMessage<Proto_PlayerInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared by every caller; its factory builds a fresh empty instance for each parse, so parsed
  /// messages never share state through the parser.
  /// </summary>
  private static readonly pb::MessageParser<Proto_PlayerInfo> _parser = new pb::MessageParser<Proto_PlayerInfo>(() => new Proto_PlayerInfo());
  /// <summary>
  /// Holds fields read from the wire whose tags match no case in InternalMergeFrom; it stays null
  /// until the first such field arrives, and every method that touches it (copy, Equals, hash,
  /// write, size, merge) allows for null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_PlayerInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Takes this type's schema from entry 1 of GameReflection.Descriptor.MessageTypes; the index
    // is only right while this message stays at that position in the descriptor's list.
    get { return global::GameReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Interface form of the static Descriptor, so code holding only an IMessage reaches the same
    // schema.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_PlayerInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_PlayerInfo(Proto_PlayerInfo other) : this() {
    // Copies field by field; strings are immutable, so sharing them with other is harmless, and
    // the ints are values.
    uid_ = other.uid_;
    head_ = other.head_;
    headFrame_ = other.headFrame_;
    messageFrame_ = other.messageFrame_;
    name_ = other.name_;
    level_ = other.level_;
    job_ = other.job_;
    onlinebuff_ = other.onlinebuff_;
    online_ = other.online_;
    offline_ = other.offline_;
    teamNum_ = other.teamNum_;
    flg_ = other.flg_;
    // Family is the one nested message, so it is cloned rather than shared; editing the copy's
    // Family then never changes other's, and a null Family stays null so "absent" is kept distinct
    // from an empty Family.
    family_ = other.family_ != null ? other.family_.Clone() : null;
    battleStatus_ = other.battleStatus_;
    injury_ = other.injury_;
    createTime_ = other.createTime_;
    grano_ = other.grano_;
    gmsvid_ = other.gmsvid_;
    btflg_ = other.btflg_;
    advVipTime1_ = other.advVipTime1_;
    advVipTime2_ = other.advVipTime2_;
    score_ = other.score_;
    // UnknownFieldSet.Clone accepts null and returns null, so a source with no unknown fields
    // yields a copy with none.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_PlayerInfo Clone() {
    // The result shares no mutable message with this instance, in the same sense as the copy
    // constructor.
    return new Proto_PlayerInfo(this);
  }

  /// <summary>Field number for the "uid" field.</summary>
  public const int UidFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string, the proto3 default; InternalWriteTo and CalculateSize treat an
  /// empty Uid as unset and skip it.
  /// </summary>
  private string uid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Uid {
    get { return uid_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, so the field is never null and the
      // Length checks elsewhere cannot fail; assigning the empty string is the way to clear it.
      uid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "head" field.</summary>
  public const int HeadFieldNumber = 2;
  private int head_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Head {
    get { return head_; }
    set {
      // Any int is accepted, negatives included; zero means unset and is not written, while a
      // negative value costs ten bytes on the wire as an int32 varint.
      head_ = value;
    }
  }

  /// <summary>Field number for the "headFrame" field.</summary>
  public const int HeadFrameFieldNumber = 3;
  private int headFrame_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int HeadFrame {
    get { return headFrame_; }
    set {
      headFrame_ = value;
    }
  }

  /// <summary>Field number for the "messageFrame" field.</summary>
  public const int MessageFrameFieldNumber = 4;
  private int messageFrame_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MessageFrame {
    get { return messageFrame_; }
    set {
      messageFrame_ = value;
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 5;
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      // Same rule as Uid: null throws, and the empty string means unset.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 6;
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>Field number for the "job" field.</summary>
  public const int JobFieldNumber = 7;
  private string job_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Job {
    get { return job_; }
    set {
      // Same null rule as Uid, so Job is never null.
      job_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "onlinebuff" field.</summary>
  public const int OnlinebuffFieldNumber = 8;
  private string onlinebuff_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Onlinebuff {
    get { return onlinebuff_; }
    set {
      // Same null rule as Uid, so Onlinebuff is never null.
      onlinebuff_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "online" field.</summary>
  public const int OnlineFieldNumber = 9;
  private int online_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Online {
    get { return online_; }
    set {
      online_ = value;
    }
  }

  /// <summary>Field number for the "offline" field.</summary>
  public const int OfflineFieldNumber = 10;
  private int offline_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Offline {
    get { return offline_; }
    set {
      offline_ = value;
    }
  }

  /// <summary>Field number for the "teamNum" field.</summary>
  public const int TeamNumFieldNumber = 11;
  private int teamNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int TeamNum {
    get { return teamNum_; }
    set {
      teamNum_ = value;
    }
  }

  /// <summary>Field number for the "flg" field.</summary>
  public const int FlgFieldNumber = 12;
  private int flg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Flg {
    get { return flg_; }
    set {
      flg_ = value;
    }
  }

  /// <summary>Field number for the "family" field.</summary>
  public const int FamilyFieldNumber = 13;
  /// <summary>
  /// Null means no family on the wire; a non-null but empty Proto_FamilyInfo is still written, as
  /// its tag followed by a zero length.
  /// </summary>
  private global::Proto_FamilyInfo family_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_FamilyInfo Family {
    // May return null; the read and merge paths create an instance before they use it.
    get { return family_; }
    set {
      // Unlike the string setters this accepts null, which removes the field from the output.
      family_ = value;
    }
  }

  /// <summary>Field number for the "battleStatus" field.</summary>
  public const int BattleStatusFieldNumber = 14;
  private int battleStatus_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int BattleStatus {
    get { return battleStatus_; }
    set {
      battleStatus_ = value;
    }
  }

  /// <summary>Field number for the "injury" field.</summary>
  public const int InjuryFieldNumber = 15;
  private int injury_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Injury {
    get { return injury_; }
    set {
      injury_ = value;
    }
  }

  /// <summary>Field number for the "createTime" field.</summary>
  public const int CreateTimeFieldNumber = 16;
  /// <summary>
  /// Field 16 is the first field whose tag needs two bytes on the wire; see the two-byte tags in
  /// InternalWriteTo and the 2 added in CalculateSize.
  /// </summary>
  private int createTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CreateTime {
    get { return createTime_; }
    set {
      createTime_ = value;
    }
  }

  /// <summary>Field number for the "grano" field.</summary>
  public const int GranoFieldNumber = 17;
  private int grano_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Grano {
    get { return grano_; }
    set {
      grano_ = value;
    }
  }

  /// <summary>Field number for the "gmsvid" field.</summary>
  public const int GmsvidFieldNumber = 18;
  private int gmsvid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Gmsvid {
    get { return gmsvid_; }
    set {
      gmsvid_ = value;
    }
  }

  /// <summary>Field number for the "btflg" field.</summary>
  public const int BtflgFieldNumber = 19;
  private int btflg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Btflg {
    get { return btflg_; }
    set {
      btflg_ = value;
    }
  }

  /// <summary>Field number for the "advVipTime1" field.</summary>
  public const int AdvVipTime1FieldNumber = 20;
  private int advVipTime1_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int AdvVipTime1 {
    get { return advVipTime1_; }
    set {
      advVipTime1_ = value;
    }
  }

  /// <summary>Field number for the "advVipTime2" field.</summary>
  public const int AdvVipTime2FieldNumber = 21;
  private int advVipTime2_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int AdvVipTime2 {
    get { return advVipTime2_; }
    set {
      advVipTime2_ = value;
    }
  }

  /// <summary>Field number for the "score" field.</summary>
  public const int ScoreFieldNumber = 22;
  private int score_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Score {
    get { return score_; }
    set {
      score_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as cast yields null for any other type, and the typed overload answers null with false.
    return Equals(other as Proto_PlayerInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_PlayerInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String fields compare by value with !=, so two separately built messages holding the same
    // text are equal.
    if (Uid != other.Uid) return false;
    if (Head != other.Head) return false;
    if (HeadFrame != other.HeadFrame) return false;
    if (MessageFrame != other.MessageFrame) return false;
    if (Name != other.Name) return false;
    if (Level != other.Level) return false;
    if (Job != other.Job) return false;
    if (Onlinebuff != other.Onlinebuff) return false;
    if (Online != other.Online) return false;
    if (Offline != other.Offline) return false;
    if (TeamNum != other.TeamNum) return false;
    if (Flg != other.Flg) return false;
    // object.Equals handles either side being null and otherwise defers to Proto_FamilyInfo's own
    // Equals.
    if (!object.Equals(Family, other.Family)) return false;
    if (BattleStatus != other.BattleStatus) return false;
    if (Injury != other.Injury) return false;
    if (CreateTime != other.CreateTime) return false;
    if (Grano != other.Grano) return false;
    if (Gmsvid != other.Gmsvid) return false;
    if (Btflg != other.Btflg) return false;
    if (AdvVipTime1 != other.AdvVipTime1) return false;
    if (AdvVipTime2 != other.AdvVipTime2) return false;
    if (Score != other.Score) return false;
    // Unknown fields count too: two messages with identical known fields but different
    // unrecognised wire data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each field that differs from its default, so default
    // fields add nothing and equal messages, which share the same non-default fields, hash alike.
    // Example: a message with only Head = 5 hashes to 1 ^ 5 = 4, since int.GetHashCode returns the
    // value itself.
    int hash = 1;
    // string.GetHashCode may differ between process runs, so this hash is only meaningful inside
    // one process and should not be stored or sent.
    if (Uid.Length != 0) hash ^= Uid.GetHashCode();
    if (Head != 0) hash ^= Head.GetHashCode();
    if (HeadFrame != 0) hash ^= HeadFrame.GetHashCode();
    if (MessageFrame != 0) hash ^= MessageFrame.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (Job.Length != 0) hash ^= Job.GetHashCode();
    if (Onlinebuff.Length != 0) hash ^= Onlinebuff.GetHashCode();
    if (Online != 0) hash ^= Online.GetHashCode();
    if (Offline != 0) hash ^= Offline.GetHashCode();
    if (TeamNum != 0) hash ^= TeamNum.GetHashCode();
    if (Flg != 0) hash ^= Flg.GetHashCode();
    // Tests the backing field but hashes through the property; both give the same reference.
    if (family_ != null) hash ^= Family.GetHashCode();
    if (BattleStatus != 0) hash ^= BattleStatus.GetHashCode();
    if (Injury != 0) hash ^= Injury.GetHashCode();
    if (CreateTime != 0) hash ^= CreateTime.GetHashCode();
    if (Grano != 0) hash ^= Grano.GetHashCode();
    if (Gmsvid != 0) hash ^= Gmsvid.GetHashCode();
    if (Btflg != 0) hash ^= Btflg.GetHashCode();
    if (AdvVipTime1 != 0) hash ^= AdvVipTime1.GetHashCode();
    if (AdvVipTime2 != 0) hash ^= AdvVipTime2.GetHashCode();
    if (Score != 0) hash ^= Score.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON through the library's diagnostic formatter, meant for readable
    // output such as logs.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into IBufferMessage.InternalWriteTo below, which does the actual
    // encoding.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag byte is (field number << 3) | wire type: 10 is field 1 with wire type 2
    // (length-delimited), and 16 is field 2 with wire type 0 (varint).
    if (Uid.Length != 0) {
      output.WriteRawTag(10);
      // A string goes out as tag, UTF-8 byte length, then bytes; an empty string is skipped
      // entirely and reads back as the empty default.
      output.WriteString(Uid);
    }
    if (Head != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Head);
    }
    if (HeadFrame != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(HeadFrame);
    }
    if (MessageFrame != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(MessageFrame);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Name);
    }
    if (Level != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Level);
    }
    if (Job.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(Job);
    }
    if (Onlinebuff.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(Onlinebuff);
    }
    if (Online != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Online);
    }
    if (Offline != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Offline);
    }
    if (TeamNum != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(TeamNum);
    }
    if (Flg != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(Flg);
    }
    // Tag 106 is field 13 with wire type 2; WriteMessage writes Family's byte length before its
    // contents.
    if (family_ != null) {
      output.WriteRawTag(106);
      output.WriteMessage(Family);
    }
    if (BattleStatus != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(BattleStatus);
    }
    if (Injury != 0) {
      output.WriteRawTag(120);
      output.WriteInt32(Injury);
    }
    if (CreateTime != 0) {
      // From field 16 on, the tag value reaches 128 and needs two varint bytes: 16 << 3 = 128 is
      // written as 0x80 0x01, that is 128, 1. Score, field 22, gives 22 << 3 = 176, written as
      // 176, 1.
      output.WriteRawTag(128, 1);
      output.WriteInt32(CreateTime);
    }
    if (Grano != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(Grano);
    }
    if (Gmsvid != 0) {
      output.WriteRawTag(144, 1);
      output.WriteInt32(Gmsvid);
    }
    if (Btflg != 0) {
      output.WriteRawTag(152, 1);
      output.WriteInt32(Btflg);
    }
    if (AdvVipTime1 != 0) {
      output.WriteRawTag(160, 1);
      output.WriteInt32(AdvVipTime1);
    }
    if (AdvVipTime2 != 0) {
      output.WriteRawTag(168, 1);
      output.WriteInt32(AdvVipTime2);
    }
    if (Score != 0) {
      output.WriteRawTag(176, 1);
      output.WriteInt32(Score);
    }
    // Unknown fields go last, after all known fields, so a round-tripped message may order its
    // fields differently from the input it was read from; protobuf readers accept fields in any
    // order.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must count exactly the fields InternalWriteTo writes, under the same conditions; otherwise a
    // buffer sized from this number would not match the bytes written.
    int size = 0;
    if (Uid.Length != 0) {
      // The 1 is the one-byte tag; ComputeStringSize adds the length prefix and the UTF-8 bytes.
      // Example: Uid = "abc" costs 1 + (1 + 3) = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Uid);
    }
    if (Head != 0) {
      // Example: Head = 300 needs a two-byte varint, so 1 + 2 = 3 bytes, while any negative value
      // counts as 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Head);
    }
    if (HeadFrame != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeadFrame);
    }
    if (MessageFrame != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MessageFrame);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (Job.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Job);
    }
    if (Onlinebuff.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Onlinebuff);
    }
    if (Online != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Online);
    }
    if (Offline != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Offline);
    }
    if (TeamNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TeamNum);
    }
    if (Flg != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Flg);
    }
    if (family_ != null) {
      // ComputeMessageSize covers Family's length prefix plus its own CalculateSize, so nested
      // sizes are recomputed on every call.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Family);
    }
    if (BattleStatus != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(BattleStatus);
    }
    if (Injury != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Injury);
    }
    if (CreateTime != 0) {
      // Fields 16 to 22 add 2 for their two-byte tags, matching the byte pairs written in
      // InternalWriteTo.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(CreateTime);
    }
    if (Grano != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Grano);
    }
    if (Gmsvid != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Gmsvid);
    }
    if (Btflg != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Btflg);
    }
    if (AdvVipTime1 != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(AdvVipTime1);
    }
    if (AdvVipTime2 != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(AdvVipTime2);
    }
    if (Score != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Score);
    }
    // Counted in full here because InternalWriteTo writes the whole set at the end.
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_PlayerInfo other) {
    // A null source is ignored rather than rejected.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so this merge can never reset a field to zero or empty:
    // merging a source with Head = 0 leaves this Head unchanged. A field set in both messages
    // takes the source's value.
    if (other.Uid.Length != 0) {
      Uid = other.Uid;
    }
    if (other.Head != 0) {
      Head = other.Head;
    }
    if (other.HeadFrame != 0) {
      HeadFrame = other.HeadFrame;
    }
    if (other.MessageFrame != 0) {
      MessageFrame = other.MessageFrame;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    if (other.Job.Length != 0) {
      Job = other.Job;
    }
    if (other.Onlinebuff.Length != 0) {
      Onlinebuff = other.Onlinebuff;
    }
    if (other.Online != 0) {
      Online = other.Online;
    }
    if (other.Offline != 0) {
      Offline = other.Offline;
    }
    if (other.TeamNum != 0) {
      TeamNum = other.TeamNum;
    }
    if (other.Flg != 0) {
      Flg = other.Flg;
    }
    // Family is merged recursively, not replaced: an empty instance is created first if none
    // exists, and fields already in this Family survive unless the source's Family sets them.
    if (other.family_ != null) {
      if (family_ == null) {
        Family = new global::Proto_FamilyInfo();
      }
      Family.MergeFrom(other.Family);
    }
    if (other.BattleStatus != 0) {
      BattleStatus = other.BattleStatus;
    }
    if (other.Injury != 0) {
      Injury = other.Injury;
    }
    if (other.CreateTime != 0) {
      CreateTime = other.CreateTime;
    }
    if (other.Grano != 0) {
      Grano = other.Grano;
    }
    if (other.Gmsvid != 0) {
      Gmsvid = other.Gmsvid;
    }
    if (other.Btflg != 0) {
      Btflg = other.Btflg;
    }
    if (other.AdvVipTime1 != 0) {
      AdvVipTime1 = other.AdvVipTime1;
    }
    if (other.AdvVipTime2 != 0) {
      AdvVipTime2 = other.AdvVipTime2;
    }
    if (other.Score != 0) {
      Score = other.Score;
    }
    // Combines both unknown-field sets; UnknownFieldSet.MergeFrom copes with either side being
    // null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage calls InternalMergeFrom below, and the values read are merged into this
    // instance instead of replacing it, so fields already set remain unless the input sets them.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    // ReadTag returns 0 when the input, or the current nested message's limit, is exhausted, which
    // ends the loop.
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        // Any tag not listed, whether an unknown field number or a known number with another wire
        // type, is stored in _unknownFields instead of failing, and InternalWriteTo later writes
        // it back.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a field occurs more than once in the input, each later value overwrites the earlier
          // one, so the last one wins.
          Uid = input.ReadString();
          break;
        }
        case 16: {
          // Unlike MergeFrom(Proto_PlayerInfo), a zero that is present on the wire does overwrite
          // the current value here.
          Head = input.ReadInt32();
          break;
        }
        case 24: {
          HeadFrame = input.ReadInt32();
          break;
        }
        case 32: {
          MessageFrame = input.ReadInt32();
          break;
        }
        case 42: {
          Name = input.ReadString();
          break;
        }
        case 48: {
          Level = input.ReadInt32();
          break;
        }
        case 58: {
          Job = input.ReadString();
          break;
        }
        case 66: {
          Onlinebuff = input.ReadString();
          break;
        }
        case 72: {
          Online = input.ReadInt32();
          break;
        }
        case 80: {
          Offline = input.ReadInt32();
          break;
        }
        case 88: {
          TeamNum = input.ReadInt32();
          break;
        }
        case 96: {
          Flg = input.ReadInt32();
          break;
        }
        case 106: {
          // A repeated Family occurrence merges into the existing instance rather than replacing
          // it, the same as in MergeFrom(Proto_PlayerInfo).
          if (family_ == null) {
            Family = new global::Proto_FamilyInfo();
          }
          input.ReadMessage(Family);
          break;
        }
        case 112: {
          BattleStatus = input.ReadInt32();
          break;
        }
        case 120: {
          Injury = input.ReadInt32();
          break;
        }
        // ReadTag returns the decoded tag, so the two bytes 128, 1 written for field 16 arrive
        // here as the single value 128; likewise 176 for Score.
        case 128: {
          CreateTime = input.ReadInt32();
          break;
        }
        case 136: {
          Grano = input.ReadInt32();
          break;
        }
        case 144: {
          Gmsvid = input.ReadInt32();
          break;
        }
        case 152: {
          Btflg = input.ReadInt32();
          break;
        }
        case 160: {
          AdvVipTime1 = input.ReadInt32();
          break;
        }
        case 168: {
          AdvVipTime2 = input.ReadInt32();
          break;
        }
        case 176: {
          Score = input.ReadInt32();
          break;
        }
      }
    }
  }
}
