/*
 * A protobuf message with three int32 fields, Fromindex (1), Toindex (2) and Num (3), and a string
 * KUid (99), plus the members the Google.Protobuf runtime uses to copy, compare, size, write and
 * parse it. WriteTo and MergeFrom(CodedInputStream) delegate to the stream, which calls back into
 * InternalWriteTo and InternalMergeFrom, and CalculateSize has to agree with InternalWriteTo byte
 * for byte. Zero ints and an empty string are left off the wire and ignored when merging.
 * Unrecognised tags are kept in _unknownFields and written out again.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

public sealed class Proto_CS_MoveItem : pb::IMessage<Proto_CS_MoveItem>
    , pb::IBufferMessage
{
  /// <summary>
  /// Static parser shared by all callers; each parse gets a new instance from the factory lambda.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_MoveItem> _parser = new pb::MessageParser<Proto_CS_MoveItem>(() => new Proto_CS_MoveItem());
  /// <summary>
  /// Null until an unknown field is seen, which is why each use of it is guarded by a null check.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_MoveItem> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Returns the entry at position 52 of the GameReflection descriptor's message list.
    get { return global::GameReflection.Descriptor.MessageTypes[52]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_MoveItem() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_MoveItem(Proto_CS_MoveItem other) : this() {
    fromindex_ = other.fromindex_;
    toindex_ = other.toindex_;
    num_ = other.num_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_MoveItem Clone() {
    return new Proto_CS_MoveItem(this);
  }

  /// <summary>Field number for the "fromindex" field.</summary>
  public const int FromindexFieldNumber = 1;
  private int fromindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Fromindex {
    get { return fromindex_; }
    set {
      fromindex_ = value;
    }
  }

  /// <summary>Field number for the "toindex" field.</summary>
  public const int ToindexFieldNumber = 2;
  private int toindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Toindex {
    get { return toindex_; }
    set {
      toindex_ = value;
    }
  }

  /// <summary>Field number for the "Num" field.</summary>
  public const int NumFieldNumber = 3;
  private int num_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Num {
    get { return num_; }
    set {
      num_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // Assigning null throws, so KUid is never null and the Length checks elsewhere cannot fail
      // on it.
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_CS_MoveItem);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_MoveItem other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Each field is checked in turn, returning false on the first difference, and unknown fields
    // must match as well.
    if (Fromindex != other.Fromindex) return false;
    if (Toindex != other.Toindex) return false;
    if (Num != other.Num) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Zero and empty values are left out of the XOR, so a message with all fields at default and
    // no unknown fields hashes to 1.
    if (Fromindex != 0) hash ^= Fromindex.GetHashCode();
    if (Toindex != 0) hash ^= Toindex.GetHashCode();
    if (Num != 0) hash ^= Num.GetHashCode();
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
    // Tags 8, 16 and 24 are fields 1, 2 and 3 shifted left by 3 with wire type 0 (varint), and
    // each field is written only when nonzero.
    if (Fromindex != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Fromindex);
    }
    if (Toindex != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Toindex);
    }
    if (Num != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Num);
    }
    if (KUid.Length != 0) {
      // Tag 794 (99 << 3 | 2, length-delimited) needs two varint bytes, 154 and 6, because it is
      // above 127.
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
    if (Fromindex != 0) {
      // Each int field costs one tag byte plus its varint. For example Fromindex 3, Toindex 300
      // and Num -1 give 2 + 3 + 11 = 16 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fromindex);
    }
    if (Toindex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Toindex);
    }
    if (Num != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
    }
    if (KUid.Length != 0) {
      // The KUid tag is two bytes, so "ab" costs 2 + 1 + 2 = 5.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_MoveItem other) {
    if (other == null) {
      return;
    }
    // A zero in other leaves the current value in place, so a merge cannot clear a field back to
    // its default.
    if (other.Fromindex != 0) {
      Fromindex = other.Fromindex;
    }
    if (other.Toindex != 0) {
      Toindex = other.Toindex;
    }
    if (other.Num != 0) {
      Num = other.Num;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown fields from both messages are combined rather than replaced.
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
    // Reading stops when ReadTag returns 0 at the end of the input or the current limit.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 ends a group, so reaching it here ends this message.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unmatched tags, including a known field number sent with an unexpected wire type, are
          // preserved so re-serialising keeps them.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Fromindex = input.ReadInt32();
          break;
        }
        case 16: {
          Toindex = input.ReadInt32();
          break;
        }
        case 24: {
          // A repeated occurrence of any field overwrites the earlier one, so the last value read
          // wins.
          Num = input.ReadInt32();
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
