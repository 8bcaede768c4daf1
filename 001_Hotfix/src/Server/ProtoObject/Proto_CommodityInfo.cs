/*
 * Holds a message of eight fields and converts it to and from the protobuf binary wire format. The
 * fields are a string, six 32-bit integers, and nested Proto_ItemData and Proto_PetInfo messages.
 * WriteTo hands the message to the stream, which calls back into InternalWriteTo, and Parser or
 * MergeFrom(CodedInputStream) reads it through InternalMergeFrom. Scalars at their default (empty
 * string or zero) and nested fields left null are skipped when writing, sizing, hashing and
 * merging. Clone deep-copies the nested messages, merging combines them field by field instead of
 * replacing them, and unrecognised tags survive in _unknownFields.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

public sealed class Proto_CommodityInfo : pb::IMessage<Proto_CommodityInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// Each parsed message starts from the parameterless constructor, so Item and Pet begin as null
  /// until their tags appear in the input.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CommodityInfo> _parser = new pb::MessageParser<Proto_CommodityInfo>(() => new Proto_CommodityInfo());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_CommodityInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the type up by position 226 in GameReflection's descriptor list, so this number has to
    // match that list's order.
    get { return global::GameReflection.Descriptor.MessageTypes[226]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  private string id_ = "";
  public const int IdFieldNumber = 1;

  private int type_;
  public const int TypeFieldNumber = 2;

  /// <summary>
  /// Null means the field is absent. The nested fields have no default instance, so any reader of
  /// Item or Pet must allow for null.
  /// </summary>
  private global::Proto_ItemData item_;
  public const int ItemFieldNumber = 3;

  private global::Proto_PetInfo pet_;
  public const int PetFieldNumber = 4;

  private int pric_;
  public const int PricFieldNumber = 5;

  private int status_;
  public const int StatusFieldNumber = 6;

  private int pricType_;
  public const int PricTypeFieldNumber = 7;

  private int wild_;
  public const int WildFieldNumber = 8;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CommodityInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CommodityInfo(Proto_CommodityInfo other) : this() {
    id_ = other.id_;
    type_ = other.type_;
    // The nested messages are cloned so that the copy and the source share no mutable Item or Pet
    // object; a null stays null.
    item_ = other.item_ != null ? other.item_.Clone() : null;
    pet_ = other.pet_ != null ? other.pet_.Clone() : null;
    pric_ = other.pric_;
    status_ = other.status_;
    pricType_ = other.pricType_;
    wild_ = other.wild_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CommodityInfo Clone() {
    return new Proto_CommodityInfo(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Id {
    get { return id_; }
    set {
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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
  public global::Proto_ItemData Item {
    get { return item_; }
    set {
      // Unlike Id there is no null check, so assigning null clears the field and it is no longer
      // written or sized.
      item_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_PetInfo Pet {
    get { return pet_; }
    set {
      pet_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pric {
    get { return pric_; }
    set {
      pric_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int PricType {
    get { return pricType_; }
    set {
      pricType_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Wild {
    get { return wild_; }
    set {
      wild_ = value;
    }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_CommodityInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CommodityInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (Type != other.Type) return false;
    // object.Equals handles nulls: two null Items are equal, one null and one set are not, and
    // otherwise the nested message's own Equals decides.
    if (!object.Equals(Item, other.Item)) return false;
    if (!object.Equals(Pet, other.Pet)) return false;
    if (Pric != other.Pric) return false;
    if (Status != other.Status) return false;
    if (PricType != other.PricType) return false;
    if (Wild != other.Wild) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Same scheme as the scalars: start at 1, XOR in each non-default field, and mix in a nested
    // field only when it is not null.
    int hash = 1;
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (Type != 0) hash ^= Type.GetHashCode();
    if (item_ != null) hash ^= Item.GetHashCode();
    if (pet_ != null) hash ^= Pet.GetHashCode();
    if (Pric != 0) hash ^= Pric.GetHashCode();
    if (Status != 0) hash ^= Status.GetHashCode();
    if (PricType != 0) hash ^= PricType.GetHashCode();
    if (Wild != 0) hash ^= Wild.GetHashCode();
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
    // Tags are field number << 3 plus wire type. Id 10, Item 26 (3<<3|2) and Pet 34 (4<<3|2) are
    // length-delimited. Type 16, Pric 40, Status 48, PricType 56 and Wild 64 (fields 2 and 5 to 8
    // with wire type 0) are varints.
    if (Id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (Type != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Type);
    }
    if (item_ != null) {
      // WriteMessage writes Item's size before its bytes, which is why Proto_ItemData's own
      // CalculateSize must match what it writes.
      output.WriteRawTag(26);
      output.WriteMessage(Item);
    }
    if (pet_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(Pet);
    }
    if (Pric != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Pric);
    }
    if (Status != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Status);
    }
    if (PricType != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(PricType);
    }
    if (Wild != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Wild);
    }
    // Unknown fields read earlier are appended after all known fields so they survive a read and
    // write round trip.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must count exactly what InternalWriteTo emits. A nested field costs a tag byte, a length
    // prefix and the nested message's own size, so an Item of 5 bytes gives 1 + (1 + 5) = 7. A
    // scalar costs a tag byte plus its varint, so Pric 100 gives 1 + 1 = 2, and any negative int
    // takes 10 varint bytes.
    int size = 0;
    if (Id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (Type != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
    }
    if (item_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Item);
    }
    if (pet_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pet);
    }
    if (Pric != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pric);
    }
    if (Status != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
    }
    if (PricType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PricType);
    }
    if (Wild != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Wild);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CommodityInfo other) {
    // A null other is ignored. Scalars from other overwrite only when non-default, so a merge
    // cannot reset Pric, Status or any other scalar to zero.
    if (other == null) {
      return;
    }
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.Type != 0) {
      Type = other.Type;
    }
    // If this message has no Item yet, an empty one is created; other's Item is then merged into
    // it. Fields of an existing Item that other leaves at default are therefore kept, and a null
    // Item in other changes nothing.
    if (other.item_ != null) {
      if (item_ == null) {
        Item = new global::Proto_ItemData();
      }
      Item.MergeFrom(other.Item);
    }
    if (other.pet_ != null) {
      if (pet_ == null) {
        Pet = new global::Proto_PetInfo();
      }
      Pet.MergeFrom(other.Pet);
    }
    if (other.Pric != 0) {
      Pric = other.Pric;
    }
    if (other.Status != 0) {
      Status = other.Status;
    }
    if (other.PricType != 0) {
      PricType = other.PricType;
    }
    if (other.Wild != 0) {
      Wild = other.Wild;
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
    switch(tag) {
        // Tags not handled below are stored in _unknownFields instead of being dropped, so they
        // are written back out later.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          Id = input.ReadString();
          break;
        }
        case 16: {
          Type = input.ReadInt32();
          break;
        }
        // If Item already exists, from earlier in the input or from before the call, ReadMessage
        // merges the new bytes into it instead of replacing it. This matches
        // MergeFrom(Proto_CommodityInfo).
        case 26: {
          if (item_ == null) {
            Item = new global::Proto_ItemData();
          }
          input.ReadMessage(Item);
          break;
        }
        case 34: {
          // Pet follows the same create-if-missing then merge rule as Item.
          if (pet_ == null) {
            Pet = new global::Proto_PetInfo();
          }
          input.ReadMessage(Pet);
          break;
        }
        // Each scalar is read as a varint, and a repeated tag overwrites the earlier value,
        // including with zero.
        case 40: {
          Pric = input.ReadInt32();
          break;
        }
        case 48: {
          Status = input.ReadInt32();
          break;
        }
        case 56: {
          PricType = input.ReadInt32();
          break;
        }
        case 64: {
          Wild = input.ReadInt32();
          break;
        }
      }
    }
  }
}
