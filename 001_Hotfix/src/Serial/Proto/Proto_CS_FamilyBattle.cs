using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

public sealed partial class Proto_CS_FamilyBattle : pb::IMessage<Proto_CS_FamilyBattle>
#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    , pb::IBufferMessage
#endif
{
  private static readonly pb::MessageParser<Proto_CS_FamilyBattle> _parser = new pb::MessageParser<Proto_CS_FamilyBattle>(() => new Proto_CS_FamilyBattle());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_FamilyBattle> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GameReflection.Descriptor.MessageTypes[447]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_FamilyBattle() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_FamilyBattle(Proto_CS_FamilyBattle other) : this() {
    type_ = other.type_;
    customTimeIndex_ = other.customTimeIndex_;
    zone_ = other.zone_;
    assistCdkey_ = other.assistCdkey_;
    tarCdkey_ = other.tarCdkey_;
    taxRateIndex_ = other.taxRateIndex_;
    familyId_ = other.familyId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_FamilyBattle Clone() {
    return new Proto_CS_FamilyBattle(this);
  }

  /// <summary>Field number for the "Type" field.</summary>
  public const int TypeFieldNumber = 1;
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "CustomTimeIndex" field.</summary>
  public const int CustomTimeIndexFieldNumber = 2;
  private int customTimeIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CustomTimeIndex {
    get { return customTimeIndex_; }
    set {
      customTimeIndex_ = value;
    }
  }

  /// <summary>Field number for the "Zone" field.</summary>
  public const int ZoneFieldNumber = 3;
  private int zone_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Zone {
    get { return zone_; }
    set {
      zone_ = value;
    }
  }

  /// <summary>Field number for the "AssistCdkey" field.</summary>
  public const int AssistCdkeyFieldNumber = 4;
  private string assistCdkey_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string AssistCdkey {
    get { return assistCdkey_; }
    set {
      assistCdkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "TarCdkey" field.</summary>
  public const int TarCdkeyFieldNumber = 5;
  private string tarCdkey_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string TarCdkey {
    get { return tarCdkey_; }
    set {
      tarCdkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "TaxRateIndex" field.</summary>
  public const int TaxRateIndexFieldNumber = 6;
  private int taxRateIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int TaxRateIndex {
    get { return taxRateIndex_; }
    set {
      taxRateIndex_ = value;
    }
  }

  /// <summary>Field number for the "FamilyId" field.</summary>
  public const int FamilyIdFieldNumber = 7;
  private int familyId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int FamilyId {
    get { return familyId_; }
    set {
      familyId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_CS_FamilyBattle);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_FamilyBattle other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    if (CustomTimeIndex != other.CustomTimeIndex) return false;
    if (Zone != other.Zone) return false;
    if (AssistCdkey != other.AssistCdkey) return false;
    if (TarCdkey != other.TarCdkey) return false;
    if (TaxRateIndex != other.TaxRateIndex) return false;
    if (FamilyId != other.FamilyId) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (CustomTimeIndex != 0) hash ^= CustomTimeIndex.GetHashCode();
    if (Zone != 0) hash ^= Zone.GetHashCode();
    if (AssistCdkey.Length != 0) hash ^= AssistCdkey.GetHashCode();
    if (TarCdkey.Length != 0) hash ^= TarCdkey.GetHashCode();
    if (TaxRateIndex != 0) hash ^= TaxRateIndex.GetHashCode();
    if (FamilyId != 0) hash ^= FamilyId.GetHashCode();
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
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (CustomTimeIndex != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(CustomTimeIndex);
    }
    if (Zone != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Zone);
    }
    if (AssistCdkey.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(AssistCdkey);
    }
    if (TarCdkey.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(TarCdkey);
    }
    if (TaxRateIndex != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(TaxRateIndex);
    }
    if (FamilyId != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(FamilyId);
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
    if (CustomTimeIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CustomTimeIndex);
    }
    if (Zone != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Zone);
    }
    if (AssistCdkey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AssistCdkey);
    }
    if (TarCdkey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TarCdkey);
    }
    if (TaxRateIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaxRateIndex);
    }
    if (FamilyId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(FamilyId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_FamilyBattle other) {
    if (other == null) {
      return;
    }
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.CustomTimeIndex != 0) {
      CustomTimeIndex = other.CustomTimeIndex;
    }
    if (other.Zone != 0) {
      Zone = other.Zone;
    }
    if (other.AssistCdkey.Length != 0) {
      AssistCdkey = other.AssistCdkey;
    }
    if (other.TarCdkey.Length != 0) {
      TarCdkey = other.TarCdkey;
    }
    if (other.TaxRateIndex != 0) {
      TaxRateIndex = other.TaxRateIndex;
    }
    if (other.FamilyId != 0) {
      FamilyId = other.FamilyId;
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
        case 16: {
          CustomTimeIndex = input.ReadInt32();
          break;
        }
        case 24: {
          Zone = input.ReadInt32();
          break;
        }
        case 34: {
          AssistCdkey = input.ReadString();
          break;
        }
        case 42: {
          TarCdkey = input.ReadString();
          break;
        }
        case 48: {
          TaxRateIndex = input.ReadInt32();
          break;
        }
        case 56: {
          FamilyId = input.ReadInt32();
          break;
        }
      }
    }
  }

}
