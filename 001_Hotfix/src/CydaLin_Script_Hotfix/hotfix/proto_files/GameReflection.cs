/*
 * Defines two protobuf message classes: a red-point message with an enum type, a repeated list of
 * red-point entries, a flag and a string, and an item-list message with a string type, three ints
 * and the same string field 99. Each class serializes through InternalWriteTo, and that method
 * must agree field by field with CalculateSize so any length prefix matches the bytes written.
 * Parsing goes through InternalMergeFrom, which dispatches on wire tags and keeps unrecognized
 * tags in _unknownFields so they are written back out unchanged. Fields holding their default
 * value are never written, so a reader cannot tell unset from default.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Red-point message; its tag values are (field number &lt;&lt; 3) | wire type, so dots (field 2,
/// length-delimited) is 18 and kUid (field 99, length-delimited) is 794.
/// </summary>
public sealed class Proto_SC_RedPoint : pb::IMessage<Proto_SC_RedPoint>, pb::IBufferMessage {
  /// <summary>
  /// One shared parser; the factory lambda gives each parse a fresh instance to fill through
  /// MergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_RedPoint> _parser = new pb::MessageParser<Proto_SC_RedPoint>(() => new Proto_SC_RedPoint());
  /// <summary>
  /// Holds fields whose tags no case in InternalMergeFrom matches; it stays null until one arrives,
  /// which is why every use checks or merges against null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_RedPoint> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by its position in the GameReflection file descriptor, so the
    // index must follow the order of messages there.
    get { return global::GameReflection.Descriptor.MessageTypes[352]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// Readonly, so callers change the list only through Dots; copying and merging act on its
  /// contents, never by swapping the list.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_RedPoint> dots_ = new pbc::RepeatedField<global::Proto_RedPoint>();
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_RedPoint() {
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_RedPoint(Proto_SC_RedPoint other) : this() {
    type_ = other.type_;
    // Clone gives the copy its own list, so adding to or removing from one message's Dots does not
    // touch the other's.
    dots_ = other.dots_.Clone();
    status_ = other.status_;
    kUid_ = other.kUid_;
    // UnknownFieldSet.Clone copies the preserved unknown fields, keeping null as null.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_RedPoint Clone() {
    return new Proto_SC_RedPoint(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  private global::PKSG.PROTO_REDPOINT_TYPE type_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::PKSG.PROTO_REDPOINT_TYPE Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  /// <summary>Field number for the "dots" field.</summary>
  public const int DotsFieldNumber = 2;
  /// <summary>
  /// The codec carries tag 18 and the Proto_RedPoint parser; writing, sizing and reading the
  /// repeated field all go through it.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_RedPoint> _repeated_dots_codec
      = pb::FieldCodec.ForMessage(18, global::Proto_RedPoint.Parser);
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_RedPoint> Dots {
    get { return dots_; }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 3;
  private bool status_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, so kUid_ is never null and the Length
      // checks elsewhere cannot fail; the empty string stands for unset.
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_SC_RedPoint);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_RedPoint other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    // RepeatedField equality compares element by element in order, so the same entries in a
    // different order are unequal.
    if(!dots_.Equals(other.dots_)) return false;
    if (Status != other.Status) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields count too: two messages with equal known fields but different preserved
    // unknown data are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields, so a message with every field at its
    // default hashes to 1, matching how Equals treats such messages as equal.
    int hash = 1;
    if (Type != 0) hash ^= Type.GetHashCode();
    hash ^= dots_.GetHashCode();
    if (Status != false) hash ^= Status.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces JSON text for logging and debugging, not the binary wire form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Routes to InternalWriteTo through the buffer-based writer.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Skips the enum while it holds the ACTIVITY member; the reader then leaves type_ at its field
    // default, so whether it round-trips depends on how the enum numbers that member.
    if (Type != global::PKSG.PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_ACTIVITY) {
      output.WriteRawTag(8);
      output.WriteEnum((int) Type);
    }
    // Writes each entry as tag 18 plus a length prefix plus its bytes; an empty list writes
    // nothing.
    dots_.WriteTo(ref output, _repeated_dots_codec);
    if (Status != false) {
      output.WriteRawTag(24);
      output.WriteBool(Status);
    }
    if (KUid.Length != 0) {
      // Tag 794 does not fit one varint byte: 794 & 127 = 26, with the continuation bit set gives
      // 154, and 794 >> 7 = 6, so the tag is the two bytes 154, 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      // Unknown fields go last, in the order they were read.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    // Compares against 0 while the writer compares against the ACTIVITY member; the size is right
    // only while those two tests pick the same values.
    if (Type != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
    }
    size += dots_.CalculateSize(_repeated_dots_codec);
    if (Status != false) {
      // One byte for tag 24 and one for the bool varint.
      size += 1 + 1;
    }
    if (KUid.Length != 0) {
      // Two bytes for the 794 tag, plus the length prefix and UTF-8 bytes that ComputeStringSize
      // counts.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_RedPoint other) {
    if (other == null) {
      return;
    }
    // Merge copies only non-default values, so merging a message whose type is ACTIVITY never
    // overwrites this one's type.
    if (other.Type != global::PKSG.PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_ACTIVITY) {
      Type = other.Type;
    }
    // Repeated entries are appended, not replaced: merging a message with 2 dots into one with 3
    // leaves 5.
    dots_.Add(other.dots_);
    if (other.Status != false) {
      Status = other.Status;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Combines both unknown-field sets; a null on either side yields the other.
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
    // Tag 0 marks the end of this message's input, and the loop stops there.
    while ((tag = input.ReadTag()) != 0)
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    } else
    switch(tag) {
      default:
        // Unmatched tags, including known field numbers sent with an unexpected wire type, are
        // kept rather than dropped.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 8: {
        // The raw int is cast without a range check, so values the enum does not name are stored
        // as they are.
        Type = (global::PKSG.PROTO_REDPOINT_TYPE) input.ReadEnum();
        break;
      }
      case 18: {
        // Appends each entry; a dots field repeated across the input adds to the same list.
        dots_.AddEntriesFrom(ref input, _repeated_dots_codec);
        break;
      }
      case 24: {
        Status = input.ReadBool();
        break;
      }
      case 794: {
        // A field sent more than once ends with the last value read.
        KUid = input.ReadString();
        break;
      }
    }
  }

}

/// <summary>
/// Item-list message with a string type (tag 10), three int32 fields (tags 16, 24, 32) and the
/// string field 99 (tag 794).
/// </summary>
public sealed class Proto_CS_ItemList : pb::IMessage<Proto_CS_ItemList>, pb::IBufferMessage {
  private static readonly pb::MessageParser<Proto_CS_ItemList> _parser = new pb::MessageParser<Proto_CS_ItemList>(() => new Proto_CS_ItemList());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_ItemList> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 353 in the same file descriptor; like the red-point message, this index must follow
    // the order of messages there.
    get { return global::GameReflection.Descriptor.MessageTypes[353]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  private string type_ = "";
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ItemList() {
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ItemList(Proto_CS_ItemList other) : this() {
    type_ = other.type_;
    // All fields are strings or ints, so a field-by-field copy leaves nothing shared that later
    // changes could affect.
    listType_ = other.listType_;
    petIndex_ = other.petIndex_;
    bagIndex_ = other.bagIndex_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ItemList Clone() {
    return new Proto_CS_ItemList(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      // Null is rejected; an empty string is this field's default, and an empty Type is not
      // written.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "listType" field.</summary>
  public const int ListTypeFieldNumber = 2;
  private int listType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int ListType {
    get { return listType_; }
    set {
      listType_ = value;
    }
  }

  /// <summary>Field number for the "petIndex" field.</summary>
  public const int PetIndexFieldNumber = 3;
  private int petIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int PetIndex {
    get { return petIndex_; }
    set {
      petIndex_ = value;
    }
  }

  /// <summary>Field number for the "bagIndex" field.</summary>
  public const int BagIndexFieldNumber = 4;
  private int bagIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int BagIndex {
    get { return bagIndex_; }
    set {
      bagIndex_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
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
    return Equals(other as Proto_CS_ItemList);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_ItemList other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String comparison is ordinal by value, so equal text in different string objects matches.
    if (Type != other.Type) return false;
    if (ListType != other.ListType) return false;
    if (PetIndex != other.PetIndex) return false;
    if (BagIndex != other.BagIndex) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Each non-default field is XORed in; a message with only defaults and no unknown fields
    // hashes to 1.
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (ListType != 0) hash ^= ListType.GetHashCode();
    if (PetIndex != 0) hash ^= PetIndex.GetHashCode();
    if (BagIndex != 0) hash ^= BagIndex.GetHashCode();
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
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    // Zero is the default and is not written, so ListType 0 and a missing field read back the
    // same.
    if (ListType != 0) {
      output.WriteRawTag(16);
      // WriteInt32 sign-extends negatives, so a negative value takes ten varint bytes on the wire.
      output.WriteInt32(ListType);
    }
    if (PetIndex != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(PetIndex);
    }
    if (BagIndex != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(BagIndex);
    }
    if (KUid.Length != 0) {
      // Same two-byte varint tag 154, 6 as in the red-point message, for field 99 with wire type
      // 2.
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
    if (Type.Length != 0) {
      // One byte for tag 10 plus the length prefix and UTF-8 bytes of Type.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (ListType != 0) {
      // ComputeInt32Size gives 1 for 0–127 and 10 for any negative, so ListType = 5 adds 2 bytes
      // and ListType = -1 adds 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ListType);
    }
    if (PetIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PetIndex);
    }
    if (BagIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(BagIndex);
    }
    if (KUid.Length != 0) {
      // Two tag bytes for field 99 plus the string length and bytes.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_ItemList other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging cannot set a field back to 0 or the empty
    // string.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.ListType != 0) {
      ListType = other.ListType;
    }
    if (other.PetIndex != 0) {
      PetIndex = other.PetIndex;
    }
    if (other.BagIndex != 0) {
      BagIndex = other.BagIndex;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Carries over unknown fields from both messages; it stays null only if both sides had none.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Routes to InternalMergeFrom through the buffer-based reader; fields already set are
    // overwritten only by values present in the input.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Reads tags until 0; an end-group tag (wire type 4, the low three bits) returns at once so
    // the enclosing reader can handle it.
    while ((tag = input.ReadTag()) != 0)
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    } else
    switch(tag) {
      default:
        // Unmatched tags are preserved in _unknownFields so they are re-emitted by
        // InternalWriteTo.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 10: {
        // ReadString decodes a length-prefixed UTF-8 string; the setter's null check always passes
        // here.
        Type = input.ReadString();
        break;
      }
      case 16: {
        ListType = input.ReadInt32();
        break;
      }
      case 24: {
        // Int32 fields read a varint and keep its low 32 bits, matching the sign extension
        // WriteInt32 uses for negatives.
        PetIndex = input.ReadInt32();
        break;
      }
      case 32: {
        BagIndex = input.ReadInt32();
        break;
      }
      case 794: {
        // Tag 794 is field 99 with wire type 2; a later occurrence replaces an earlier one.
        KUid = input.ReadString();
        break;
      }
    }
  }

}

#endregion

#endregion Designer generated code
