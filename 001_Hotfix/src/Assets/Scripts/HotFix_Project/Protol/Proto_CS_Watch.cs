/*
 * Holds one message of four fields (the string type as field 1, the int32 floor and page as fields
 * 2 and 3, and the string k_uid as field 99) and converts it to and from the protobuf binary
 * format. Parsing goes through the static Parser into InternalMergeFrom, which reads tags until
 * the input runs out. Writing goes through WriteTo into InternalWriteTo, and CalculateSize has to
 * count exactly the bytes InternalWriteTo emits. A field at its default (an empty string or zero)
 * is neither written nor counted. Tags this class does not recognize are kept in _unknownFields
 * and written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed class Proto_CS_Watch : pb::IMessage<Proto_CS_Watch>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared by every caller; the factory lambda gives each parse a fresh empty instance, so parsed
  /// messages never share state through the parser.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_Watch> _parser = new pb::MessageParser<Proto_CS_Watch>(() => new Proto_CS_Watch());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in. Null means there are no unknown
  /// fields, which is why each use below checks for null or goes through an UnknownFieldSet helper.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_Watch> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Finds the descriptor by its position in the GameReflection message list, so the index must
    // match this message's place there for reflection and JSON output to describe the right type.
    get { return global::GameReflection.Descriptor.MessageTypes[275]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Watch() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Watch(Proto_CS_Watch other) : this() {
    // Strings are immutable, so copying the references is enough. Only the unknown-field set is
    // cloned, so the copy and the original never share a mutable set.
    type_ = other.type_;
    floor_ = other.floor_;
    page_ = other.page_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Watch Clone() {
    return new Proto_CS_Watch(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string, and the setter throws on null through CheckNotNull, so the Length
  /// checks below never meet null.
  /// </summary>
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "floor" field.</summary>
  public const int FloorFieldNumber = 2;
  /// <summary>
  /// Zero is the default, and a floor of 0 is never written, so a reader cannot tell it from an
  /// absent field.
  /// </summary>
  private int floor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Floor {
    get { return floor_; }
    set {
      floor_ = value;
    }
  }

  /// <summary>Field number for the "page" field.</summary>
  public const int PageFieldNumber = 3;
  private int page_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Page {
    get { return page_; }
    set {
      page_ = value;
    }
  }

  /// <summary>Field number for the "k_uid" field.</summary>
  public const int KUidFieldNumber = 99;
  private string kUid_ = "";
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
    return Equals(other as Proto_CS_Watch);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_Watch other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares the known fields by value, then the unknown fields; object.Equals returns true when
    // both sets are null.
    if (Type != other.Type) return false;
    if (Floor != other.Floor) return false;
    if (Page != other.Page) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Defaults are skipped, so a field left at its default and a field that was never set hash the
    // same, matching Equals.
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Floor != 0) hash ^= Floor.GetHashCode();
    if (Page != 0) hash ^= Page.GetHashCode();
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
    // WriteRawMessage calls back into InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Type.Length != 0) {
      // A tag is the field number shifted left three bits, joined with the wire type. Here field 1
      // uses wire type 2 (length-delimited): 1 << 3 | 2 = 10.
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Floor != 0) {
      // Field 2 uses wire type 0 (varint): 2 << 3 | 0 = 16. The 24 below is field 3 by the same
      // rule.
      output.WriteRawTag(16);
      output.WriteInt32(Floor);
    }
    if (Page != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Page);
    }
    if (KUid.Length != 0) {
      // Field 99 gives 99 << 3 | 2 = 794, which takes two varint bytes: 794 & 127 = 26, plus the
      // continuation bit, is 154, and 794 >> 7 = 6.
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
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Floor != 0) {
      // One tag byte plus the varint. A negative int32 is sign-extended and takes ten bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Floor);
    }
    if (Page != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Page);
    }
    if (KUid.Length != 0) {
      // Two bytes for the 154, 6 tag. Each branch here must mirror its branch in InternalWriteTo,
      // or a size prefix built from this count would be wrong.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_Watch other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field to empty or zero. The
    // incoming message wins for each field it sets.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Floor != 0) {
      Floor = other.Floor;
    }
    if (other.Page != 0) {
      Page = other.Page;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Combines both unknown-field sets, keeping entries from each.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Values read from the stream overwrite fields already set, so parsing into a filled instance
    // acts like a merge.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input or the current length limit is used up, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag hold the wire type. Wire type 4 closes a group, and that belongs
    // to the enclosing reader.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any tag not listed below lands here and is stored, so it survives a later write. That
          // covers a field number this class lacks, or a known number with a different wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a tag repeats in the input, each read overwrites the one before, so the last value
          // wins.
          Type = input.ReadString();
          break;
        }
        case 16: {
          Floor = input.ReadInt32();
          break;
        }
        case 24: {
          Page = input.ReadInt32();
          break;
        }
        // 794 is the full tag for field 99, matching the two bytes written in InternalWriteTo.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

#endregion Designer generated code
