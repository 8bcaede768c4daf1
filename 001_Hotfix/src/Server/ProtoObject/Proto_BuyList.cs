/*
 * Holds a message of two strings and two 32-bit integers and converts it to and from the protobuf
 * binary wire format. To write, WriteTo hands the message to the stream, which calls back into
 * InternalWriteTo. To read, Parser or MergeFrom(CodedInputStream) goes through the stream into
 * InternalMergeFrom. Fields left at their default (empty string or zero) are skipped when writing,
 * sizing, hashing and merging, so CalculateSize and InternalWriteTo must agree field for field.
 * Tags the class does not recognise are kept in _unknownFields and written back out after the
 * known fields.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

public sealed class Proto_BuyList : pb::IMessage<Proto_BuyList>
    , pb::IBufferMessage
{
  /// <summary>
  /// The parser builds each message with the parameterless constructor and then fills it from the
  /// input, so Parser.ParseFrom is the usual way to read one of these from bytes.
  /// </summary>
  private static readonly pb::MessageParser<Proto_BuyList> _parser = new pb::MessageParser<Proto_BuyList>(() => new Proto_BuyList());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_BuyList> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the type up by position 225 in GameReflection's descriptor list, so this number has to
    // match that list's order. JsonFormatter in ToString uses the descriptor to find field names.
    get { return global::GameReflection.Descriptor.MessageTypes[225]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  private string id_ = "";
  public const int IdFieldNumber = 1;

  private string buyid_ = "";
  public const int BuyidFieldNumber = 2;

  private int num_;
  public const int NumFieldNumber = 3;

  private int type_;
  public const int TypeFieldNumber = 4;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_BuyList() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_BuyList(Proto_BuyList other) : this() {
    // Strings and ints are immutable, so plain assignment gives an independent copy; only the
    // unknown-field set needs its own Clone.
    id_ = other.id_;
    buyid_ = other.buyid_;
    num_ = other.num_;
    type_ = other.type_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_BuyList Clone() {
    return new Proto_BuyList(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Id {
    get { return id_; }
    set {
      // A null value throws ArgumentNullException here, so Id is never null and the Length checks
      // elsewhere cannot fail on it; an absent Id is the empty string.
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Buyid {
    get { return buyid_; }
    set {
      buyid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Num {
    get { return num_; }
    set {
      num_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_BuyList);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_BuyList other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Every field is compared, unknown fields included, so two messages with equal known values
    // are still unequal if only one carried extra unrecognised tags.
    if (Id != other.Id) return false;
    if (Buyid != other.Buyid) return false;
    if (Num != other.Num) return false;
    if (Type != other.Type) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each non-default field, so a message with all defaults and no
    // unknown fields hashes to 1; a default field adds nothing, which keeps this consistent with
    // Equals.
    int hash = 1;
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (Buyid.Length != 0) hash ^= Buyid.GetHashCode();
    if (Num != 0) hash ^= Num.GetHashCode();
    if (Type != 0) hash ^= Type.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag byte is the field number shifted left three bits plus the wire type: Id is 1<<3|2 =
    // 10 and Buyid 2<<3|2 = 18 (length-delimited), Num 3<<3|0 = 24 and Type 4<<3|0 = 32 (varint).
    // A default field is not written, so a reader sees it as empty or zero.
    if (Id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (Buyid.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Buyid);
    }
    if (Num != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Num);
    }
    if (Type != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Type);
    }
    // Unrecognised fields read earlier go out after the known ones, so a message passed through
    // unchanged keeps data this class does not understand.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must count exactly the bytes InternalWriteTo writes, since the count is used as the length
    // prefix when this message is nested. Each field costs one tag byte plus payload: Id "ab"
    // gives 1 + (1 length byte + 2) = 4, and Num 300 gives 1 + 2 varint bytes = 3; a negative Num
    // takes 10 varint bytes.
    int size = 0;
    if (Id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (Buyid.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Buyid);
    }
    if (Num != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
    }
    if (Type != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_BuyList other) {
    // A null other is ignored. Only non-default values overwrite this message, so a merge can
    // never clear a field back to empty or zero.
    if (other == null) {
      return;
    }
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.Buyid.Length != 0) {
      Buyid = other.Buyid;
    }
    if (other.Num != 0) {
      Num = other.Num;
    }
    if (other.Type != 0) {
      Type = other.Type;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    // tag & 7 isolates the wire type from the field number.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    // The cases are the same tag values InternalWriteTo writes, and a later occurrence of a field
    // replaces an earlier one. Any other tag falls to default, which stores it rather than
    // dropping it.
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          Id = input.ReadString();
          break;
        }
        case 18: {
          Buyid = input.ReadString();
          break;
        }
        case 24: {
          Num = input.ReadInt32();
          break;
        }
        case 32: {
          Type = input.ReadInt32();
          break;
        }
      }
    }
  }
}
