/*
 * Defines three protobuf messages: a response to creating a family brawl, a family ranking entry
 * and a team ranking entry. Each class holds plain int and string fields and follows proto3 rules:
 * a field equal to its default (0 or "") is not written, is skipped when merging, and adds nothing
 * to the hash. Writing runs WriteTo, then WriteRawMessage, then InternalWriteTo. Reading runs
 * Parser or MergeFrom(CodedInputStream), then ReadRawMessage, then InternalMergeFrom.
 * CalculateSize must apply the same conditions and tag lengths as InternalWriteTo, or the size it
 * reports will not match the bytes written. Any tag a class does not recognize is kept in
 * _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto {

  // 创建家族战
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class Proto_SC_FamilyBrawl : pb::IMessage<Proto_SC_FamilyBrawl>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance is shared by all callers. Its factory creates a fresh, empty message for
    /// each parse, and that message is then filled through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<Proto_SC_FamilyBrawl> _parser = new pb::MessageParser<Proto_SC_FamilyBrawl>(() => new Proto_SC_FamilyBrawl());
    /// <summary>
    /// Stays null until a tag this class does not recognize is read or merged in. When present, it
    /// is written after the known fields, counted in CalculateSize, compared in Equals and folded
    /// into the hash.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_SC_FamilyBrawl> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up position 400 in the generated reflection table. The two classes below use 401 and
      // 402, so each index must stay aligned with the order of message types in GameReflection.
      get { return global::GameReflection.Descriptor.MessageTypes[400]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_FamilyBrawl() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_FamilyBrawl(Proto_SC_FamilyBrawl other) : this() {
      // Ints and strings can be assigned directly because strings are immutable. Unknown fields go
      // through UnknownFieldSet.Clone, so the copy does not share a set with the original.
      result_ = other.result_;
      kUid_ = other.kUid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_FamilyBrawl Clone() {
      return new Proto_SC_FamilyBrawl(this);
    }

    /// <summary>Field number for the "Result" field.</summary>
    public const int ResultFieldNumber = 1;
    /// <summary>
    /// A Result of 0 is never written to the wire, so a zero Result arrives as zero bytes. A reader
    /// gets 0 back from the default, and a missing field cannot be told apart from an explicit 0.
    /// </summary>
    private int result_;
    /// <summary>
    /// 0 成功, 1 创建家族战失败，2 系统错误
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Result {
      get { return result_; }
      set {
        result_ = value;
      }
    }

    /// <summary>Field number for the "kUid" field.</summary>
    public const int KUidFieldNumber = 99;
    /// <summary>
    /// Starts as "" rather than null, and the setter rejects null through CheckNotNull. Because of
    /// this, the Length checks in the write, size, hash and merge code never meet a null.
    /// </summary>
    private string kUid_ = "";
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
      // The `as` cast gives null for a different type or for null, and the typed overload returns
      // false for that.
      return Equals(other as Proto_SC_FamilyBrawl);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_SC_FamilyBrawl other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator in C# compares values, not references. The final static Equals call
      // is true when both unknown-field sets are null.
      if (Result != other.Result) return false;
      if (KUid != other.KUid) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each non-default field. Skipping defaults keeps it
      // consistent with Equals, since an instance holding 0 and "" hashes to 1 plus any unknown
      // fields.
      int hash = 1;
      if (Result != 0) hash ^= Result.GetHashCode();
      if (KUid.Length != 0) hash ^= KUid.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces the JSON diagnostic form, which lists only fields holding non-default values.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below through the IBufferMessage
      // interface.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is (field 1 << 3) | wire type 0, which is a varint. A negative Result would still be
      // written, as a 10-byte varint, because int32 values are sign-extended.
      if (Result != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Result);
      }
      if (KUid.Length != 0) {
        // Field 99 is length-delimited, so its tag is (99 << 3) | 2 = 794. As a varint that is
        // byte 154 (26 with the continuation bit set) followed by 6. This is why CalculateSize
        // adds 2 for this tag and the parser matches case 794.
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      // Unknown fields are appended after the known ones. They are written as received and are not
      // re-sorted.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Worked example: with Result 2 and KUid "ab", the result is 1 tag byte + 1 value byte, plus
      // 2 tag bytes + (1 length byte + 2 characters) = 7 bytes. A default Result and an empty KUid
      // give 0.
      int size = 0;
      if (Result != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Result);
      }
      if (KUid.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_SC_FamilyBrawl other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values override, so merging a message whose Result is 0 cannot reset a
      // nonzero Result back to 0.
      if (other.Result != 0) {
        Result = other.Result;
      }
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
      }
      // Unknown fields from both messages are combined into one set, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges into the existing instance rather than clearing it, so fields that are absent from
      // the input keep their current values.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the input is exhausted, which ends the loop. If a tag appears
      // twice, the later value wins because each case simply assigns.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not matched by a case below are stored rather than dropped, so they survive a
            // parse-and-write round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Result = input.ReadInt32();
            break;
          }
          // 794 is the two-byte tag for field 99 worked out in InternalWriteTo.
          case 794: {
            KUid = input.ReadString();
            break;
          }
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class ProtoRankFamilyInfo : pb::IMessage<ProtoRankFamilyInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Same shared-parser pattern as the response class, with index 401 in the reflection table.
    /// </summary>
    private static readonly pb::MessageParser<ProtoRankFamilyInfo> _parser = new pb::MessageParser<ProtoRankFamilyInfo>(() => new ProtoRankFamilyInfo());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ProtoRankFamilyInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GameReflection.Descriptor.MessageTypes[401]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRankFamilyInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRankFamilyInfo(ProtoRankFamilyInfo other) : this() {
      // Copies all four fields and clones any unknown fields.
      familyId_ = other.familyId_;
      rankIndex_ = other.rankIndex_;
      rankSocre_ = other.rankSocre_;
      familyName_ = other.familyName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRankFamilyInfo Clone() {
      return new ProtoRankFamilyInfo(this);
    }

    /// <summary>Field number for the "FamilyId" field.</summary>
    public const int FamilyIdFieldNumber = 1;
    /// <summary>
    /// A FamilyId of 0 is treated as unset, so it is neither written nor merged over another value.
    /// </summary>
    private int familyId_;
    /// <summary>
    /// 家族 Id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int FamilyId {
      get { return familyId_; }
      set {
        familyId_ = value;
      }
    }

    /// <summary>Field number for the "RankIndex" field.</summary>
    public const int RankIndexFieldNumber = 2;
    /// <summary>
    /// Because ranks start at 0, the top entry's RankIndex is never written. A reader still sees 0
    /// from the default, so the value round-trips correctly.
    /// </summary>
    private int rankIndex_;
    /// <summary>
    /// 排名，从0开始
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int RankIndex {
      get { return rankIndex_; }
      set {
        rankIndex_ = value;
      }
    }

    /// <summary>Field number for the "RankSocre" field.</summary>
    public const int RankSocreFieldNumber = 3;
    /// <summary>
    /// Score field, stored as RankSocre. Like the other ints, a value of 0 is omitted on write and
    /// ignored in merges.
    /// </summary>
    private int rankSocre_;
    /// <summary>
    /// 家族战积分
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int RankSocre {
      get { return rankSocre_; }
      set {
        rankSocre_ = value;
      }
    }

    /// <summary>Field number for the "FamilyName" field.</summary>
    public const int FamilyNameFieldNumber = 4;
    /// <summary>
    /// Empty by default. The setter throws on null, so an absent name reads back as "".
    /// </summary>
    private string familyName_ = "";
    /// <summary>
    /// 家族名称
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string FamilyName {
      get { return familyName_; }
      set {
        familyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ProtoRankFamilyInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ProtoRankFamilyInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // All four fields must match, and then the unknown-field sets must be equal as well.
      if (FamilyId != other.FamilyId) return false;
      if (RankIndex != other.RankIndex) return false;
      if (RankSocre != other.RankSocre) return false;
      if (FamilyName != other.FamilyName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Default-valued fields contribute nothing, so two entries that differ only in the unknown
      // fields they carry can still hash differently.
      int hash = 1;
      if (FamilyId != 0) hash ^= FamilyId.GetHashCode();
      if (RankIndex != 0) hash ^= RankIndex.GetHashCode();
      if (RankSocre != 0) hash ^= RankSocre.GetHashCode();
      if (FamilyName.Length != 0) hash ^= FamilyName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tags 8, 16 and 24 are fields 1 to 3 as varints, and 34 is (4 << 3) | 2 for the
      // length-delimited name. Each tag fits in one byte because every field number is below 16.
      if (FamilyId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(FamilyId);
      }
      if (RankIndex != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RankIndex);
      }
      if (RankSocre != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(RankSocre);
      }
      if (FamilyName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(FamilyName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Worked example: with FamilyId 5, RankIndex 0, RankSocre 300 and FamilyName "abc", the size
      // is (1+1) + 0 + (1+2, since 300 needs two varint bytes) + (1 + 1 length byte + 3) = 10
      // bytes.
      int size = 0;
      if (FamilyId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FamilyId);
      }
      if (RankIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankIndex);
      }
      if (RankSocre != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankSocre);
      }
      if (FamilyName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FamilyName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ProtoRankFamilyInfo other) {
      // A null source is ignored. After that, each non-default field overwrites the matching field
      // here.
      if (other == null) {
        return;
      }
      if (other.FamilyId != 0) {
        FamilyId = other.FamilyId;
      }
      if (other.RankIndex != 0) {
        RankIndex = other.RankIndex;
      }
      if (other.RankSocre != 0) {
        RankSocre = other.RankSocre;
      }
      // An empty FamilyName in the source leaves the current name in place, so merging cannot
      // clear a name.
      if (other.FamilyName.Length != 0) {
        FamilyName = other.FamilyName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag returns 0. Every known field is a single-byte tag that matches
      // the values written in InternalWriteTo.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            FamilyId = input.ReadInt32();
            break;
          }
          case 16: {
            RankIndex = input.ReadInt32();
            break;
          }
          case 24: {
            RankSocre = input.ReadInt32();
            break;
          }
          // Tag 34 is field 4 with wire type 2. ReadString reads the length prefix and then that
          // many bytes.
          case 34: {
            FamilyName = input.ReadString();
            break;
          }
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class ProtoRankTeamInfo : pb::IMessage<ProtoRankTeamInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for team entries. Its descriptor is position 402 in the reflection table.
    /// </summary>
    private static readonly pb::MessageParser<ProtoRankTeamInfo> _parser = new pb::MessageParser<ProtoRankTeamInfo>(() => new ProtoRankTeamInfo());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ProtoRankTeamInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GameReflection.Descriptor.MessageTypes[402]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRankTeamInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRankTeamInfo(ProtoRankTeamInfo other) : this() {
      // Copies all five fields and clones unknown fields, so changes to the copy do not affect the
      // original.
      leaderUid_ = other.leaderUid_;
      rankIndex_ = other.rankIndex_;
      rankSocre_ = other.rankSocre_;
      leaderName_ = other.leaderName_;
      familyId_ = other.familyId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProtoRankTeamInfo Clone() {
      return new ProtoRankTeamInfo(this);
    }

    /// <summary>Field number for the "LeaderUid" field.</summary>
    public const int LeaderUidFieldNumber = 1;
    /// <summary>
    /// Unlike the family entry, field 1 here is a string. Its tag is therefore (1 &lt;&lt; 3) | 2 =
    /// 10 rather than 8.
    /// </summary>
    private string leaderUid_ = "";
    /// <summary>
    /// 队伍队长Uid
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LeaderUid {
      get { return leaderUid_; }
      set {
        leaderUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RankIndex" field.</summary>
    public const int RankIndexFieldNumber = 2;
    /// <summary>
    /// Ranks start at 0, so the first-placed team's RankIndex is omitted on the wire and restored
    /// as the default 0.
    /// </summary>
    private int rankIndex_;
    /// <summary>
    /// 排名，从0开始
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int RankIndex {
      get { return rankIndex_; }
      set {
        rankIndex_ = value;
      }
    }

    /// <summary>Field number for the "RankSocre" field.</summary>
    public const int RankSocreFieldNumber = 3;
    /// <summary>
    /// A score of 0 is neither written nor merged, the same as the other int fields.
    /// </summary>
    private int rankSocre_;
    /// <summary>
    /// 队伍积分
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int RankSocre {
      get { return rankSocre_; }
      set {
        rankSocre_ = value;
      }
    }

    /// <summary>Field number for the "LeaderName" field.</summary>
    public const int LeaderNameFieldNumber = 4;
    /// <summary>
    /// The name defaults to "" and null is rejected by CheckNotNull.
    /// </summary>
    private string leaderName_ = "";
    /// <summary>
    /// 队伍队长名称
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LeaderName {
      get { return leaderName_; }
      set {
        leaderName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FamilyId" field.</summary>
    public const int FamilyIdFieldNumber = 5;
    /// <summary>
    /// Field 5 is a varint, tag (5 &lt;&lt; 3) | 0 = 40. A FamilyId of 0 is not sent.
    /// </summary>
    private int familyId_;
    /// <summary>
    /// 队伍家族
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int FamilyId {
      get { return familyId_; }
      set {
        familyId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ProtoRankTeamInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ProtoRankTeamInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the five fields in declaration order and stops at the first difference, then
      // compares unknown fields.
      if (LeaderUid != other.LeaderUid) return false;
      if (RankIndex != other.RankIndex) return false;
      if (RankSocre != other.RankSocre) return false;
      if (LeaderName != other.LeaderName) return false;
      if (FamilyId != other.FamilyId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // XORs the hashes of the non-default fields into a starting value of 1. Empty strings and
      // zeros are skipped, in line with how they are written.
      int hash = 1;
      if (LeaderUid.Length != 0) hash ^= LeaderUid.GetHashCode();
      if (RankIndex != 0) hash ^= RankIndex.GetHashCode();
      if (RankSocre != 0) hash ^= RankSocre.GetHashCode();
      if (LeaderName.Length != 0) hash ^= LeaderName.GetHashCode();
      if (FamilyId != 0) hash ^= FamilyId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // LeaderUid is written first, with tag 10. Each later field uses the next field number
      // shifted left by 3, plus its wire type.
      if (LeaderUid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(LeaderUid);
      }
      if (RankIndex != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RankIndex);
      }
      if (RankSocre != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(RankSocre);
      }
      if (LeaderName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(LeaderName);
      }
      // Tag 40 is field 5 as a varint, and it matches case 40 in InternalMergeFrom.
      if (FamilyId != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(FamilyId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Worked example: with LeaderUid "u1", RankIndex 3, RankSocre 0, LeaderName "" and FamilyId
      // 7, the size is (1 + 1 + 2) + (1+1) + 0 + 0 + (1+1) = 8 bytes.
      int size = 0;
      if (LeaderUid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LeaderUid);
      }
      if (RankIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankIndex);
      }
      if (RankSocre != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankSocre);
      }
      if (LeaderName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LeaderName);
      }
      if (FamilyId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FamilyId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ProtoRankTeamInfo other) {
      // A null source is ignored. Each non-default field then overwrites its counterpart, so zero
      // or empty values in the source never clear existing data.
      if (other == null) {
        return;
      }
      if (other.LeaderUid.Length != 0) {
        LeaderUid = other.LeaderUid;
      }
      if (other.RankIndex != 0) {
        RankIndex = other.RankIndex;
      }
      if (other.RankSocre != 0) {
        RankSocre = other.RankSocre;
      }
      if (other.LeaderName.Length != 0) {
        LeaderName = other.LeaderName;
      }
      if (other.FamilyId != 0) {
        FamilyId = other.FamilyId;
      }
      // Unknown fields from the source are added to this message's set, which is created if it
      // does not exist yet.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Loops until ReadTag returns 0, dispatching on the full tag value, which includes the wire
      // type.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 10 is field 1 as a length-delimited string. A varint sent under field 1 would
          // arrive as tag 8 and fall to the default branch.
          case 10: {
            LeaderUid = input.ReadString();
            break;
          }
          case 16: {
            RankIndex = input.ReadInt32();
            break;
          }
          case 24: {
            RankSocre = input.ReadInt32();
            break;
          }
          case 34: {
            LeaderName = input.ReadString();
            break;
          }
          // Tag 40 reads FamilyId. This is the last known field, and any later tags go to
          // _unknownFields.
          case 40: {
            FamilyId = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
