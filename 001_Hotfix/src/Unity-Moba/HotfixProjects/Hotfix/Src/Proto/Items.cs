/*
 * Defines three protobuf message classes (Proto_SC_UpdateTech, Proto_SC_PetTech and
 * Proto_CS_Config) that turn their fields to and from the protobuf binary wire format through the
 * Google.Protobuf runtime. Each class follows the same path: WriteTo hands the message to the
 * output stream, which calls back into InternalWriteTo, and MergeFrom(CodedInputStream) hands it
 * to ReadRawMessage, which calls back into InternalMergeFrom. CalculateSize must predict exactly
 * the bytes InternalWriteTo emits, so the two have to be changed together. Every class carries a
 * KUid string under field number 99 and keeps tags it does not recognise in _unknownFields, so
 * they are written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Message with an int under field 1, a list of Proto_TechData under field 2, two bools under
/// fields 3 and 4, and the KUid string under field 99.
/// </summary>
public sealed class Proto_SC_UpdateTech : pb::IMessage<Proto_SC_UpdateTech>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser whose factory makes an empty instance, which ParseFrom-style calls then fill
  /// through InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_UpdateTech> _parser = new pb::MessageParser<Proto_SC_UpdateTech>(() => new Proto_SC_UpdateTech());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  global::Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_UpdateTech> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GameReflection.Descriptor.MessageTypes[81]; }
  }

  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Codec for the list entries; 18 is the wire tag (2 &lt;&lt; 3) | 2, meaning field 2 with
  /// length-delimited encoding, and it must agree with case 18 in InternalMergeFrom.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_TechData> _repeated_techs_codec
      = pb::FieldCodec.ForMessage(18, global::Proto_TechData.Parser);
  /// <summary>
  /// The list is created once per instance and only exposed through a getter, so callers add and
  /// remove entries in place rather than replacing the list.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_TechData> techs_ = new pbc::RepeatedField<global::Proto_TechData>();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_UpdateTech() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_UpdateTech(Proto_SC_UpdateTech other) : this() {
    skillindex_ = other.skillindex_;
    techs_ = other.techs_.Clone();
    bflg_ = other.bflg_;
    cflg_ = other.cflg_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_UpdateTech Clone() {
    return new Proto_SC_UpdateTech(this);
  }

  /// <summary>Field number for the "Skillindex" field.</summary>
  public const int SkillindexFieldNumber = 1;
  private int skillindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Skillindex {
    get { return skillindex_; }
    set {
      skillindex_ = value;
    }
  }

  /// <summary>Field number for the "Techs" field.</summary>
  public const int TechsFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_TechData> Techs {
    get { return techs_; }
  }

  /// <summary>Field number for the "Bflg" field.</summary>
  public const int BflgFieldNumber = 3;
  private bool bflg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Bflg {
    get { return bflg_; }
    set {
      bflg_ = value;
    }
  }

  /// <summary>Field number for the "Cflg" field.</summary>
  public const int CflgFieldNumber = 4;
  private bool cflg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Cflg {
    get { return cflg_; }
    set {
      cflg_ = value;
    }
  }

  /// <summary>Field number for the "KUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Starts as empty, the proto3 default, so KUid is never null and the Length checks elsewhere
  /// need no null test.
  /// </summary>
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // Assigning null throws here instead of storing it, which keeps the non-null rule every
      // other member relies on.
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_SC_UpdateTech);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_UpdateTech other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Skillindex != other.Skillindex) return false;
    if(!techs_.Equals(other.techs_)) return false;
    if (Bflg != other.Bflg) return false;
    if (Cflg != other.Cflg) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only fields holding a non-default value, so a field left at 0, false
    // or empty adds nothing, just as it adds no bytes on the wire.
    int hash = 1;
    if (Skillindex != 0) hash ^= Skillindex.GetHashCode();
    hash ^= techs_.GetHashCode();
    if (Bflg != false) hash ^= Bflg.GetHashCode();
    if (Cflg != false) hash ^= Cflg.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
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
    if (Skillindex != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Skillindex);
    }
    // Writes one tag-18 record per entry, each with its own length prefix; an empty list writes
    // nothing.
    techs_.WriteTo(ref output, _repeated_techs_codec);
    if (Bflg != false) {
      output.WriteRawTag(24);
      output.WriteBool(Bflg);
    }
    if (Cflg != false) {
      output.WriteRawTag(32);
      output.WriteBool(Cflg);
    }
    if (KUid.Length != 0) {
      // These two bytes are the varint of tag 794, that is (99 << 3) | 2; 794 is 26 + 6 * 128,
      // giving low byte 26 | 128 = 154 and then 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    // Unrecognised fields read earlier are written last, so a message passed through this class
    // keeps data from a newer schema.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Skillindex != 0) {
      // One tag byte plus the varint; for example 5 takes 1 + 1 = 2 bytes, 300 takes 1 + 2 = 3
      // bytes, and any negative value takes 1 + 10 = 11 bytes because int32 is sign-extended to 64
      // bits.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skillindex);
    }
    size += techs_.CalculateSize(_repeated_techs_codec);
    if (Bflg != false) {
      // One tag byte plus one byte for the bool, written only when true.
      size += 1 + 1;
    }
    if (Cflg != false) {
      size += 1 + 1;
    }
    if (KUid.Length != 0) {
      // Two tag bytes (154, 6) plus the length varint and UTF-8 bytes; for "ab" that is 2 + 1 + 2
      // = 5.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_UpdateTech other) {
    if (other == null) {
      return;
    }
    if (other.Skillindex != 0) {
      Skillindex = other.Skillindex;
    }
    // Appends the other message's entries after the existing ones, so merging the same message
    // twice doubles the list.
    techs_.Add(other.techs_);
    if (other.Bflg != false) {
      Bflg = other.Bflg;
    }
    if (other.Cflg != false) {
      Cflg = other.Cflg;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Combines both sets of unknown fields; the result can stay null when neither side had any.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads fields from the stream on top of the current values rather than clearing first, so
    // reading into a used instance mixes old and new data.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag yields 0 at the end of the input or of the enclosing length-limited message, which
    // ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not handled below, including a known field number sent with a different wire
          // type, is stored rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Skillindex = input.ReadInt32();
          break;
        }
        case 18: {
          // Each tag-18 record adds one parsed Proto_TechData, so entries split across the stream
          // are all kept in arrival order.
          techs_.AddEntriesFrom(ref input, _repeated_techs_codec);
          break;
        }
        case 24: {
          Bflg = input.ReadBool();
          break;
        }
        case 32: {
          Cflg = input.ReadBool();
          break;
        }
        // 794 is the combined tag for field 99 as a length-delimited string; a later occurrence
        // overwrites an earlier one.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Message with an int under field 1, a list of Proto_TechData under field 2 and KUid under field
/// 99; it works the same way as the class above, minus the two bools.
/// </summary>
public sealed class Proto_SC_PetTech : pb::IMessage<Proto_SC_PetTech>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<Proto_SC_PetTech> _parser = new pb::MessageParser<Proto_SC_PetTech>(() => new Proto_SC_PetTech());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  global::Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_PetTech> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GameReflection.Descriptor.MessageTypes[82]; }
  }

  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Same tag 18 as the list codec above, so both classes read and write their lists in an
  /// identical layout.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_TechData> _repeated_skills_codec
      = pb::FieldCodec.ForMessage(18, global::Proto_TechData.Parser);
  private readonly pbc::RepeatedField<global::Proto_TechData> skills_ = new pbc::RepeatedField<global::Proto_TechData>();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PetTech() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PetTech(Proto_SC_PetTech other) : this() {
    petindex_ = other.petindex_;
    // The copy receives its own RepeatedField, so list changes on either instance do not show in
    // the other.
    skills_ = other.skills_.Clone();
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PetTech Clone() {
    return new Proto_SC_PetTech(this);
  }

  /// <summary>Field number for the "Petindex" field.</summary>
  public const int PetindexFieldNumber = 1;
  private int petindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Petindex {
    get { return petindex_; }
    set {
      petindex_ = value;
    }
  }

  /// <summary>Field number for the "Skills" field.</summary>
  public const int SkillsFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_TechData> Skills {
    get { return skills_; }
  }

  /// <summary>Field number for the "KUid" field.</summary>
  public const int KUidFieldNumber = 99;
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
    return Equals(other as Proto_SC_PetTech);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_PetTech other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Petindex != other.Petindex) return false;
    if(!skills_.Equals(other.skills_)) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (Petindex != 0) hash ^= Petindex.GetHashCode();
    hash ^= skills_.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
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
    if (Petindex != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Petindex);
    }
    // Written between field 1 and field 99 to keep ascending field-number order, the same order
    // CalculateSize counts.
    skills_.WriteTo(ref output, _repeated_skills_codec);
    if (KUid.Length != 0) {
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Petindex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Petindex);
    }
    size += skills_.CalculateSize(_repeated_skills_codec);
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
  public void MergeFrom(Proto_SC_PetTech other) {
    if (other == null) {
      return;
    }
    if (other.Petindex != 0) {
      Petindex = other.Petindex;
    }
    // Appends rather than replaces; to replace the entries, clear Skills before merging.
    skills_.Add(other.skills_);
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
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
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Petindex = input.ReadInt32();
          break;
        }
        case 18: {
          // Adds one entry per tag-18 record, so repeated records build up the list instead of
          // overwriting it.
          skills_.AddEntriesFrom(ref input, _repeated_skills_codec);
          break;
        }
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
}

#region GM

/// <summary>
/// Smallest message of the three: an int under field 1 and KUid under field 99, with no lists.
/// </summary>
public sealed class Proto_CS_Config : pb::IMessage<Proto_CS_Config>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<Proto_CS_Config> _parser = new pb::MessageParser<Proto_CS_Config>(() => new Proto_CS_Config());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  global::Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_Config> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GameReflection.Descriptor.MessageTypes[83]; }
  }

  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Config() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Config(Proto_CS_Config other) : this() {
    flg_ = other.flg_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Config Clone() {
    return new Proto_CS_Config(this);
  }

  /// <summary>Field number for the "flg" field.</summary>
  public const int FlgFieldNumber = 1;
  /// <summary>
  /// Defaults to 0, and a 0 is neither written nor counted by CalculateSize, so a receiver cannot
  /// tell a sent 0 from an absent field.
  /// </summary>
  private int flg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Flg {
    get { return flg_; }
    set {
      flg_ = value;
    }
  }

  /// <summary>Field number for the "KUid" field.</summary>
  public const int KUidFieldNumber = 99;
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
    return Equals(other as Proto_CS_Config);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_Config other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Flg != other.Flg) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (Flg != 0) hash ^= Flg.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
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
    // Tag 8 is (1 << 3) | 0, field 1 as a varint, matching case 8 in InternalMergeFrom.
    if (Flg != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Flg);
    }
    if (KUid.Length != 0) {
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Flg != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Flg);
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
  public void MergeFrom(Proto_CS_Config other) {
    if (other == null) {
      return;
    }
    // Because 0 is skipped here, merging cannot reset a non-zero Flg back to 0; assign the
    // property directly for that.
    if (other.Flg != 0) {
      Flg = other.Flg;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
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
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Unknown tags go to _unknownFields so they survive the next WriteTo.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Flg = input.ReadInt32();
          break;
        }
        // Same tag 794 as in the other classes, so KUid reads and writes identically in all three
        // messages.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
}
#endregion

#endregion Messages
#endregion Designer generated code
