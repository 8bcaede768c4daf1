/*
 * Defines a protobuf message for one shop purchase entry: four strings (Name, Memo, Type,
 * Durable), six int32 fields and one nested Proto_EquipData, numbered 1 to 11. Reading runs
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which matches each wire tag to a property
 * setter. Writing runs WriteTo into InternalWriteTo, which emits only fields that differ from
 * their defaults. CalculateSize has to predict InternalWriteTo byte for byte. Equals, GetHashCode,
 * MergeFrom and the copy constructor each list the same eleven fields, so a new field has to be
 * added to every one of them. Tags with no matching case are kept in _unknownFields and written
 * back out, so they survive a read-and-write round trip.
 */
using Elravex;

#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto {

  /// <summary>商店购买物品模板</summary>
  public sealed class Proto_ShopBuyItemData : pb::IMessage<Proto_ShopBuyItemData>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser shared by every caller; its factory builds a new empty instance for each parse,
    /// so parsed messages do not share state through it.
    /// </summary>
    private static readonly pb::MessageParser<Proto_ShopBuyItemData> _parser = new pb::MessageParser<Proto_ShopBuyItemData>(() => new Proto_ShopBuyItemData());
    /// <summary>
    /// Holds fields read from the wire whose tags match no case in InternalMergeFrom; it stays null
    /// until the first such field arrives, and every method here allows for it being null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for decoding, for example Parser.ParseFrom(bytes), which takes a fresh instance
    /// from _parser's factory and fills it through InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pb::MessageParser<Proto_ShopBuyItemData> Parser { get { return _parser; } }

    /// <summary>
    /// Looks up this message's schema by its position in GameReflection's descriptor list;
    /// JsonFormatter in ToString reads field names and numbers from it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GameReflection.Descriptor.MessageTypes[99]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopBuyItemData() {
    }

    /// <summary>
    /// Copy constructor used by Clone. Strings are immutable, so sharing them is harmless, and ints
    /// copy by value; Equips goes through Proto_EquipData.Clone instead of taking the reference;
    /// the unknown-field set is cloned as well.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopBuyItemData(Proto_ShopBuyItemData other) : this() {
      name_ = other.name_;
      grano_ = other.grano_;
      equips_ = other.equips_ != null ? other.equips_.Clone() : null;
      memo_ = other.memo_;
      price_ = other.price_;
      flag_ = other.flag_;
      pile_ = other.pile_;
      type_ = other.type_;
      level_ = other.level_;
      durable_ = other.durable_;
      itemid_ = other.itemid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopBuyItemData Clone() {
      return new Proto_ShopBuyItemData(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    /// <summary>
    /// Proto3 strings default to empty rather than null, and the setter rejects null, so the Length
    /// checks in the write, size, hash and merge code never meet a null.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so code that wants to clear the name
        // assigns an empty string, which also makes the field skipped on write.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "grano" field.</summary>
    public const int GranoFieldNumber = 2;
    private int grano_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Grano {
      get { return grano_; }
      set {
        grano_ = value;
      }
    }

    /// <summary>Field number for the "equips" field.</summary>
    public const int EquipsFieldNumber = 3;
    /// <summary>
    /// The only message-typed field. Null means absent here, where the other fields use zero or
    /// empty for that; the setter accepts null, so assigning null removes it from output.
    /// </summary>
    private global::Proto_EquipData equips_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_EquipData Equips {
      get { return equips_; }
      set {
        equips_ = value;
      }
    }

    /// <summary>Field number for the "memo" field.</summary>
    public const int MemoFieldNumber = 4;
    private string memo_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Memo {
      get { return memo_; }
      set {
        memo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "price" field.</summary>
    public const int PriceFieldNumber = 5;
    private int price_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Price {
      get { return price_; }
      set {
        price_ = value;
      }
    }

    /// <summary>Field number for the "flag" field.</summary>
    public const int FlagFieldNumber = 6;
    private int flag_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Flag {
      get { return flag_; }
      set {
        flag_ = value;
      }
    }

    /// <summary>Field number for the "pile" field.</summary>
    public const int PileFieldNumber = 7;
    private int pile_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Pile {
      get { return pile_; }
      set {
        pile_ = value;
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 8;
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 9;
    private int level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "durable" field.</summary>
    public const int DurableFieldNumber = 10;
    private string durable_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Durable {
      get { return durable_; }
      set {
        durable_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "itemid" field.</summary>
    public const int ItemidFieldNumber = 11;
    private int itemid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Itemid {
      get { return itemid_; }
      set {
        itemid_ = value;
      }
    }

    /// <summary>
    /// The as cast turns any argument that is not a Proto_ShopBuyItemData into null, and the typed
    /// overload answers null with false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_ShopBuyItemData);
    }

    /// <summary>
    /// Compares all eleven fields in field-number order, then the unknown fields. Strings use
    /// ordinal ==, and Equips uses object.Equals, so two null Equips count as equal while null
    /// against a present but empty Proto_EquipData does not.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_ShopBuyItemData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (Grano != other.Grano) return false;
      if (!object.Equals(Equips, other.Equips)) return false;
      if (Memo != other.Memo) return false;
      if (Price != other.Price) return false;
      if (Flag != other.Flag) return false;
      if (Pile != other.Pile) return false;
      if (Type != other.Type) return false;
      if (Level != other.Level) return false;
      if (Durable != other.Durable) return false;
      if (Itemid != other.Itemid) return false;
      // Resolves to the static object.Equals, so two null sets are equal and a null set against a
      // non-null one is not.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // XORs each non-default field into a seed of 1 and skips default fields, so messages that
      // Equals treats as equal hash alike. Example: only Price = 5 set gives 1 ^ 5 = 4, because
      // int.GetHashCode returns the value itself.
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Grano != 0) hash ^= Grano.GetHashCode();
      // Tests the reference for null, the same presence rule that Equals and the writer use for
      // Equips.
      if (equips_ != null) hash ^= Equips.GetHashCode();
      if (Memo.Length != 0) hash ^= Memo.GetHashCode();
      if (Price != 0) hash ^= Price.GetHashCode();
      if (Flag != 0) hash ^= Flag.GetHashCode();
      if (Pile != 0) hash ^= Pile.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Durable.Length != 0) hash ^= Durable.GetHashCode();
      if (Itemid != 0) hash ^= Itemid.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the set fields as JSON text for logs and debugging, using the descriptor above.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to InternalWriteTo through the library's buffer-based writer.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each present field is preceded by a tag equal to (field number << 3) | wire type. For
      // example, 10 = (1 << 3) | 2 for the length-delimited Name, and 16 = (2 << 3) | 0 for the
      // varint Grano. Fields at their defaults are left out, so a reader cannot tell an explicit 0
      // or "" from an unset field.
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Grano != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Grano);
      }
      // Written whenever the reference is non-null, whatever the nested message holds, as tag 26 =
      // (3 << 3) | 2 followed by its length and bytes.
      if (equips_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Equips);
      }
      // The remaining tags follow the same rule: 34, 66 and 82 are length-delimited strings for
      // fields 4, 8 and 10, and 40, 48, 56, 72 and 88 are varints for fields 5, 6, 7, 9 and 11.
      if (Memo.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Memo);
      }
      if (Price != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Price);
      }
      if (Flag != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Flag);
      }
      if (Pile != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Pile);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Type);
      }
      if (Level != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(Level);
      }
      if (Durable.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(Durable);
      }
      if (Itemid != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Itemid);
      }
      // Unknown fields are appended after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must agree with InternalWriteTo, because the library uses this count for buffer sizes and
      // length prefixes. Each known field costs one tag byte, since field numbers 1 to 15 fit in a
      // one-byte tag, plus the size of its value.
      int size = 0;
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so Name = "abc" adds 1
        // + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Grano != 0) {
        // Int32 values are varints: Grano = 300 costs 1 + 2 = 3 bytes, while a negative value such
        // as -1 is sign-extended to 10 bytes and costs 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Grano);
      }
      if (equips_ != null) {
        // ComputeMessageSize includes the nested message's own length prefix, matching
        // WriteMessage in InternalWriteTo.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Equips);
      }
      if (Memo.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Memo);
      }
      if (Price != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Price);
      }
      if (Flag != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Flag);
      }
      if (Pile != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pile);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Durable.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Durable);
      }
      if (Itemid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Itemid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_ShopBuyItemData other) {
      // Overlays other onto this message. Only non-default values in other replace ours, so a
      // merge can set a field but can never reset one to 0 or empty; a null other is ignored.
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Grano != 0) {
        Grano = other.Grano;
      }
      // Equips is merged field by field rather than replaced. A new instance is created first when
      // this side has none, so other's Equips object is never assigned here.
      if (other.equips_ != null) {
        if (equips_ == null) {
          Equips = new global::Proto_EquipData();
        }
        Equips.MergeFrom(other.Equips);
      }
      if (other.Memo.Length != 0) {
        Memo = other.Memo;
      }
      if (other.Price != 0) {
        Price = other.Price;
      }
      if (other.Flag != 0) {
        Flag = other.Flag;
      }
      if (other.Pile != 0) {
        Pile = other.Pile;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Durable.Length != 0) {
        Durable = other.Durable;
      }
      if (other.Itemid != 0) {
        Itemid = other.Itemid;
      }
      // Unknown fields from both messages are combined into this message's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges stream contents into the current values, so parsing into an instance that already
      // holds data keeps every field the input does not mention.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the current
      // nested-message limit. A scalar field that appears twice ends up with its last value. A
      // known field number with an unexpected wire type, such as 18 for field 2 sent as
      // length-delimited, matches no case and goes to _unknownFields.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            Grano = input.ReadInt32();
            break;
          }
          // A repeated Equips occurrence merges into the existing instance instead of replacing
          // it, which is the protobuf rule for embedded messages.
          case 26: {
            if (equips_ == null) {
              Equips = new global::Proto_EquipData();
            }
            input.ReadMessage(Equips);
            break;
          }
          case 34: {
            Memo = input.ReadString();
            break;
          }
          case 40: {
            Price = input.ReadInt32();
            break;
          }
          case 48: {
            Flag = input.ReadInt32();
            break;
          }
          case 56: {
            Pile = input.ReadInt32();
            break;
          }
          case 66: {
            Type = input.ReadString();
            break;
          }
          case 72: {
            Level = input.ReadInt32();
            break;
          }
          case 82: {
            Durable = input.ReadString();
            break;
          }
          case 88: {
            Itemid = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
