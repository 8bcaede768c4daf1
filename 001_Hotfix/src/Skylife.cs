/*
 * Defines two protobuf message classes, one with eight fields numbered 1 to 8 plus field 99 and
 * one with three fields numbered 1 to 3 plus field 99, each holding int32, string or bytes values.
 * A message is written by WriteTo, which hands off to InternalWriteTo and emits a tag followed by
 * the value for every field that is not zero or empty. CalculateSize predicts exactly that byte
 * count. Parsing goes through Parser, which builds an empty instance and fills it via
 * MergeFrom(CodedInputStream) and then InternalMergeFrom. Tags the class does not recognise are
 * kept in _unknownFields so they are written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
///窗口广播
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Proto_SC_Wndows : pb::IMessage<Proto_SC_Wndows>, pb::IBufferMessage
    {
  /// <summary>
  /// The factory lambda supplies a fresh empty instance for each parse, so Parser.ParseFrom never
  /// shares state between results.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_Wndows> _parser = new pb::MessageParser<Proto_SC_Wndows>(() => new Proto_SC_Wndows());
  /// <summary>
  /// Stays null until parsing or merging meets a tag this class does not declare, and every method
  /// checks for null before touching it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_Wndows> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Returns entry 107 of GameReflection's message list, so this class and that list must stay in
    // the same order for reflection and JSON formatting to describe the right message.
    get { return global::GameReflection.Descriptor.MessageTypes[107]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_Wndows() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_Wndows(Proto_SC_Wndows other) : this() {
    // Strings and ByteString are immutable, so copying references gives an independent copy; only
    // the unknown-field set is mutable and therefore cloned.
    windowsType_ = other.windowsType_;
    buttonType_ = other.buttonType_;
    seqno_ = other.seqno_;
    objindex_ = other.objindex_;
    data_ = other.data_;
    name_ = other.name_;
    aniId_ = other.aniId_;
    extensions_ = other.extensions_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_Wndows Clone() {
    return new Proto_SC_Wndows(this);
  }

  /// <summary>Field number for the "windows_type" field.</summary>
  public const int WindowsTypeFieldNumber = 1;
  private int windowsType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int WindowsType {
    get { return windowsType_; }
    set {
      windowsType_ = value;
    }
  }

  /// <summary>Field number for the "button_type" field.</summary>
  public const int ButtonTypeFieldNumber = 2;
  /// <summary>
  /// String fields start as "" and can never hold null, because the setter passes the value through
  /// CheckNotNull, which throws on null.
  /// </summary>
  private string buttonType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ButtonType {
    get { return buttonType_; }
    set {
      buttonType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "seqno" field.</summary>
  public const int SeqnoFieldNumber = 3;
  private int seqno_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Seqno {
    get { return seqno_; }
    set {
      seqno_ = value;
    }
  }

  /// <summary>Field number for the "objindex" field.</summary>
  public const int ObjindexFieldNumber = 4;
  private int objindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Objindex {
    get { return objindex_; }
    set {
      objindex_ = value;
    }
  }

  /// <summary>Field number for the "data" field.</summary>
  public const int DataFieldNumber = 5;
  private string data_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Data {
    get { return data_; }
    set {
      data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 6;
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "ani_id" field.</summary>
  public const int AniIdFieldNumber = 7;
  private int aniId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int AniId {
    get { return aniId_; }
    set {
      aniId_ = value;
    }
  }

  /// <summary>Field number for the "extensions" field.</summary>
  public const int ExtensionsFieldNumber = 8;
  /// <summary>
  /// Holds raw bytes that this class stores, compares and writes without ever interpreting them.
  /// </summary>
  private pb::ByteString extensions_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pb::ByteString Extensions {
    get { return extensions_; }
    set {
      extensions_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Field number 99 is above 15, so unlike every other field here its tag needs two bytes on the
  /// wire.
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
    // The as cast yields null for any other type, which makes the typed Equals return false.
    return Equals(other as Proto_SC_Wndows);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_Wndows other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The order of these checks does not change the result. The ByteString comparison below
    // compares content, not references.
    if (Data != other.Data) return false;
    if (WindowsType != other.WindowsType) return false;
    if (ButtonType != other.ButtonType) return false;
    if (Seqno != other.Seqno) return false;
    if (Objindex != other.Objindex) return false;
    if (Name != other.Name) return false;
    if (AniId != other.AniId) return false;
    if (Extensions != other.Extensions) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields take part in equality, so two messages with identical known fields but
    // different unrecognised data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Only non-default fields are mixed in, so a field left at 0 or "" hashes the same as one
    // never set. XOR makes the result independent of field order.
    int hash = 1;
    if (WindowsType != 0) hash ^= WindowsType.GetHashCode();
    if (ButtonType.Length != 0) hash ^= ButtonType.GetHashCode();
    if (Seqno != 0) hash ^= Seqno.GetHashCode();
    if (Objindex != 0) hash ^= Objindex.GetHashCode();
    if (Data.Length != 0) hash ^= Data.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (AniId != 0) hash ^= AniId.GetHashCode();
    if (Extensions.Length != 0) hash ^= Extensions.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces a JSON-style text for logging and debugging; it is not meant as a wire format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage routes to InternalWriteTo below, which does the actual encoding.
    output.WriteRawMessage(this);
  }
  #region Intercepted WriteTo(pb::CodedOutputStream output)

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields equal to zero are skipped entirely, so a reader sees 0 for them. The tag is (field
    // number << 3) | wire type, for example (1 << 3) | 0 = 8 for a varint.
    if (WindowsType != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(WindowsType);
    }
    if (ButtonType.Length != 0) {
      // Length-delimited fields use wire type 2, so field 2 gives (2 << 3) | 2 = 18. The string is
      // then written as its UTF-8 length followed by its bytes.
      output.WriteRawTag(18);
      output.WriteString(ButtonType);
    }
    if (Seqno != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Seqno);
    }
    if (Objindex != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Objindex);
    }
    if (Data.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Data);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(Name);
    }
    if (AniId != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(AniId);
    }
    if (Extensions.Length != 0) {
      output.WriteRawTag(66);
      output.WriteBytes(Extensions);
    }
    if (KUid.Length != 0) {
      // Tag for field 99 is (99 << 3) | 2 = 794, which as a varint is 794 & 127 = 26 plus the
      // continuation bit = 154, then 794 >> 7 = 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      // Unrecognised fields read earlier are appended after the known ones, so data this class
      // does not understand survives a parse and rewrite.
      _unknownFields.WriteTo(ref output);
    }
  }
  #endregion

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must agree byte for byte with InternalWriteTo, which skips the same zero and empty fields;
    // the 1 added per field is the single tag byte that field numbers 1 to 15 need.
    int size = 0;
    if (WindowsType != 0) {
      // For example, WindowsType 5 costs 1 tag byte plus 1 varint byte = 2. Any negative int32 is
      // sign-extended to 10 varint bytes, giving 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(WindowsType);
    }
    if (ButtonType.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ButtonType);
    }
    if (Seqno != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Seqno);
    }
    if (Objindex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Objindex);
    }
    if (Data.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Data);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (AniId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(AniId);
    }
    if (Extensions.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(Extensions);
    }
    if (KUid.Length != 0) {
      // 2 rather than 1, because field 99's tag is the two bytes 154, 6.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_Wndows other) {
    // Merging from null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging cannot clear a field. If this Seqno is 3 and
    // other's is 0, Seqno stays 3; if other's is 7, it becomes 7.
    if (other.WindowsType != 0) {
      WindowsType = other.WindowsType;
    }
    if (other.ButtonType.Length != 0) {
      ButtonType = other.ButtonType;
    }
    if (other.Seqno != 0) {
      Seqno = other.Seqno;
    }
    if (other.Objindex != 0) {
      Objindex = other.Objindex;
    }
    if (other.Data.Length != 0) {
      Data = other.Data;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.AniId != 0) {
      AniId = other.AniId;
    }
    if (other.Extensions.Length != 0) {
      Extensions = other.Extensions;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Combines both unknown-field sets; the result stays null only when both sides are null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage routes to InternalMergeFrom, so parsing into an existing instance merges onto
    // its current values instead of resetting them.
    input.ReadRawMessage(this);
  }
  #region Intercepted MergeFrom

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not matched below, including a known field number sent with a different wire
          // type, is stored in _unknownFields rather than rejected.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // Plain assignment means that if a field appears twice in the input, the last occurrence
          // wins.
          WindowsType = input.ReadInt32();
          break;
        }
        case 18: {
          ButtonType = input.ReadString();
          break;
        }
        case 24: {
          Seqno = input.ReadInt32();
          break;
        }
        case 32: {
          Objindex = input.ReadInt32();
          break;
        }
        case 42: {
          Data = input.ReadString();
          break;
        }
        case 50: {
          Name = input.ReadString();
          break;
        }
        case 56: {
          AniId = input.ReadInt32();
          break;
        }
        case 66: {
          Extensions = input.ReadBytes();
          break;
        }
        // 794 is the decoded tag value for field 99 with wire type 2, matching the bytes 154, 6
        // written by InternalWriteTo.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
  #endregion

}

/// <summary>
///地图特效
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Proto_SC_MapEffect : pb::IMessage<Proto_SC_MapEffect>, pb::IBufferMessage
    {
  /// <summary>
  /// Same parsing setup as the class above: each parse starts from a new empty instance.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_MapEffect> _parser = new pb::MessageParser<Proto_SC_MapEffect>(() => new Proto_SC_MapEffect());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_MapEffect> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Uses entry 108 of GameReflection's message list, the one after the class above, so both
    // depend on that list's order.
    get { return global::GameReflection.Descriptor.MessageTypes[108]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_MapEffect() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_MapEffect(Proto_SC_MapEffect other) : this() {
    // All four fields are ints or immutable strings, so reference copies are independent; only the
    // unknown fields need a real clone.
    effect_ = other.effect_;
    level_ = other.level_;
    option_ = other.option_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_MapEffect Clone() {
    return new Proto_SC_MapEffect(this);
  }

  /// <summary>Field number for the "effect" field.</summary>
  public const int EffectFieldNumber = 1;
  private int effect_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Effect {
    get { return effect_; }
    set {
      effect_ = value;
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 2;
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>Field number for the "option" field.</summary>
  public const int OptionFieldNumber = 3;
  private string option_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Option {
    get { return option_; }
    set {
      option_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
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
    return Equals(other as Proto_SC_MapEffect);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_MapEffect other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Equality covers the four declared fields and then the unknown fields, so any difference in
    // either makes the messages unequal.
    if (Effect != other.Effect) return false;
    if (Level != other.Level) return false;
    if (Option != other.Option) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // As above, fields at 0 or "" contribute nothing, so an unset Effect and Effect = 0 hash
    // alike.
    if (Effect != 0) hash ^= Effect.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (Option.Length != 0) hash ^= Option.GetHashCode();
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
  #region Intercepted WriteTo(pb::CodedOutputStream output)

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tags here are 8, 16 and 26 for fields 1, 2 and 3: (1 << 3) | 0, (2 << 3) | 0 and (3 << 3) |
    // 2.
    if (Effect != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Effect);
    }
    if (Level != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Level);
    }
    if (Option.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Option);
    }
    if (KUid.Length != 0) {
      // Field 99 uses the same two-byte tag 154, 6 as in the class above.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }
  #endregion

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Effect != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Effect);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (Option.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Option);
    }
    if (KUid.Length != 0) {
      // The 2 counts kUid's two tag bytes; for example, a three-character ASCII KUid costs 2 + 1
      // length byte + 3 = 6 bytes.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_MapEffect other) {
    if (other == null) {
      return;
    }
    // Zero or empty values in other never overwrite, so merging a message with only Level set
    // changes Level alone.
    if (other.Effect != 0) {
      Effect = other.Effect;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    if (other.Option.Length != 0) {
      Option = other.Option;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown fields from both sides are combined, so unrecognised data from either message
    // survives the merge.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  #region Intercepted MergeFrom

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Reading stops at tag 0; tags that do not match a case fall to default and are preserved in
    // _unknownFields.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Effect = input.ReadInt32();
          break;
        }
        case 16: {
          Level = input.ReadInt32();
          break;
        }
        case 26: {
          Option = input.ReadString();
          break;
        }
        // Same two-byte field 99 tag as in the class above; a repeated kUid in the input keeps
        // only the last value.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
  #endregion

}

#endregion
#endregion Designer generated code
