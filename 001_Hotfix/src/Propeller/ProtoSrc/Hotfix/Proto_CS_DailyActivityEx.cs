/*
 * Holds a message of two 32-bit integers (Type, AwardId) and one string (KUid), and converts it to
 * and from the protobuf wire format with Google.Protobuf. Reading enters through Parser or
 * MergeFrom(CodedInputStream), which pass the buffer to InternalMergeFrom. Writing enters through
 * WriteTo, which passes it to InternalWriteTo. CalculateSize must count exactly the bytes
 * InternalWriteTo emits. A field holding zero or the empty string counts as unset: it is not
 * written, not hashed and not copied by MergeFrom.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public sealed class Proto_CS_DailyActivityEx : pb::IMessage<Proto_CS_DailyActivityEx>, pb::IBufferMessage {
  /// <summary>
  /// A single shared parser; its factory creates a fresh, empty instance for every parse, so the
  /// parser keeps no state between messages.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_DailyActivityEx> _parser = new pb::MessageParser<Proto_CS_DailyActivityEx>(() => new Proto_CS_DailyActivityEx());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in. Every member that uses it either
  /// checks for null or goes through the UnknownFieldSet helpers, which accept null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_DailyActivityEx> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Found by its position in the descriptor's message list, so this index has to follow the
    // order of messages in that descriptor.
    get { return global::GameReflection.Descriptor.MessageTypes[297]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_DailyActivityEx() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_DailyActivityEx(Proto_CS_DailyActivityEx other) : this() {
    // The ints are values and strings are immutable, so plain assignment copies them fully; only
    // the unknown-field set gets its own copy.
    type_ = other.type_;
    awardId_ = other.awardId_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_DailyActivityEx Clone() {
    return new Proto_CS_DailyActivityEx(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  private int type_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int AwardId {
    get { return awardId_; }
    set {
      awardId_ = value;
    }
  }

  /// <summary>Field number for the "awardId" field.</summary>
  public const int AwardIdFieldNumber = 2;
  private int awardId_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // A null value throws; assign "" to clear the field instead. "" is also the default, and it
      // keeps the field off the wire.
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "KUid" field.</summary>
  public const int KUidFieldNumber = 99;
  private string kUid_ = "";

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_CS_DailyActivityEx);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_DailyActivityEx other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Any single differing field makes the messages unequal. The static Equals on the last line
    // treats two null unknown-field sets as equal.
    if (Type != other.Type) return false;
    if (AwardId != other.AwardId) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Zero and empty fields are skipped. An unset field and a field set to its default therefore
    // hash alike, which matches Equals treating them as equal.
    int hash = 1;
    if (Type != 0) hash ^= Type.GetHashCode();
    if (AwardId != 0) hash ^= AwardId.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each value is written after its tag, which is (field number << 3) | wire type. Field 1 as a
    // varint gives 8, and field 2 gives 16.
    if (Type != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Type);
    }
    if (AwardId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(AwardId);
    }
    if (KUid.Length != 0) {
      // Field 99, length-delimited, gives tag 99*8+2 = 794, which needs two varint bytes. 794 &
      // 127 = 26, plus the continuation bit, gives 154; then 794 >> 7 = 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Type != 0) {
      // One tag byte plus the varint length of the value. Type = 5 costs 1 + 1 = 2 bytes, while
      // any negative int takes 10 varint bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
    }
    if (AwardId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(AwardId);
    }
    if (KUid.Length != 0) {
      // Two tag bytes, the length prefix, then the UTF-8 bytes. For example, KUid = "ab" costs 2 +
      // 1 + 2 = 5 bytes.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_DailyActivityEx other) {
    if (other == null) {
      return;
    }
    // Only non-default values in other overwrite this instance, so a zero or empty value in other
    // can never reset a field here.
    if (other.Type != 0) {
      Type = other.Type;
    }
    if (other.AwardId != 0) {
      AwardId = other.AwardId;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the message, which ends the outer loop.
    while ((tag = input.ReadTag()) != 0) {
    // The inner loop runs once per tag: each case leaves the switch, and the break after it leaves
    // the loop.
    while (true) {
      switch (tag) {
          default:
            // Any tag not matched below is stored, not dropped, and is written back after the
            // known fields. This includes a known field number that arrives with a different wire
            // type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Type = input.ReadInt32();
            break;
          }
          case 16: {
            AwardId = input.ReadInt32();
            break;
          }
          // 794 is the single-number form of the two-byte tag that InternalWriteTo writes for
          // KUid.
          case 794: {
            KUid = input.ReadString();
            break;
          }
        }
      break;
      }
    }
  }

}

#endregion
