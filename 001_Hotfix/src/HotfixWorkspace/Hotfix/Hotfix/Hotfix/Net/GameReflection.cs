/*
 * Defines two protobuf message classes built on Google.Protobuf: a flash-sale item made of int32
 * fields plus one nested item message, and a server-to-client message that carries a list of those
 * items with a type string, an end time, a UI flag and a string at field 99. Each class writes
 * itself through InternalWriteTo, predicts its encoded length through CalculateSize, and reads
 * through InternalMergeFrom, which is reached via ReadRawMessage and the static Parser. Fields
 * holding proto3 defaults (zero, false, empty string, null message) are never written. Tags that
 * neither class recognises are kept in _unknownFields and written back out, so they survive a read
 * and write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
  /// <summary>
  /// Every scalar field defaults to 0 and Item defaults to null, and those defaults are exactly the
  /// values that InternalWriteTo leaves off the wire.
  /// </summary>
  public sealed class Proto_FlashSale_Item : pb::IMessage<Proto_FlashSale_Item>
      , pb::IBufferMessage
  {
      /// <summary>
      /// One parser is shared by all callers, and its factory returns a fresh empty message for
      /// each parse to merge bytes into.
      /// </summary>
      private static readonly pb::MessageParser<Proto_FlashSale_Item> _parser = new pb::MessageParser<Proto_FlashSale_Item>(() => new Proto_FlashSale_Item());
      /// <summary>
      /// Stays null until InternalMergeFrom meets a tag outside its switch or a MergeFrom brings
      /// unknown fields in. Every null check below depends on that.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Each wire tag used below is this field number times 8 plus the wire type, so field 1 read as
    /// a varint gives tag 8. Renumbering a constant means changing the literal tags in the write,
    /// size and read methods to match.
    /// </summary>
    public const int BuyTypeFieldNumber = 1;
    private int buyType_;

    public const int OrgPriceFieldNumber = 2;
    private int orgPrice_;

    public const int NowPriceFieldNumber = 3;
    private int nowPrice_;

    public const int NumsFieldNumber = 4;
    private int nums_;

    public const int EndTimeFieldNumber = 5;
    private int endTime_;

    public const int GoodsTypeFieldNumber = 6;
    private int goodsType_;

    public const int MoneyFieldNumber = 7;
    private int money_;

    public const int ChargeIdFieldNumber = 8;
    private int chargeId_;

    public const int ItemFieldNumber = 9;
    /// <summary>
    /// Null means the field is absent. An empty Proto_ItemData is not the same thing: it is written
    /// as tag 74 followed by a zero length.
    /// </summary>
    private global::Proto_ItemData item_;

    public const int GoodsIdFieldNumber = 10;
    private int goodsId_;

    public const int StartTimeFieldNumber = 11;
    private int startTime_;

    public const int PayTimeFieldNumber = 12;
    private int payTime_;


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_FlashSale_Item> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position in the file's message list, so the index has to match
      // where this message sits in that list.
      get { return global::GameReflection.Descriptor.MessageTypes[392]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_FlashSale_Item() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_FlashSale_Item(Proto_FlashSale_Item other) : this() {
      buyType_ = other.buyType_;
      orgPrice_ = other.orgPrice_;
      nowPrice_ = other.nowPrice_;
      nums_ = other.nums_;
      endTime_ = other.endTime_;
      goodsType_ = other.goodsType_;
      money_ = other.money_;
      chargeId_ = other.chargeId_;
      // The nested message is cloned instead of shared, so editing the copy's Item leaves the
      // source unchanged.
      item_ = other.item_ != null ? other.item_.Clone() : null;
      goodsId_ = other.goodsId_;
      startTime_ = other.startTime_;
      payTime_ = other.payTime_;
      // Unknown fields are copied along with the known ones, and a null set stays null.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_FlashSale_Item Clone() {
      return new Proto_FlashSale_Item(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BuyType {
      get { return buyType_; }
      set {
        buyType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int OrgPrice {
      get { return orgPrice_; }
      set {
        orgPrice_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int NowPrice {
      get { return nowPrice_; }
      set {
        nowPrice_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Nums {
      get { return nums_; }
      set {
        nums_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int GoodsType {
      get { return goodsType_; }
      set {
        goodsType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Money {
      get { return money_; }
      set {
        money_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ChargeId {
      get { return chargeId_; }
      set {
        chargeId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_ItemData Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int GoodsId {
      get { return goodsId_; }
      set {
        goodsId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int StartTime {
      get { return startTime_; }
      set {
        startTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PayTime {
      get { return payTime_; }
      set {
        payTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_FlashSale_Item);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_FlashSale_Item other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (BuyType != other.BuyType) return false;
      if (OrgPrice != other.OrgPrice) return false;
      if (NowPrice != other.NowPrice) return false;
      if (Nums != other.Nums) return false;
      if (EndTime != other.EndTime) return false;
      if (GoodsType != other.GoodsType) return false;
      if (Money != other.Money) return false;
      if (ChargeId != other.ChargeId) return false;
      if (!object.Equals(Item, other.Item)) return false;
      if (GoodsId != other.GoodsId) return false;
      if (StartTime != other.StartTime) return false;
      if (PayTime != other.PayTime) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default. Equal messages
      // therefore produce equal hashes, as Equals requires.
      int hash = 1;
      if (BuyType != 0) hash ^= BuyType.GetHashCode();
      if (OrgPrice != 0) hash ^= OrgPrice.GetHashCode();
      if (NowPrice != 0) hash ^= NowPrice.GetHashCode();
      if (Nums != 0) hash ^= Nums.GetHashCode();
      if (EndTime != 0) hash ^= EndTime.GetHashCode();
      if (GoodsType != 0) hash ^= GoodsType.GetHashCode();
      if (Money != 0) hash ^= Money.GetHashCode();
      if (ChargeId != 0) hash ^= ChargeId.GetHashCode();
      if (item_ != null) hash ^= Item.GetHashCode();
      if (GoodsId != 0) hash ^= GoodsId.GetHashCode();
      if (StartTime != 0) hash ^= StartTime.GetHashCode();
      if (PayTime != 0) hash ^= PayTime.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands off to InternalWriteTo below. The stream needs the size from
      // CalculateSize to agree with what that method writes.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending field-number order, and a zero value is skipped. For example,
      // BuyType = 5 writes byte 8 followed by varint 5, while BuyType = 0 writes nothing.
      if (BuyType != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(BuyType);
      }
      if (OrgPrice != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(OrgPrice);
      }
      if (NowPrice != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(NowPrice);
      }
      if (Nums != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Nums);
      }
      if (EndTime != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(EndTime);
      }
      if (GoodsType != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(GoodsType);
      }
      if (Money != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Money);
      }
      if (ChargeId != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(ChargeId);
      }
      if (item_ != null) {
        // Tag 74 is field 9 with wire type 2 (length-delimited), so WriteMessage writes the nested
        // message's length before its bytes.
        output.WriteRawTag(74);
        output.WriteMessage(Item);
      }
      if (GoodsId != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(GoodsId);
      }
      if (StartTime != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(StartTime);
      }
      if (PayTime != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(PayTime);
      }
      // Unknown fields go last, after every known field.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Has to follow InternalWriteTo condition for condition, because an enclosing message writes
      // this result as a length prefix. The 1 is the single tag byte that field numbers up to 15
      // need. For example, OrgPrice = 300 adds 1 + 2 = 3 bytes, and a negative int32 takes 10
      // varint bytes.
      int size = 0;
      if (BuyType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BuyType);
      }
      if (OrgPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OrgPrice);
      }
      if (NowPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NowPrice);
      }
      if (Nums != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Nums);
      }
      if (EndTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EndTime);
      }
      if (GoodsType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoodsType);
      }
      if (Money != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Money);
      }
      if (ChargeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChargeId);
      }
      if (item_ != null) {
        // ComputeMessageSize counts the nested message's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Item);
      }
      if (GoodsId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoodsId);
      }
      if (StartTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StartTime);
      }
      if (PayTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PayTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_FlashSale_Item other) {
      if (other == null) {
        return;
      }
      if (other.BuyType != 0) {
        BuyType = other.BuyType;
      }
      if (other.OrgPrice != 0) {
        OrgPrice = other.OrgPrice;
      }
      if (other.NowPrice != 0) {
        NowPrice = other.NowPrice;
      }
      if (other.Nums != 0) {
        Nums = other.Nums;
      }
      if (other.EndTime != 0) {
        EndTime = other.EndTime;
      }
      if (other.GoodsType != 0) {
        GoodsType = other.GoodsType;
      }
      if (other.Money != 0) {
        Money = other.Money;
      }
      if (other.ChargeId != 0) {
        ChargeId = other.ChargeId;
      }
      if (other.item_ != null) {
        // When this message has no Item yet, a new one is created and other's Item is merged into
        // it. This instance then never holds other's Item object.
        if (item_ == null) {
          Item = new global::Proto_ItemData();
        }
        // When both sides have an Item, the two are merged field by field and this Item is not
        // replaced.
        Item.MergeFrom(other.Item);
      }
      if (other.GoodsId != 0) {
        GoodsId = other.GoodsId;
      }
      if (other.StartTime != 0) {
        StartTime = other.StartTime;
      }
      if (other.PayTime != 0) {
        PayTime = other.PayTime;
      }
      // Folds other's unknown fields into this message's set, creating the set when it is null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom, so any fields already set stay unless the input
      // overwrites them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input is used up, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are its wire type, and wire type 4 marks the end of a group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed below is stored whole. That includes a known field number
            // arriving with another wire type, such as field 1 as tag 13 (fixed32), which ends up
            // in _unknownFields and leaves BuyType as it was.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // When a scalar tag repeats in the input, the last value read wins.
            BuyType = input.ReadInt32();
            break;
          }
          case 16: {
            OrgPrice = input.ReadInt32();
            break;
          }
          case 24: {
            NowPrice = input.ReadInt32();
            break;
          }
          case 32: {
            Nums = input.ReadInt32();
            break;
          }
          case 40: {
            EndTime = input.ReadInt32();
            break;
          }
          case 48: {
            GoodsType = input.ReadInt32();
            break;
          }
          case 56: {
            Money = input.ReadInt32();
            break;
          }
          case 64: {
            ChargeId = input.ReadInt32();
            break;
          }
          case 74: {
            // Each occurrence of tag 74 merges into the same Item instance, so repeated
            // occurrences combine instead of replacing one another.
            if (item_ == null) {
              Item = new global::Proto_ItemData();
            }
            input.ReadMessage(Item);
            break;
          }
          case 80: {
            GoodsId = input.ReadInt32();
            break;
          }
          case 88: {
            StartTime = input.ReadInt32();
            break;
          }
          case 96: {
            PayTime = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Type and KUid start as empty strings and are never null. The item list is created once and is
  /// only ever filled in place.
  /// </summary>
  public sealed class Proto_SC_FlashSale : pb::IMessage<Proto_SC_FlashSale>
      , pb::IBufferMessage
  {
      private static readonly pb::MessageParser<Proto_SC_FlashSale> _parser = new pb::MessageParser<Proto_SC_FlashSale>(() => new Proto_SC_FlashSale());
      private pb::UnknownFieldSet _unknownFields;
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// Starts empty and not null, so the Length checks below are always safe to call.
    /// </summary>
    private string type_ = "";

    public const int ListFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2. This one codec is shared by writing, sizing and reading
    /// the list, so each entry goes out and comes back as tag 18, a length and then the item's
    /// bytes.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_FlashSale_Item> _repeated_list_codec
        = pb::FieldCodec.ForMessage(18, global::Proto_FlashSale_Item.Parser);
    /// <summary>
    /// The field is readonly and has no property setter, so callers change the list's contents and
    /// never swap the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto_FlashSale_Item> list_ = new pbc::RepeatedField<global::Proto_FlashSale_Item>();

    public const int EndTimeFieldNumber = 3;
    private int endTime_;

    public const int IsUIFieldNumber = 4;
    private bool isUI_;

    /// <summary>
    /// Field 99 is above 15, so its tag needs two varint bytes. Every other field here needs one.
    /// </summary>
    public const int KUidFieldNumber = 99;
    private string kUid_ = "";


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_SC_FlashSale> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Found by position in the same message list as Proto_FlashSale_Item, one index after it.
      get { return global::GameReflection.Descriptor.MessageTypes[393]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_FlashSale() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_FlashSale(Proto_SC_FlashSale other) : this() {
      type_ = other.type_;
      // The copy gets its own RepeatedField, so adding to or removing from one list does not
      // change the other.
      list_ = other.list_.Clone();
      endTime_ = other.endTime_;
      isUI_ = other.isUI_;
      // Strings are immutable in .NET, so copying the reference is enough.
      kUid_ = other.kUid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_FlashSale Clone() {
      return new Proto_SC_FlashSale(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the never-null rule that
        // the Length checks depend on.
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_FlashSale_Item> List {
      // Read-only property, so Clear or Add on the returned collection is the way to change the
      // list.
      get { return list_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsUI {
      get { return isUI_; }
      set {
        isUI_ = value;
      }
    }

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
      return Equals(other as Proto_SC_FlashSale);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_SC_FlashSale other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String comparison here is ordinal and case-sensitive. The list comparison is element by
      // element and in order, so the same items in a different order are not equal.
      if (Type != other.Type) return false;
      if(!list_.Equals(other.list_)) return false;
      if (EndTime != other.EndTime) return false;
      if (IsUI != other.IsUI) return false;
      if (KUid != other.KUid) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      // The list hash is always mixed in, even for an empty list, so that equal lists give the
      // same contribution.
      hash ^= list_.GetHashCode();
      if (EndTime != 0) hash ^= EndTime.GetHashCode();
      if (IsUI != false) hash ^= IsUI.GetHashCode();
      if (KUid.Length != 0) hash ^= KUid.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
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
      // Writes fields 1, 2, 3, 4 and 99 in that order, skipping empty strings, zero and false.
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      // Writes one tag-18 entry per item in list order. An empty list writes nothing at all.
      list_.WriteTo(ref output, _repeated_list_codec);
      if (EndTime != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(EndTime);
      }
      if (IsUI != false) {
        output.WriteRawTag(32);
        output.WriteBool(IsUI);
      }
      if (KUid.Length != 0) {
        // Both bytes are the varint form of tag 794, which is 99 × 8 + 2. The low seven bits are
        // 26, and with the continuation bit set they give 154. The rest is 794 >> 7 = 6.
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      size += list_.CalculateSize(_repeated_list_codec);
      if (EndTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EndTime);
      }
      if (IsUI != false) {
        // A bool takes one tag byte plus one value byte, since true encodes as the single varint
        // 1.
        size += 1 + 1;
      }
      if (KUid.Length != 0) {
        // The 2 covers the two-byte tag for field 99, matching WriteRawTag(154, 6).
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_SC_FlashSale other) {
      if (other == null) {
        return;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      // Appends other's items after the existing ones, so merging two messages joins their lists
      // into one instead of replacing this list.
      list_.Add(other.list_);
      if (other.EndTime != 0) {
        EndTime = other.EndTime;
      }
      // Only true is copied across, so a false in other never clears a true here.
      if (other.IsUI != false) {
        IsUI = other.IsUI;
      }
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // A wire type 4 tag is treated as the end of this message and parsing returns right away.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Type = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 occurrence holds one item, parsed with Proto_FlashSale_Item.Parser and
            // added to the end. Entries spread through the input therefore keep the order they
            // were read in.
            list_.AddEntriesFrom(ref input, _repeated_list_codec);
            break;
          }
          case 24: {
            EndTime = input.ReadInt32();
            break;
          }
          case 32: {
            IsUI = input.ReadBool();
            break;
          }
          // 794 is the full two-byte tag for field 99, string wire type, matching what the writer
          // emits.
          case 794: {
            // ReadString decodes UTF-8. If KUid appears more than once, the last value replaces
            // the earlier ones.
            KUid = input.ReadString();
            break;
          }
        }
      }
    }

  }

#endregion


#endregion Designer generated code
