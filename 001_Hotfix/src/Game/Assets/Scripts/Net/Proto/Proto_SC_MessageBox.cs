/*
 * Carries six strings, two int32 values, two bools and a repeated list of Proto_MessageBox
 * entries, and converts them to and from the protobuf wire format. Reading enters through Parser
 * or MergeFrom(CodedInputStream) and lands in InternalMergeFrom's tag switch. Writing enters
 * through WriteTo and lands in InternalWriteTo, whose byte count CalculateSize must reproduce
 * exactly. Every string starts as "" and its setter rejects null, so Length can be read anywhere
 * without a null check. Info is a fixed list reference that callers fill in place. Fields at their
 * default are not written, and unknown tags are kept and written back.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed class Proto_SC_MessageBox : pb::IMessage<Proto_SC_MessageBox>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory gives every parse a fresh, empty instance to merge into.
    /// </summary>
    private static readonly pb::MessageParser<Proto_SC_MessageBox> _parser = new pb::MessageParser<Proto_SC_MessageBox>(() => new Proto_SC_MessageBox());
    /// <summary>
    /// Null until an unrecognised tag is read or merged in; GetHashCode, InternalWriteTo and
    /// CalculateSize check for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Proto_SC_MessageBox> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Fixed position in GameReflection's descriptor list, one after Proto_MessageBox's, so it
      // must match this message's place in that descriptor.
      get { return global::GameReflection.Descriptor.MessageTypes[334]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Proto_SC_MessageBox() {
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Proto_SC_MessageBox(Proto_SC_MessageBox other) : this() {
      // Strings cannot change, so sharing them with the source is harmless. info_ is cloned
      // instead, giving the copy its own list with each entry cloned, so adding to or editing the
      // copy leaves the source untouched.
      type_ = other.type_;
      btntype_ = other.btntype_;
      confirmName_ = other.confirmName_;
      cancelName_ = other.cancelName_;
      msg_ = other.msg_;
      title_ = other.title_;
      info_ = other.info_.Clone();
      selectType_ = other.selectType_;
      noclose_ = other.noclose_;
      rfclose_ = other.rfclose_;
      kUid_ = other.kUid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Proto_SC_MessageBox Clone() {
      return new Proto_SC_MessageBox(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// Starts empty, so an unset string reads as "" rather than null. The wire format treats "" the
    /// same as absent.
    /// </summary>
    private string type_ = "";

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        // CheckNotNull throws ArgumentNullException on null. This keeps the invariant that lets
        // Equals, hashing, writing and merging read Length directly.
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "btntype" field.</summary>
    public const int BtntypeFieldNumber = 2;
    private int btntype_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Btntype {
      get { return btntype_; }
      set {
        btntype_ = value;
      }
    }

    /// <summary>Field number for the "confirmName" field.</summary>
    public const int ConfirmNameFieldNumber = 3;
    private string confirmName_ = "";

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ConfirmName {
      get { return confirmName_; }
      set {
        confirmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "cancelName" field.</summary>
    public const int CancelNameFieldNumber = 4;
    private string cancelName_ = "";

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CancelName {
      get { return cancelName_; }
      set {
        cancelName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "msg" field.</summary>
    public const int MsgFieldNumber = 5;
    private string msg_ = "";

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Msg {
      get { return msg_; }
      set {
        msg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "title" field.</summary>
    public const int TitleFieldNumber = 6;
    private string title_ = "";

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Title {
      get { return title_; }
      set {
        title_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "info" field.</summary>
    public const int InfoFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7 with wire type 2 (7&lt;&lt;3|2). Each entry travels as its own tag
    /// followed by a length-prefixed Proto_MessageBox, and reading builds each entry through
    /// Proto_MessageBox.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_MessageBox> _repeated_info_codec
        = pb::FieldCodec.ForMessage(58, global::Proto_MessageBox.Parser);
    /// <summary>
    /// Readonly with only a getter, so it is never null. Callers add or remove entries through Info
    /// but cannot swap in another list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto_MessageBox> info_ = new pbc::RepeatedField<global::Proto_MessageBox>();

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Proto_MessageBox> Info {
      get { return info_; }
    }

    /// <summary>Field number for the "selectType" field.</summary>
    public const int SelectTypeFieldNumber = 8;
    private int selectType_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int SelectType {
      get { return selectType_; }
      set {
        selectType_ = value;
      }
    }

    /// <summary>Field number for the "noclose" field.</summary>
    public const int NocloseFieldNumber = 9;
    private bool noclose_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Noclose {
      get { return noclose_; }
      set {
        noclose_ = value;
      }
    }

    /// <summary>Field number for the "rfclose" field.</summary>
    public const int RfcloseFieldNumber = 10;
    private bool rfclose_;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Rfclose {
      get { return rfclose_; }
      set {
        rfclose_ = value;
      }
    }

    /// <summary>Field number for the "K_Uid" field.</summary>
    public const int KUidFieldNumber = 99;
    /// <summary>
    /// Field number 99 needs a two-byte tag on the wire, unlike fields 1 to 10.
    /// </summary>
    private string kUid_ = "";

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string KUid {
      get { return kUid_; }
      set {
        kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast turns an argument of any other type into null, which the typed overload
      // reports as unequal.
      return Equals(other as Proto_SC_MessageBox);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Proto_SC_MessageBox other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (Btntype != other.Btntype) return false;
      if (ConfirmName != other.ConfirmName) return false;
      if (CancelName != other.CancelName) return false;
      if (Msg != other.Msg) return false;
      if (Title != other.Title) return false;
      // The lists must match in length and order, with each pair of entries compared by
      // Proto_MessageBox.Equals.
      if(!info_.Equals(other.info_)) return false;
      if (SelectType != other.SelectType) return false;
      if (Noclose != other.Noclose) return false;
      if (Rfclose != other.Rfclose) return false;
      if (KUid != other.KUid) return false;
      // Unknown fields count too, so equal known values with different unrecognised tags still
      // compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings, zero ints and false bools are skipped, mirroring which fields
      // InternalWriteTo leaves out.
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (Btntype != 0) hash ^= Btntype.GetHashCode();
      if (ConfirmName.Length != 0) hash ^= ConfirmName.GetHashCode();
      if (CancelName.Length != 0) hash ^= CancelName.GetHashCode();
      if (Msg.Length != 0) hash ^= Msg.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      // The list is folded in unconditionally, since info_ can never be null.
      hash ^= info_.GetHashCode();
      if (SelectType != 0) hash ^= SelectType.GetHashCode();
      if (Noclose != false) hash ^= Noclose.GetHashCode();
      if (Rfclose != false) hash ^= Rfclose.GetHashCode();
      if (KUid.Length != 0) hash ^= KUid.GetHashCode();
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
      output.WriteRawMessage(this);
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 with wire type 2 (1<<3|2): a varint byte length followed by the UTF-8
      // bytes. Empty strings, zero ints and false bools are all left out.
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (Btntype != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Btntype);
      }
      if (ConfirmName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ConfirmName);
      }
      if (CancelName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(CancelName);
      }
      if (Msg.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Msg);
      }
      if (Title.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Title);
      }
      // Writes nothing for an empty list, and otherwise one tag-58 record per entry in list order.
      // It sits between Title and SelectType so the output stays in field-number order.
      info_.WriteTo(ref output, _repeated_info_codec);
      if (SelectType != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(SelectType);
      }
      if (Noclose != false) {
        // 72 is field 9 as a varint (9<<3|0), and a true bool is written as the single byte 1.
        output.WriteRawTag(72);
        output.WriteBool(Noclose);
      }
      if (Rfclose != false) {
        output.WriteRawTag(80);
        output.WriteBool(Rfclose);
      }
      if (KUid.Length != 0) {
        // Field 99 with wire type 2 is tag 794 (99<<3|2). As a varint that is 154 (794 & 0x7F =
        // 26, plus the 0x80 continuation bit) followed by 6 (794 >> 7).
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      if (_unknownFields != null) {
        // Unrecognised fields go last, after every known field.
        _unknownFields.WriteTo(ref output);
      }
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo. ComputeStringSize counts the UTF-8 byte length plus its varint
      // length prefix, so a Msg of "hi" costs 1 tag + 1 prefix + 2 bytes = 4.
      int size = 0;
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (Btntype != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Btntype);
      }
      if (ConfirmName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConfirmName);
      }
      if (CancelName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CancelName);
      }
      if (Msg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Msg);
      }
      if (Title.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      // Adds each entry's tag, length prefix and body, and adds 0 for an empty list.
      size += info_.CalculateSize(_repeated_info_codec);
      if (SelectType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SelectType);
      }
      if (Noclose != false) {
        // A true bool costs one tag byte plus a one-byte varint.
        size += 1 + 1;
      }
      if (Rfclose != false) {
        size += 1 + 1;
      }
      if (KUid.Length != 0) {
        // Adds 2 rather than 1 because tag 794 takes two varint bytes, the 154, 6 pair written in
        // InternalWriteTo.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Proto_SC_MessageBox other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      // Only non-empty strings and non-default values overwrite, so merging cannot clear a string,
      // zero an int or turn a flag back to false. For example, merging a source whose Noclose is
      // false leaves a true Noclose here unchanged.
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.Btntype != 0) {
        Btntype = other.Btntype;
      }
      if (other.ConfirmName.Length != 0) {
        ConfirmName = other.ConfirmName;
      }
      if (other.CancelName.Length != 0) {
        CancelName = other.CancelName;
      }
      if (other.Msg.Length != 0) {
        Msg = other.Msg;
      }
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      // Entries are appended rather than replaced: merging a source with 3 entries into a message
      // holding 2 leaves 5 here.
      info_.Add(other.info_);
      if (other.SelectType != 0) {
        SelectType = other.SelectType;
      }
      if (other.Noclose != false) {
        Noclose = other.Noclose;
      }
      if (other.Rfclose != false) {
        Rfclose = other.Rfclose;
      }
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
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
            // Any tag with no case, including a known field sent with an unexpected wire type, is
            // kept as an unknown field instead of causing a failure.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a string tag repeats in the input, each read overwrites the last, so the final
            // occurrence wins.
            Type = input.ReadString();
            break;
          }
          case 16: {
            Btntype = input.ReadInt32();
            break;
          }
          case 26: {
            ConfirmName = input.ReadString();
            break;
          }
          case 34: {
            CancelName = input.ReadString();
            break;
          }
          case 42: {
            Msg = input.ReadString();
            break;
          }
          case 50: {
            Title = input.ReadString();
            break;
          }
          case 58: {
            // Appends the parsed entries to info_ rather than replacing it, so tag-58 records
            // spread across the input collect into one list in arrival order.
            info_.AddEntriesFrom(ref input, _repeated_info_codec);
            break;
          }
          case 64: {
            SelectType = input.ReadInt32();
            break;
          }
          case 72: {
            Noclose = input.ReadBool();
            break;
          }
          case 80: {
            Rfclose = input.ReadBool();
            break;
          }
          // 794 is the two-byte tag for field 99 read back as one number, matching the 154, 6 pair
          // that InternalWriteTo writes.
          case 794: {
            KUid = input.ReadString();
            break;
          }
        }
      }
    }

}
