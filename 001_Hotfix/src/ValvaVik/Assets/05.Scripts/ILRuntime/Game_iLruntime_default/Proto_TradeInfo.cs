/*
 * Carries one traded entry and reads and writes it in protobuf binary form: five int32 fields (Id,
 * Index, Type, Wild and HeadId) plus optional nested Proto_ItemData and Proto_PetInfo messages.
 * Serialization runs through the Google.Protobuf buffer path into InternalWriteTo and
 * InternalMergeFrom, and CalculateSize counts the same bytes that InternalWriteTo emits. Integers
 * equal to 0 and null nested messages are skipped when writing, so a zero and an absent value
 * parse back the same. ItemInfo and PetInfo are independent here: each is written, compared,
 * merged and hashed on its own, and both may be set at once.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages

public sealed class Proto_TradeInfo : pb::IMessage<Proto_TradeInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// This is the shared parser behind Parser; its factory hands each parse a new, empty instance.
  /// </summary>
  private static readonly pb::MessageParser<Proto_TradeInfo> _parser = new pb::MessageParser<Proto_TradeInfo>(()=> {
    return new Proto_TradeInfo(); });
  /// <summary>
  /// This stays null until an unrecognised tag shows up, and every method below treats null as
  /// having no unknown fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_TradeInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Picks the descriptor by its position in GameReflection's message list, so the index must
    // match this type's place in that list.
    get { return global::GameReflection.Descriptor.MessageTypes[246]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TradeInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TradeInfo(Proto_TradeInfo other) : this() {
    id_ = other.id_;
    index_ = other.index_;
    type_ = other.type_;
    // Each nested message is deep-copied with Clone when present and stays null when absent, so
    // editing the copy's ItemInfo or PetInfo does not reach the original.
    ItemInfo = other.itemInfo_ != null ? other.ItemInfo.Clone() : null;
    PetInfo = other.petInfo_ != null ? other.PetInfo.Clone() : null;
    wild_ = other.wild_;
    headId_ = other.headId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TradeInfo Clone() {
    return new Proto_TradeInfo(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// Each int field defaults to 0, and 0 also acts as "not set": such a field is not written, not
  /// hashed and not copied by MergeFrom.
  /// </summary>
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "index" field.</summary>
  public const int IndexFieldNumber = 2;
  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 3;
  private int type_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  /// <summary>Field number for the "itemInfo" field.</summary>
  public const int ItemInfoFieldNumber = 4;
  private global::Proto_ItemData itemInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_ItemData ItemInfo {
    get { return itemInfo_; }
    set {
      // Null is accepted and marks the item data as absent; the same holds for PetInfo.
      itemInfo_ = value;
    }
  }

  /// <summary>Field number for the "petInfo" field.</summary>
  public const int PetInfoFieldNumber = 5;
  private global::Proto_PetInfo petInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_PetInfo PetInfo {
    get { return petInfo_; }
    set {
      petInfo_ = value;
    }
  }

  /// <summary>Field number for the "wild" field.</summary>
  public const int WildFieldNumber = 6;
  private int wild_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Wild {
    get { return wild_; }
    set {
      wild_ = value;
    }
  }

  /// <summary>Field number for the "headId" field.</summary>
  public const int HeadIdFieldNumber = 7;
  private int headId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int HeadId {
    get { return headId_; }
    set {
      headId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_TradeInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_TradeInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (Index != other.Index) return false;
    if (Type != other.Type) return false;
    // object.Equals handles a null on either side before it compares the nested messages by value.
    if (!object.Equals(ItemInfo, other.ItemInfo)) return false;
    if (!object.Equals(PetInfo, other.PetInfo)) return false;
    if (Wild != other.Wild) return false;
    if (HeadId != other.HeadId) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Only non-zero or non-null fields are folded in, so two messages that are equal under Equals
    // always get the same hash.
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Index != 0) hash ^= Index.GetHashCode();
    if (Type != 0) hash ^= Type.GetHashCode();
    if (itemInfo_ != null) hash ^= ItemInfo.GetHashCode();
    if (petInfo_ != null) hash ^= PetInfo.GetHashCode();
    if (Wild != 0) hash ^= Wild.GetHashCode();
    if (HeadId != 0) hash ^= HeadId.GetHashCode();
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
    if (Id != 0) {
      // Tag 8 is field 1 with wire type 0 (varint), computed as (1 << 3) | 0. Index, Type, Wild
      // and HeadId follow with tags 16, 24, 48 and 56.
      output.WriteRawTag(8);
      // WriteInt32 encodes a negative value as a ten-byte sign-extended varint, so negative values
      // take far more space than small positive ones.
      output.WriteInt32(Id);
    }
    if (Index != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Index);
    }
    if (Type != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Type);
    }
    if (itemInfo_ != null) {
      // Tag 34 is field 4, length-delimited ((4 << 3) | 2), and the pet info uses 42 for field 5.
      // WriteMessage writes the nested length before the nested bytes.
      output.WriteRawTag(34);
      output.WriteMessage(ItemInfo);
    }
    if (petInfo_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(PetInfo);
    }
    if (Wild != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Wild);
    }
    if (HeadId != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(HeadId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Id != 0) {
      // Every tag in this message fits in one byte, hence the 1. ComputeInt32Size gives the
      // value's varint length: for example 1 byte for 100, 2 bytes for 300, and 10 bytes for any
      // negative number.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Index != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (Type != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
    }
    if (itemInfo_ != null) {
      // ComputeMessageSize already includes the nested length prefix, so the added 1 covers only
      // the tag byte.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ItemInfo);
    }
    if (petInfo_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PetInfo);
    }
    if (Wild != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Wild);
    }
    if (HeadId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeadId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_TradeInfo other) {
    if (other == null) {
      return;
    }
    // A 0 in the source counts as unset and leaves the target unchanged, so MergeFrom can never
    // reset an int field to 0.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.Type != 0) {
      Type = other.Type;
    }
    if (other.itemInfo_ != null) {
      // The nested item data is merged into the existing object, which is created only if it is
      // missing, rather than being replaced by the source's instance.
      if (itemInfo_ == null) {
        ItemInfo = new global::Proto_ItemData();
      }
      ItemInfo.MergeFrom(other.ItemInfo);
    }
    if (other.petInfo_ != null) {
      if (petInfo_ == null) {
        PetInfo = new global::Proto_PetInfo();
      }
      PetInfo.MergeFrom(other.PetInfo);
    }
    if (other.Wild != 0) {
      Wild = other.Wild;
    }
    if (other.HeadId != 0) {
      HeadId = other.HeadId;
    }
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
    // ReadTag returns 0 at the end of this message or the input, which stops the loop; fields may
    // arrive in any order.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not matched below is kept so that it is written back out unchanged.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // A later tag 8 overwrites an earlier one, so the last value in the stream wins.
          Id = input.ReadInt32();
          break;
        }
        case 16: {
          Index = input.ReadInt32();
          break;
        }
        case 24: {
          Type = input.ReadInt32();
          break;
        }
        case 34: {
          // A repeated occurrence of field 4 merges into the existing ItemInfo instead of
          // replacing it; field 5 behaves the same way below.
          if (itemInfo_ == null) {
            ItemInfo = new global::Proto_ItemData();
          }
          input.ReadMessage(ItemInfo);
          break;
        }
        case 42: {
          if (petInfo_ == null) {
            PetInfo = new global::Proto_PetInfo();
          }
          input.ReadMessage(PetInfo);
          break;
        }
        case 48: {
          Wild = input.ReadInt32();
          break;
        }
        case 56: {
          HeadId = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion Designer generated code
