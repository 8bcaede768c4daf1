/*
 * Carries a list of Proto_ObjData entries together with an unsigned tick id and a string kUid,
 * serialised as proto3 fields 1, 2 and 99. The list is a repeated message field: each element is
 * written as its own tag-10 record, and reading appends. Parsing into a reused instance therefore
 * adds to the elements already there. Field 99 needs a two-byte tag, so its writing, sizing and
 * parsing use different constants from the one-byte fields. Default values are left out when
 * writing, and unrecognised tags are kept in _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

public sealed class Proto_SC_UpdateObj : pb::IMessage<Proto_SC_UpdateObj>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<Proto_SC_UpdateObj> _parser = new pb::MessageParser<Proto_SC_UpdateObj>(() => new Proto_SC_UpdateObj());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_UpdateObj> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GameReflection.Descriptor.MessageTypes[71]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_UpdateObj() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_UpdateObj(Proto_SC_UpdateObj other) : this() {
    // The list is cloned along with each Proto_ObjData in it, so the copy shares no elements with
    // the source.
    objs_ = other.objs_.Clone();
    tickId_ = other.tickId_;
    // Strings are immutable, so sharing the reference is enough.
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_UpdateObj Clone() {
    return new Proto_SC_UpdateObj(this);
  }

  /// <summary>Field number for the "objs" field.</summary>
  public const int ObjsFieldNumber = 1;
  /// <summary>
  /// Element codec with tag 10 (field 1, length-delimited), used alike by writing, sizing and
  /// parsing.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_ObjData> _repeated_objs_codec
      = pb::FieldCodec.ForMessage(10, global::Proto_ObjData.Parser);
  /// <summary>
  /// Readonly with no setter, so callers fill this list in place. MergeFrom and parsing both append
  /// to it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_ObjData> objs_ = new pbc::RepeatedField<global::Proto_ObjData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_ObjData> Objs {
    get { return objs_; }
  }

  /// <summary>Field number for the "tickId" field.</summary>
  public const int TickIdFieldNumber = 2;
  private uint tickId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint TickId {
    get { return tickId_; }
    set {
      tickId_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Starts empty rather than null, and the setter rejects null with an ArgumentNullException. KUid
  /// is therefore never null, and the Length checks below cannot fail on it.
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
    return Equals(other as Proto_SC_UpdateObj);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_UpdateObj other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // List equality checks element by element in order, so the same objects in a different order
    // compare unequal.
    if(!objs_.Equals(other.objs_)) return false;
    if (TickId != other.TickId) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= objs_.GetHashCode();
    if (TickId != 0) hash ^= TickId.GetHashCode();
    // An empty KUid counts as unset and adds nothing to the hash.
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
    // Writes each element as tag 10, then its length, then its payload, in list order. An empty
    // list writes nothing.
    objs_.WriteTo(ref output, _repeated_objs_codec);
    if (TickId != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(TickId);
    }
    if (KUid.Length != 0) {
      // Field 99 with wire type 2 gives tag 794, which is two bytes as a varint. The first is 794
      // & 127 = 26 plus 128 for the continuation bit, giving 154; the second is 794 >> 7 = 6.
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
    size += objs_.CalculateSize(_repeated_objs_codec);
    if (TickId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TickId);
    }
    if (KUid.Length != 0) {
      // The 2 covers that two-byte tag, and ComputeStringSize adds the length prefix and the UTF-8
      // bytes. So KUid "ab" adds 2 + 1 + 2 = 5.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_UpdateObj other) {
    if (other == null) {
      return;
    }
    // Elements of other are appended after this message's own elements, not matched up. Merging
    // the same update twice doubles the list.
    objs_.Add(other.objs_);
    // TickId and KUid copy only when non-default, so a merge cannot clear them back to 0 or empty.
    if (other.TickId != 0) {
      TickId = other.TickId;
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
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Appends, with the codec parsing each length-delimited element into a new Proto_ObjData
          // from its Parser.
          objs_.AddEntriesFrom(ref input, _repeated_objs_codec);
          break;
        }
        case 16: {
          TickId = input.ReadUInt32();
          break;
        }
        // 794 is the single varint value read back from the two tag bytes 154 and 6 written for
        // KUid.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion
