#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Implements IBufferMessage so the library's span-based WriteContext and ParseContext paths call
/// InternalWriteTo and InternalMergeFrom directly instead of going through the stream methods.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed class Proto_SC_FamilyBattle : pb::IMessage<Proto_SC_FamilyBattle>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory creates a fresh empty instance for each parse, which is then
  /// filled through the merge path.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_FamilyBattle> _parser = new pb::MessageParser<Proto_SC_FamilyBattle>(() => new Proto_SC_FamilyBattle());
  /// <summary>
  /// Holds fields read with tags this class has no case for; GetHashCode, InternalWriteTo and
  /// CalculateSize skip it while it is null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<Proto_SC_FamilyBattle> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by position in the reflection class's message list, so this index
    // has to keep matching that list's order.
    get { return global::GameReflection.Descriptor.MessageTypes[448]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_SC_FamilyBattle() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_SC_FamilyBattle(Proto_SC_FamilyBattle other) : this() {
    type_ = other.type_;
    zone_ = other.zone_;
    occupyFamilyId_ = other.occupyFamilyId_;
    occupyTime_ = other.occupyTime_;
    todayTax_ = other.todayTax_;
    taxRate_ = other.taxRate_;
    totalTax_ = other.totalTax_;
    damageDown_ = other.damageDown_;
    defenceDown_ = other.defenceDown_;
    occupyFamily_ = other.occupyFamily_ != null ? other.occupyFamily_.Clone() : null;
    list_ = other.list_.Clone();
    signedFamilyList_ = other.signedFamilyList_.Clone();
    battleTime_ = other.battleTime_.Clone();
    battleFamily_ = other.battleFamily_.Clone();
    role_ = other.role_ != null ? other.role_.Clone() : null;
    aCampCount_ = other.aCampCount_;
    bCampCount_ = other.bCampCount_;
    // Copies unknown fields too, so the clone writes out the same unrecognized data as the source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public Proto_SC_FamilyBattle Clone() {
    // Goes through the copy constructor, so the result shares no mutable sub-message or list with
    // this message.
    return new Proto_SC_FamilyBattle(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string rather than null, so the Type.Length checks in the hash, write and
  /// size code never see null; the setter keeps it that way.
  /// </summary>
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      // Throws ArgumentNullException on null, keeping the non-null rule that GetHashCode,
      // InternalWriteTo and CalculateSize depend on when they read Type.Length.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "zone" field.</summary>
  public const int ZoneFieldNumber = 2;
  private int zone_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Zone {
    get { return zone_; }
    set {
      zone_ = value;
    }
  }

  /// <summary>Field number for the "occupyFamilyId" field.</summary>
  public const int OccupyFamilyIdFieldNumber = 3;
  private int occupyFamilyId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int OccupyFamilyId {
    get { return occupyFamilyId_; }
    set {
      occupyFamilyId_ = value;
    }
  }

  /// <summary>Field number for the "occupyTime" field.</summary>
  public const int OccupyTimeFieldNumber = 4;
  /// <summary>
  /// The only 64-bit field, so it is compared against 0L, written with WriteInt64 and sized with
  /// ComputeInt64Size.
  /// </summary>
  private long occupyTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long OccupyTime {
    get { return occupyTime_; }
    set {
      occupyTime_ = value;
    }
  }

  /// <summary>Field number for the "todayTax" field.</summary>
  public const int TodayTaxFieldNumber = 5;
  private int todayTax_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int TodayTax {
    get { return todayTax_; }
    set {
      todayTax_ = value;
    }
  }

  /// <summary>Field number for the "taxRate" field.</summary>
  public const int TaxRateFieldNumber = 6;
  private int taxRate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int TaxRate {
    get { return taxRate_; }
    set {
      taxRate_ = value;
    }
  }

  /// <summary>Field number for the "totalTax" field.</summary>
  public const int TotalTaxFieldNumber = 7;
  private int totalTax_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int TotalTax {
    get { return totalTax_; }
    set {
      totalTax_ = value;
    }
  }

  /// <summary>Field number for the "damageDown" field.</summary>
  public const int DamageDownFieldNumber = 8;
  private int damageDown_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int DamageDown {
    get { return damageDown_; }
    set {
      damageDown_ = value;
    }
  }

  /// <summary>Field number for the "defenceDown" field.</summary>
  public const int DefenceDownFieldNumber = 9;
  private int defenceDown_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int DefenceDown {
    get { return defenceDown_; }
    set {
      defenceDown_ = value;
    }
  }

  /// <summary>Field number for the "occupyFamily" field.</summary>
  public const int OccupyFamilyFieldNumber = 10;
  /// <summary>
  /// Sub-message field where null means absent: it is then neither written, sized nor hashed, and
  /// the parser and MergeFrom create it on demand.
  /// </summary>
  private global::Proto_FamilyBattleFamily occupyFamily_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Proto_FamilyBattleFamily OccupyFamily {
    get { return occupyFamily_; }
    set {
      occupyFamily_ = value;
    }
  }

  /// <summary>Field number for the "list" field.</summary>
  public const int ListFieldNumber = 11;
  /// <summary>
  /// Codec tag 90 is field 11 with wire type 2 (11*8+2), the length-delimited form used for each
  /// element; signedFamilyList and battleFamily use 98 (12*8+2) and 114 (14*8+2) the same way.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_PlayerInfo> _repeated_list_codec
      = pb::FieldCodec.ForMessage(90, global::Proto_PlayerInfo.Parser);
  /// <summary>
  /// Readonly with no setter, so callers change the list in place; it is never null, which lets
  /// Equals, GetHashCode and the write path use it without checks.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_PlayerInfo> list_ = new pbc::RepeatedField<global::Proto_PlayerInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Proto_PlayerInfo> List {
    get { return list_; }
  }

  /// <summary>Field number for the "signedFamilyList" field.</summary>
  public const int SignedFamilyListFieldNumber = 12;
  private static readonly pb::FieldCodec<global::Proto_FamilyBattleFamily> _repeated_signedFamilyList_codec
      = pb::FieldCodec.ForMessage(98, global::Proto_FamilyBattleFamily.Parser);
  private readonly pbc::RepeatedField<global::Proto_FamilyBattleFamily> signedFamilyList_ = new pbc::RepeatedField<global::Proto_FamilyBattleFamily>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Proto_FamilyBattleFamily> SignedFamilyList {
    get { return signedFamilyList_; }
  }

  /// <summary>Field number for the "battleTime" field.</summary>
  public const int BattleTimeFieldNumber = 13;
  /// <summary>
  /// Tag 106 is field 13 with wire type 2 (13*8+2), so the ints are written packed into one
  /// length-delimited run; the parser also accepts unpacked tag 104 (13*8+0).
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_battleTime_codec
      = pb::FieldCodec.ForInt32(106);
  private readonly pbc::RepeatedField<int> battleTime_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<int> BattleTime {
    get { return battleTime_; }
  }

  /// <summary>Field number for the "battleFamily" field.</summary>
  public const int BattleFamilyFieldNumber = 14;
  private static readonly pb::FieldCodec<global::Proto_FamilyBattleFamily> _repeated_battleFamily_codec
      = pb::FieldCodec.ForMessage(114, global::Proto_FamilyBattleFamily.Parser);
  private readonly pbc::RepeatedField<global::Proto_FamilyBattleFamily> battleFamily_ = new pbc::RepeatedField<global::Proto_FamilyBattleFamily>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Proto_FamilyBattleFamily> BattleFamily {
    get { return battleFamily_; }
  }

  /// <summary>Field number for the "role" field.</summary>
  public const int RoleFieldNumber = 15;
  /// <summary>
  /// Same null-means-absent rule as OccupyFamily, written under tag 122 (15*8+2).
  /// </summary>
  private global::Proto_PlayerInfo role_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Proto_PlayerInfo Role {
    get { return role_; }
    set {
      role_ = value;
    }
  }

  /// <summary>Field number for the "aCampCount" field.</summary>
  public const int ACampCountFieldNumber = 16;
  /// <summary>
  /// Field numbers from 16 up need a two-byte varint tag: 16*8+0 = 128 encodes as bytes 128 then 1,
  /// which is why the writer passes two raw bytes and CalculateSize adds 2 instead of 1.
  /// </summary>
  private int aCampCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int ACampCount {
    get { return aCampCount_; }
    set {
      aCampCount_ = value;
    }
  }

  /// <summary>Field number for the "bCampCount" field.</summary>
  public const int BCampCountFieldNumber = 17;
  private int bCampCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int BCampCount {
    get { return bCampCount_; }
    set {
      bCampCount_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as-cast yields null for any other type, which the typed overload reports as not equal.
    return Equals(other as Proto_SC_FamilyBattle);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(Proto_SC_FamilyBattle other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares in field-number order and returns at the first difference; strings compare by
    // value.
    if (Type != other.Type) return false;
    if (Zone != other.Zone) return false;
    if (OccupyFamilyId != other.OccupyFamilyId) return false;
    if (OccupyTime != other.OccupyTime) return false;
    if (TodayTax != other.TodayTax) return false;
    if (TaxRate != other.TaxRate) return false;
    if (TotalTax != other.TotalTax) return false;
    if (DamageDown != other.DamageDown) return false;
    if (DefenceDown != other.DefenceDown) return false;
    // object.Equals is true when both are null and otherwise uses the sub-message's own Equals, so
    // an absent sub-message and an empty one are not equal.
    if (!object.Equals(OccupyFamily, other.OccupyFamily)) return false;
    // Repeated fields compare count and then elements in order, so the same items in a different
    // order make the messages unequal.
    if(!list_.Equals(other.list_)) return false;
    if(!signedFamilyList_.Equals(other.signedFamilyList_)) return false;
    if(!battleTime_.Equals(other.battleTime_)) return false;
    if(!battleFamily_.Equals(other.battleFamily_)) return false;
    if (!object.Equals(Role, other.Role)) return false;
    if (ACampCount != other.ACampCount) return false;
    if (BCampCount != other.BCampCount) return false;
    // Unknown fields count as well, so two messages with the same known values but different
    // unrecognized data compare unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Default scalars are skipped so a field at zero or empty adds nothing to the hash, while
    // repeated fields always mix in their own hash.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Zone != 0) hash ^= Zone.GetHashCode();
    if (OccupyFamilyId != 0) hash ^= OccupyFamilyId.GetHashCode();
    if (OccupyTime != 0L) hash ^= OccupyTime.GetHashCode();
    if (TodayTax != 0) hash ^= TodayTax.GetHashCode();
    if (TaxRate != 0) hash ^= TaxRate.GetHashCode();
    if (TotalTax != 0) hash ^= TotalTax.GetHashCode();
    if (DamageDown != 0) hash ^= DamageDown.GetHashCode();
    if (DefenceDown != 0) hash ^= DefenceDown.GetHashCode();
    // Tests the backing field so an absent sub-message leaves the hash unchanged.
    if (occupyFamily_ != null) hash ^= OccupyFamily.GetHashCode();
    hash ^= list_.GetHashCode();
    hash ^= signedFamilyList_.GetHashCode();
    hash ^= battleTime_.GetHashCode();
    hash ^= battleFamily_.GetHashCode();
    if (role_ != null) hash ^= Role.GetHashCode();
    if (ACampCount != 0) hash ^= ACampCount.GetHashCode();
    if (BCampCount != 0) hash ^= BCampCount.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Formats the message as JSON through the library's diagnostic formatter, for logs and
    // debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage leads into InternalWriteTo below, so stream and buffer writers share one
    // encoding.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each field goes out as its tag then its value, in field-number order, only when non-default;
    // for example Zone 5 writes tag 16 (2*8+0) then varint 5, and Zone 0 writes nothing.
    if (Type.Length != 0) {
      // Tag 10 is field 1 with wire type 2 (1*8+2), a length-prefixed string.
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Zone != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Zone);
    }
    if (OccupyFamilyId != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(OccupyFamilyId);
    }
    if (OccupyTime != 0L) {
      output.WriteRawTag(32);
      output.WriteInt64(OccupyTime);
    }
    if (TodayTax != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(TodayTax);
    }
    if (TaxRate != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(TaxRate);
    }
    if (TotalTax != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(TotalTax);
    }
    if (DamageDown != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(DamageDown);
    }
    if (DefenceDown != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(DefenceDown);
    }
    if (occupyFamily_ != null) {
      output.WriteRawTag(82);
      output.WriteMessage(OccupyFamily);
    }
    // An empty repeated field writes nothing; the codec supplies each element's tag, so no
    // WriteRawTag call is needed here.
    list_.WriteTo(ref output, _repeated_list_codec);
    signedFamilyList_.WriteTo(ref output, _repeated_signedFamilyList_codec);
    battleTime_.WriteTo(ref output, _repeated_battleTime_codec);
    battleFamily_.WriteTo(ref output, _repeated_battleFamily_codec);
    if (role_ != null) {
      output.WriteRawTag(122);
      output.WriteMessage(Role);
    }
    if (ACampCount != 0) {
      // These two tag bytes must agree with the 2 that CalculateSize adds for this field.
      output.WriteRawTag(128, 1);
      output.WriteInt32(ACampCount);
    }
    if (BCampCount != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(BCampCount);
    }
    // Unknown fields are written last, after every known field, whatever their field numbers.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Must add up to exactly the bytes InternalWriteTo emits, because the result becomes the
    // length prefix when this message is nested in another; a field changed in one method has to
    // be changed in the other.
    int size = 0;
    if (Type.Length != 0) {
      // The 1 is the single tag byte; ComputeStringSize covers the length prefix plus the UTF-8
      // bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Zone != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Zone);
    }
    if (OccupyFamilyId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(OccupyFamilyId);
    }
    if (OccupyTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(OccupyTime);
    }
    if (TodayTax != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayTax);
    }
    if (TaxRate != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaxRate);
    }
    if (TotalTax != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalTax);
    }
    if (DamageDown != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DamageDown);
    }
    if (DefenceDown != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DefenceDown);
    }
    if (occupyFamily_ != null) {
      // ComputeMessageSize includes the nested message's own length prefix along with its
      // CalculateSize.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(OccupyFamily);
    }
    size += list_.CalculateSize(_repeated_list_codec);
    size += signedFamilyList_.CalculateSize(_repeated_signedFamilyList_codec);
    size += battleTime_.CalculateSize(_repeated_battleTime_codec);
    size += battleFamily_.CalculateSize(_repeated_battleFamily_codec);
    if (role_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Role);
    }
    if (ACampCount != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ACampCount);
    }
    if (BCampCount != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(BCampCount);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(Proto_SC_FamilyBattle other) {
    // A null source is ignored rather than thrown on.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge cannot reset a field to zero or empty: merging
    // Zone 0 into Zone 7 keeps 7, while merging Zone 3 into Zone 7 gives 3.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Zone != 0) {
      Zone = other.Zone;
    }
    if (other.OccupyFamilyId != 0) {
      OccupyFamilyId = other.OccupyFamilyId;
    }
    if (other.OccupyTime != 0L) {
      OccupyTime = other.OccupyTime;
    }
    if (other.TodayTax != 0) {
      TodayTax = other.TodayTax;
    }
    if (other.TaxRate != 0) {
      TaxRate = other.TaxRate;
    }
    if (other.TotalTax != 0) {
      TotalTax = other.TotalTax;
    }
    if (other.DamageDown != 0) {
      DamageDown = other.DamageDown;
    }
    if (other.DefenceDown != 0) {
      DefenceDown = other.DefenceDown;
    }
    // Sub-messages merge recursively into the existing one, creating it first when absent, so
    // fields set only on this side survive.
    if (other.occupyFamily_ != null) {
      if (occupyFamily_ == null) {
        OccupyFamily = new global::Proto_FamilyBattleFamily();
      }
      OccupyFamily.MergeFrom(other.OccupyFamily);
    }
    // Repeated fields are appended, not replaced: merging a list of 3 players into a list of 2
    // leaves 5.
    list_.Add(other.list_);
    signedFamilyList_.Add(other.signedFamilyList_);
    battleTime_.Add(other.battleTime_);
    battleFamily_.Add(other.battleFamily_);
    if (other.role_ != null) {
      if (role_ == null) {
        Role = new global::Proto_PlayerInfo();
      }
      Role.MergeFrom(other.Role);
    }
    if (other.ACampCount != 0) {
      ACampCount = other.ACampCount;
    }
    if (other.BCampCount != 0) {
      BCampCount = other.BCampCount;
    }
    // Adds other's unknown fields to this message's set so they are kept for the next write.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Routes into InternalMergeFrom; fields already set here stay unless the input overwrites or
    // appends to them.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length-limited sub-message,
    // which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch (tag) {
        default:
          // Any tag without a case, including a known field number sent with a different wire
          // type, is stored rather than rejected, so it is written back out unchanged.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A later occurrence of the same scalar tag overwrites the earlier one, so the last
          // value on the wire wins.
          Type = input.ReadString();
          break;
        }
        case 16: {
          Zone = input.ReadInt32();
          break;
        }
        case 24: {
          OccupyFamilyId = input.ReadInt32();
          break;
        }
        case 32: {
          OccupyTime = input.ReadInt64();
          break;
        }
        case 40: {
          TodayTax = input.ReadInt32();
          break;
        }
        case 48: {
          TaxRate = input.ReadInt32();
          break;
        }
        case 56: {
          TotalTax = input.ReadInt32();
          break;
        }
        case 64: {
          DamageDown = input.ReadInt32();
          break;
        }
        case 72: {
          DefenceDown = input.ReadInt32();
          break;
        }
        case 82: {
          // Reads into the existing instance, so when tag 82 appears more than once the pieces are
          // merged instead of the last replacing the rest.
          if (occupyFamily_ == null) {
            OccupyFamily = new global::Proto_FamilyBattleFamily();
          }
          input.ReadMessage(OccupyFamily);
          break;
        }
        case 90: {
          list_.AddEntriesFrom(ref input, _repeated_list_codec);
          break;
        }
        case 98: {
          signedFamilyList_.AddEntriesFrom(ref input, _repeated_signedFamilyList_codec);
          break;
        }
        // Both encodings of field 13 arrive here: 106 for a packed run and 104 for a single value,
        // and AddEntriesFrom handles each by its tag.
        case 106:
        case 104: {
          battleTime_.AddEntriesFrom(ref input, _repeated_battleTime_codec);
          break;
        }
        case 114: {
          battleFamily_.AddEntriesFrom(ref input, _repeated_battleFamily_codec);
          break;
        }
        case 122: {
          if (role_ == null) {
            Role = new global::Proto_PlayerInfo();
          }
          input.ReadMessage(Role);
          break;
        }
        // 128 and 136 are the decoded two-byte tags for fields 16 and 17 (16*8, 17*8), so the
        // parser matches each as one uint value.
        case 128: {
          ACampCount = input.ReadInt32();
          break;
        }
        case 136: {
          BCampCount = input.ReadInt32();
          break;
        }
      }
    }
  }
}

#endregion

#endregion Designer generated code
