/*
 * Holds one shop entry as a proto3 protobuf message: a string key, a 64-bit order number, nine
 * 32-bit integer fields and a raw byte payload, where zero, empty string and empty bytes are the
 * defaults and are never written to the wire. Writing goes WriteTo, then WriteRawMessage, then
 * InternalWriteTo. Reading goes through Parser or MergeFrom(CodedInputStream), then
 * ReadRawMessage, then InternalMergeFrom. CalculateSize must count the same fields under the same
 * conditions as InternalWriteTo, or length prefixes computed by callers will not match the written
 * bytes. Tags the switch does not know are kept in _unknownFields and written back after the known
 * fields, so a parse and rewrite keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

public sealed partial class Proto_ShopInfo: pb::IMessage<Proto_ShopInfo>, pb::IBufferMessage
{
  /// <summary>
  /// The factory gives each parse a fresh, all-default instance to merge into.
  /// </summary>
  private static readonly pb::MessageParser<Proto_ShopInfo> _parser = new pb::MessageParser<Proto_ShopInfo>(() => new Proto_ShopInfo());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in; null means there are no unknown
  /// fields, and every user checks for it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  public static pb::MessageParser<Proto_ShopInfo> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by position in the shared GameReflection file descriptor, so the
    // index must match this message's place in that list.
    get { return GameReflection.Descriptor.MessageTypes[426]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public Proto_ShopInfo() {
  }

  /// <summary>
  /// Strings and ByteString are immutable, so copying the references gives an independent copy;
  /// only the unknown field set needs an explicit clone.
  /// </summary>
  public Proto_ShopInfo(Proto_ShopInfo other) : this() {
    cdkey_ = other.cdkey_;
    order_ = other.order_;
    type_ = other.type_;
    id_ = other.id_;
    count_ = other.count_;
    sale_ = other.sale_;
    price_ = other.price_;
    tcost_ = other.tcost_;
    ctime_ = other.ctime_;
    dtime_ = other.dtime_;
    pb_ = other.pb_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public Proto_ShopInfo Clone() {
    return new Proto_ShopInfo(this);
  }

  /// <summary>Field number for the "cdkey" field.</summary>
  public const int CdkeyFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string, not null, so the Length checks in hashing, sizing and writing never
  /// see null.
  /// </summary>
  private string cdkey_ = "";
  public string Cdkey {
    get { return cdkey_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, which keeps the field non-null.
      cdkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "order" field.</summary>
  public const int OrderFieldNumber = 2;
  private long order_;
  /// <summary>
  /// 订单号（生成只用投递时修改）
  /// </summary>
  public long Order {
    get { return order_; }
    set {
      order_ = value;
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 3;
  private int type_;
  /// <summary>
  /// 物品类型
  /// </summary>
  public int Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 4;
  private int id_;
  /// <summary>
  /// 物品id
  /// </summary>
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "count" field.</summary>
  public const int CountFieldNumber = 5;
  private int count_;
  /// <summary>
  /// 物品个数
  /// </summary>
  public int Count {
    get { return count_; }
    set {
      count_ = value;
    }
  }

  /// <summary>Field number for the "sale" field.</summary>
  public const int SaleFieldNumber = 6;
  private int sale_;
  /// <summary>
  /// 是否已兑换
  /// </summary>
  public int Sale {
    get { return sale_; }
    set {
      sale_ = value;
    }
  }

  /// <summary>Field number for the "price" field.</summary>
  public const int PriceFieldNumber = 7;
  private int price_;
  /// <summary>
  /// 物品单价
  /// </summary>
  public int Price {
    get { return price_; }
    set {
      price_ = value;
    }
  }

  /// <summary>Field number for the "tcost" field.</summary>
  public const int TcostFieldNumber = 8;
  private int tcost_;
  /// <summary>
  /// 兑换消耗
  /// </summary>
  public int Tcost {
    get { return tcost_; }
    set {
      tcost_ = value;
    }
  }

  /// <summary>Field number for the "ctime" field.</summary>
  public const int CtimeFieldNumber = 9;
  private int ctime_;
  /// <summary>
  /// 创建时间戳  秒
  /// </summary>
  public int Ctime {
    get { return ctime_; }
    set {
      ctime_ = value;
    }
  }

  /// <summary>Field number for the "dtime" field.</summary>
  public const int DtimeFieldNumber = 10;
  private int dtime_;
  /// <summary>
  /// 过期时间戳 秒
  /// </summary>
  public int Dtime {
    get { return dtime_; }
    set {
      dtime_ = value;
    }
  }

  /// <summary>Field number for the "pb" field.</summary>
  public const int PbFieldNumber = 11;
  /// <summary>
  /// Starts as ByteString.Empty for the same reason Cdkey starts as an empty string: Pb.Length is
  /// read without a null check.
  /// </summary>
  private pb::ByteString pb_ = pb::ByteString.Empty;
  public pb::ByteString Pb {
    get { return pb_; }
    set {
      pb_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public override bool Equals(object other) {
    return Equals(other as Proto_ShopInfo);
  }

  public bool Equals(Proto_ShopInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Cdkey != other.Cdkey) return false;
    if (Order != other.Order) return false;
    if (Type != other.Type) return false;
    if (Id != other.Id) return false;
    if (Count != other.Count) return false;
    if (Sale != other.Sale) return false;
    if (Price != other.Price) return false;
    if (Tcost != other.Tcost) return false;
    if (Ctime != other.Ctime) return false;
    if (Dtime != other.Dtime) return false;
    // ByteString overloads != to compare content, so two payloads with equal bytes count as equal.
    if (Pb != other.Pb) return false;
    // The static object.Equals treats two null sets as equal and one null set as unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  public override int GetHashCode() {
    // Fields at their default are skipped, so they leave the hash unchanged. XOR lets equal values
    // cancel: Type 5 with Id 5 hashes to 1, the same as an all-default message.
    int hash = 1;
    if (Cdkey.Length != 0) hash ^= Cdkey.GetHashCode();
    if (Order != 0L) hash ^= Order.GetHashCode();
    if (Type != 0) hash ^= Type.GetHashCode();
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Count != 0) hash ^= Count.GetHashCode();
    if (Sale != 0) hash ^= Sale.GetHashCode();
    if (Price != 0) hash ^= Price.GetHashCode();
    if (Tcost != 0) hash ^= Tcost.GetHashCode();
    if (Ctime != 0) hash ^= Ctime.GetHashCode();
    if (Dtime != 0) hash ^= Dtime.GetHashCode();
    if (Pb.Length != 0) hash ^= Pb.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is field number shifted left 3 bits, ORed with the wire type: 10 is field 1 with
    // wire type 2 (length-delimited), and 16 is field 2 with wire type 0 (varint).
    if (Cdkey.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Cdkey);
    }
    if (Order != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(Order);
    }
    if (Type != 0) {
      output.WriteRawTag(24);
      // WriteInt32 sign-extends negatives, so a value of -1 takes 10 bytes on the wire.
      output.WriteInt32(Type);
    }
    if (Id != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Id);
    }
    if (Count != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Count);
    }
    if (Sale != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Sale);
    }
    if (Price != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Price);
    }
    if (Tcost != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Tcost);
    }
    if (Ctime != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Ctime);
    }
    if (Dtime != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Dtime);
    }
    if (Pb.Length != 0) {
      // 90 is field 11 (88) plus wire type 2, for the length-prefixed bytes.
      output.WriteRawTag(90);
      output.WriteBytes(Pb);
    }
    if (_unknownFields != null) {
      // Unknown fields go after all known fields, in the order they were read.
      _unknownFields.WriteTo(ref output);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (Cdkey.Length != 0) {
      // Each tag costs 1 byte because every tag here is below 128. ComputeStringSize includes the
      // length prefix, so "abc" adds 1 + (1 + 3) = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Cdkey);
    }
    if (Order != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Order);
    }
    if (Type != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
    }
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Count != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
    }
    if (Sale != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sale);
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
    if (Dtime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dtime);
    }
    if (Pb.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(Pb);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Only non-default values overwrite, so a merge can never set a field back to zero or empty.
  /// </summary>
  public void MergeFrom(Proto_ShopInfo other) {
    if (other == null) {
      return;
    }
    if (other.Cdkey.Length != 0) {
      Cdkey = other.Cdkey;
    }
    if (other.Order != 0L) {
      Order = other.Order;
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
    if (other.Sale != 0) {
      Sale = other.Sale;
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
    if (other.Dtime != 0) {
      Dtime = other.Dtime;
    }
    if (other.Pb.Length != 0) {
      Pb = other.Pb;
    }
    // Unknown fields from both sides are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom below.
    input.ReadRawMessage(this);
  }

  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 ends a group. Returning hands control back to the parser of the enclosing group.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any unmatched tag, including a known field number with an unexpected wire type, is
          // kept as an unknown field.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a field occurs more than once, the last value read wins.
          Cdkey = input.ReadString();
          break;
        }
        case 16: {
          Order = input.ReadInt64();
          break;
        }
        case 24: {
          Type = input.ReadInt32();
          break;
        }
        case 32: {
          Id = input.ReadInt32();
          break;
        }
        case 40: {
          Count = input.ReadInt32();
          break;
        }
        case 48: {
          Sale = input.ReadInt32();
          break;
        }
        case 56: {
          Price = input.ReadInt32();
          break;
        }
        case 64: {
          Tcost = input.ReadInt32();
          break;
        }
        case 72: {
          Ctime = input.ReadInt32();
          break;
        }
        case 80: {
          Dtime = input.ReadInt32();
          break;
        }
        case 90: {
          Pb = input.ReadBytes();
          break;
        }
      }
    }
  }

}

#endregion


#pragma warning restore 1591, 0612, 3021, 8981
