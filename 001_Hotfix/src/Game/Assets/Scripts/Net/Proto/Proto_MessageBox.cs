/*
 * Holds one entry made of five int32 values and one nested Proto_ItemData, and converts it to and
 * from the protobuf wire format; Proto_SC_MessageBox carries a list of these. Reading enters
 * through Parser or MergeFrom(CodedInputStream) and ends in InternalMergeFrom's tag switch.
 * Writing enters through WriteTo and ends in InternalWriteTo, and CalculateSize must count exactly
 * the bytes InternalWriteTo emits. A field at its default (zero or null) is never written, so a
 * default field and an absent one read back the same. Tags with no matching case go into
 * _unknownFields and are written back out, so they survive a read-then-write round trip.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed class Proto_MessageBox : pb::IMessage<Proto_MessageBox>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory gives every parse a fresh, empty instance to merge into.
    /// </summary>
    private static readonly pb::MessageParser<Proto_MessageBox> _parser = new pb::MessageParser<Proto_MessageBox>(() => new Proto_MessageBox());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; GetHashCode, InternalWriteTo and
    /// CalculateSize all check for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Proto_MessageBox> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the type up by fixed position in GameReflection's descriptor list, so this index
      // must match the message's place in that descriptor.
      get { return global::GameReflection.Descriptor.MessageTypes[333]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Proto_MessageBox() {
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Proto_MessageBox(Proto_MessageBox other) : this() {
      // Int fields copy by value, while Item is cloned so the copy and the source never share one
      // nested message; a null Item stays null.
      itemType_ = other.itemType_;
      moneyType_ = other.moneyType_;
      nums_ = other.nums_;
      need_ = other.need_;
      item_ = other.item_ != null ? other.item_.Clone() : null;
      select_ = other.select_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Proto_MessageBox Clone() {
      // Deep copy through the copy constructor, so changing the clone's Item does not affect this
      // instance.
      return new Proto_MessageBox(this);
    }

    /// <summary>Field number for the "itemType" field.</summary>
    public const int ItemTypeFieldNumber = 1;
    private int itemType_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ItemType {
      get { return itemType_; }
      set {
        itemType_ = value;
      }
    }

    /// <summary>Field number for the "moneyType" field.</summary>
    public const int MoneyTypeFieldNumber = 2;
    private int moneyType_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MoneyType {
      get { return moneyType_; }
      set {
        moneyType_ = value;
      }
    }

    /// <summary>Field number for the "nums" field.</summary>
    public const int NumsFieldNumber = 3;
    private int nums_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Nums {
      get { return nums_; }
      set {
        nums_ = value;
      }
    }

    /// <summary>Field number for the "need" field.</summary>
    public const int NeedFieldNumber = 4;
    private int need_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Need {
      get { return need_; }
      set {
        need_ = value;
      }
    }

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 5;
    private global::Proto_ItemData item_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto_ItemData Item {
      get { return item_; }
      set {
        // No null check: null is allowed and means Item is not set, which skips it in Equals,
        // hashing, writing, sizing and merging.
        item_ = value;
      }
    }

    /// <summary>Field number for the "select" field.</summary>
    public const int SelectFieldNumber = 6;
    private int select_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Select {
      get { return select_; }
      set {
        select_ = value;
      }
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast turns an argument of any other type into null, and the typed overload reports
      // null as unequal.
      return Equals(other as Proto_MessageBox);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Proto_MessageBox other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ItemType != other.ItemType) return false;
      if (MoneyType != other.MoneyType) return false;
      if (Nums != other.Nums) return false;
      if (Need != other.Need) return false;
      // object.Equals treats two null Items as equal and compares two set Items with
      // Proto_ItemData's own Equals.
      if (!object.Equals(Item, other.Item)) return false;
      if (Select != other.Select) return false;
      // Unknown fields count too, so two messages with the same known values but different
      // unrecognised tags are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Each non-default field is folded in with XOR, starting from 1; a message with every field
      // at its default hashes to 1.
      int hash = 1;
      if (ItemType != 0) hash ^= ItemType.GetHashCode();
      if (MoneyType != 0) hash ^= MoneyType.GetHashCode();
      if (Nums != 0) hash ^= Nums.GetHashCode();
      if (Need != 0) hash ^= Need.GetHashCode();
      if (item_ != null) hash ^= Item.GetHashCode();
      if (Select != 0) hash ^= Select.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo through the stream's buffer-based write path.
      output.WriteRawMessage(this);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left three bits plus the wire type: 8 is field 1 as a
      // varint (1<<3|0), 16 is field 2, and so on. A zero value is left out entirely.
      if (ItemType != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ItemType);
      }
      if (MoneyType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(MoneyType);
      }
      if (Nums != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Nums);
      }
      if (Need != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Need);
      }
      if (item_ != null) {
        // 42 is field 5 with wire type 2 (5<<3|2): a length prefix, then the nested bytes. A
        // non-null but empty Item is still written, as tag 42 and length 0.
        output.WriteRawTag(42);
        output.WriteMessage(Item);
      }
      if (Select != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Select);
      }
      // Unrecognised fields read earlier are written last, after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo field by field: one byte per tag, since every tag here is below
      // 128, plus the varint size of the value. For example, ItemType 300 costs 1 + 2 = 3 bytes,
      // and a negative int32 costs 1 + 10 because it is sign-extended to 64 bits.
      int size = 0;
      if (ItemType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemType);
      }
      if (MoneyType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoneyType);
      }
      if (Nums != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Nums);
      }
      if (Need != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Need);
      }
      if (item_ != null) {
        // ComputeMessageSize includes the nested message's own length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Item);
      }
      if (Select != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Select);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Proto_MessageBox other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. Merging a source whose ItemType is 0 leaves this
      // ItemType unchanged, so merging can never reset a field to zero.
      if (other.ItemType != 0) {
        ItemType = other.ItemType;
      }
      if (other.MoneyType != 0) {
        MoneyType = other.MoneyType;
      }
      if (other.Nums != 0) {
        Nums = other.Nums;
      }
      if (other.Need != 0) {
        Need = other.Need;
      }
      // The nested Item is merged field by field rather than replaced. An empty one is created
      // first if this side has none, so the source's Item object is never taken over.
      if (other.item_ != null) {
        if (item_ == null) {
          Item = new global::Proto_ItemData();
        }
        Item.MergeFrom(other.Item);
      }
      if (other.Select != 0) {
        Select = other.Select;
      }
      // Unknown fields from both sides are combined into this instance's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads to the end of the input, merging into the current values without clearing them
      // first.
      input.ReadRawMessage(this);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-limited message, and
      // that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag with no case is kept as an unknown field instead of causing a failure. This
            // includes a known field number sent with a different wire type, such as tag 10 for
            // field 1.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If a scalar tag repeats in the input, each read overwrites the last, so the final
            // occurrence wins.
            ItemType = input.ReadInt32();
            break;
          }
          case 16: {
            MoneyType = input.ReadInt32();
            break;
          }
          case 24: {
            Nums = input.ReadInt32();
            break;
          }
          case 32: {
            Need = input.ReadInt32();
            break;
          }
          case 42: {
            // Repeated occurrences of field 5 merge into the same Item instead of replacing it,
            // which the protobuf format requires for message fields.
            if (item_ == null) {
              Item = new global::Proto_ItemData();
            }
            input.ReadMessage(Item);
            break;
          }
          case 48: {
            Select = input.ReadInt32();
            break;
          }
        }
      }
    }

}
