/*
 * Defines a protobuf message whose fields are integers, strings, byte strings, two repeated lists
 * of sub-messages and two single sub-messages, under field numbers 1 to 17 and 99. Incoming bytes
 * reach the fields through the static Parser or MergeFrom(CodedInputStream), both of which end in
 * InternalMergeFrom's tag switch. Outgoing bytes are produced by WriteTo, which ends in
 * InternalWriteTo, and CalculateSize must report exactly the byte count InternalWriteTo produces.
 * A field holding its default (zero, empty string, empty bytes or null sub-message) is skipped on
 * write, adds nothing to size or hash, and is ignored when merging, so a default value cannot be
 * told apart from an absent field. Tags the switch does not recognise are kept in _unknownFields
 * and written back out, so such data survives a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>银行道具返回包</summary>
public sealed class Proto_SC_Bank : pb::IMessage<Proto_SC_Bank>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser; its factory builds a fresh empty instance for every parse, so parsed
  /// messages never share field state.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_Bank> _parser = new pb::MessageParser<Proto_SC_Bank>(() => new Proto_SC_Bank());
  /// <summary>
  /// Holds fields whose tags the parser did not recognise; it stays null until one is read, and it
  /// is then merged, compared, hashed, sized and written along with the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_Bank> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looked up by position in the reflection descriptor's message list, so this index has to
    // match where this message sits in that descriptor.
    get { return global::GameReflection.Descriptor.MessageTypes[329]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_Bank() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_Bank(Proto_SC_Bank other) : this() {
    // Scalars, strings and ByteStrings are assigned directly, which is enough because strings and
    // ByteString are immutable; lists and sub-messages are cloned so that edits to the copy do not
    // reach the source.
    func_ = other.func_;
    type_ = other.type_;
    openWindow_ = other.openWindow_;
    pickTotalNum_ = other.pickTotalNum_;
    gridNum_ = other.gridNum_;
    price_ = other.price_;
    message_ = other.message_;
    updateItem_ = other.updateItem_.Clone();
    updatePet_ = other.updatePet_.Clone();
    // A null sub-message stays null in the copy rather than becoming an empty instance, which
    // keeps the field absent on write and in Equals.
    petInfo_ = other.petInfo_ != null ? other.petInfo_.Clone() : null;
    itemDetail_ = other.itemDetail_ != null ? other.itemDetail_.Clone() : null;
    aitemSize_ = other.aitemSize_;
    apetSize_ = other.apetSize_;
    count_ = other.count_;
    index_ = other.index_;
    petByte_ = other.petByte_;
    itemByte_ = other.itemByte_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_Bank Clone() {
    // Clone goes through the copy constructor, so any field added to the class must also be copied
    // there or clones will silently lose it.
    return new Proto_SC_Bank(this);
  }

  /// <summary>Field number for the "Func" field.</summary>
  public const int FuncFieldNumber = 1;
  private int func_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Func {
    get { return func_; }
    set {
      func_ = value;
    }
  }

  /// <summary>Field number for the "Type" field.</summary>
  public const int TypeFieldNumber = 2;
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      // CheckNotNull throws on null, so the string setters accept "" but never null; a string
      // field is cleared by assigning "".
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "OpenWindow" field.</summary>
  public const int OpenWindowFieldNumber = 3;
  private string openWindow_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string OpenWindow {
    get { return openWindow_; }
    set {
      openWindow_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "PickTotalNum" field.</summary>
  public const int PickTotalNumFieldNumber = 4;
  private int pickTotalNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int PickTotalNum {
    get { return pickTotalNum_; }
    set {
      pickTotalNum_ = value;
    }
  }

  /// <summary>Field number for the "GridNum" field.</summary>
  public const int GridNumFieldNumber = 5;
  private int gridNum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int GridNum {
    get { return gridNum_; }
    set {
      gridNum_ = value;
    }
  }

  /// <summary>Field number for the "Price" field.</summary>
  public const int PriceFieldNumber = 6;
  private int price_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Price {
    get { return price_; }
    set {
      price_ = value;
    }
  }

  /// <summary>Field number for the "Message" field.</summary>
  public const int MessageFieldNumber = 7;
  private string message_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Message {
    get { return message_; }
    set {
      message_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "UpdateItem" field.</summary>
  public const int UpdateItemFieldNumber = 8;
  /// <summary>
  /// Codec tag 66 is field 8 with wire type 2 (8 &lt;&lt; 3 | 2), the length-delimited form in
  /// which each list element is written and read.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_Bank_UpdateItem> _repeated_updateItem_codec
      = pb::FieldCodec.ForMessage(66, global::Proto_Bank_UpdateItem.Parser);
  /// <summary>
  /// Readonly and exposed only through a getter, so callers add to or clear the list in place; it
  /// is never null.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_Bank_UpdateItem> updateItem_ = new pbc::RepeatedField<global::Proto_Bank_UpdateItem>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Bank_UpdateItem> UpdateItem {
    get { return updateItem_; }
  }

  /// <summary>Field number for the "UpdatePet" field.</summary>
  public const int UpdatePetFieldNumber = 9;
  /// <summary>
  /// Tag 74 is field 9 with wire type 2 (9 &lt;&lt; 3 | 2).
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_Bank_UpdatePet> _repeated_updatePet_codec
      = pb::FieldCodec.ForMessage(74, global::Proto_Bank_UpdatePet.Parser);
  private readonly pbc::RepeatedField<global::Proto_Bank_UpdatePet> updatePet_ = new pbc::RepeatedField<global::Proto_Bank_UpdatePet>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_Bank_UpdatePet> UpdatePet {
    get { return updatePet_; }
  }

  /// <summary>Field number for the "PetInfo" field.</summary>
  public const int PetInfoFieldNumber = 10;
  /// <summary>
  /// Unlike the string setters, the sub-message setters accept null, and null means the field is
  /// absent: it is then not written, sized or hashed.
  /// </summary>
  private global::Proto_PetInfo petInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_PetInfo PetInfo {
    get { return petInfo_; }
    set {
      petInfo_ = value;
    }
  }

  /// <summary>Field number for the "itemDetail" field.</summary>
  public const int ItemDetailFieldNumber = 11;
  private global::Proto_ItemData itemDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_ItemData ItemDetail {
    get { return itemDetail_; }
    set {
      itemDetail_ = value;
    }
  }

  /// <summary>Field number for the "aitemSize" field.</summary>
  public const int AitemSizeFieldNumber = 12;
  private int aitemSize_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int AitemSize {
    get { return aitemSize_; }
    set {
      aitemSize_ = value;
    }
  }

  /// <summary>Field number for the "apetSize" field.</summary>
  public const int ApetSizeFieldNumber = 13;
  private int apetSize_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int ApetSize {
    get { return apetSize_; }
    set {
      apetSize_ = value;
    }
  }

  /// <summary>Field number for the "Count" field.</summary>
  public const int CountFieldNumber = 14;
  private int count_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Count {
    get { return count_; }
    set {
      count_ = value;
    }
  }

  /// <summary>Field number for the "index" field.</summary>
  public const int IndexFieldNumber = 15;
  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  /// <summary>Field number for the "PetByte" field.</summary>
  public const int PetByteFieldNumber = 16;
  /// <summary>
  /// Starts as ByteString.Empty and the setter rejects null, so the Length checks in the methods
  /// below need no null test.
  /// </summary>
  private pb::ByteString petByte_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pb::ByteString PetByte {
    get { return petByte_; }
    set {
      petByte_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "ItemByte" field.</summary>
  public const int ItemByteFieldNumber = 17;
  private pb::ByteString itemByte_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pb::ByteString ItemByte {
    get { return itemByte_; }
    set {
      itemByte_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Field 99 needs a two-byte varint tag, which is why its write and size code differ from the
  /// one-byte-tag fields.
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
    // Any object that is not a Proto_SC_Bank becomes null through the as cast, and the typed
    // overload returns false for null.
    return Equals(other as Proto_SC_Bank);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_Bank other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared in field-number order; strings and ByteStrings compare by content
    // through their equality operators.
    if (Func != other.Func) return false;
    if (Type != other.Type) return false;
    if (OpenWindow != other.OpenWindow) return false;
    if (PickTotalNum != other.PickTotalNum) return false;
    if (GridNum != other.GridNum) return false;
    if (Price != other.Price) return false;
    if (Message != other.Message) return false;
    // RepeatedField equality compares elements pairwise in order, so the same items in a different
    // order make the messages unequal.
    if(!updateItem_.Equals(other.updateItem_)) return false;
    if(!updatePet_.Equals(other.updatePet_)) return false;
    // object.Equals treats two nulls as equal and a null against a non-null as unequal before it
    // calls the sub-message's own Equals.
    if (!object.Equals(PetInfo, other.PetInfo)) return false;
    if (!object.Equals(ItemDetail, other.ItemDetail)) return false;
    if (AitemSize != other.AitemSize) return false;
    if (ApetSize != other.ApetSize) return false;
    if (Count != other.Count) return false;
    if (Index != other.Index) return false;
    if (PetByte != other.PetByte) return false;
    if (ItemByte != other.ItemByte) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields take part in equality, so two messages with equal known fields still differ
    // if only one of them carried an unrecognised tag.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field; default fields add nothing,
    // matching their being skipped on the wire, and equal messages get equal hashes because Equals
    // compares the same values.
    int hash = 1;
    if (Func != 0) hash ^= Func.GetHashCode();
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (OpenWindow.Length != 0) hash ^= OpenWindow.GetHashCode();
    if (PickTotalNum != 0) hash ^= PickTotalNum.GetHashCode();
    if (GridNum != 0) hash ^= GridNum.GetHashCode();
    if (Price != 0) hash ^= Price.GetHashCode();
    if (Message.Length != 0) hash ^= Message.GetHashCode();
    // Lists are hashed unconditionally; an empty list hashes the same for every instance, so equal
    // messages still hash alike.
    hash ^= updateItem_.GetHashCode();
    hash ^= updatePet_.GetHashCode();
    if (petInfo_ != null) hash ^= PetInfo.GetHashCode();
    if (itemDetail_ != null) hash ^= ItemDetail.GetHashCode();
    if (AitemSize != 0) hash ^= AitemSize.GetHashCode();
    if (ApetSize != 0) hash ^= ApetSize.GetHashCode();
    if (Count != 0) hash ^= Count.GetHashCode();
    if (Index != 0) hash ^= Index.GetHashCode();
    if (PetByte.Length != 0) hash ^= PetByte.GetHashCode();
    if (ItemByte.Length != 0) hash ^= ItemByte.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Gives JSON text for logging or debugging; this is a readable view, not the binary wire form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage hands the stream's buffer to InternalWriteTo below, which does the actual
    // encoding.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is field number << 3 | wire type; Func uses 8 = 1 << 3 | 0, a varint. Zero is
    // skipped entirely, so a reader sees 0 whether Func was 0 or never set.
    if (Func != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Func);
    }
    if (Type.Length != 0) {
      // 18 = 2 << 3 | 2: strings are length-delimited, written as a byte length followed by the
      // UTF-8 bytes.
      output.WriteRawTag(18);
      output.WriteString(Type);
    }
    if (OpenWindow.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(OpenWindow);
    }
    if (PickTotalNum != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(PickTotalNum);
    }
    if (GridNum != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(GridNum);
    }
    if (Price != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Price);
    }
    if (Message.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(Message);
    }
    // Each list element is written as its own tagged, length-prefixed entry through the list's
    // codec; an empty list writes nothing.
    updateItem_.WriteTo(ref output, _repeated_updateItem_codec);
    updatePet_.WriteTo(ref output, _repeated_updatePet_codec);
    if (petInfo_ != null) {
      // 82 = 10 << 3 | 2: a sub-message is written as its length followed by its own encoded
      // fields.
      output.WriteRawTag(82);
      output.WriteMessage(PetInfo);
    }
    if (itemDetail_ != null) {
      output.WriteRawTag(90);
      output.WriteMessage(ItemDetail);
    }
    if (AitemSize != 0) {
      // AitemSize through Index use tags 96, 104, 112 and 120, which are fields 12 to 15 with
      // varint wire type 0.
      output.WriteRawTag(96);
      output.WriteInt32(AitemSize);
    }
    if (ApetSize != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(ApetSize);
    }
    if (Count != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(Count);
    }
    if (Index != 0) {
      output.WriteRawTag(120);
      output.WriteInt32(Index);
    }
    if (PetByte.Length != 0) {
      // Field 16 gives tag 16 << 3 | 2 = 130, which needs more than seven bits, so its varint
      // takes two bytes: 130 with the continuation bit set, then 1.
      output.WriteRawTag(130, 1);
      output.WriteBytes(PetByte);
    }
    if (ItemByte.Length != 0) {
      output.WriteRawTag(138, 1);
      output.WriteBytes(ItemByte);
    }
    if (KUid.Length != 0) {
      // Field 99 gives 99 << 3 | 2 = 794; its varint is 794 & 0x7F = 26 with the continuation bit
      // added, giving 154, then 794 >> 7 = 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      // Unknown fields are written after all known fields, so data this class does not understand
      // is passed on unchanged.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must stay in step with InternalWriteTo: the same fields under the same conditions, each
    // adding its tag length plus its encoded value. Example: Func = 1 and Type = "ab" give (1 + 1)
    // + (1 + 1 + 2) = 6 bytes.
    int size = 0;
    if (Func != 0) {
      // The leading 1 is the one-byte tag; ComputeInt32Size gives 1 to 5 bytes for non-negative
      // values but 10 for negatives, so Func = -1 costs 11 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Func);
    }
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (OpenWindow.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(OpenWindow);
    }
    if (PickTotalNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PickTotalNum);
    }
    if (GridNum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GridNum);
    }
    if (Price != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Price);
    }
    if (Message.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
    }
    size += updateItem_.CalculateSize(_repeated_updateItem_codec);
    size += updatePet_.CalculateSize(_repeated_updatePet_codec);
    if (petInfo_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PetInfo);
    }
    if (itemDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ItemDetail);
    }
    if (AitemSize != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(AitemSize);
    }
    if (ApetSize != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ApetSize);
    }
    if (Count != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
    }
    if (Index != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (PetByte.Length != 0) {
      // 2 rather than 1 because the tags for fields 16, 17 and 99 each take two bytes, as written
      // in InternalWriteTo.
      size += 2 + pb::CodedOutputStream.ComputeBytesSize(PetByte);
    }
    if (ItemByte.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeBytesSize(ItemByte);
    }
    if (KUid.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_Bank other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default scalars overwrite, so a merge can never reset a field to 0 or "": merging a
    // message with Price = 0 leaves this Price as it was.
    if (other.Func != 0) {
      Func = other.Func;
    }
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.OpenWindow.Length != 0) {
      OpenWindow = other.OpenWindow;
    }
    if (other.PickTotalNum != 0) {
      PickTotalNum = other.PickTotalNum;
    }
    if (other.GridNum != 0) {
      GridNum = other.GridNum;
    }
    if (other.Price != 0) {
      Price = other.Price;
    }
    if (other.Message.Length != 0) {
      Message = other.Message;
    }
    // Lists are appended, not replaced: merging a message with two UpdateItem entries into one
    // holding three leaves five.
    updateItem_.Add(other.updateItem_);
    updatePet_.Add(other.updatePet_);
    if (other.petInfo_ != null) {
      // An absent sub-message is first created empty so the other's fields can be merged into it;
      // an existing one is merged field by field rather than replaced.
      if (petInfo_ == null) {
        PetInfo = new global::Proto_PetInfo();
      }
      PetInfo.MergeFrom(other.PetInfo);
    }
    if (other.itemDetail_ != null) {
      if (itemDetail_ == null) {
        ItemDetail = new global::Proto_ItemData();
      }
      ItemDetail.MergeFrom(other.ItemDetail);
    }
    if (other.AitemSize != 0) {
      AitemSize = other.AitemSize;
    }
    if (other.ApetSize != 0) {
      ApetSize = other.ApetSize;
    }
    if (other.Count != 0) {
      Count = other.Count;
    }
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.PetByte.Length != 0) {
      PetByte = other.PetByte;
    }
    if (other.ItemByte.Length != 0) {
      ItemByte = other.ItemByte;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // The result is assigned back because the merge can produce a new set when this message had
    // none yet.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom below over the stream's data, merging into the
    // current values rather than clearing them first.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; every other tag selects one
    // case, which consumes that field's value.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed, including a known field number arriving with another wire type
          // (Func sent length-delimited would be tag 10), is read past and kept in _unknownFields.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If a scalar field appears more than once in the input, the last value read wins.
          Func = input.ReadInt32();
          break;
        }
        case 18: {
          Type = input.ReadString();
          break;
        }
        case 26: {
          OpenWindow = input.ReadString();
          break;
        }
        case 32: {
          PickTotalNum = input.ReadInt32();
          break;
        }
        case 40: {
          GridNum = input.ReadInt32();
          break;
        }
        case 48: {
          Price = input.ReadInt32();
          break;
        }
        case 58: {
          Message = input.ReadString();
          break;
        }
        case 66: {
          // Each tag-66 occurrence appends entries to the list, so repeated occurrences accumulate
          // rather than overwrite.
          updateItem_.AddEntriesFrom(ref input, _repeated_updateItem_codec);
          break;
        }
        case 74: {
          updatePet_.AddEntriesFrom(ref input, _repeated_updatePet_codec);
          break;
        }
        case 82: {
          // Reuses an existing PetInfo, so a second occurrence of field 10 in the input merges
          // into the first instead of replacing it.
          if (petInfo_ == null) {
            PetInfo = new global::Proto_PetInfo();
          }
          input.ReadMessage(PetInfo);
          break;
        }
        case 90: {
          if (itemDetail_ == null) {
            ItemDetail = new global::Proto_ItemData();
          }
          input.ReadMessage(ItemDetail);
          break;
        }
        case 96: {
          AitemSize = input.ReadInt32();
          break;
        }
        case 104: {
          ApetSize = input.ReadInt32();
          break;
        }
        case 112: {
          Count = input.ReadInt32();
          break;
        }
        case 120: {
          Index = input.ReadInt32();
          break;
        }
        case 130: {
          // Matches the decoded tag value 130; on the wire it arrives as the two bytes 130 and 1
          // that InternalWriteTo writes.
          PetByte = input.ReadBytes();
          break;
        }
        case 138: {
          ItemByte = input.ReadBytes();
          break;
        }
        // 794 is the decoded tag of field 99, read from the two bytes 154 and 6.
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
#pragma warning restore 1591, 0612, 3021
