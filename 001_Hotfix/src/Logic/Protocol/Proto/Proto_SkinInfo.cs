/*
 * Carries two integer values, GraNo and Pric, as a protobuf message and converts them to and from
 * the wire format. Parser and MergeFrom(CodedInputStream) feed InternalMergeFrom, while WriteTo
 * feeds InternalWriteTo, whose output length CalculateSize must predict exactly. Zero values are
 * treated as absent: they are not written, not hashed and never copied by MergeFrom. Unrecognised
 * tags are collected in _unknownFields and emitted again on write, so a round trip keeps data from
 * fields this class does not declare.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
///  服装图鉴数据
/// </summary>
public sealed partial class Proto_SkinInfo : pb::IMessage<Proto_SkinInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// Stateless and shared; each parse starts from a new empty instance built by this factory.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SkinInfo> _parser = new pb::MessageParser<Proto_SkinInfo>(() => new Proto_SkinInfo());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SkinInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 224 in the generated descriptor's message list must correspond to this message.
    get { return global::GameReflection.Descriptor.MessageTypes[224]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SkinInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SkinInfo(Proto_SkinInfo other) : this() {
    // Both fields are value types, so the copy is independent of the source once the unknown-field
    // set is cloned as well.
    graNo_ = other.graNo_;
    pric_ = other.pric_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SkinInfo Clone() {
    return new Proto_SkinInfo(this);
  }

  /// <summary>Field number for the "graNo" field.</summary>
  public const int GraNoFieldNumber = 1;
  private int graNo_;
  /// <summary>
  ///图纸编号
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int GraNo {
    get { return graNo_; }
    set {
      graNo_ = value;
    }
  }

  /// <summary>Field number for the "pric" field.</summary>
  public const int PricFieldNumber = 2;
  private int pric_;
  /// <summary>
  ///当前价格
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pric {
    get { return pric_; }
    set {
      pric_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_SkinInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SkinInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (GraNo != other.GraNo) return false;
    if (Pric != other.Pric) return false;
    // Unknown fields take part in equality, so extra unread data makes otherwise equal messages
    // differ.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping zeros keeps a default instance's hash at 1, consistent with Equals; with XOR, two
    // equal non-zero values cancel, so GraNo = 5 and Pric = 5 also give 1.
    if (GraNo != 0) hash ^= GraNo.GetHashCode();
    if (Pric != 0) hash ^= Pric.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands off to InternalWriteTo through IBufferMessage.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (GraNo != 0) {
      // Tag 8 = (1 << 3) | 0 and tag 16 = (2 << 3) | 0 mark both fields as varint int32, and a
      // value of 0 writes nothing.
      output.WriteRawTag(8);
      output.WriteInt32(GraNo);
    }
    if (Pric != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Pric);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (GraNo != 0) {
      // Each field costs one tag byte plus its varint length: GraNo = 150 costs 1 + 2 = 3 bytes,
      // Pric = 5 costs 1 + 1 = 2, and a negative value takes 10 varint bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GraNo);
    }
    if (Pric != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pric);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SkinInfo other) {
    if (other == null) {
      return;
    }
    // A zero in other leaves the current value alone, so a merge can never reset a field to 0.
    if (other.GraNo != 0) {
      GraNo = other.GraNo;
    }
    if (other.Pric != 0) {
      Pric = other.Pric;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reading overwrites only the fields present in the input and keeps the rest of this instance.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Loops until ReadTag returns 0 at the end of the input or the enclosing length limit; an
    // end-group wire type of 4 stops it early.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Tags other than 8 and 16 go to the unknown set instead of failing, including field 1
          // or 2 sent with another wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If the same tag repeats, the last value read wins.
          GraNo = input.ReadInt32();
          break;
        }
        case 16: {
          Pric = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

#endregion
