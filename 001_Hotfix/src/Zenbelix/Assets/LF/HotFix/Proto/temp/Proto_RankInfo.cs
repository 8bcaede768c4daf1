/// <summary>
/// Holds a record of 21 fields (integers, strings and one nested award list) and converts it to and
/// from the protobuf wire format. Parsing enters through Parser or MergeFrom(CodedInputStream),
/// both of which reach InternalMergeFrom. Writing enters through WriteTo, which reaches
/// InternalWriteTo, and CalculateSize must agree byte for byte with what InternalWriteTo emits. A
/// field left at its default (0, "" or a null Alist) is skipped when writing, sizing, hashing and
/// merging, so a default value cannot be told apart from an unset one. Tags that match no field are
/// kept in _unknownFields and written back out, so that data survives a parse-and-write round trip.
/// </summary>
[System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_RankInfo : Google.Protobuf.IMessage<Proto_RankInfo>, Google.Protobuf.IMessage, System.IEquatable<Proto_RankInfo>, Google.Protobuf.IDeepCloneable<Proto_RankInfo>, Google.Protobuf.IBufferMessage {
  /// <summary>
  /// The parser builds each message through the parameterless constructor, so a parsed instance
  /// starts from the field initializers' defaults before input is merged in.
  /// </summary>
  private static readonly Google.Protobuf.MessageParser<Proto_RankInfo> _parser = new Google.Protobuf.MessageParser<Proto_RankInfo>(() => new Proto_RankInfo());
  /// <summary>
  /// Holds fields read from input whose tag matches no case in InternalMergeFrom. It stays null
  /// until the first such field arrives, which is why every method that uses it checks for null.
  /// </summary>
  private Google.Protobuf.UnknownFieldSet _unknownFields;

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static Google.Protobuf.MessageParser<Proto_RankInfo> Parser { get { return _parser; } }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
    // Looked up by position in GameReflection.Descriptor.MessageTypes, so this index has to point
    // at this message's entry for reflection-based features such as ToString to see the right
    // fields.
    get { return GameReflection.Descriptor.MessageTypes[305]; }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// A proto3 scalar: 0 doubles as "absent", so a value of 0 is never written to the wire.
  /// </summary>
  private int id_;

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 2;
  /// <summary>
  /// String fields start as "" rather than null, and their setters reject null. This lets the other
  /// methods read .Length without a null check.
  /// </summary>
  private string name_ = "";

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 3;
  private int level_;

  /// <summary>Field number for the "graNo" field.</summary>
  public const int GraNoFieldNumber = 4;
  private int graNo_;

  /// <summary>Field number for the "family" field.</summary>
  public const int FamilyFieldNumber = 5;
  private string family_ = "";

  /// <summary>Field number for the "moshi" field.</summary>
  public const int MoshiFieldNumber = 6;
  private int moshi_;

  /// <summary>Field number for the "job" field.</summary>
  public const int JobFieldNumber = 7;
  private string job_ = "";

  /// <summary>Field number for the "cdkey" field.</summary>
  public const int CdkeyFieldNumber = 8;
  private string cdkey_ = "";

  /// <summary>Field number for the "seal" field.</summary>
  public const int SealFieldNumber = 9;
  private int seal_;

  /// <summary>Field number for the "kill" field.</summary>
  public const int KillFieldNumber = 10;
  private int kill_;

  /// <summary>Field number for the "fame" field.</summary>
  public const int FameFieldNumber = 11;
  private int fame_;

  /// <summary>Field number for the "score" field.</summary>
  public const int ScoreFieldNumber = 12;
  private int score_;

  /// <summary>Field number for the "apk" field.</summary>
  public const int ApkFieldNumber = 13;
  private int apk_;

  /// <summary>Field number for the "time" field.</summary>
  public const int TimeFieldNumber = 14;
  private int time_;

  /// <summary>Field number for the "alist" field.</summary>
  public const int AlistFieldNumber = 15;
  /// <summary>
  /// The only message-typed field. Unlike the scalars it may be null, and null, rather than an
  /// empty list, marks it as absent.
  /// </summary>
  private Proto_AwardList alist_;

  /// <summary>Field number for the "roleHalo" field.</summary>
  public const int RoleHaloFieldNumber = 16;
  /// <summary>
  /// Fields 16 to 21 have tags of 128 or more, which take two varint bytes. This is why their write
  /// calls pass two bytes and their size terms add 2 instead of 1.
  /// </summary>
  private int roleHalo_;

  /// <summary>Field number for the "head_dress" field.</summary>
  public const int HeadDressFieldNumber = 17;
  private int headDress_;

  /// <summary>Field number for the "ride_skin" field.</summary>
  public const int RideSkinFieldNumber = 18;
  private int rideSkin_;

  /// <summary>Field number for the "base_gra_no" field.</summary>
  public const int BaseGraNoFieldNumber = 19;
  private int baseGraNo_;

  /// <summary>Field number for the "power" field.</summary>
  public const int PowerFieldNumber = 20;
  private int power_;

  /// <summary>Field number for the "pet_name" field.</summary>
  public const int PetNameFieldNumber = 21;
  private string petName_ = "";

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_RankInfo() {
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_RankInfo(Proto_RankInfo other) : this() {
    // Value fields and strings are copied directly; .NET strings are immutable, so sharing them
    // between the copies is harmless.
    id_ = other.id_;
    name_ = other.name_;
    level_ = other.level_;
    graNo_ = other.graNo_;
    family_ = other.family_;
    moshi_ = other.moshi_;
    job_ = other.job_;
    cdkey_ = other.cdkey_;
    seal_ = other.seal_;
    kill_ = other.kill_;
    fame_ = other.fame_;
    score_ = other.score_;
    apk_ = other.apk_;
    time_ = other.time_;
    // The nested message is cloned rather than shared, so changing the copy's Alist cannot alter
    // the source; null stays null.
    alist_ = other.alist_ != null ? other.alist_.Clone() : null;
    roleHalo_ = other.roleHalo_;
    headDress_ = other.headDress_;
    rideSkin_ = other.rideSkin_;
    baseGraNo_ = other.baseGraNo_;
    power_ = other.power_;
    petName_ = other.petName_;
    // Unknown fields are cloned as well, so a copy serializes to the same bytes as its source.
    _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_RankInfo Clone() {
    // Goes through the copy constructor, giving a deep copy of Alist and of the unknown fields.
    return new Proto_RankInfo(this);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, so clearing a string field means
      // assigning "" instead.
      name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int GraNo {
    get { return graNo_; }
    set {
      graNo_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Family {
    get { return family_; }
    set {
      family_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Moshi {
    get { return moshi_; }
    set {
      moshi_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Job {
    get { return job_; }
    set {
      job_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Cdkey {
    get { return cdkey_; }
    set {
      cdkey_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Seal {
    get { return seal_; }
    set {
      seal_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Kill {
    get { return kill_; }
    set {
      kill_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Fame {
    get { return fame_; }
    set {
      fame_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Score {
    get { return score_; }
    set {
      score_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Apk {
    get { return apk_; }
    set {
      apk_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Time {
    get { return time_; }
    set {
      time_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_AwardList Alist {
    get { return alist_; }
    set {
      // No null check here: assigning null removes the nested message, after which it is left out
      // of output, size and hash.
      alist_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int RoleHalo {
    get { return roleHalo_; }
    set {
      roleHalo_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int HeadDress {
    get { return headDress_; }
    set {
      headDress_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int RideSkin {
    get { return rideSkin_; }
    set {
      rideSkin_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int BaseGraNo {
    get { return baseGraNo_; }
    set {
      baseGraNo_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Power {
    get { return power_; }
    set {
      power_ = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string PetName {
    get { return petName_; }
    set {
      petName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // An argument of any other type becomes null through 'as', so the typed overload returns false
    // for it.
    return Equals(other as Proto_RankInfo);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_RankInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // A shortcut only; the field-by-field comparison below would reach the same result for the
    // same instance.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (Name != other.Name) return false;
    if (Level != other.Level) return false;
    if (GraNo != other.GraNo) return false;
    if (Family != other.Family) return false;
    if (Moshi != other.Moshi) return false;
    if (Job != other.Job) return false;
    if (Cdkey != other.Cdkey) return false;
    if (Seal != other.Seal) return false;
    if (Kill != other.Kill) return false;
    if (Fame != other.Fame) return false;
    if (Score != other.Score) return false;
    if (Apk != other.Apk) return false;
    if (Time != other.Time) return false;
    // object.Equals covers the cases where one or both Alist values are null, and otherwise defers
    // to Proto_AwardList's own equality.
    if (!object.Equals(Alist, other.Alist)) return false;
    if (RoleHalo != other.RoleHalo) return false;
    if (HeadDress != other.HeadDress) return false;
    if (RideSkin != other.RideSkin) return false;
    if (BaseGraNo != other.BaseGraNo) return false;
    if (Power != other.Power) return false;
    if (PetName != other.PetName) return false;
    // Unknown fields take part in equality: two messages with the same known fields but different
    // unrecognised data compare unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field. Fields at their default
    // contribute nothing, so messages that Equals treats as equal hash alike.
    int hash = 1;
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (GraNo != 0) hash ^= GraNo.GetHashCode();
    if (Family.Length != 0) hash ^= Family.GetHashCode();
    if (Moshi != 0) hash ^= Moshi.GetHashCode();
    if (Job.Length != 0) hash ^= Job.GetHashCode();
    if (Cdkey.Length != 0) hash ^= Cdkey.GetHashCode();
    if (Seal != 0) hash ^= Seal.GetHashCode();
    if (Kill != 0) hash ^= Kill.GetHashCode();
    if (Fame != 0) hash ^= Fame.GetHashCode();
    if (Score != 0) hash ^= Score.GetHashCode();
    if (Apk != 0) hash ^= Apk.GetHashCode();
    if (Time != 0) hash ^= Time.GetHashCode();
    if (alist_ != null) hash ^= Alist.GetHashCode();
    if (RoleHalo != 0) hash ^= RoleHalo.GetHashCode();
    if (HeadDress != 0) hash ^= HeadDress.GetHashCode();
    if (RideSkin != 0) hash ^= RideSkin.GetHashCode();
    if (BaseGraNo != 0) hash ^= BaseGraNo.GetHashCode();
    if (Power != 0) hash ^= Power.GetHashCode();
    if (PetName.Length != 0) hash ^= PetName.GetHashCode();
    // Unknown fields are hashed too, in line with their role in Equals.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON through the library's diagnostic formatter, meant for logging
    // and debugging output.
    return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below; this public method is the entry point
    // for writing to a stream.
    output.WriteRawMessage(this);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
    // Each tag is (field number << 3) | wire type. For Id that is 1<<3 | 0 (varint) = 8; for Name
    // it is 2<<3 | 2 (length-delimited) = 18. Fields are written in ascending field-number order
    // and only when non-default.
    if (Id != 0) {
      output.WriteRawTag(8);
      // A negative int32 is written as a sign-extended 64-bit varint, ten bytes long, so negative
      // values cost far more than small positive ones.
      output.WriteInt32(Id);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (Level != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Level);
    }
    if (GraNo != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(GraNo);
    }
    if (Family.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Family);
    }
    if (Moshi != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Moshi);
    }
    if (Job.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(Job);
    }
    if (Cdkey.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(Cdkey);
    }
    if (Seal != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Seal);
    }
    if (Kill != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Kill);
    }
    if (Fame != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(Fame);
    }
    if (Score != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(Score);
    }
    if (Apk != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(Apk);
    }
    if (Time != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(Time);
    }
    if (alist_ != null) {
      // Tag 122 is 15<<3 | 2. WriteMessage writes the nested message's length first and then its
      // bytes.
      output.WriteRawTag(122);
      output.WriteMessage(Alist);
    }
    if (RoleHalo != 0) {
      // Field 16 gives the tag 16<<3 | 0 = 128. As a varint this is two bytes: 128 (low seven bits
      // 0, with the continuation bit set), then 1 for the next seven bits.
      output.WriteRawTag(128, 1);
      output.WriteInt32(RoleHalo);
    }
    if (HeadDress != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(HeadDress);
    }
    if (RideSkin != 0) {
      output.WriteRawTag(144, 1);
      output.WriteInt32(RideSkin);
    }
    if (BaseGraNo != 0) {
      output.WriteRawTag(152, 1);
      output.WriteInt32(BaseGraNo);
    }
    if (Power != 0) {
      output.WriteRawTag(160, 1);
      output.WriteInt32(Power);
    }
    if (PetName.Length != 0) {
      // The tag is 21<<3 | 2 = 170. It also needs two varint bytes: 170 (low bits 42 plus the
      // continuation bit), then 1.
      output.WriteRawTag(170, 1);
      output.WriteString(PetName);
    }
    if (_unknownFields != null) {
      // Unrecognised fields are appended after all known ones, in the form in which they were
      // read.
      _unknownFields.WriteTo(ref output);
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Mirrors InternalWriteTo field for field, with each term being tag length plus payload
    // length. The total must equal the bytes actually written, because an enclosing message's
    // length prefix is taken from it.
    int size = 0;
    if (Id != 0) {
      // Worked example: Id = 300 gives a 1-byte tag plus a 2-byte varint (300 needs nine bits, so
      // two 7-bit groups), 3 bytes in all.
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Name.Length != 0) {
      // ComputeStringSize counts the UTF-8 byte length plus its length prefix, so a three-letter
      // ASCII name adds 1 + 1 + 3 = 5.
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
    }
    if (Level != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Level);
    }
    if (GraNo != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(GraNo);
    }
    if (Family.Length != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Family);
    }
    if (Moshi != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Moshi);
    }
    if (Job.Length != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Job);
    }
    if (Cdkey.Length != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Cdkey);
    }
    if (Seal != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Seal);
    }
    if (Kill != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Kill);
    }
    if (Fame != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Fame);
    }
    if (Score != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Score);
    }
    if (Apk != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Apk);
    }
    if (Time != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Time);
    }
    if (alist_ != null) {
      // ComputeMessageSize likewise includes the nested message's length prefix, matching what
      // WriteMessage emits.
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Alist);
    }
    if (RoleHalo != 0) {
      // The 2 here is the two-byte tag (128, 1) written for field 16. The same holds for fields 17
      // to 21.
      size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RoleHalo);
    }
    if (HeadDress != 0) {
      size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(HeadDress);
    }
    if (RideSkin != 0) {
      size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RideSkin);
    }
    if (BaseGraNo != 0) {
      size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(BaseGraNo);
    }
    if (Power != 0) {
      size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Power);
    }
    if (PetName.Length != 0) {
      size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(PetName);
    }
    if (_unknownFields != null) {
      // Unknown fields report their own encoded size, their tags included.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_RankInfo other) {
    // A null source is ignored rather than rejected.
    if (other == null) {
      return;
    }
    // Proto3 merge: a value in other overwrites this one only when it is non-default, so a merge
    // can never reset a field to 0 or "". Example: with this.Level = 5, other.Level = 0 leaves 5,
    // while other.Level = 7 makes it 7.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    if (other.GraNo != 0) {
      GraNo = other.GraNo;
    }
    if (other.Family.Length != 0) {
      Family = other.Family;
    }
    if (other.Moshi != 0) {
      Moshi = other.Moshi;
    }
    if (other.Job.Length != 0) {
      Job = other.Job;
    }
    if (other.Cdkey.Length != 0) {
      Cdkey = other.Cdkey;
    }
    if (other.Seal != 0) {
      Seal = other.Seal;
    }
    if (other.Kill != 0) {
      Kill = other.Kill;
    }
    if (other.Fame != 0) {
      Fame = other.Fame;
    }
    if (other.Score != 0) {
      Score = other.Score;
    }
    if (other.Apk != 0) {
      Apk = other.Apk;
    }
    if (other.Time != 0) {
      Time = other.Time;
    }
    if (other.alist_ != null) {
      // The nested message is merged into, not replaced; an empty one is created first when this
      // side has none.
      if (alist_ == null) {
        Alist = new Proto_AwardList();
      }
      Alist.MergeFrom(other.Alist);
    }
    if (other.RoleHalo != 0) {
      RoleHalo = other.RoleHalo;
    }
    if (other.HeadDress != 0) {
      HeadDress = other.HeadDress;
    }
    if (other.RideSkin != 0) {
      RideSkin = other.RideSkin;
    }
    if (other.BaseGraNo != 0) {
      BaseGraNo = other.BaseGraNo;
    }
    if (other.Power != 0) {
      Power = other.Power;
    }
    if (other.PetName.Length != 0) {
      PetName = other.PetName;
    }
    // Unknown fields from other are combined with this message's own. The helper's result is
    // stored back because _unknownFields may start out null.
    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Google.Protobuf.CodedInputStream input) {
    // ReadRawMessage calls back into InternalMergeFrom. Reading merges into the current contents
    // instead of clearing them, so parsing into a used instance keeps its earlier values wherever
    // the input is silent.
    input.ReadRawMessage(this);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; a valid field never has tag
    // 0, because field numbers start at 1.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        // Any tag not listed is stored as an unknown field rather than dropped. This includes a
        // known field number arriving with an unexpected wire type, such as tag 10 (field 1 as
        // length-delimited).
        default:
          _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // When a field occurs more than once in the input, the last value read wins for scalars
          // and strings.
          Id = input.ReadInt32();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 24: {
          Level = input.ReadInt32();
          break;
        }
        case 32: {
          GraNo = input.ReadInt32();
          break;
        }
        case 42: {
          Family = input.ReadString();
          break;
        }
        case 48: {
          Moshi = input.ReadInt32();
          break;
        }
        case 58: {
          Job = input.ReadString();
          break;
        }
        case 66: {
          Cdkey = input.ReadString();
          break;
        }
        case 72: {
          Seal = input.ReadInt32();
          break;
        }
        case 80: {
          Kill = input.ReadInt32();
          break;
        }
        case 88: {
          Fame = input.ReadInt32();
          break;
        }
        case 96: {
          Score = input.ReadInt32();
          break;
        }
        case 104: {
          Apk = input.ReadInt32();
          break;
        }
        case 112: {
          Time = input.ReadInt32();
          break;
        }
        case 122: {
          // A repeated occurrence of field 15 merges into the Alist already built rather than
          // replacing it, the same way MergeFrom(Proto_RankInfo) treats it.
          if (alist_ == null) {
            Alist = new Proto_AwardList();
          }
          input.ReadMessage(Alist);
          break;
        }
        // The switch matches the decoded tag value, so the two wire bytes 128, 1 arrive here as
        // the single number 128.
        case 128: {
          RoleHalo = input.ReadInt32();
          break;
        }
        case 136: {
          HeadDress = input.ReadInt32();
          break;
        }
        case 144: {
          RideSkin = input.ReadInt32();
          break;
        }
        case 152: {
          BaseGraNo = input.ReadInt32();
          break;
        }
        case 160: {
          Power = input.ReadInt32();
          break;
        }
        case 170: {
          PetName = input.ReadString();
          break;
        }
      }
    }
  }
}
