/*
 * Holds a message of three strings (Type, Id, KUid) and four 32-bit integers (Mapid, Floor, X, Y),
 * and encodes and decodes it in the protobuf wire format. Callers decode through Parser or
 * MergeFrom(CodedInputStream), which reach InternalMergeFrom, and encode through WriteTo, which
 * reaches InternalWriteTo. CalculateSize mirrors InternalWriteTo field by field, so a change to
 * one must be matched in the other. Empty strings and zero integers are treated as unset
 * throughout. Unrecognised tags are kept in _unknownFields and written back at the end.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public sealed class Proto_CS_Multi : pb::IMessage<Proto_CS_Multi>, pb::IBufferMessage {
  /// <summary>
  /// A static parser shared by all callers; each parse gets a new empty instance from the factory
  /// lambda.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_Multi> _parser = new pb::MessageParser<Proto_CS_Multi>(() => new Proto_CS_Multi());
  /// <summary>
  /// Null until the first unrecognised tag is read or merged in. Members reach it only through null
  /// checks or the null-accepting UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_Multi> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Resolved by position in the descriptor's message list, so this number has to match where the
    // message sits in that list.
    get { return global::GameReflection.Descriptor.MessageTypes[295]; }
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
  public Proto_CS_Multi() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Multi(Proto_CS_Multi other) : this() {
    // Every field is either an int or an immutable string, so assignment gives an independent
    // copy. Only the unknown-field set needs cloning.
    type_ = other.type_;
    id_ = other.id_;
    mapid_ = other.mapid_;
    floor_ = other.floor_;
    x_ = other.x_;
    y_ = other.y_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Multi Clone() {
    return new Proto_CS_Multi(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      // Null is refused with an exception. Assign "" to clear the field; "" is the default and is
      // omitted when writing.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Starts as "" rather than null, so Length checks elsewhere never meet a null string.
  /// </summary>
  private string type_ = "";

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Id {
    get { return id_; }
    set {
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 2;
  private string id_ = "";

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Mapid {
    get { return mapid_; }
    set {
      mapid_ = value;
    }
  }

  /// <summary>Field number for the "mapid" field.</summary>
  public const int MapidFieldNumber = 3;
  /// <summary>
  /// An int with no range check. Zero means unset: zero is never written, and MergeFrom never
  /// copies it over.
  /// </summary>
  private int mapid_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Floor {
    get { return floor_; }
    set {
      floor_ = value;
    }
  }

  /// <summary>Field number for the "floor" field.</summary>
  public const int FloorFieldNumber = 4;
  private int floor_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int X {
    get { return x_; }
    set {
      x_ = value;
    }
  }

  /// <summary>Field number for the "x" field.</summary>
  public const int XFieldNumber = 5;
  /// <summary>
  /// X and Y accept any int. Negative values are legal, but each one is encoded as a 10-byte
  /// varint.
  /// </summary>
  private int x_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Y {
    get { return y_; }
    set {
      y_ = value;
    }
  }

  /// <summary>Field number for the "y" field.</summary>
  public const int YFieldNumber = 6;
  private int y_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "KUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Holds field 99, whose tag needs two bytes, unlike the one-byte tags of fields 1 to 6.
  /// </summary>
  private string kUid_ = "";

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_CS_Multi);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_Multi other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings are compared by value, with == on string, and ints directly. The final static Equals
    // call also treats two null unknown-field sets as equal.
    if (Type != other.Type) return false;
    if (Id != other.Id) return false;
    if (Mapid != other.Mapid) return false;
    if (Floor != other.Floor) return false;
    if (X != other.X) return false;
    if (Y != other.Y) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Each unset field is left out of the XOR. A message with every field at its default therefore
    // hashes to 1, the same as a new instance, which matches Equals.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (Mapid != 0) hash ^= Mapid.GetHashCode();
    if (Floor != 0) hash ^= Floor.GetHashCode();
    if (X != 0) hash ^= X.GetHashCode();
    if (Y != 0) hash ^= Y.GetHashCode();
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
    // Fields are written in ascending field-number order, each after the tag (field << 3) | wire
    // type. The strings use wire type 2, so fields 1 and 2 give tags 10 and 18.
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Id.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Id);
    }
    if (Mapid != 0) {
      // The integers use wire type 0: fields 3, 4, 5 and 6 give tags 24, 32, 40 and 48.
      output.WriteRawTag(24);
      output.WriteInt32(Mapid);
    }
    if (Floor != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Floor);
    }
    if (X != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(X);
    }
    if (Y != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Y);
    }
    if (KUid.Length != 0) {
      // 794 (= 99*8+2) as a varint is 154 (low seven bits 26, plus the continuation bit) followed
      // by 6 (794 >> 7).
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    // Unknown fields go last, after every known field.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Each set field costs its tag bytes plus its payload. Type = "ab" and Mapid = 300 give (1 + 1
    // + 2) + (1 + 2) = 7 bytes.
    int size = 0;
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (Mapid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mapid);
    }
    if (Floor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Floor);
    }
    if (X != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(X);
    }
    if (Y != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Y);
    }
    if (KUid.Length != 0) {
      // Two bytes for the field 99 tag, plus the length prefix and UTF-8 bytes.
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
  public void MergeFrom(Proto_CS_Multi other) {
    if (other == null) {
      return;
    }
    // Merging overwrites a field only when other holds a non-default value, so zero or "" in other
    // leaves this instance unchanged.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.Mapid != 0) {
      Mapid = other.Mapid;
    }
    if (other.Floor != 0) {
      Floor = other.Floor;
    }
    if (other.X != 0) {
      X = other.X;
    }
    if (other.Y != 0) {
      Y = other.Y;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown fields from both sides are combined, not replaced.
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
    // A zero tag from ReadTag marks the end of input and stops parsing.
    while ((tag = input.ReadTag()) != 0) {
    // This loop body runs once per tag, because the break after the switch exits it on every path.
    while (true) {
      switch (tag) {
          default:
            // Unmatched tags are kept so they can be written back unchanged. This includes a
            // listed field number that arrives with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Type = input.ReadString();
            break;
          }
          case 18: {
            Id = input.ReadString();
            break;
          }
          case 24: {
            Mapid = input.ReadInt32();
            break;
          }
          case 32: {
            Floor = input.ReadInt32();
            break;
          }
          case 40: {
            X = input.ReadInt32();
            break;
          }
          case 48: {
            Y = input.ReadInt32();
            break;
          }
          // The decimal form of the two-byte tag (154, 6) that InternalWriteTo writes for KUid.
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
