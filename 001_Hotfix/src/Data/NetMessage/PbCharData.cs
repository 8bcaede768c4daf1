/*
 * Holds one character's state as a protobuf message and converts it to and from the binary wire
 * format. The data is eleven int-keyed maps, two of them with string values, plus two int32
 * scalars, the account id and the run value. InternalMergeFrom reads tags in a loop and sends each
 * one to a map codec or a scalar reader. InternalWriteTo and CalculateSize walk the same fields in
 * ascending field-number order and must stay in step. The static map codecs are shared by reading,
 * writing and size calculation. Unrecognised tags are kept in _unknownFields so they survive a
 * read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Implements IBufferMessage so the library's span-based parser and writer call InternalMergeFrom
/// and InternalWriteTo directly; the stream-based WriteTo and MergeFrom just forward to them.
/// </summary>
public sealed class PbCharData : pb::IMessage<PbCharData>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser built from _parser; its factory yields an empty instance that parsing then fills
  /// through InternalMergeFrom.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<PbCharData> Parser { get { return _parser; } }

  /// <summary>
  /// Looks the descriptor up by position in GameReflection's message type list, so this index has
  /// to keep matching the order of message types there; reflection-driven features such as the JSON
  /// output of ToString depend on it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GameReflection.Descriptor.MessageTypes[440]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// Holds fields whose tags this class does not recognise while parsing; it stays null until one
  /// is seen, which is why each use either checks for null or goes through the static
  /// UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PbCharData() {
  }

  /// <summary>
  /// Deep copy: each map is cloned so the new message can be edited without touching other, while
  /// the two int scalars are plain value copies; since map values are ints or immutable strings,
  /// cloning the maps is enough to detach the copy.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PbCharData(PbCharData other) : this() {
    intDataI_ = other.intDataI_.Clone();
    intDataIu_ = other.intDataIu_.Clone();
    intDataFlg_ = other.intDataFlg_.Clone();
    intDataCharTitle_ = other.intDataCharTitle_.Clone();
    intDataGlobalFlag_ = other.intDataGlobalFlag_.Clone();
    intDataGlobalFlagT_ = other.intDataGlobalFlagT_.Clone();
    strDataCharData_ = other.strDataCharData_.Clone();
    strDataPlayerCharData_ = other.strDataPlayerCharData_.Clone();
    acctId_ = other.acctId_;
    skillDataId_ = other.skillDataId_.Clone();
    skillDataLv_ = other.skillDataLv_.Clone();
    skillDataExp_ = other.skillDataExp_.Clone();
    isRun_ = other.isRun_;
    // A null set stays null here, so a copy of a message with no unknown fields also carries none.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  /// <summary>
  /// Returns an independent copy through the copy constructor, so later edits to either message do
  /// not show in the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PbCharData Clone() {
    return new PbCharData(this);
  }

  /// <summary>Field number for the "intDataI" field.</summary>
  public const int IntDataIFieldNumber = 1;
  /// <summary>
  /// Readonly and created up front, so the property never returns null and callers change the map
  /// in place rather than replacing it; the same holds for every map field below.
  /// </summary>
  private readonly pbc::MapField<int, int> intDataI_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, int> IntDataI {
    get { return intDataI_; }
  }

  /// <summary>Field number for the "intDataIu" field.</summary>
  public const int IntDataIuFieldNumber = 2;
  private readonly pbc::MapField<int, int> intDataIu_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, int> IntDataIu {
    get { return intDataIu_; }
  }

  /// <summary>Field number for the "intDataFlg" field.</summary>
  public const int IntDataFlgFieldNumber = 3;
  private readonly pbc::MapField<int, int> intDataFlg_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, int> IntDataFlg {
    get { return intDataFlg_; }
  }

  /// <summary>Field number for the "intDataCharTitle" field.</summary>
  public const int IntDataCharTitleFieldNumber = 4;
  private readonly pbc::MapField<int, int> intDataCharTitle_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, int> IntDataCharTitle {
    get { return intDataCharTitle_; }
  }

  /// <summary>Field number for the "intDataGlobalFlag" field.</summary>
  public const int IntDataGlobalFlagFieldNumber = 5;
  private readonly pbc::MapField<int, int> intDataGlobalFlag_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, int> IntDataGlobalFlag {
    get { return intDataGlobalFlag_; }
  }

  /// <summary>Field number for the "intDataGlobalFlagT" field.</summary>
  public const int IntDataGlobalFlagTFieldNumber = 6;
  private readonly pbc::MapField<int, int> intDataGlobalFlagT_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, int> IntDataGlobalFlagT {
    get { return intDataGlobalFlagT_; }
  }

  /// <summary>Field number for the "strDataCharData" field.</summary>
  public const int StrDataCharDataFieldNumber = 7;
  private readonly pbc::MapField<int, string> strDataCharData_ = new pbc::MapField<int, string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, string> StrDataCharData {
    get { return strDataCharData_; }
  }

  /// <summary>Field number for the "strDataPlayerCharData" field.</summary>
  public const int StrDataPlayerCharDataFieldNumber = 8;
  private readonly pbc::MapField<int, string> strDataPlayerCharData_ = new pbc::MapField<int, string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, string> StrDataPlayerCharData {
    get { return strDataPlayerCharData_; }
  }

  /// <summary>Field number for the "acctId" field.</summary>
  public const int AcctIdFieldNumber = 9;
  /// <summary>
  /// Proto3 int32 without presence tracking: 0 means both unset and zero, so a 0 here is neither
  /// serialised nor copied by MergeFrom(PbCharData).
  /// </summary>
  private int acctId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int AcctId {
    get { return acctId_; }
    set {
      acctId_ = value;
    }
  }

  /// <summary>Field number for the "skillDataId" field.</summary>
  public const int SkillDataIdFieldNumber = 10;
  private readonly pbc::MapField<int, int> skillDataId_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, int> SkillDataId {
    get { return skillDataId_; }
  }

  /// <summary>Field number for the "skillDataLv" field.</summary>
  public const int SkillDataLvFieldNumber = 11;
  private readonly pbc::MapField<int, int> skillDataLv_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, int> SkillDataLv {
    get { return skillDataLv_; }
  }

  /// <summary>Field number for the "skillDataExp" field.</summary>
  public const int SkillDataExpFieldNumber = 12;
  private readonly pbc::MapField<int, int> skillDataExp_ = new pbc::MapField<int, int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::MapField<int, int> SkillDataExp {
    get { return skillDataExp_; }
  }

  /// <summary>Field number for the "isRun" field.</summary>
  public const int IsRunFieldNumber = 13;
  /// <summary>
  /// Follows the same implicit-presence rule as acctId_; any nonzero value, negative ones included,
  /// is written and merged.
  /// </summary>
  private int isRun_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int IsRun {
    get { return isRun_; }
    set {
      isRun_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // Arguments that are not a PbCharData become null through the as cast, which the typed
    // overload turns into false.
    return Equals(other as PbCharData);
  }

  /// <summary>
  /// Compares maps by content through MapField.Equals, scalars by value, and finally the unknown
  /// fields, so messages parsed from differently ordered bytes of the same data still compare
  /// equal. A null argument gives false, and the same reference short-circuits to true.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(PbCharData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!IntDataI.Equals(other.IntDataI)) return false;
    if (!IntDataIu.Equals(other.IntDataIu)) return false;
    if (!IntDataFlg.Equals(other.IntDataFlg)) return false;
    if (!IntDataCharTitle.Equals(other.IntDataCharTitle)) return false;
    if (!IntDataGlobalFlag.Equals(other.IntDataGlobalFlag)) return false;
    if (!IntDataGlobalFlagT.Equals(other.IntDataGlobalFlagT)) return false;
    if (!StrDataCharData.Equals(other.StrDataCharData)) return false;
    if (!StrDataPlayerCharData.Equals(other.StrDataPlayerCharData)) return false;
    if (AcctId != other.AcctId) return false;
    if (!SkillDataId.Equals(other.SkillDataId)) return false;
    if (!SkillDataLv.Equals(other.SkillDataLv)) return false;
    if (!SkillDataExp.Equals(other.SkillDataExp)) return false;
    if (IsRun != other.IsRun) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// XORs each part into a seed of 1; scalars are skipped when 0 and _unknownFields when null,
  /// matching how Equals treats those defaults, so equal messages give equal hashes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= IntDataI.GetHashCode();
    hash ^= IntDataIu.GetHashCode();
    hash ^= IntDataFlg.GetHashCode();
    hash ^= IntDataCharTitle.GetHashCode();
    hash ^= IntDataGlobalFlag.GetHashCode();
    hash ^= IntDataGlobalFlagT.GetHashCode();
    hash ^= StrDataCharData.GetHashCode();
    hash ^= StrDataPlayerCharData.GetHashCode();
    if (AcctId != 0) hash ^= AcctId.GetHashCode();
    hash ^= SkillDataId.GetHashCode();
    hash ^= SkillDataLv.GetHashCode();
    hash ^= SkillDataExp.GetHashCode();
    if (IsRun != 0) hash ^= IsRun.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  /// <summary>
  /// Produces a JSON rendering for logs and debugging, built from the descriptor rather than from
  /// the fields listed here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Hands the message to the stream, which calls back into InternalWriteTo for the actual field
  /// output.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  /// <summary>
  /// Writes fields in ascending field-number order, with acctId placed between the maps of fields 8
  /// and 10. Each map writes one length-delimited entry record per key under its own tag, and an
  /// empty map writes nothing at all.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    intDataI_.WriteTo(ref output, _map_intDataI_codec);
    intDataIu_.WriteTo(ref output, _map_intDataIu_codec);
    intDataFlg_.WriteTo(ref output, _map_intDataFlg_codec);
    intDataCharTitle_.WriteTo(ref output, _map_intDataCharTitle_codec);
    intDataGlobalFlag_.WriteTo(ref output, _map_intDataGlobalFlag_codec);
    intDataGlobalFlagT_.WriteTo(ref output, _map_intDataGlobalFlagT_codec);
    strDataCharData_.WriteTo(ref output, _map_strDataCharData_codec);
    strDataPlayerCharData_.WriteTo(ref output, _map_strDataPlayerCharData_codec);
    if (AcctId != 0) {
      // Tag 72 is field 9 shifted left three bits with wire type 0 (varint): 9 * 8 + 0. The field
      // is skipped entirely when AcctId is 0.
      output.WriteRawTag(72);
      output.WriteInt32(AcctId);
    }
    skillDataId_.WriteTo(ref output, _map_skillDataId_codec);
    skillDataLv_.WriteTo(ref output, _map_skillDataLv_codec);
    skillDataExp_.WriteTo(ref output, _map_skillDataExp_codec);
    if (IsRun != 0) {
      // Tag 104 = 13 * 8 + 0, field 13 as a varint.
      output.WriteRawTag(104);
      output.WriteInt32(IsRun);
    }
    // Unknown fields are written last, after all known ones, not in the position they held in the
    // input.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Mirrors InternalWriteTo field for field; a field written there but not counted here, or the
  /// reverse, makes the length prefix of any message that embeds this one wrong.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    size += intDataI_.CalculateSize(_map_intDataI_codec);
    size += intDataIu_.CalculateSize(_map_intDataIu_codec);
    size += intDataFlg_.CalculateSize(_map_intDataFlg_codec);
    size += intDataCharTitle_.CalculateSize(_map_intDataCharTitle_codec);
    size += intDataGlobalFlag_.CalculateSize(_map_intDataGlobalFlag_codec);
    size += intDataGlobalFlagT_.CalculateSize(_map_intDataGlobalFlagT_codec);
    size += strDataCharData_.CalculateSize(_map_strDataCharData_codec);
    size += strDataPlayerCharData_.CalculateSize(_map_strDataPlayerCharData_codec);
    if (AcctId != 0) {
      // One byte for the tag plus the varint size: AcctId 300 costs 1 + 2 = 3 bytes, while a
      // negative value such as -1 is sign-extended to 64 bits and costs 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(AcctId);
    }
    size += skillDataId_.CalculateSize(_map_skillDataId_codec);
    size += skillDataLv_.CalculateSize(_map_skillDataLv_codec);
    size += skillDataExp_.CalculateSize(_map_skillDataExp_codec);
    if (IsRun != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsRun);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Merges other into this message: map entries are added to the existing maps, scalars are
  /// overwritten only when other holds a nonzero value, and unknown fields are combined. A null
  /// argument leaves the message unchanged.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(PbCharData other) {
    if (other == null) {
      return;
    }
    intDataI_.Add(other.intDataI_);
    intDataIu_.Add(other.intDataIu_);
    intDataFlg_.Add(other.intDataFlg_);
    intDataCharTitle_.Add(other.intDataCharTitle_);
    intDataGlobalFlag_.Add(other.intDataGlobalFlag_);
    intDataGlobalFlagT_.Add(other.intDataGlobalFlagT_);
    strDataCharData_.Add(other.strDataCharData_);
    strDataPlayerCharData_.Add(other.strDataPlayerCharData_);
    // The nonzero check means a merge can never reset AcctId to 0; assign the property directly
    // for that.
    if (other.AcctId != 0) {
      AcctId = other.AcctId;
    }
    skillDataId_.Add(other.skillDataId_);
    skillDataLv_.Add(other.skillDataLv_);
    skillDataExp_.Add(other.skillDataExp_);
    if (other.IsRun != 0) {
      IsRun = other.IsRun;
    }
    // The helper returns the combined set, which may still be null when neither side has unknown
    // fields, so the result is assigned back.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Parses from the stream into this instance through InternalMergeFrom; existing contents are
  /// kept and merged with what is read, not cleared first.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0, which marks the end of the input or of the enclosing
  /// message. Each tag is (field number &lt;&lt; 3) | wire type, and map fields use wire type 2, so
  /// field 1 arrives as 10 and field 12 as 98.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below, including a known field number sent with another wire type
          // (field 9 as 74 instead of 72), is stored in _unknownFields instead of being dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Each occurrence of a map tag carries one key/value entry, so a map with n keys appears n
        // times in the input; under protobuf map rules a repeated key keeps the last value read.
        case 10:
          intDataI_.AddEntriesFrom(ref input, _map_intDataI_codec);
          break;
        case 18:
          intDataIu_.AddEntriesFrom(ref input, _map_intDataIu_codec);
          break;
        case 26:
          intDataFlg_.AddEntriesFrom(ref input, _map_intDataFlg_codec);
          break;
        case 34:
          intDataCharTitle_.AddEntriesFrom(ref input, _map_intDataCharTitle_codec);
          break;
        case 42:
          intDataGlobalFlag_.AddEntriesFrom(ref input, _map_intDataGlobalFlag_codec);
          break;
        case 50:
          intDataGlobalFlagT_.AddEntriesFrom(ref input, _map_intDataGlobalFlagT_codec);
          break;
        case 58:
          strDataCharData_.AddEntriesFrom(ref input, _map_strDataCharData_codec);
          break;
        case 66:
          strDataPlayerCharData_.AddEntriesFrom(ref input, _map_strDataPlayerCharData_codec);
          break;
        // A later occurrence of tag 72 overwrites an earlier one, so the last value in the input
        // wins.
        case 72: {
          AcctId = input.ReadInt32();
          break;
        }
        case 82:
          skillDataId_.AddEntriesFrom(ref input, _map_skillDataId_codec);
          break;
        case 90:
          skillDataLv_.AddEntriesFrom(ref input, _map_skillDataLv_codec);
          break;
        case 98:
          skillDataExp_.AddEntriesFrom(ref input, _map_skillDataExp_codec);
          break;
        case 104: {
          IsRun = input.ReadInt32();
          break;
        }
      }
    }
  }

  /// <summary>
  /// Factory-based parser; each parse starts from a fresh empty message, so nothing leaks between
  /// parsed instances.
  /// </summary>
  private static readonly pb::MessageParser<PbCharData> _parser = new pb::MessageParser<PbCharData>(() => new PbCharData());
  /// <summary>
  /// Map entry codecs take the key as field 1 (tag 8, varint, default 0), the value as field 2 (tag
  /// 16 for int values, default 0), and the outer map tag. For example, the intDataI entry {5: 7}
  /// is written as 10, 4, 8, 5, 16, 7: the outer tag, the entry length 4, then key and value each
  /// with their tag.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_intDataI_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 10);
  private static readonly pbc::MapField<int, int>.Codec _map_intDataIu_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 18);
  private static readonly pbc::MapField<int, int>.Codec _map_intDataFlg_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 26);
  private static readonly pbc::MapField<int, int>.Codec _map_intDataCharTitle_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 34);
  private static readonly pbc::MapField<int, int>.Codec _map_intDataGlobalFlag_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 42);
  private static readonly pbc::MapField<int, int>.Codec _map_intDataGlobalFlagT_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 50);
  /// <summary>
  /// String-valued maps use tag 18 for the value, field 2 with wire type 2 (length-delimited), and
  /// an empty string as the value default.
  /// </summary>
  private static readonly pbc::MapField<int, string>.Codec _map_strDataCharData_codec
      = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForString(18, ""), 58);
  private static readonly pbc::MapField<int, string>.Codec _map_strDataPlayerCharData_codec
      = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForString(18, ""), 66);
  /// <summary>
  /// The skill maps reuse the int/int entry layout; only their outer tags 82, 90 and 98 (fields 10
  /// to 12) differ.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_skillDataId_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 82);
  private static readonly pbc::MapField<int, int>.Codec _map_skillDataLv_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 90);
  private static readonly pbc::MapField<int, int>.Codec _map_skillDataExp_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 98);

}

#endregion

#endregion
