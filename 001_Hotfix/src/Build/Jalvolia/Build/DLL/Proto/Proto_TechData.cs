/*
 * Holds a flat record of fourteen scalar fields (four bools, eight ints and two strings) and
 * converts it to and from the protobuf wire format through Google.Protobuf. Parsing enters through
 * Parser or MergeFrom(CodedInputStream), both of which reach InternalMergeFrom. Writing enters
 * through WriteTo, which reaches InternalWriteTo, and CalculateSize must agree with what
 * InternalWriteTo emits. Each field follows proto3 defaults: false, 0 and the empty string are not
 * written, hashed or merged, so a field left at its default looks the same as one never set.
 * Unrecognised tags are kept in _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
///基础科技属性
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Proto_TechData : pb::IMessage<Proto_TechData>
    , pb::IBufferMessage
{
  /// <summary>
  /// The parser is shared by all callers, and its factory builds a fresh empty record for each
  /// parse.
  /// </summary>
  private static readonly pb::MessageParser<Proto_TechData> _parser = new pb::MessageParser<Proto_TechData>(() => new Proto_TechData());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, which is why the hash, size, write
  /// and merge code each check for null before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_TechData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor at position 80 in GameReflection's MessageTypes list.
    // That position must match where this message sits in that descriptor, one past the
    // Proto_SC_PlayerMagic entry at 79.
    get { return global::GameReflection.Descriptor.MessageTypes[80]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TechData() {
    OnConstruction();
  }

  partial void OnConstruction();

  /// <summary>
  /// Copy constructor used by Clone. Each field is either a value type or an immutable string, so
  /// plain assignment already gives the copy its own state. Only the unknown-field set needs an
  /// explicit clone.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TechData(Proto_TechData other) : this() {
    use_ = other.use_;
    index_ = other.index_;
    name_ = other.name_;
    memo_ = other.memo_;
    skillId_ = other.skillId_;
    techId_ = other.techId_;
    fp_ = other.fp_;
    field_ = other.field_;
    target_ = other.target_;
    level_ = other.level_;
    flg_ = other.flg_;
    source_ = other.source_;
    bflg_ = other.bflg_;
    cflg_ = other.cflg_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TechData Clone() {
    return new Proto_TechData(this);
  }

  /// <summary>Field number for the "use" field.</summary>
  public const int UseFieldNumber = 1;
  /// <summary>
  /// Field 1 is a varint, so its wire tag is (1 &lt;&lt; 3) | 0 = 8.
  /// </summary>
  private bool use_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Use {
    get { return use_; }
    set {
      use_ = value;
    }
  }

  /// <summary>Field number for the "index" field.</summary>
  public const int IndexFieldNumber = 2;
  /// <summary>
  /// Field 2, with tag 16. Negative values are legal, but each one takes ten bytes on the wire (see
  /// CalculateSize).
  /// </summary>
  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 3;
  /// <summary>
  /// Starts empty and the setter rejects null, so Name.Length is always safe below. Field 3 is
  /// length-delimited, so its tag is (3 &lt;&lt; 3) | 2 = 26.
  /// </summary>
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "memo" field.</summary>
  public const int MemoFieldNumber = 4;
  /// <summary>
  /// Same rules as Name. It is field 4, with tag (4 &lt;&lt; 3) | 2 = 34.
  /// </summary>
  private string memo_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Memo {
    get { return memo_; }
    set {
      memo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "skillId" field.</summary>
  public const int SkillIdFieldNumber = 5;
  /// <summary>
  /// Fields 5 to 10 are all int32 varints, with tags 40, 48, 56, 64, 72 and 80 (field number times
  /// 8).
  /// </summary>
  private int skillId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int SkillId {
    get { return skillId_; }
    set {
      skillId_ = value;
    }
  }

  /// <summary>Field number for the "techId" field.</summary>
  public const int TechIdFieldNumber = 6;
  private int techId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int TechId {
    get { return techId_; }
    set {
      techId_ = value;
    }
  }

  /// <summary>Field number for the "fp" field.</summary>
  public const int FpFieldNumber = 7;
  private int fp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Fp {
    get { return fp_; }
    set {
      fp_ = value;
    }
  }

  /// <summary>Field number for the "field" field.</summary>
  public const int FieldFieldNumber = 8;
  private int field_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Field {
    get { return field_; }
    set {
      field_ = value;
    }
  }

  /// <summary>Field number for the "target" field.</summary>
  public const int TargetFieldNumber = 9;
  private int target_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Target {
    get { return target_; }
    set {
      target_ = value;
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 10;
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>Field number for the "flg" field.</summary>
  public const int FlgFieldNumber = 11;
  /// <summary>
  /// Fields 11 to 14 mix bools and an int: Flg has tag 88, Source 96, Bflg 104 and Cflg 112.
  /// </summary>
  private bool flg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Flg {
    get { return flg_; }
    set {
      flg_ = value;
    }
  }

  /// <summary>Field number for the "source" field.</summary>
  public const int SourceFieldNumber = 12;
  private int source_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Source {
    get { return source_; }
    set {
      source_ = value;
    }
  }

  /// <summary>Field number for the "bflg" field.</summary>
  public const int BflgFieldNumber = 13;
  private bool bflg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Bflg {
    get { return bflg_; }
    set {
      bflg_ = value;
    }
  }

  /// <summary>Field number for the "cflg" field.</summary>
  public const int CflgFieldNumber = 14;
  private bool cflg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Cflg {
    get { return cflg_; }
    set {
      cflg_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_TechData);
  }

  /// <summary>
  /// Compares all fourteen fields in field order and stops at the first difference, then compares
  /// the unknown-field sets. Name and Memo use string ==, which compares contents. A null argument
  /// yields false, and the same instance yields true without comparing fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_TechData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Use != other.Use) return false;
    if (Index != other.Index) return false;
    if (Name != other.Name) return false;
    if (Memo != other.Memo) return false;
    if (SkillId != other.SkillId) return false;
    if (TechId != other.TechId) return false;
    if (Fp != other.Fp) return false;
    if (Field != other.Field) return false;
    if (Target != other.Target) return false;
    if (Level != other.Level) return false;
    if (Flg != other.Flg) return false;
    if (Source != other.Source) return false;
    if (Bflg != other.Bflg) return false;
    if (Cflg != other.Cflg) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Starts at 1 and XORs in the hash of each non-default field plus the unknown fields. Skipping
  /// defaults keeps the hash consistent with Equals, because a default field contributes nothing on
  /// either side.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (Use != false) hash ^= Use.GetHashCode();
    if (Index != 0) hash ^= Index.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Memo.Length != 0) hash ^= Memo.GetHashCode();
    if (SkillId != 0) hash ^= SkillId.GetHashCode();
    if (TechId != 0) hash ^= TechId.GetHashCode();
    if (Fp != 0) hash ^= Fp.GetHashCode();
    if (Field != 0) hash ^= Field.GetHashCode();
    if (Target != 0) hash ^= Target.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (Flg != false) hash ^= Flg.GetHashCode();
    if (Source != 0) hash ^= Source.GetHashCode();
    if (Bflg != false) hash ^= Bflg.GetHashCode();
    if (Cflg != false) hash ^= Cflg.GetHashCode();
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

  /// <summary>
  /// Each tag is a single byte because every tag is below 128. A field at its default is skipped
  /// entirely, so an all-default record with no unknown fields writes zero bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Use != false) {
      output.WriteRawTag(8);
      output.WriteBool(Use);
    }
    if (Index != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Index);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Name);
    }
    if (Memo.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(Memo);
    }
    if (SkillId != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(SkillId);
    }
    if (TechId != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(TechId);
    }
    if (Fp != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Fp);
    }
    if (Field != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Field);
    }
    if (Target != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Target);
    }
    if (Level != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Level);
    }
    if (Flg != false) {
      output.WriteRawTag(88);
      output.WriteBool(Flg);
    }
    if (Source != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(Source);
    }
    if (Bflg != false) {
      output.WriteRawTag(104);
      output.WriteBool(Bflg);
    }
    if (Cflg != false) {
      output.WriteRawTag(112);
      output.WriteBool(Cflg);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Each present field costs one tag byte plus its value. Bools always take 1 value byte, hence 1
  /// + 1. Ints take 1 to 5 bytes when non-negative: Index = 300 needs two 7-bit groups, giving 1 +
  /// 2 = 3 bytes. A negative int is sign-extended to 10 bytes, so Index = -1 costs 11.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Use != false) {
      size += 1 + 1;
    }
    if (Index != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Memo.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Memo);
    }
    if (SkillId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(SkillId);
    }
    if (TechId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TechId);
    }
    if (Fp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fp);
    }
    if (Field != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Field);
    }
    if (Target != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Target);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (Flg != false) {
      size += 1 + 1;
    }
    if (Source != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Source);
    }
    if (Bflg != false) {
      size += 1 + 1;
    }
    if (Cflg != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Copies only fields whose value in the other record is not the default. For example, if
  /// this.Level is 3 and other.Level is 0, Level stays 3, and a true Flg can never be turned back
  /// to false by merging. The setters apply, so Name and Memo keep their not-null rule. A null
  /// argument does nothing.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_TechData other) {
    if (other == null) {
      return;
    }
    if (other.Use != false) {
      Use = other.Use;
    }
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Memo.Length != 0) {
      Memo = other.Memo;
    }
    if (other.SkillId != 0) {
      SkillId = other.SkillId;
    }
    if (other.TechId != 0) {
      TechId = other.TechId;
    }
    if (other.Fp != 0) {
      Fp = other.Fp;
    }
    if (other.Field != 0) {
      Field = other.Field;
    }
    if (other.Target != 0) {
      Target = other.Target;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    if (other.Flg != false) {
      Flg = other.Flg;
    }
    if (other.Source != 0) {
      Source = other.Source;
    }
    if (other.Bflg != false) {
      Bflg = other.Bflg;
    }
    if (other.Cflg != false) {
      Cflg = other.Cflg;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at end of input. If a tag repeats, the later value
  /// overwrites the earlier one. An explicit 0 or false on the wire does set the field, unlike
  /// MergeFrom(Proto_TechData). A known field number sent with another wire type, such as field 2
  /// as tag 18, falls to the default branch and is kept as unknown.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Use = input.ReadBool();
          break;
        }
        case 16: {
          Index = input.ReadInt32();
          break;
        }
        case 26: {
          Name = input.ReadString();
          break;
        }
        case 34: {
          Memo = input.ReadString();
          break;
        }
        case 40: {
          SkillId = input.ReadInt32();
          break;
        }
        case 48: {
          TechId = input.ReadInt32();
          break;
        }
        case 56: {
          Fp = input.ReadInt32();
          break;
        }
        case 64: {
          Field = input.ReadInt32();
          break;
        }
        case 72: {
          Target = input.ReadInt32();
          break;
        }
        case 80: {
          Level = input.ReadInt32();
          break;
        }
        case 88: {
          Flg = input.ReadBool();
          break;
        }
        case 96: {
          Source = input.ReadInt32();
          break;
        }
        case 104: {
          Bflg = input.ReadBool();
          break;
        }
        case 112: {
          Cflg = input.ReadBool();
          break;
        }
      }
    }
  }
}
#endregion
#endregion
