/*
 * Two protobuf message classes for shop data are turned into the protobuf wire format and read
 * back from it with Google.Protobuf. Writing goes from WriteTo to
 * CodedOutputStream.WriteRawMessage and then to InternalWriteTo. Parsing goes from Parser or
 * MergeFrom(CodedInputStream) through ReadRawMessage to InternalMergeFrom. In both classes,
 * InternalWriteTo, CalculateSize, GetHashCode and MergeFrom use the same default test for each
 * field, so a field at its default is never written, sized, hashed or merged. Tags that the
 * parsing switch does not handle are kept in _unknownFields and written again after the known
 * fields, so they survive a round trip.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

/// <summary>
/// Holds five fields: a string Type, an optional nested Proto_BuyShopData, an int TabIndex, a
/// PROTO_CURRENCY Curr and a string KUid under field number 99.
/// </summary>
public sealed class Proto_CS_Shop : pb::IMessage<Proto_CS_Shop>
    , pb::IBufferMessage
{
    /// <summary>
    /// One static parser for the whole process; its factory makes a new empty instance for each
    /// parse.
    /// </summary>
    private static readonly pb::MessageParser<Proto_CS_Shop> _parser = new pb::MessageParser<Proto_CS_Shop>(() => new Proto_CS_Shop());
    /// <summary>
    /// Keeps fields whose tags InternalMergeFrom does not handle. It stays null until such a field
    /// arrives, and it is cloned, compared, hashed, sized, written and merged along with the known
    /// fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_CS_Shop> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The entry at position 269 of GameReflection's message type list must describe this class,
      // because reflection-based code such as ToString reads the field layout from it.
      get { return global::GameReflection.Descriptor.MessageTypes[269]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_Shop() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_Shop(Proto_CS_Shop other) : this() {
      type_ = other.type_;
      // Infos is copied through its own Clone, so changing the nested message of the copy does not
      // touch the source. Strings are immutable and need no copy.
      infos_ = other.infos_ != null ? other.infos_.Clone() : null;
      tabIndex_ = other.tabIndex_;
      curr_ = other.curr_;
      kUid_ = other.kUid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_Shop Clone() {
      // Returns a separate instance built by the copy constructor, which compares Equal to the
      // source until either one changes.
      return new Proto_CS_Shop(this);
    }

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 1;
    private string type_ = "";
    /// <summary>
    ///商店标签
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
        get { return type_; }
        set {
            // CheckNotNull throws ArgumentNullException on null, so Type is never null and the
            // Length tests elsewhere are sound. The empty string is the default and means the
            // field is unset.
            type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    /// <summary>Field number for the "Infos" field.</summary>
    public const int InfosFieldNumber = 2;
    private global::Proto_BuyShopData infos_;
    /// <summary>
    ///商品数据
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_BuyShopData Infos {
        get { return infos_; }
        set {
            // Unlike the string setters, this one accepts null. Null clears the field, which is
            // then not written, sized, hashed or merged.
            infos_ = value;
        }
    }

    /// <summary>Field number for the "tabIndex" field.</summary>
    public const int TabIndexFieldNumber = 3;
    private int tabIndex_;
    /// <summary>
    ///Tab分页
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TabIndex {
        get { return tabIndex_; }
        set {
            // Any int is accepted and zero counts as unset. A negative value takes ten bytes on
            // the wire, because int32 is written as a sign-extended varint.
            tabIndex_ = value;
        }
    }

    /// <summary>Field number for the "Curr" field.</summary>
    public const int CurrFieldNumber = 4;
    /// <summary>
    /// Starts at PROTO_CURRENCY_GOLD, which every wire method treats as the unset value. A message
    /// that carries no field 4 therefore reads back as GOLD.
    /// </summary>
    private global::PROTO_CURRENCY curr_ = global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
    /// <summary>
    ///货币类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::PROTO_CURRENCY Curr {
        get { return curr_; }
        set {
            curr_ = value;
        }
    }

    /// <summary>Field number for the "K_Uid" field.</summary>
    public const int KUidFieldNumber = 99;
    /// <summary>
    /// The empty string means unset, and the setter rejects null just as Type's does.
    /// </summary>
    private string kUid_ = "";
    /// <summary>
    ///指定唯一ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string KUid {
        get { return kUid_; }
        set {
            kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_CS_Shop);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_CS_Shop other) {
      // Compares field by field. Infos goes through object.Equals, so two null nested messages
      // count as equal but a null one never equals a set one. Unknown fields take part as well, so
      // two messages that differ only in unrecognized data are unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (!object.Equals(Infos, other.Infos)) return false;
      if (TabIndex != other.TabIndex) return false;
      if (Curr != other.Curr) return false;
      if (KUid != other.KUid) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default. Default fields
      // add nothing, and equal messages have matching defaults too, so equal messages always get
      // equal hashes.
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (infos_ != null) hash ^= Infos.GetHashCode();
      if (TabIndex != 0) hash ^= TabIndex.GetHashCode();
      if (Curr != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) hash ^= Curr.GetHashCode();
      if (KUid.Length != 0) hash ^= KUid.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Builds diagnostic JSON text from the descriptor.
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
      // Each tag is (field number << 3) | wire type. Type is field 1, length-delimited (type 2),
      // giving 1*8+2 = 10. Infos gives 2*8+2 = 18, TabIndex 3*8+0 = 24 and Curr 4*8+0 = 32. Fields
      // go out in field number order.
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (infos_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Infos);
      }
      if (TabIndex != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TabIndex);
      }
      if (Curr != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) {
        output.WriteRawTag(32);
        output.WriteEnum((int) Curr);
      }
      if (KUid.Length != 0) {
        // Field 99 as length-delimited has tag 99*8+2 = 794. As a varint, the low seven bits 794 &
        // 127 = 26 are written with the continuation bit set as 154, then 794 >> 7 = 6 follows.
        // That gives two raw bytes and the 2 used in CalculateSize.
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after all known ones, whatever place they had in the input.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must follow InternalWriteTo exactly, because the length prefix written when this message
      // is nested comes from this count. Each field adds its tag bytes plus its encoded value; for
      // example, TabIndex 300 adds 1 + 2 = 3 bytes.
      int size = 0;
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (infos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Infos);
      }
      if (TabIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TabIndex);
      }
      if (Curr != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Curr);
      }
      if (KUid.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_CS_Shop other) {
      // A null argument is ignored. Each scalar is overwritten only when other's value is not at
      // its default, so a merge can set fields but can never reset one to empty, zero or GOLD.
      if (other == null) {
        return;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.infos_ != null) {
        if (infos_ == null) {
          // Infos is merged into the existing nested message, which is created empty when absent,
          // rather than being replaced.
          Infos = new global::Proto_BuyShopData();
        }
        Infos.MergeFrom(other.Infos);
      }
      if (other.TabIndex != 0) {
        TabIndex = other.TabIndex;
      }
      if (other.Curr != global::PROTO_CURRENCY.PROTO_CURRENCY_GOLD) {
        Curr = other.Curr;
      }
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Fields already set are overwritten or merged as InternalMergeFrom does, so parsing into a
      // used instance combines the old and new data.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, and that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold its wire type.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Every tag not listed is stored instead of dropped. This includes a known field
            // number sent with another wire type, such as Type arriving as a varint with tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Type = input.ReadString();
            break;
          }
          case 18: {
            // A repeated field 2 merges into the same nested message, so later copies add to
            // earlier ones instead of replacing them.
            if (infos_ == null) {
              Infos = new global::Proto_BuyShopData();
            }
            input.ReadMessage(Infos);
            break;
          }
          case 24: {
            TabIndex = input.ReadInt32();
            break;
          }
          case 32: {
            // The int read is cast with no range check, so a number that matches no PROTO_CURRENCY
            // member is still kept in Curr.
            Curr = (global::PROTO_CURRENCY) input.ReadEnum();
            break;
          }
          // 794 is the two bytes 154, 6 that InternalWriteTo emits for KUid, read back as a single
          // varint.
          case 794: {
            KUid = input.ReadString();
            break;
          }
        }
      }
    }

}


#region Messages
/// <summary>
/// Holds a Name string, int Index and CurrencyType, and a bool IsSpecial. All four are scalars, so
/// copying and merging need no nested-message handling.
/// </summary>
public sealed class Proto_ShopTabData : pb::IMessage<Proto_ShopTabData>
    , pb::IBufferMessage
{
    private static readonly pb::MessageParser<Proto_ShopTabData> _parser = new pb::MessageParser<Proto_ShopTabData>(() => new Proto_ShopTabData());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_ShopTabData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The entry at position 270 of the same list must describe this class for reflection and
      // ToString to give correct results.
      get { return global::GameReflection.Descriptor.MessageTypes[270]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopTabData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopTabData(Proto_ShopTabData other) : this() {
      name_ = other.name_;
      index_ = other.index_;
      currencyType_ = other.currencyType_;
      isSpecial_ = other.isSpecial_;
      // Every field is a value type or an immutable string, so these copies plus the cloned
      // unknown-field set make a full, independent copy.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopTabData Clone() {
      return new Proto_ShopTabData(this);
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    /// <summary>
    ///商店标签名字（文本差协议）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Index" field.</summary>
    public const int IndexFieldNumber = 2;
    private int index_;
    /// <summary>
    ///排序
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Index {
      get { return index_; }
      set {
        index_ = value;
      }
    }

    /// <summary>Field number for the "CurrencyType" field.</summary>
    public const int CurrencyTypeFieldNumber = 3;
    /// <summary>
    /// CurrencyType is a plain int here, not PROTO_CURRENCY as in Proto_CS_Shop.Curr, and its unset
    /// value is 0.
    /// </summary>
    private int currencyType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CurrencyType {
      get { return currencyType_; }
      set {
        currencyType_ = value;
      }
    }

    /// <summary>Field number for the "IsSpecial" field.</summary>
    public const int IsSpecialFieldNumber = 4;
    /// <summary>
    /// False counts as unset and is never written.
    /// </summary>
    private bool isSpecial_;
    /// <summary>
    ///是否全屏界面
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsSpecial {
      get { return isSpecial_; }
      set {
        isSpecial_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_ShopTabData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_ShopTabData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Only scalars are compared, so plain operators are enough here; unknown fields still decide
      // the result last.
      if (Name != other.Name) return false;
      if (Index != other.Index) return false;
      if (CurrencyType != other.CurrencyType) return false;
      if (IsSpecial != other.IsSpecial) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Same scheme as Proto_CS_Shop: start at 1 and XOR in only the fields that are not at their
      // defaults.
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Index != 0) hash ^= Index.GetHashCode();
      if (CurrencyType != 0) hash ^= CurrencyType.GetHashCode();
      if (IsSpecial != false) hash ^= IsSpecial.GetHashCode();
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
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Index != 0) {
        // Index is field 2 with varint wire type, so its tag is 2*8+0 = 16. In Proto_CS_Shop,
        // field 2 is length-delimited and uses 18.
        output.WriteRawTag(16);
        output.WriteInt32(Index);
      }
      if (CurrencyType != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(CurrencyType);
      }
      if (IsSpecial != false) {
        output.WriteRawTag(32);
        // A bool goes out as a one-byte varint, 1 for true.
        output.WriteBool(IsSpecial);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Index != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
      }
      if (CurrencyType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrencyType);
      }
      if (IsSpecial != false) {
        // One tag byte plus one value byte. Only true reaches this point, so the size is a fixed
        // 2.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_ShopTabData other) {
      // Merging sets only values that are not at their defaults, so a merge can turn IsSpecial on
      // but never off, and can never clear Name.
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Index != 0) {
        Index = other.Index;
      }
      if (other.CurrencyType != 0) {
        CurrencyType = other.CurrencyType;
      }
      if (other.IsSpecial != false) {
        IsSpecial = other.IsSpecial;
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
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unhandled tags, such as Name sent as a varint, are kept here and written back after
            // the known fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            Index = input.ReadInt32();
            break;
          }
          case 24: {
            CurrencyType = input.ReadInt32();
            break;
          }
          case 32: {
            // ReadBool treats any non-zero varint as true.
            IsSpecial = input.ReadBool();
            break;
          }
        }
      }
    }

}

#endregion
