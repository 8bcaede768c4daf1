/*
 * Defines three Google.Protobuf message types: one with five int32 fields plus a KUid string, one
 * with an int32 Index plus KUid, and one with a Data string plus KUid, with KUid always at field
 * number 99. Each type writes its fields in ascending field-number order, skips any field left at
 * zero or the empty string, and then appends any fields it did not recognize while reading.
 * Parsing goes through the static Parser or MergeFrom, which loop over wire tags. Each known tag
 * goes to a property setter and every other tag goes into the unknown-field set, so fields from a
 * newer schema survive a read-then-write round trip. Equality, hashing, cloning, merging and
 * CalculateSize all follow the same per-field default rules as serialization, so a change to one
 * field has to be mirrored in each of these members.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
#pragma warning disable 1591, 0612, 3021, 8981
/// <summary>
/// Message with five int32 slots Pet1 to Pet5 (field numbers 1 to 5) and the string KUid (field
/// 99); any slot left at zero is not written to the wire.
/// </summary>
public sealed class Proto_CS_OperationPet : pb::IMessage<Proto_CS_OperationPet>
    , pb::IBufferMessage
{
  /// <summary>
  /// One static parser serves all callers, and its factory builds a fresh empty instance for every
  /// parse, e.g. Proto_CS_OperationPet.Parser.ParseFrom(bytes).
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_OperationPet> _parser = new pb::MessageParser<Proto_CS_OperationPet>(() => new Proto_CS_OperationPet());
  /// <summary>
  /// Holds fields read from the wire whose tags this type does not know; stays null until the first
  /// such field arrives and is written back out after the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_OperationPet> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 87 in the message types of GameReflection.Descriptor; reflection and JSON
    // formatting reach this type through that index, so it has to match the order of messages in
    // that descriptor.
    get { return global::GameReflection.Descriptor.MessageTypes[87]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Field number for the "Pet1" field.</summary>
  public const int Pet1FieldNumber = 1;
  private int pet1_;
  /// <summary>Field number for the "Pet2" field.</summary>
  public const int Pet2FieldNumber = 2;
  private int pet2_;
  /// <summary>Field number for the "Pet3" field.</summary>
  public const int Pet3FieldNumber = 3;
  private int pet3_;
  /// <summary>Field number for the "Pet4" field.</summary>
  public const int Pet4FieldNumber = 4;
  private int pet4_;
  /// <summary>Field number for the "Pet5" field.</summary>
  public const int Pet5FieldNumber = 5;
  private int pet5_;
  /// <summary>Field number for the "KUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Starts as empty rather than null, and the KUid setter rejects null, so the code below reads
  /// KUid.Length without a null check.
  /// </summary>
  private string kUid_ = "";

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_OperationPet() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_OperationPet(Proto_CS_OperationPet other) : this() {
    pet1_ = other.pet1_;
    pet2_ = other.pet2_;
    pet3_ = other.pet3_;
    pet4_ = other.pet4_;
    pet5_ = other.pet5_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_OperationPet Clone() {
    return new Proto_CS_OperationPet(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pet1 {
    get { return pet1_; }
    set {
      pet1_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pet2 {
    get { return pet2_; }
    set {
      pet2_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pet3 {
    get { return pet3_; }
    set {
      pet3_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pet4 {
    get { return pet4_; }
    set {
      pet4_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pet5 {
    get { return pet5_; }
    set {
      pet5_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, so the empty string is the only way to
      // express an unset KUid.
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_CS_OperationPet);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_OperationPet other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Pet1 != other.Pet1) return false;
    if (Pet2 != other.Pet2) return false;
    if (Pet3 != other.Pet3) return false;
    if (Pet4 != other.Pet4) return false;
    if (Pet5 != other.Pet5) return false;
    if (KUid != other.KUid) return false;
    // The static object.Equals treats two null sets as equal and a null set against a non-null one
    // as unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields, so a message with every field at zero or
    // empty and no unknown fields hashes to 1; this agrees with Equals, which cannot tell an unset
    // field from a default one.
    int hash = 1;
    if (Pet1 != 0) hash ^= Pet1.GetHashCode();
    if (Pet2 != 0) hash ^= Pet2.GetHashCode();
    if (Pet3 != 0) hash ^= Pet3.GetHashCode();
    if (Pet4 != 0) hash ^= Pet4.GetHashCode();
    if (Pet5 != 0) hash ^= Pet5.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Renders the message as diagnostic JSON through its descriptor, for logs rather than for the
    // wire.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands off to the buffer-based writer, which ends up in InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each scalar is written only when non-zero; CalculateSize and MergeFrom test the same
    // condition, so the three must change together.
    if (Pet1 != 0) {
      // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0; tags 16, 24, 32 and 40 below
      // follow the same rule for fields 2 to 5.
      output.WriteRawTag(8);
      output.WriteInt32(Pet1);
    }
    if (Pet2 != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Pet2);
    }
    if (Pet3 != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Pet3);
    }
    if (Pet4 != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Pet4);
    }
    if (Pet5 != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Pet5);
    }
    if (KUid.Length != 0) {
      // Field 99 with wire type 2 (length-delimited) gives tag (99 << 3) | 2 = 794, which as a
      // varint takes two bytes: 794 & 0x7F = 26 with the continuation bit set gives 154, and 794
      // >> 7 gives 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    // Unknown fields go last, after all known fields, in the order they were read.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must give exactly the byte count InternalWriteTo emits, under the same default-skipping
    // conditions, because serializing to a byte array sizes its buffer from this value.
    int size = 0;
    if (Pet1 != 0) {
      // One byte for tag 8 plus the varint length of the value: Pet1 = 300 costs 1 + 2 = 3 bytes,
      // while any negative value costs 1 + 10 because int32 varints are sign-extended to 64 bits.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pet1);
    }
    if (Pet2 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pet2);
    }
    if (Pet3 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pet3);
    }
    if (Pet4 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pet4);
    }
    if (Pet5 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pet5);
    }
    if (KUid.Length != 0) {
      // Two tag bytes (154, 6) plus the length prefix and the UTF-8 bytes: KUid "abc" costs 2 + 1
      // + 3 = 6 bytes.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_OperationPet other) {
    if (other == null) {
      return;
    }
    if (other.Pet1 != 0) {
      Pet1 = other.Pet1;
    }
    if (other.Pet2 != 0) {
      Pet2 = other.Pet2;
    }
    if (other.Pet3 != 0) {
      Pet3 = other.Pet3;
    }
    if (other.Pet4 != 0) {
      Pet4 = other.Pet4;
    }
    if (other.Pet5 != 0) {
      Pet5 = other.Pet5;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Combines both unknown-field sets instead of replacing one with the other, so unrecognized
    // fields from both messages are kept.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads through the buffer path into InternalMergeFrom; existing values stay unless the input
    // carries those fields.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop; a tag seen twice overwrites the earlier value, so the last occurrence wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed goes here instead of being dropped, including a known field number
          // arriving with an unexpected wire type (e.g. tag 10 for field 1).
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Pet1 = input.ReadInt32();
          break;
        }
        case 16: {
          Pet2 = input.ReadInt32();
          break;
        }
        case 24: {
          Pet3 = input.ReadInt32();
          break;
        }
        case 32: {
          Pet4 = input.ReadInt32();
          break;
        }
        case 40: {
          Pet5 = input.ReadInt32();
          break;
        }
        // 794 is the field 99 length-delimited tag, the same one written as the bytes 154, 6.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with an int32 Index (field 1) and the string KUid (field 99); it follows the same
/// serialization, merge and equality rules as Proto_CS_OperationPet, with one integer field instead
/// of five.
/// </summary>
public sealed class Proto_CS_FrontCharList : pb::IMessage<Proto_CS_FrontCharList>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<Proto_CS_FrontCharList> _parser = new pb::MessageParser<Proto_CS_FrontCharList>(() => new Proto_CS_FrontCharList());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_FrontCharList> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 88 comes right after the 87 of the previous message in GameReflection.Descriptor's
    // message types.
    get { return global::GameReflection.Descriptor.MessageTypes[88]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Field number for the "Index" field.</summary>
  public const int IndexFieldNumber = 1;
  private int index_;
  /// <summary>Field number for the "KUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Empty by default and guarded against null by the KUid setter, so KUid.Length is safe to read
  /// everywhere below.
  /// </summary>
  private string kUid_ = "";

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_FrontCharList() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_FrontCharList(Proto_CS_FrontCharList other) : this() {
    index_ = other.index_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_FrontCharList Clone() {
    return new Proto_CS_FrontCharList(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_CS_FrontCharList);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_FrontCharList other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // An explicit Index of 0 and an absent Index compare equal, because both read back as 0.
    if (Index != other.Index) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // An Index of 0 adds nothing to the hash, in line with it being skipped on the wire.
    if (Index != 0) hash ^= Index.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Index != 0) {
      // Tag 8 is field 1 as a varint. An Index of 0 writes nothing, so the receiver cannot tell an
      // explicit 0 from an unset field.
      output.WriteRawTag(8);
      output.WriteInt32(Index);
    }
    if (KUid.Length != 0) {
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Index != 0) {
      // Index = 5 costs 1 tag byte plus 1 varint byte, so 2 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (KUid.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_FrontCharList other) {
    if (other == null) {
      return;
    }
    // Only a non-zero Index replaces the current one.
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Same tag loop as above: tag 8 fills Index, tag 794 fills KUid, and any other tag goes into
    // the unknown-field set.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Index = input.ReadInt32();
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

/// <summary>
/// Message pairing a string Data (field 1) with the string KUid (field 99); it has no integer
/// field, so both members follow the non-null, empty-by-default string rules.
/// </summary>
public sealed class Proto_SC_FrontCharList : pb::IMessage<Proto_SC_FrontCharList>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<Proto_SC_FrontCharList> _parser = new pb::MessageParser<Proto_SC_FrontCharList>(() => new Proto_SC_FrontCharList());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_FrontCharList> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 89 in the same descriptor's message types, after the two messages above.
    get { return global::GameReflection.Descriptor.MessageTypes[89]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Field number for the "Data" field.</summary>
  public const int DataFieldNumber = 1;
  /// <summary>
  /// Empty by default, and the Data setter rejects null, so Data.Length is always safe to read.
  /// </summary>
  private string data_ = "";
  /// <summary>Field number for the "KUid" field.</summary>
  public const int KUidFieldNumber = 99;
  private string kUid_ = "";

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_FrontCharList() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_FrontCharList(Proto_SC_FrontCharList other) : this() {
    data_ = other.data_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_FrontCharList Clone() {
    return new Proto_SC_FrontCharList(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Data {
    get { return data_; }
    set {
      // Throws on null, like the KUid setter.
      data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_SC_FrontCharList);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_FrontCharList other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Data != other.Data) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // An empty Data adds nothing to the hash, matching its omission from the output.
    if (Data.Length != 0) hash ^= Data.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Data.Length != 0) {
      // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2.
      output.WriteRawTag(10);
      output.WriteString(Data);
    }
    if (KUid.Length != 0) {
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Data.Length != 0) {
      // One tag byte plus the length prefix and the UTF-8 bytes: a Data of 200 ASCII characters
      // costs 1 + 2 + 200 = 203 bytes, since a length of 200 needs a two-byte varint.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Data);
    }
    if (KUid.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_FrontCharList other) {
    if (other == null) {
      return;
    }
    // An empty Data in the other message leaves the current Data unchanged, so a merge cannot
    // clear it.
    if (other.Data.Length != 0) {
      Data = other.Data;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Tag 10 reads Data as a length-delimited UTF-8 string; if the same tag appears again, the
        // later string replaces the earlier one.
        case 10: {
          Data = input.ReadString();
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

#endregion
