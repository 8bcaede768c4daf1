/*
 * Holds one log record as a protobuf message and converts it to and from the wire format. Seven
 * integer and string fields sit beside two nested messages, Proto_ItemData and Proto_PetInfo,
 * which are cloned, compared and merged by calling into those types. Reading enters through Parser
 * or MergeFrom(CodedInputStream), which hand off to InternalMergeFrom. Writing goes from WriteTo
 * to InternalWriteTo, and CalculateSize must count exactly the bytes InternalWriteTo emits. Fields
 * at their default (zero, empty string, null) are skipped on write and ignored by hash and merge,
 * and unrecognised tags are kept in _unknownFields so they survive a read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed partial class Proto_LogInfo : pb::IMessage<Proto_LogInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared and stateless; each parse builds a new empty instance with this factory and fills it
  /// through MergeFrom, so parsed messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<Proto_LogInfo> _parser = new pb::MessageParser<Proto_LogInfo>(() => new Proto_LogInfo());
  /// <summary>
  /// Stays null until a tag this class does not recognise is read or merged in; whatever it holds
  /// is written back after the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_LogInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looked up by position in the generated reflection data, so 223 must match where this message
    // sits in that descriptor's message list.
    get { return global::GameReflection.Descriptor.MessageTypes[223]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_LogInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_LogInfo(Proto_LogInfo other) : this() {
    // Scalars and the immutable string are copied by value, while the two nested messages are
    // cloned so the copy can be changed without touching the source.
    id_ = other.id_;
    time_ = other.time_;
    buff_ = other.buff_;
    pric_ = other.pric_;
    flg_ = other.flg_;
    pricType_ = other.pricType_;
    itemType_ = other.itemType_;
    item_ = other.item_ != null ? other.item_.Clone() : null;
    pet_ = other.pet_ != null ? other.pet_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_LogInfo Clone() {
    return new Proto_LogInfo(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  private int id_;
  /// <summary>
  ///唯一编号
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "time" field.</summary>
  public const int TimeFieldNumber = 2;
  private int time_;
  /// <summary>
  ///时间
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Time {
    get { return time_; }
    set {
      time_ = value;
    }
  }

  /// <summary>Field number for the "buff" field.</summary>
  public const int BuffFieldNumber = 3;
  private string buff_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Buff {
    get { return buff_; }
    set {
      // CheckNotNull throws on null, which keeps buff_ non-null; the Buff.Length checks in
      // GetHashCode, InternalWriteTo, CalculateSize and MergeFrom depend on that.
      buff_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "pric" field.</summary>
  public const int PricFieldNumber = 4;
  private int pric_;
  /// <summary>
  ///价格
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pric {
    get { return pric_; }
    set {
      pric_ = value;
    }
  }

  /// <summary>Field number for the "flg" field.</summary>
  public const int FlgFieldNumber = 5;
  private int flg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Flg {
    get { return flg_; }
    set {
      flg_ = value;
    }
  }

  /// <summary>Field number for the "pricType" field.</summary>
  public const int PricTypeFieldNumber = 6;
  private int pricType_;
  /// <summary>
  ///价格类型
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int PricType {
    get { return pricType_; }
    set {
      pricType_ = value;
    }
  }

  /// <summary>Field number for the "itemType" field.</summary>
  public const int ItemTypeFieldNumber = 7;
  private int itemType_;
  /// <summary>
  ///物品类型
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int ItemType {
    get { return itemType_; }
    set {
      itemType_ = value;
    }
  }

  /// <summary>Field number for the "Item" field.</summary>
  public const int ItemFieldNumber = 8;
  private global::Proto_ItemData item_;
  /// <summary>
  ///物品信息
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_ItemData Item {
    get { return item_; }
    set {
      // Null is accepted here and Pet's setter works the same way; a null nested message counts as
      // absent and is left out of writes, size, hash and merge.
      item_ = value;
    }
  }

  /// <summary>Field number for the "Pet" field.</summary>
  public const int PetFieldNumber = 9;
  private global::Proto_PetInfo pet_;
  /// <summary>
  ///宠物信息
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_PetInfo Pet {
    get { return pet_; }
    set {
      pet_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // A null argument or an object of another type becomes null through as, and the typed overload
    // answers that with false.
    return Equals(other as Proto_LogInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_LogInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (Time != other.Time) return false;
    if (Buff != other.Buff) return false;
    if (Pric != other.Pric) return false;
    if (Flg != other.Flg) return false;
    if (PricType != other.PricType) return false;
    if (ItemType != other.ItemType) return false;
    // object.Equals handles null on either side before calling the nested type's Equals, so two
    // absent messages match but an absent one and an empty one do not.
    if (!object.Equals(Item, other.Item)) return false;
    if (!object.Equals(Pet, other.Pet)) return false;
    // Unknown fields count too, so two messages with identical known fields but different unread
    // data are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Zero and null fields are skipped so the hash agrees with Equals for default values; each
    // present field is XOR-combined into a start value of 1.
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Time != 0) hash ^= Time.GetHashCode();
    if (Buff.Length != 0) hash ^= Buff.GetHashCode();
    if (Pric != 0) hash ^= Pric.GetHashCode();
    if (Flg != 0) hash ^= Flg.GetHashCode();
    if (PricType != 0) hash ^= PricType.GetHashCode();
    if (ItemType != 0) hash ^= ItemType.GetHashCode();
    if (item_ != null) hash ^= Item.GetHashCode();
    if (pet_ != null) hash ^= Pet.GetHashCode();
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
    // Delegates to InternalWriteTo through IBufferMessage.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields go out in field-number order, each as a one-byte tag, (field number << 3) | wire
    // type, followed by its value; tag 8 is field 1 with varint type 0.
    if (Id != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Id);
    }
    if (Time != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Time);
    }
    if (Buff.Length != 0) {
      // 26 = (3 << 3) | 2, so field 3 is written as a length-delimited UTF-8 string.
      output.WriteRawTag(26);
      output.WriteString(Buff);
    }
    if (Pric != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Pric);
    }
    if (Flg != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Flg);
    }
    if (PricType != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(PricType);
    }
    if (ItemType != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(ItemType);
    }
    if (item_ != null) {
      // 66 = (8 << 3) | 2 and 74 = (9 << 3) | 2, so nested messages are written with a length
      // prefix; an empty but non-null Item still emits its tag and a zero length.
      output.WriteRawTag(66);
      output.WriteMessage(Item);
    }
    if (pet_ != null) {
      output.WriteRawTag(74);
      output.WriteMessage(Pet);
    }
    if (_unknownFields != null) {
      // Unknown fields are appended last and unchanged, so data for fields this class lacks is
      // passed on.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must mirror InternalWriteTo field for field; each leading 1 is the single tag byte that
    // field numbers up to 15 need. Example: Id = 300 adds 1 + 2 = 3 bytes and Buff = "abc" adds 1
    // + (1 length byte + 3) = 5, while a negative int32 is sign-extended to 10 value bytes.
    int size =	0;
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Time != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Time);
    }
    if (Buff.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Buff);
    }
    if (Pric != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pric);
    }
    if (Flg != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Flg);
    }
    if (PricType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PricType);
    }
    if (ItemType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemType);
    }
    if (item_ != null) {
      // ComputeMessageSize includes the nested length prefix, so an Item whose own size is 10 adds
      // 1 + 1 + 10 = 12.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Item);
    }
    if (pet_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pet);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_LogInfo other) {
    // Merging null is a no-op.
    if (other == null) {
      return;
    }
    // Only non-default scalars overwrite, so a zero in other never clears a value set here;
    // merging Id 0 into Id 7 leaves 7.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Time != 0) {
      Time = other.Time;
    }
    if (other.Buff.Length != 0) {
      Buff = other.Buff;
    }
    if (other.Pric != 0) {
      Pric = other.Pric;
    }
    if (other.Flg != 0) {
      Flg = other.Flg;
    }
    if (other.PricType != 0) {
      PricType = other.PricType;
    }
    if (other.ItemType != 0) {
      ItemType = other.ItemType;
    }
    // Nested messages are merged field by field rather than replaced; an empty target instance is
    // created first when this side has none.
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
    // Unknown fields from both sides are combined into this message's set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom below, so fields already set here are kept unless
    // the input carries them.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or at the current nested length limit, which ends
    // the loop.
    while ((tag = input.ReadTag()) != 0) {
    // tag & 7 extracts the wire type, and 4 marks an end-group tag; for example, tag 12 is field 1
    // with type 4.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any tag not matched below is stored so it can be written back out, including a known
          // field number with an unexpected wire type, such as tag 10 for field 1.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // A repeated scalar tag simply overwrites, so the last occurrence in the input wins.
          Id = input.ReadInt32();
          break;
        }
        case 16: {
          Time = input.ReadInt32();
          break;
        }
        case 26: {
          Buff = input.ReadString();
          break;
        }
        case 32: {
          Pric = input.ReadInt32();
          break;
        }
        case 40: {
          Flg = input.ReadInt32();
          break;
        }
        case 48: {
          PricType = input.ReadInt32();
          break;
        }
        case 56: {
          ItemType = input.ReadInt32();
          break;
        }
        case 66: {
          // A second occurrence of tag 66 reads into the existing Item and merges with it instead
          // of replacing it; tag 74 does the same for Pet.
          if (item_ == null) {
            Item = new global::Proto_ItemData();
          }
          input.ReadMessage(Item);
          break;
        }
        case 74: {
          if (pet_ == null) {
            Pet = new global::Proto_PetInfo();
          }
          input.ReadMessage(Pet);
          break;
        }
      }
    }
  }

}

#endregion

#endregion
