/*
 * The message carries seven fields, for a currency exchange sent from server to client, and
 * converts itself to and from the protobuf wire format through the Google.Protobuf runtime.
 * Reading goes from MergeFrom(CodedInputStream) or Parser into InternalMergeFrom, which dispatches
 * on each tag. Writing goes from WriteTo into InternalWriteTo, and CalculateSize must predict
 * exactly the bytes InternalWriteTo emits. Each field has an implicit default (empty string, zero
 * or PROTO_CURRENCY_GOLD) that is never written, hashed or merged, so a default value and an
 * absent field look the same. Tags the switch does not know are kept in _unknownFields and written
 * back out, so they survive a read-write round trip.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace com.proto.game {

  /// <summary>
  ///兑换货币 (0.61)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class Proto_SC_CurrencyExchange : pb::IMessage<Proto_SC_CurrencyExchange>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory lambda gives each parse a fresh empty instance, so parsing never
    /// mutates an existing message.
    /// </summary>
    private static readonly pb::MessageParser<Proto_SC_CurrencyExchange> _parser = new pb::MessageParser<Proto_SC_CurrencyExchange>(() => new Proto_SC_CurrencyExchange());
    /// <summary>
    /// Null until an unrecognised tag is read or merged in; GetHashCode, InternalWriteTo and
    /// CalculateSize each test for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_SC_CurrencyExchange> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the entry at a fixed position in GameReflection's message type list, so this index
      // has to stay in step with that list's order.
      get { return global::GameReflection.Descriptor.MessageTypes[470]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_CurrencyExchange() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_CurrencyExchange(Proto_SC_CurrencyExchange other) : this() {
      // Strings are immutable and the other fields are value types, so plain assignment gives an
      // independent copy; only the unknown-field set is cloned, so later changes to either
      // message's unknown fields do not reach the other.
      type_ = other.type_;
      exchangedCurrencyType_ = other.exchangedCurrencyType_;
      exchangedCurrencyAmount_ = other.exchangedCurrencyAmount_;
      targetCurrencyType_ = other.targetCurrencyType_;
      rate_ = other.rate_;
      rateDescribe_ = other.rateDescribe_;
      kUid_ = other.kUid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_CurrencyExchange Clone() {
      // Goes through the copy constructor, so the clone equals this message by Equals but shares
      // no mutable state with it.
      return new Proto_SC_CurrencyExchange(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    private string type_ = "";
    /// <summary>
    ///兑换类型 扩展用
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so the field is never null and the
        // Length tests in the methods below need no null check.
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "exchangedCurrencyType" field.</summary>
    public const int ExchangedCurrencyTypeFieldNumber = 2;
    /// <summary>
    /// PROTO_CURRENCY_GOLD is the field's default: it is skipped when writing, hashing and merging,
    /// so a message that names gold here sends nothing for this field.
    /// </summary>
    private global::PROTO_CURRENCY exchangedCurrencyType_ = global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
    /// <summary>
    ///兑换货币类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::PROTO_CURRENCY ExchangedCurrencyType {
      get { return exchangedCurrencyType_; }
      set {
        // No range check: any int cast to PROTO_CURRENCY is stored, including numbers the enum
        // does not name.
        exchangedCurrencyType_ = value;
      }
    }

    /// <summary>Field number for the "exchangedCurrencyAmount" field.</summary>
    public const int ExchangedCurrencyAmountFieldNumber = 3;
    private int exchangedCurrencyAmount_;
    /// <summary>
    ///兑换货币数量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ExchangedCurrencyAmount {
      get { return exchangedCurrencyAmount_; }
      set {
        exchangedCurrencyAmount_ = value;
      }
    }

    /// <summary>Field number for the "targetCurrencyType" field.</summary>
    public const int TargetCurrencyTypeFieldNumber = 4;
    private global::PROTO_CURRENCY targetCurrencyType_ = global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
    /// <summary>
    ///展示的目标货币类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::PROTO_CURRENCY TargetCurrencyType {
      get { return targetCurrencyType_; }
      set {
        targetCurrencyType_ = value;
      }
    }

    /// <summary>Field number for the "rate" field.</summary>
    public const int RateFieldNumber = 5;
    private int rate_;
    /// <summary>
    ///倍率
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Rate {
      get { return rate_; }
      set {
        rate_ = value;
      }
    }

    /// <summary>Field number for the "rateDescribe" field.</summary>
    public const int RateDescribeFieldNumber = 6;
    private string rateDescribe_ = "";
    /// <summary>
    ///倍率描述 1金币=100猫粮
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RateDescribe {
      get { return rateDescribe_; }
      set {
        rateDescribe_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "KUid" field.</summary>
    public const int KUidFieldNumber = 99;
    /// <summary>
    /// Field number 99 is above 15, so unlike the other fields its tag takes two bytes on the wire.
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
      // The as cast yields null for an object of any other type, which the typed Equals then turns
      // into false.
      return Equals(other as Proto_SC_CurrencyExchange);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_SC_CurrencyExchange other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (ExchangedCurrencyType != other.ExchangedCurrencyType) return false;
      if (ExchangedCurrencyAmount != other.ExchangedCurrencyAmount) return false;
      if (TargetCurrencyType != other.TargetCurrencyType) return false;
      if (Rate != other.Rate) return false;
      if (RateDescribe != other.RateDescribe) return false;
      if (KUid != other.KUid) return false;
      // The static object.Equals returns true when both sets are null and false when only one is,
      // so a message with unknown fields never equals one without them.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields; a message with every field at its default
      // and no unknown fields hashes to 1.
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (ExchangedCurrencyType != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) hash ^= ExchangedCurrencyType.GetHashCode();
      if (ExchangedCurrencyAmount != 0) hash ^= ExchangedCurrencyAmount.GetHashCode();
      if (TargetCurrencyType != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) hash ^= TargetCurrencyType.GetHashCode();
      if (Rate != 0) hash ^= Rate.GetHashCode();
      if (RateDescribe.Length != 0) hash ^= RateDescribe.GetHashCode();
      if (KUid.Length != 0) hash ^= KUid.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces the JSON diagnostic form, which is meant for logs and debugging rather than as
      // wire data.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below, which does the actual field
      // encoding.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Type.Length != 0) {
        // Each tag is the field number shifted left three bits, ORed with the wire type: 1<<3|2 =
        // 10 for a length-delimited string, 2<<3|0 = 16 for a varint enum, and so on.
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (ExchangedCurrencyType != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) {
        output.WriteRawTag(16);
        output.WriteEnum((int) ExchangedCurrencyType);
      }
      if (ExchangedCurrencyAmount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ExchangedCurrencyAmount);
      }
      if (TargetCurrencyType != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) {
        output.WriteRawTag(32);
        output.WriteEnum((int) TargetCurrencyType);
      }
      if (Rate != 0) {
        output.WriteRawTag(40);
        // Int32 is written as a varint: Rate 300 takes two bytes after the tag, while a negative
        // Rate is sign-extended and takes ten.
        output.WriteInt32(Rate);
      }
      if (RateDescribe.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(RateDescribe);
      }
      if (KUid.Length != 0) {
        // Field 99 gives 99<<3|2 = 794, which as a varint is the byte 154 (794 mod 128 = 26, plus
        // the continuation bit 128) followed by 6 (794 >> 7).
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
      // Every branch here mirrors one in InternalWriteTo; if the two disagree the computed length
      // no longer matches the written bytes.
      int size = 0;
      if (Type.Length != 0) {
        // 1 is the tag byte; ComputeStringSize adds the length prefix and the UTF-8 bytes, so a
        // Type of "ab" costs 1 + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (ExchangedCurrencyType != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ExchangedCurrencyType);
      }
      if (ExchangedCurrencyAmount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExchangedCurrencyAmount);
      }
      if (TargetCurrencyType != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) TargetCurrencyType);
      }
      if (Rate != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rate);
      }
      if (RateDescribe.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RateDescribe);
      }
      if (KUid.Length != 0) {
        // 2 because tag 794 needs two varint bytes, matching the WriteRawTag(154, 6) call.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_SC_CurrencyExchange other) {
      // A null source is ignored and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field back to empty, zero
      // or gold; fields that other leaves at default keep this message's values.
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.ExchangedCurrencyType != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) {
        ExchangedCurrencyType = other.ExchangedCurrencyType;
      }
      if (other.ExchangedCurrencyAmount != 0) {
        ExchangedCurrencyAmount = other.ExchangedCurrencyAmount;
      }
      if (other.TargetCurrencyType != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) {
        TargetCurrencyType = other.TargetCurrencyType;
      }
      if (other.Rate != 0) {
        Rate = other.Rate;
      }
      if (other.RateDescribe.Length != 0) {
        RateDescribe = other.RateDescribe;
      }
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom, so parsed values are merged into whatever this
      // message already holds rather than clearing it first.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are its wire type, and 4 marks an end group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any other tag, including a known field number sent with a different wire type, such
            // as 42 for field 5 as length-delimited, is kept in _unknownFields instead of being
            // dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A field that appears twice keeps the last value read, since each case simply
            // assigns.
            Type = input.ReadString();
            break;
          }
          case 16: {
            // The cast keeps enum numbers this build does not name instead of rejecting them.
            ExchangedCurrencyType = (global::PROTO_CURRENCY) input.ReadEnum();
            break;
          }
          case 24: {
            ExchangedCurrencyAmount = input.ReadInt32();
            break;
          }
          case 32: {
            TargetCurrencyType = (global::PROTO_CURRENCY) input.ReadEnum();
            break;
          }
          case 40: {
            Rate = input.ReadInt32();
            break;
          }
          case 50: {
            RateDescribe = input.ReadString();
            break;
          }
          case 794: {
            // 794 is field 99's tag read as a single uint, the same value InternalWriteTo writes
            // as the bytes 154 and 6.
            KUid = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
