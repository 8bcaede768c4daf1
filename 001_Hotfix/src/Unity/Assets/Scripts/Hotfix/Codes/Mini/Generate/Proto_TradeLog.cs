/*
 * Holds one trade record as a proto3 protobuf message of six 32-bit integers and one 64-bit
 * integer. It follows the same write, size, merge and parse path as the shop entry message, with
 * defaults omitted and unknown tags kept in _unknownFields. Its field numbers differ from
 * Proto_ShopInfo (Type is field 1 here and field 3 there, and Order is 7 here and 2 there), so
 * bytes of one message will not parse correctly as the other.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

/// <summary>交易记录</summary>
public sealed partial class Proto_TradeLog : pb::IMessage<Proto_TradeLog>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<Proto_TradeLog> _parser = new pb::MessageParser<Proto_TradeLog>(() => new Proto_TradeLog());
  /// <summary>
  /// Null until an unknown tag is read or merged, and checked for null everywhere it is used.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  public static pb::MessageParser<Proto_TradeLog> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // The index selects this message from the shared GameReflection descriptor list and must stay
    // in step with it.
    get { return GameReflection.Descriptor.MessageTypes[425]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public Proto_TradeLog() {
  }

  /// <summary>
  /// All fields are value types, so a plain copy is independent; the unknown field set is cloned
  /// separately.
  /// </summary>
  public Proto_TradeLog(Proto_TradeLog other) : this() {
    type_ = other.type_;
    id_ = other.id_;
    count_ = other.count_;
    price_ = other.price_;
    tcost_ = other.tcost_;
    ctime_ = other.ctime_;
    order_ = other.order_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public Proto_TradeLog Clone() {
    return new Proto_TradeLog(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  private int type_;
  /// <summary>
  ///充值 1 ，售卖返还 2 , 晶石月卡 3
  ///消耗 4 ,
  /// </summary>
  public int Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 2;
  private int id_;
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "count" field.</summary>
  public const int CountFieldNumber = 3;
  private int count_;
  public int Count {
    get { return count_; }
    set {
      count_ = value;
    }
  }

  /// <summary>Field number for the "price" field.</summary>
  public const int PriceFieldNumber = 4;
  private int price_;
  public int Price {
    get { return price_; }
    set {
      price_ = value;
    }
  }

  /// <summary>Field number for the "tcost" field.</summary>
  public const int TcostFieldNumber = 5;
  private int tcost_;
  public int Tcost {
    get { return tcost_; }
    set {
      tcost_ = value;
    }
  }

  /// <summary>Field number for the "ctime" field.</summary>
  public const int CtimeFieldNumber = 6;
  private int ctime_;
  public int Ctime {
    get { return ctime_; }
    set {
      ctime_ = value;
    }
  }

  /// <summary>Field number for the "order" field.</summary>
  public const int OrderFieldNumber = 7;
  /// <summary>
  /// Only this field is 64-bit; it is written with WriteInt64 and tag 56.
  /// </summary>
  private long order_;
  /// <summary>
  /// cdkey数据 (充值,app支付，seed)
  /// </summary>
  public long Order {
    get { return order_; }
    set {
      order_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as Proto_TradeLog);
  }

  /// <summary>
  /// Compares every field plus the unknown fields, so two records that differ only in unknown data
  /// are unequal.
  /// </summary>
  public bool Equals(Proto_TradeLog other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    if (Id != other.Id) return false;
    if (Count != other.Count) return false;
    if (Price != other.Price) return false;
    if (Tcost != other.Tcost) return false;
    if (Ctime != other.Ctime) return false;
    if (Order != other.Order) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  public override int GetHashCode() {
    // Default-valued fields add nothing. XOR also cancels matching values, so Count 3 with Price 3
    // hashes to 1, the same as an empty record.
    int hash = 1;
    if (Type != 0) hash ^= Type.GetHashCode();
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Count != 0) hash ^= Count.GetHashCode();
    if (Price != 0) hash ^= Price.GetHashCode();
    if (Tcost != 0) hash ^= Tcost.GetHashCode();
    if (Ctime != 0) hash ^= Ctime.GetHashCode();
    if (Order != 0L) hash ^= Order.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // 8 is field 1 with wire type 0; each following tag adds 8 for the next field number, up to 56
    // for field 7.
    if (Type != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Type);
    }
    if (Id != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Id);
    }
    if (Count != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Count);
    }
    if (Price != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Price);
    }
    if (Tcost != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Tcost);
    }
    if (Ctime != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Ctime);
    }
    if (Order != 0L) {
      output.WriteRawTag(56);
      output.WriteInt64(Order);
    }
    // Unknown fields are written last, after Order.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  public int CalculateSize() {
    int size = 0;
    // Type 1 adds 1 + 1 = 2 bytes, and Order 300 adds 1 + 2 = 3 bytes, since 300 needs two varint
    // bytes.
    if (Type != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
    }
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Count != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
    }
    if (Price != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Price);
    }
    if (Tcost != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Tcost);
    }
    if (Ctime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ctime);
    }
    if (Order != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Order);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// A zero in other leaves the current value in place, so a merge cannot clear a field. A null
  /// argument returns without change.
  /// </summary>
  public void MergeFrom(Proto_TradeLog other) {
    if (other == null) {
      return;
    }
    if (other.Type != 0) {
      Type = other.Type;
    }
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Count != 0) {
      Count = other.Count;
    }
    if (other.Price != 0) {
      Price = other.Price;
    }
    if (other.Tcost != 0) {
      Tcost = other.Tcost;
    }
    if (other.Ctime != 0) {
      Ctime = other.Ctime;
    }
    if (other.Order != 0L) {
      Order = other.Order;
    }
    // Merges the unknown sets of both records rather than replacing them.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Reads tags until ReadTag returns 0 at the end of input.
    while ((tag = input.ReadTag()) != 0) {
    // An end-group tag, wire type 4, stops this message so the enclosing group can continue.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Tags not matched below, including known numbers with the wrong wire type, are kept as
          // unknown fields.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Type = input.ReadInt32();
          break;
        }
        case 16: {
          Id = input.ReadInt32();
          break;
        }
        case 24: {
          Count = input.ReadInt32();
          break;
        }
        case 32: {
          Price = input.ReadInt32();
          break;
        }
        case 40: {
          Tcost = input.ReadInt32();
          break;
        }
        case 48: {
          Ctime = input.ReadInt32();
          break;
        }
        case 56: {
          // A repeated Order tag overwrites the earlier value.
          Order = input.ReadInt64();
          break;
        }
      }
    }
  }

}

#endregion


#pragma warning restore 1591, 0612, 3021, 8981
