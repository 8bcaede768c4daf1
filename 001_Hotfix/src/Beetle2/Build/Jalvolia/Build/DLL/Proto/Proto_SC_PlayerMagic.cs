/*
 * Holds a message that carries a list of Proto_MagicData entries and a string KUid, and converts
 * it to and from the protobuf wire format through Google.Protobuf. Parsing enters through Parser
 * or MergeFrom(CodedInputStream), both of which reach InternalMergeFrom. Writing enters through
 * WriteTo, which reaches InternalWriteTo. Callers that size a buffer use CalculateSize, which must
 * agree byte for byte with what InternalWriteTo emits. Tags the reader does not recognise are kept
 * in _unknownFields and written back out, so the message round-trips without losing them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
///返回全部魔法状态
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Proto_SC_PlayerMagic : pb::IMessage<Proto_SC_PlayerMagic>
    , pb::IBufferMessage
{
  /// <summary>
  /// The parser is shared by all callers, and its factory builds a fresh empty message for each
  /// parse. Parser exposes it.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_PlayerMagic> _parser = new pb::MessageParser<Proto_SC_PlayerMagic>(() => new Proto_SC_PlayerMagic());
  /// <summary>
  /// Holds fields whose tags this class does not recognise. It stays null until one is read or
  /// merged, which is why each use checks for null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_PlayerMagic> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor at position 79 in GameReflection's MessageTypes list, so
    // that position must match where this message sits in that descriptor.
    get { return global::GameReflection.Descriptor.MessageTypes[79]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PlayerMagic() {
    OnConstruction();
  }

  partial void OnConstruction();

  /// <summary>
  /// Copy constructor used by Clone. The list is cloned so the copy does not share the source's
  /// RepeatedField. The string is copied by reference, which is harmless because strings are
  /// immutable.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PlayerMagic(Proto_SC_PlayerMagic other) : this() {
    magics_ = other.magics_.Clone();
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PlayerMagic Clone() {
    return new Proto_SC_PlayerMagic(this);
  }

  /// <summary>Field number for the "magics" field.</summary>
  public const int MagicsFieldNumber = 1;
  /// <summary>
  /// Codec for field 1 with tag 10, which is (1 &lt;&lt; 3) | 2 for a length-delimited entry. Each
  /// Proto_MagicData is read with its own Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_MagicData> _repeated_magics_codec
      = pb::FieldCodec.ForMessage(10, global::Proto_MagicData.Parser);
  /// <summary>
  /// The list is readonly and Magics has no setter, so callers can change its contents but can
  /// never replace it or make it null.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_MagicData> magics_ = new pbc::RepeatedField<global::Proto_MagicData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_MagicData> Magics {
    get { return magics_; }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Starts as an empty string and the setter rejects null, so KUid.Length is always safe to read
  /// in the methods below.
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
    return Equals(other as Proto_SC_PlayerMagic);
  }

  /// <summary>
  /// Two messages are equal when their lists match element by element, their KUid strings match and
  /// their unknown-field sets match. A null argument yields false.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_PlayerMagic other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!magics_.Equals(other.magics_)) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// An empty KUid is left out of the hash, which stays consistent with Equals because empty is the
  /// default.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= magics_.GetHashCode();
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

  /// <summary>
  /// Writes the fields in field-number order and skips KUid when it is empty, so the default costs
  /// no bytes. Raw tag 154, 6 is the varint for 794 = (99 &lt;&lt; 3) | 2: 794 &amp; 0x7F = 26,
  /// adding the continuation bit gives 154, and 794 &gt;&gt; 7 = 6.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    magics_.WriteTo(ref output, _repeated_magics_codec);
    if (KUid.Length != 0) {
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Must match InternalWriteTo exactly. The 2 here counts the two bytes of KUid's tag, 154 and 6.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    size += magics_.CalculateSize(_repeated_magics_codec);
    if (KUid.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Appends the other message's list entries rather than replacing them, so merging the same
  /// message twice doubles the list. KUid is overwritten only when the other's value is non-empty,
  /// so a merge never clears it. A null argument does nothing.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_PlayerMagic other) {
    if (other == null) {
      return;
    }
    magics_.Add(other.magics_);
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

  /// <summary>
  /// Reads tags until ReadTag returns 0 at end of input. Each occurrence of tag 10 adds entries, so
  /// repeated occurrences accumulate. A later tag 794 overwrites an earlier KUid. Any other tag is
  /// stored in _unknownFields.
  /// </summary>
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
          magics_.AddEntriesFrom(ref input, _repeated_magics_codec);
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
#endregion
