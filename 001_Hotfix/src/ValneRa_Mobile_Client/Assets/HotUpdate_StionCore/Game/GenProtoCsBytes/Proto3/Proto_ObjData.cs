/*
 * Carries one object entry as a proto3 message: an int index, an unsigned order id, an object-type
 * enum and three sub-messages (char, item, gold), all read and written through the Google.Protobuf
 * buffer interfaces. WriteTo and MergeFrom(CodedInputStream) pass the stream to the library, which
 * calls back into InternalWriteTo and InternalMergeFrom. CalculateSize must count exactly the
 * bytes InternalWriteTo emits, because the library uses it for the length prefix when this message
 * is nested in another. A field at its default is neither written, hashed nor merged, so on the
 * wire it looks the same as an absent field. Tags the parser does not recognise are kept in
 * _unknownFields and written back out, so a round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

public sealed class Proto_ObjData : pb::IMessage<Proto_ObjData>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory makes a fresh empty instance for each parse, which
  /// InternalMergeFrom then fills.
  /// </summary>
  private static readonly pb::MessageParser<Proto_ObjData> _parser = new pb::MessageParser<Proto_ObjData>(() => new Proto_ObjData());
  /// <summary>
  /// Holds wire fields whose tag matches no case in InternalMergeFrom. It stays null until one is
  /// seen, so WriteTo, CalculateSize and GetHashCode skip it when null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_ObjData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Returns entry 70 of the shared file descriptor's message list, so this depends on that
    // list's order staying in step with this type.
    get { return global::GameReflection.Descriptor.MessageTypes[70]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ObjData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ObjData(Proto_ObjData other) : this() {
    index_ = other.index_;
    orderid_ = other.orderid_;
    type_ = other.type_;
    // The three sub-messages are cloned rather than shared, so edits to the copy never reach the
    // source. A null sub-message stays null.
    char_ = other.char_ != null ? other.char_.Clone() : null;
    item_ = other.item_ != null ? other.item_.Clone() : null;
    gold_ = other.gold_ != null ? other.gold_.Clone() : null;
    // UnknownFieldSet.Clone accepts a null set, so a source with no unknown fields gives a copy
    // with none.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ObjData Clone() {
    return new Proto_ObjData(this);
  }

  /// <summary>Field number for the "index" field.</summary>
  public const int IndexFieldNumber = 1;
  /// <summary>
  /// This is written as a signed varint. A negative index takes ten bytes on the wire, because
  /// int32 is sign-extended to 64 bits.
  /// </summary>
  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  /// <summary>Field number for the "orderid" field.</summary>
  public const int OrderidFieldNumber = 2;
  private uint orderid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint Orderid {
    get { return orderid_; }
    set {
      orderid_ = value;
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 3;
  /// <summary>
  /// Starts at the NULL member, which counts as unset: that value is skipped when writing, hashing
  /// and merging.
  /// </summary>
  private global::PROTO_CHAR_OBJTYPE type_ = global::PROTO_CHAR_OBJTYPE.PROTO_CHAR_OBJTYPE_NULL;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::PROTO_CHAR_OBJTYPE Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  /// <summary>Field number for the "char" field.</summary>
  public const int CharFieldNumber = 4;
  /// <summary>
  /// Unlike the scalars, the sub-message fields default to null. Null means absent and decides
  /// whether tag 34 is written at all.
  /// </summary>
  private global::Proto_Obj_Char char_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_Obj_Char Char {
    get { return char_; }
    set {
      char_ = value;
    }
  }

  /// <summary>Field number for the "item" field.</summary>
  public const int ItemFieldNumber = 5;
  private global::Proto_Obj_Item item_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_Obj_Item Item {
    get { return item_; }
    set {
      item_ = value;
    }
  }

  /// <summary>Field number for the "gold" field.</summary>
  public const int GoldFieldNumber = 6;
  private global::Proto_Obj_Gold gold_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_Obj_Gold Gold {
    get { return gold_; }
    set {
      gold_ = value;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // An argument of any other type becomes null through the as-cast and so compares unequal.
    return Equals(other as Proto_ObjData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_ObjData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares field by field and stops at the first difference. object.Equals lets an absent
    // sub-message equal only another absent one.
    if (Index != other.Index) return false;
    if (Orderid != other.Orderid) return false;
    if (Type != other.Type) return false;
    if (!object.Equals(Char, other.Char)) return false;
    if (!object.Equals(Item, other.Item)) return false;
    if (!object.Equals(Gold, other.Gold)) return false;
    // Unknown fields count as well, so two messages with the same known fields but different
    // unrecognised data are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields. Equal contributions cancel: with Index 5
    // and Orderid 5 both hashes are 5, and the result returns to 1, the same as an empty message.
    int hash = 1;
    if (Index != 0) hash ^= Index.GetHashCode();
    if (Orderid != 0) hash ^= Orderid.GetHashCode();
    if (Type != global::PROTO_CHAR_OBJTYPE.PROTO_CHAR_OBJTYPE_NULL) hash ^= Type.GetHashCode();
    if (char_ != null) hash ^= Char.GetHashCode();
    if (item_ != null) hash ^= Item.GetHashCode();
    if (gold_ != null) hash ^= Gold.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON text for logs and debugging. Fields at their defaults are left
    // out.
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
    // Each tag byte is the field number shifted left by three, ORed with the wire type. So 8, 16
    // and 24 are fields 1 to 3 as varints, and 34, 42 and 50 are fields 4 to 6 as
    // length-delimited. Fields go out in field-number order.
    if (Index != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Index);
    }
    if (Orderid != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(Orderid);
    }
    if (Type != global::PROTO_CHAR_OBJTYPE.PROTO_CHAR_OBJTYPE_NULL) {
      output.WriteRawTag(24);
      output.WriteEnum((int) Type);
    }
    // A present but empty sub-message is still written, as tag 34 followed by a zero length, so
    // the receiver sees it as set.
    if (char_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(Char);
    }
    if (item_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(Item);
    }
    if (gold_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(Gold);
    }
    // Unknown fields always go after the known ones, whatever their position was in the input.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Each known field costs one tag byte, since every field number here is below 16, plus its
    // payload. For example, Index 300 is a two-byte varint and adds 3, and Orderid 1 adds 2.
    int size = 0;
    if (Index != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (Orderid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Orderid);
    }
    if (Type != global::PROTO_CHAR_OBJTYPE.PROTO_CHAR_OBJTYPE_NULL) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
    }
    if (char_ != null) {
      // ComputeMessageSize includes the sub-message's own length prefix, so an empty Char still
      // adds 2 bytes: the tag and a zero length.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Char);
    }
    if (item_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Item);
    }
    if (gold_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Gold);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_ObjData other) {
    // Merging from null does nothing.
    if (other == null) {
      return;
    }
    // Scalars are copied only when the other side is non-default. A merge can therefore set Index
    // but never reset it to 0; to clear it, assign it directly.
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.Orderid != 0) {
      Orderid = other.Orderid;
    }
    if (other.Type != global::PROTO_CHAR_OBJTYPE.PROTO_CHAR_OBJTYPE_NULL) {
      Type = other.Type;
    }
    // Sub-messages merge recursively instead of being replaced. This side's Char is created if
    // absent and then takes the other Char's set fields, so the other's instance is never shared.
    if (other.char_ != null) {
      if (char_ == null) {
        Char = new global::Proto_Obj_Char();
      }
      Char.MergeFrom(other.Char);
    }
    if (other.item_ != null) {
      if (item_ == null) {
        Item = new global::Proto_Obj_Item();
      }
      Item.MergeFrom(other.Item);
    }
    if (other.gold_ != null) {
      if (gold_ == null) {
        Gold = new global::Proto_Obj_Gold();
      }
      Gold.MergeFrom(other.Gold);
    }
    // Unknown fields from both sides are combined, and the static MergeFrom accepts either side
    // being null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Existing values are merged into rather than cleared first, so reusing an instance keeps
    // fields the input does not set.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Loops until ReadTag returns 0, which marks the end of this message's data.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Any unlisted tag is kept as an unknown field rather than dropped. This includes a known
        // field number sent with another wire type, such as 9 (field 1 as fixed64).
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // If a scalar tag repeats, each read overwrites the last, so the final value wins.
        case 8: {
          Index = input.ReadInt32();
          break;
        }
        case 16: {
          Orderid = input.ReadUInt32();
          break;
        }
        case 24: {
          // ReadEnum returns the raw int. A number with no matching PROTO_CHAR_OBJTYPE member is
          // stored as it is, not rejected.
          Type = (global::PROTO_CHAR_OBJTYPE) input.ReadEnum();
          break;
        }
        case 34: {
          // If tag 34 appears twice, the second payload merges into the Char built from the first
          // instead of replacing it. The same holds for item and gold.
          if (char_ == null) {
            Char = new global::Proto_Obj_Char();
          }
          input.ReadMessage(Char);
          break;
        }
        case 42: {
          if (item_ == null) {
            Item = new global::Proto_Obj_Item();
          }
          input.ReadMessage(Item);
          break;
        }
        case 50: {
          if (gold_ == null) {
            Gold = new global::Proto_Obj_Gold();
          }
          input.ReadMessage(Gold);
          break;
        }
      }
    }
  }

}

#endregion
