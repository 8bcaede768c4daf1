/*
 * Holds one protobuf message: a type string, two lists of Proto_HpFpInfo entries, a list of raw
 * byte log entries, several int and bool values, and a kUid string at field 99. Callers set the
 * public properties first. CalculateSize and WriteTo then encode the values through
 * InternalWriteTo, which skips default values. Parser and MergeFrom(CodedInputStream) read bytes
 * back through InternalMergeFrom, which keeps unrecognized tags in _unknownFields so they are
 * written out again. Equals, GetHashCode, Clone and MergeFrom(Proto_SC_HpFp) cover every field,
 * including the unknown set.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class Proto_SC_HpFp : pb::IMessage<Proto_SC_HpFp>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory builds an empty instance, so each parse starts from default values and merges the
  /// input into that instance.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_HpFp> _parser = new pb::MessageParser<Proto_SC_HpFp>(() => new Proto_SC_HpFp());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in, which is why GetHashCode,
  /// InternalWriteTo and CalculateSize check it for null before use.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Proto_SC_HpFp> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Reflection data is looked up at position 194 of the message list in GameReflection's file
    // descriptor, so this index must stay in step with that list.
    get { return global::GameReflection.Descriptor.MessageTypes[194]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Proto_SC_HpFp() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Proto_SC_HpFp(Proto_SC_HpFp other) : this() {
    // Strings are immutable and the other scalars are value types, so plain assignment is enough
    // for them. The repeated fields are cloned, so adding to the copy's lists leaves the source's
    // lists unchanged.
    type_ = other.type_;
    info_ = other.info_.Clone();
    infoEx_ = other.infoEx_.Clone();
    status_ = other.status_;
    max_ = other.max_;
    logs_ = other.logs_.Clone();
    hppool_ = other.hppool_;
    fppool_ = other.fppool_;
    petOpenHp_ = other.petOpenHp_;
    petOpenFp_ = other.petOpenFp_;
    lowRateHp_ = other.lowRateHp_;
    lowRateFp_ = other.lowRateFp_;
    hpStatus_ = other.hpStatus_;
    fpStatus_ = other.fpStatus_;
    kUid_ = other.kUid_;
    // The unknown set is cloned too, so the copy writes out the same unrecognized data as its
    // source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Proto_SC_HpFp Clone() {
    return new Proto_SC_HpFp(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string rather than null. The setter rejects null, so the Type.Length checks
  /// in the writer and in CalculateSize never meet a null.
  /// </summary>
  private string type_ = "";
  /// <summary>
  /// 状态参数(start开始/leave消退)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Type {
    get { return type_; }
    set {
      // A null value throws ArgumentNullException. To clear the field, assign an empty string,
      // which is then left off the wire.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "info" field.</summary>
  public const int InfoFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 with wire type 2 (length-delimited): (2 &lt;&lt; 3) | 2 = 18. Each element
  /// is written as its own tagged, length-prefixed entry.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_HpFpInfo> _repeated_info_codec
      = pb::FieldCodec.ForMessage(18, global::Proto_HpFpInfo.Parser);
  /// <summary>
  /// The list is readonly and has no setter. Callers change its contents in place, and MergeFrom
  /// appends to it instead of replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_HpFpInfo> info_ = new pbc::RepeatedField<global::Proto_HpFpInfo>();
  /// <summary>
  /// 附加状态列表
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Proto_HpFpInfo> Info {
    get { return info_; }
  }

  /// <summary>Field number for the "infoEx" field.</summary>
  public const int InfoExFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3, length-delimited: (3 &lt;&lt; 3) | 2 = 26.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_HpFpInfo> _repeated_infoEx_codec
      = pb::FieldCodec.ForMessage(26, global::Proto_HpFpInfo.Parser);
  private readonly pbc::RepeatedField<global::Proto_HpFpInfo> infoEx_ = new pbc::RepeatedField<global::Proto_HpFpInfo>();
  /// <summary>
  /// 现存的属性
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Proto_HpFpInfo> InfoEx {
    get { return infoEx_; }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 4;
  /// <summary>
  /// Zero is the default and is never written, so a reader cannot tell an explicit 0 from an absent
  /// field.
  /// </summary>
  private int status_;
  /// <summary>
  /// 0=正常上限 1=异常上限
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "max" field.</summary>
  public const int MaxFieldNumber = 5;
  private int max_;
  /// <summary>
  /// 上限
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Max {
    get { return max_; }
    set {
      max_ = value;
    }
  }

  /// <summary>Field number for the "logs" field.</summary>
  public const int LogsFieldNumber = 6;
  /// <summary>
  /// Tag 50 is field 6, length-delimited: (6 &lt;&lt; 3) | 2 = 50. Each ByteString is stored as raw
  /// bytes and is not interpreted here.
  /// </summary>
  private static readonly pb::FieldCodec<pb::ByteString> _repeated_logs_codec
      = pb::FieldCodec.ForBytes(50);
  private readonly pbc::RepeatedField<pb::ByteString> logs_ = new pbc::RepeatedField<pb::ByteString>();
  /// <summary>
  /// 战斗log记录
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<pb::ByteString> Logs {
    get { return logs_; }
  }

  /// <summary>Field number for the "hppool" field.</summary>
  public const int HppoolFieldNumber = 7;
  private int hppool_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Hppool {
    get { return hppool_; }
    set {
      hppool_ = value;
    }
  }

  /// <summary>Field number for the "fppool" field.</summary>
  public const int FppoolFieldNumber = 8;
  private int fppool_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Fppool {
    get { return fppool_; }
    set {
      fppool_ = value;
    }
  }

  /// <summary>Field number for the "petOpenHp" field.</summary>
  public const int PetOpenHpFieldNumber = 9;
  /// <summary>
  /// False is the default and is never written to the wire.
  /// </summary>
  private bool petOpenHp_;
  /// <summary>
  /// 宠物装备箭头显示
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool PetOpenHp {
    get { return petOpenHp_; }
    set {
      petOpenHp_ = value;
    }
  }

  /// <summary>Field number for the "petOpenFp" field.</summary>
  public const int PetOpenFpFieldNumber = 10;
  private bool petOpenFp_;
  /// <summary>
  /// 宠物装备箭头显示
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool PetOpenFp {
    get { return petOpenFp_; }
    set {
      petOpenFp_ = value;
    }
  }

  /// <summary>Field number for the "lowRateHp" field.</summary>
  public const int LowRateHpFieldNumber = 11;
  private int lowRateHp_;
  /// <summary>
  /// 当前生命词条属性
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int LowRateHp {
    get { return lowRateHp_; }
    set {
      lowRateHp_ = value;
    }
  }

  /// <summary>Field number for the "lowRateFp" field.</summary>
  public const int LowRateFpFieldNumber = 12;
  private int lowRateFp_;
  /// <summary>
  /// 当前魔力词条属性
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int LowRateFp {
    get { return lowRateFp_; }
    set {
      lowRateFp_ = value;
    }
  }

  /// <summary>Field number for the "hpStatus" field.</summary>
  public const int HpStatusFieldNumber = 13;
  private int hpStatus_;
  /// <summary>
  /// 0=正常上限 1=异常上限
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HpStatus {
    get { return hpStatus_; }
    set {
      hpStatus_ = value;
    }
  }

  /// <summary>Field number for the "fpStatus" field.</summary>
  public const int FpStatusFieldNumber = 14;
  private int fpStatus_;
  /// <summary>
  /// 0=正常上限 1=异常上限
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int FpStatus {
    get { return fpStatus_; }
    set {
      fpStatus_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Because the field number is 99, this field's tag takes two bytes on the wire.
  /// </summary>
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string KUid {
    get { return kUid_; }
    set {
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // Any object that is not a Proto_SC_HpFp becomes null through the cast, so the typed overload
    // returns false for it.
    return Equals(other as Proto_SC_HpFp);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Proto_SC_HpFp other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    // RepeatedField equality compares elements in order, so the same entries in a different order
    // make the messages unequal.
    if(!info_.Equals(other.info_)) return false;
    if(!infoEx_.Equals(other.infoEx_)) return false;
    if (Status != other.Status) return false;
    if (Max != other.Max) return false;
    if(!logs_.Equals(other.logs_)) return false;
    if (Hppool != other.Hppool) return false;
    if (Fppool != other.Fppool) return false;
    if (PetOpenHp != other.PetOpenHp) return false;
    if (PetOpenFp != other.PetOpenFp) return false;
    if (LowRateHp != other.LowRateHp) return false;
    if (LowRateFp != other.LowRateFp) return false;
    if (HpStatus != other.HpStatus) return false;
    if (FpStatus != other.FpStatus) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields count toward equality, so two messages that differ only in unrecognized data
    // are unequal. The static object.Equals also handles the case where both sides are null.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each field that holds a non-default value. Leaving defaults out
    // keeps the hash in line with Equals and with what is actually serialized.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    hash ^= info_.GetHashCode();
    hash ^= infoEx_.GetHashCode();
    if (Status != 0) hash ^= Status.GetHashCode();
    if (Max != 0) hash ^= Max.GetHashCode();
    hash ^= logs_.GetHashCode();
    if (Hppool != 0) hash ^= Hppool.GetHashCode();
    if (Fppool != 0) hash ^= Fppool.GetHashCode();
    if (PetOpenHp != false) hash ^= PetOpenHp.GetHashCode();
    if (PetOpenFp != false) hash ^= PetOpenFp.GetHashCode();
    if (LowRateHp != 0) hash ^= LowRateHp.GetHashCode();
    if (LowRateFp != 0) hash ^= LowRateFp.GetHashCode();
    if (HpStatus != 0) hash ^= HpStatus.GetHashCode();
    if (FpStatus != 0) hash ^= FpStatus.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in field-number order and defaults are skipped. For example, Type "start"
    // gives tag byte 10, a length byte 5 and five UTF-8 bytes, 7 bytes in all.
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    info_.WriteTo(ref output, _repeated_info_codec);
    infoEx_.WriteTo(ref output, _repeated_infoEx_codec);
    if (Status != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Status);
    }
    if (Max != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Max);
    }
    logs_.WriteTo(ref output, _repeated_logs_codec);
    if (Hppool != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Hppool);
    }
    if (Fppool != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Fppool);
    }
    if (PetOpenHp != false) {
      output.WriteRawTag(72);
      output.WriteBool(PetOpenHp);
    }
    if (PetOpenFp != false) {
      output.WriteRawTag(80);
      output.WriteBool(PetOpenFp);
    }
    if (LowRateHp != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(LowRateHp);
    }
    if (LowRateFp != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(LowRateFp);
    }
    if (HpStatus != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(HpStatus);
    }
    if (FpStatus != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(FpStatus);
    }
    if (KUid.Length != 0) {
      // The tag is (99 << 3) | 2 = 794. As a varint, the low 7 bits are 26; setting the
      // continuation bit gives 154, and 794 >> 7 = 6 follows as the second byte.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      // Unrecognized data goes last, after all known fields, so parsing and writing again keeps
      // it.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must match InternalWriteTo byte for byte. Each non-default field adds its tag length plus
    // the size of its encoded value.
    int size = 0;
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    size += info_.CalculateSize(_repeated_info_codec);
    size += infoEx_.CalculateSize(_repeated_infoEx_codec);
    if (Status != 0) {
      // For example, Status = 1 adds one tag byte and one value byte, 2 in all. A negative int32
      // is encoded as a 10-byte varint, so Status = -1 adds 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
    }
    if (Max != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Max);
    }
    size += logs_.CalculateSize(_repeated_logs_codec);
    if (Hppool != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hppool);
    }
    if (Fppool != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fppool);
    }
    if (PetOpenHp != false) {
      // A bool takes one tag byte and one value byte.
      size += 1 + 1;
    }
    if (PetOpenFp != false) {
      size += 1 + 1;
    }
    if (LowRateHp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LowRateHp);
    }
    if (LowRateFp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LowRateFp);
    }
    if (HpStatus != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HpStatus);
    }
    if (FpStatus != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(FpStatus);
    }
    if (KUid.Length != 0) {
      // The 2 covers the two-byte tag (154, 6) worked out in InternalWriteTo.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Proto_SC_HpFp other) {
    // Merging null changes nothing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field to 0, false or an
    // empty string. To do that, set the property directly.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    // Repeated fields are appended, not replaced. Merging a message with 2 info entries into one
    // with 3 leaves 5.
    info_.Add(other.info_);
    infoEx_.Add(other.infoEx_);
    if (other.Status != 0) {
      Status = other.Status;
    }
    if (other.Max != 0) {
      Max = other.Max;
    }
    logs_.Add(other.logs_);
    if (other.Hppool != 0) {
      Hppool = other.Hppool;
    }
    if (other.Fppool != 0) {
      Fppool = other.Fppool;
    }
    if (other.PetOpenHp != false) {
      PetOpenHp = other.PetOpenHp;
    }
    if (other.PetOpenFp != false) {
      PetOpenFp = other.PetOpenFp;
    }
    if (other.LowRateHp != 0) {
      LowRateHp = other.LowRateHp;
    }
    if (other.LowRateFp != 0) {
      LowRateFp = other.LowRateFp;
    }
    if (other.HpStatus != 0) {
      HpStatus = other.HpStatus;
    }
    if (other.FpStatus != 0) {
      FpStatus = other.FpStatus;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Combines both unknown sets and copes with either side being null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage calls into InternalMergeFrom, which reads until the input ends. Fields
    // already set stay set unless the input overwrites them.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. Each tag is the field number
    // shifted left by 3, with the wire type in the low 3 bits.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognized tags are stored rather than dropped, so a later WriteTo emits them again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a scalar field appears more than once, the last value read wins.
          Type = input.ReadString();
          break;
        }
        case 18: {
          // Each occurrence of tag 18 adds one Proto_HpFpInfo parsed with its own parser. Entries
          // already present are kept, so reading into a filled instance appends to it.
          info_.AddEntriesFrom(ref input, _repeated_info_codec);
          break;
        }
        case 26: {
          infoEx_.AddEntriesFrom(ref input, _repeated_infoEx_codec);
          break;
        }
        case 32: {
          Status = input.ReadInt32();
          break;
        }
        case 40: {
          Max = input.ReadInt32();
          break;
        }
        case 50: {
          // Each tag-50 occurrence adds one byte string to logs_.
          logs_.AddEntriesFrom(ref input, _repeated_logs_codec);
          break;
        }
        case 56: {
          Hppool = input.ReadInt32();
          break;
        }
        case 64: {
          Fppool = input.ReadInt32();
          break;
        }
        case 72: {
          PetOpenHp = input.ReadBool();
          break;
        }
        case 80: {
          PetOpenFp = input.ReadBool();
          break;
        }
        case 88: {
          LowRateHp = input.ReadInt32();
          break;
        }
        case 96: {
          LowRateFp = input.ReadInt32();
          break;
        }
        case 104: {
          HpStatus = input.ReadInt32();
          break;
        }
        case 112: {
          FpStatus = input.ReadInt32();
          break;
        }
        // 794 is the field-99 tag from InternalWriteTo. ReadTag has already decoded its two varint
        // bytes into this single value.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
