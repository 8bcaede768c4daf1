/*
 * Defines two Protocol Buffers messages: one carries a type string, an optional nested
 * Proto_TeamConfig and a kUid string, and the other carries fifteen int32 values. Each class runs
 * the same cycle. A static parser creates an empty instance, InternalMergeFrom fills it tag by tag
 * from a ParseContext, and InternalWriteTo writes the non-default fields in field-number order,
 * followed by any preserved unknown fields. CalculateSize must predict exactly the bytes
 * InternalWriteTo produces, because nested messages are written behind a length prefix. Copying,
 * merging, equality and hashing all treat a default value (empty string, zero, null message) as
 * absent.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Messages
/// <summary>
/// Message with two strings and one nested message. The strings are never null through their
/// setters. Config is null whenever no config was set or parsed, and that null is what marks the
/// field as absent on the wire.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_CS_TeamConfig : pb::IMessage<Proto_CS_TeamConfig>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory returns a fresh empty instance for every parse, so parsed messages
  /// never share state through it.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_TeamConfig> _parser = new pb::MessageParser<Proto_CS_TeamConfig>(() => new Proto_CS_TeamConfig());
  /// <summary>
  /// Holds fields whose tags this class does not recognise. It stays null until one is read, and
  /// InternalWriteTo writes it back after the known fields, so unrecognised data survives a
  /// read-modify-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;

  /// <summary>Field number for the "config" field.</summary>
  public const int ConfigFieldNumber = 2;

  /// <summary>
  /// The empty string is the default and counts as absent: it is neither written nor hashed.
  /// </summary>
  private string type_ = "";
  /// <summary>
  /// Null means absent. InternalWriteTo, CalculateSize and GetHashCode all skip it, and parsing or
  /// merging creates it only when needed.
  /// </summary>
  private Proto_TeamConfig config_;

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Field 99 needs a two-byte tag because (99 &lt;&lt; 3) | 2 = 794 does not fit in one varint
  /// byte; see InternalWriteTo and CalculateSize.
  /// </summary>
  private string kUid_ = "";

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_TeamConfig> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by position in GameReflection's message list, so the
    // index is right only while that list keeps its order.
    get { return global::GameReflection.Descriptor.MessageTypes[241]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_TeamConfig() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_TeamConfig(Proto_CS_TeamConfig other) : this() {
    type_ = other.type_;
    // Config is deep-copied, so editing the clone's nested message leaves this one untouched.
    // Strings are immutable and can be shared.
    config_ = other.config_ != null ? other.config_.Clone() : null;
    kUid_ = other.kUid_;
    // The unknown-field set is cloned as well, so later merges into one message do not show up in
    // the other.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_TeamConfig Clone() {
    return new Proto_CS_TeamConfig(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      // Rejects null with an exception from ProtoPreconditions. To clear the field, assign an
      // empty string, which is then not serialized.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TeamConfig Config {
    get { return config_; }
    set {
      // Unlike the string setters, this setter accepts null, which makes the field absent again.
      config_ = value;
    }
  }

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
    // Any object that is not a Proto_CS_TeamConfig becomes null through the cast and so compares
    // unequal.
    return Equals(other as Proto_CS_TeamConfig);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_TeamConfig other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    // object.Equals handles null on either side: two nulls are equal, but null and an empty
    // Proto_TeamConfig are not. Presence of Config therefore matters here, while an unset string
    // and an empty one compare equal.
    if (!object.Equals(Config, other.Config)) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field, so a message with only defaults
    // hashes to 1, apart from any unknown fields. Equal messages always agree; unequal ones may
    // collide.
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (config_ != null) hash ^= Config.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON-style text through JsonFormatter for logging and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Forwards to InternalWriteTo through the buffer-based writer.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is (field number << 3) | wire type. For type this is (1 << 3) | 2 = 10, wire type 2
    // meaning length-delimited.
    if (Type.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (config_ != null) {
      // Tag 18 = (2 << 3) | 2. WriteMessage writes Config's size before its bytes, which is why
      // Config's size calculation has to be exact.
      output.WriteRawTag(18);
      output.WriteMessage(Config);
    }
    if (KUid.Length != 0) {
      // 794 as a varint: the low seven bits, 794 & 127 = 26, plus the continuation bit give 154,
      // and 794 >> 7 = 6 forms the second byte.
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
    int size = 0;
    if (Type.Length != 0) {
      // The 1 is the one-byte tag. ComputeStringSize adds the length prefix and the UTF-8 bytes,
      // so "ab" costs 1 + 2 = 3 and the whole field takes 4 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (config_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Config);
    }
    if (KUid.Length != 0) {
      // The 2 matches the two tag bytes written for kUid in InternalWriteTo.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_TeamConfig other) {
    // Merging null does nothing and raises no error.
    if (other == null) {
      return;
    }
    // Only non-empty values overwrite, so merging cannot clear a string that is already set here.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    // The nested message is merged field by field into the existing Config rather than replacing
    // it. A new Config is created first only when this side has none.
    if (other.config_ != null) {
      if (config_ == null) {
        Config = new global::Proto_TeamConfig();
      }
      Config.MergeFrom(other.Config);
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown fields from both sides are combined into one set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads through ReadRawMessage, which ends up in InternalMergeFrom below. Fields already set
    // are overwritten or merged, not reset first.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once this message's data is exhausted, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Tags with no case are stored as unknown fields instead of being dropped. This includes
          // a known field number arriving with an unexpected wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A repeated occurrence of tag 10 overwrites the earlier one, so the last value wins.
          Type = input.ReadString();
          break;
        }
        case 18: {
          // Repeated occurrences of tag 18 merge into the same Config instance, matching the
          // behaviour of MergeFrom.
          if (config_ == null) {
            Config = new global::Proto_TeamConfig();
          }
          input.ReadMessage(Config);
          break;
        }
        // 794 is the decoded value of kUid's two-byte tag, as ReadTag returns it.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message of fifteen int32 values numbered 1 to 15. Each uses the varint wire type, and zero
/// stands for absent throughout.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_TitleBuff : pb::IMessage<Proto_TitleBuff>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser that hands each parse a new empty instance.
  /// </summary>
  private static readonly pb::MessageParser<Proto_TitleBuff> _parser = new pb::MessageParser<Proto_TitleBuff>(() => new Proto_TitleBuff());
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "hp" field.</summary>
  public const int HpFieldNumber = 1;
  /// <summary>
  /// Every int field defaults to 0, and InternalWriteTo never writes a 0. A value explicitly set to
  /// 0 and a value never set are therefore indistinguishable after a round trip.
  /// </summary>
  private int hp_;

  /// <summary>Field number for the "fp" field.</summary>
  public const int FpFieldNumber = 2;
  private int fp_;

  /// <summary>Field number for the "atk" field.</summary>
  public const int AtkFieldNumber = 3;
  private int atk_;

  /// <summary>Field number for the "def" field.</summary>
  public const int DefFieldNumber = 4;
  private int def_;

  /// <summary>Field number for the "quick" field.</summary>
  public const int QuickFieldNumber = 5;
  private int quick_;

  /// <summary>Field number for the "poison" field.</summary>
  public const int PoisonFieldNumber = 6;
  private int poison_;

  /// <summary>Field number for the "sleep" field.</summary>
  public const int SleepFieldNumber = 7;
  private int sleep_;

  /// <summary>Field number for the "stone" field.</summary>
  public const int StoneFieldNumber = 8;
  private int stone_;

  /// <summary>Field number for the "drunk" field.</summary>
  public const int DrunkFieldNumber = 9;
  private int drunk_;

  /// <summary>Field number for the "confusion" field.</summary>
  public const int ConfusionFieldNumber = 10;
  private int confusion_;

  /// <summary>Field number for the "amnesia" field.</summary>
  public const int AmnesiaFieldNumber = 11;
  private int amnesia_;

  /// <summary>Field number for the "critical" field.</summary>
  public const int CriticalFieldNumber = 12;
  private int critical_;

  /// <summary>Field number for the "counter" field.</summary>
  public const int CounterFieldNumber = 13;
  private int counter_;

  /// <summary>Field number for the "hit" field.</summary>
  public const int HitFieldNumber = 14;
  private int hit_;

  /// <summary>Field number for the "avoid" field.</summary>
  public const int AvoidFieldNumber = 15;
  private int avoid_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_TitleBuff> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position in GameReflection's message list, directly after the 241 used by
    // Proto_CS_TeamConfig.
    get { return global::GameReflection.Descriptor.MessageTypes[242]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TitleBuff() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TitleBuff(Proto_TitleBuff other) : this() {
    // All fields are value types, so a plain field-by-field assignment makes a full copy; only the
    // unknown-field set needs cloning.
    hp_ = other.hp_;
    fp_ = other.fp_;
    atk_ = other.atk_;
    def_ = other.def_;
    quick_ = other.quick_;
    poison_ = other.poison_;
    sleep_ = other.sleep_;
    stone_ = other.stone_;
    drunk_ = other.drunk_;
    confusion_ = other.confusion_;
    amnesia_ = other.amnesia_;
    critical_ = other.critical_;
    counter_ = other.counter_;
    hit_ = other.hit_;
    avoid_ = other.avoid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TitleBuff Clone() {
    return new Proto_TitleBuff(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Hp {
    get { return hp_; }
    set {
      hp_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Fp {
    get { return fp_; }
    set {
      fp_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Atk {
    get { return atk_; }
    set {
      atk_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Def {
    get { return def_; }
    set {
      def_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Quick {
    get { return quick_; }
    set {
      quick_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Poison {
    get { return poison_; }
    set {
      poison_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Sleep {
    get { return sleep_; }
    set {
      sleep_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Stone {
    get { return stone_; }
    set {
      stone_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Drunk {
    get { return drunk_; }
    set {
      drunk_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Confusion {
    get { return confusion_; }
    set {
      confusion_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Amnesia {
    get { return amnesia_; }
    set {
      amnesia_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Critical {
    get { return critical_; }
    set {
      critical_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Counter {
    get { return counter_; }
    set {
      counter_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Hit {
    get { return hit_; }
    set {
      hit_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Avoid {
    get { return avoid_; }
    set {
      avoid_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_TitleBuff);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_TitleBuff other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares every field, including zeros, and then requires the unknown fields to match too.
    if (Hp != other.Hp) return false;
    if (Fp != other.Fp) return false;
    if (Atk != other.Atk) return false;
    if (Def != other.Def) return false;
    if (Quick != other.Quick) return false;
    if (Poison != other.Poison) return false;
    if (Sleep != other.Sleep) return false;
    if (Stone != other.Stone) return false;
    if (Drunk != other.Drunk) return false;
    if (Confusion != other.Confusion) return false;
    if (Amnesia != other.Amnesia) return false;
    if (Critical != other.Critical) return false;
    if (Counter != other.Counter) return false;
    if (Hit != other.Hit) return false;
    if (Avoid != other.Avoid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Int32.GetHashCode returns the value itself, so equal values cancel under XOR. Hp = 5 and Atk
    // = 5 give 1 ^ 5 ^ 5 = 1, the same hash as an empty message, so only Equals decides equality.
    if (Hp != 0) hash ^= Hp.GetHashCode();
    if (Fp != 0) hash ^= Fp.GetHashCode();
    if (Atk != 0) hash ^= Atk.GetHashCode();
    if (Def != 0) hash ^= Def.GetHashCode();
    if (Quick != 0) hash ^= Quick.GetHashCode();
    if (Poison != 0) hash ^= Poison.GetHashCode();
    if (Sleep != 0) hash ^= Sleep.GetHashCode();
    if (Stone != 0) hash ^= Stone.GetHashCode();
    if (Drunk != 0) hash ^= Drunk.GetHashCode();
    if (Confusion != 0) hash ^= Confusion.GetHashCode();
    if (Amnesia != 0) hash ^= Amnesia.GetHashCode();
    if (Critical != 0) hash ^= Critical.GetHashCode();
    if (Counter != 0) hash ^= Counter.GetHashCode();
    if (Hit != 0) hash ^= Hit.GetHashCode();
    if (Avoid != 0) hash ^= Avoid.GetHashCode();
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
    // Forwards to InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Hp != 0) {
      // Tag 8 = (1 << 3) | 0. Wire type 0 (varint) adds nothing, so every tag here is the field
      // number times eight. Avoid at field 15 gets 120, still a single byte.
      output.WriteRawTag(8);
      // WriteInt32 writes a negative value sign-extended to 64 bits, so Hp = -1 costs ten bytes
      // after the tag.
      output.WriteInt32(Hp);
    }
    if (Fp != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Fp);
    }
    if (Atk != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Atk);
    }
    if (Def != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Def);
    }
    if (Quick != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Quick);
    }
    if (Poison != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Poison);
    }
    if (Sleep != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Sleep);
    }
    if (Stone != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Stone);
    }
    if (Drunk != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Drunk);
    }
    if (Confusion != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Confusion);
    }
    if (Amnesia != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(Amnesia);
    }
    if (Critical != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(Critical);
    }
    if (Counter != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(Counter);
    }
    if (Hit != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(Hit);
    }
    if (Avoid != 0) {
      output.WriteRawTag(120);
      output.WriteInt32(Avoid);
    }
    // Unknown fields come last, after field 15.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Hp != 0) {
      // One byte for the tag plus the varint length of the value: 1 byte for 0..127, 2 bytes for
      // 128..16383, and 10 bytes for any negative number. For example, Hp = 300 adds 1 + 2 = 3.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
    }
    if (Fp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fp);
    }
    if (Atk != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Atk);
    }
    if (Def != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Def);
    }
    if (Quick != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quick);
    }
    if (Poison != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Poison);
    }
    if (Sleep != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sleep);
    }
    if (Stone != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Stone);
    }
    if (Drunk != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Drunk);
    }
    if (Confusion != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Confusion);
    }
    if (Amnesia != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Amnesia);
    }
    if (Critical != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Critical);
    }
    if (Counter != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Counter);
    }
    if (Hit != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hit);
    }
    if (Avoid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Avoid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_TitleBuff other) {
    if (other == null) {
      return;
    }
    // A zero never overwrites, so merging cannot reset a value to 0. To clear a field, assign 0
    // directly.
    if (other.Hp != 0) {
      Hp = other.Hp;
    }
    if (other.Fp != 0) {
      Fp = other.Fp;
    }
    if (other.Atk != 0) {
      Atk = other.Atk;
    }
    if (other.Def != 0) {
      Def = other.Def;
    }
    if (other.Quick != 0) {
      Quick = other.Quick;
    }
    if (other.Poison != 0) {
      Poison = other.Poison;
    }
    if (other.Sleep != 0) {
      Sleep = other.Sleep;
    }
    if (other.Stone != 0) {
      Stone = other.Stone;
    }
    if (other.Drunk != 0) {
      Drunk = other.Drunk;
    }
    if (other.Confusion != 0) {
      Confusion = other.Confusion;
    }
    if (other.Amnesia != 0) {
      Amnesia = other.Amnesia;
    }
    if (other.Critical != 0) {
      Critical = other.Critical;
    }
    if (other.Counter != 0) {
      Counter = other.Counter;
    }
    if (other.Hit != 0) {
      Hit = other.Hit;
    }
    if (other.Avoid != 0) {
      Avoid = other.Avoid;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Goes through ReadRawMessage into InternalMergeFrom below, on top of whatever values this
    // instance already holds.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Reads until ReadTag returns 0. Given the bytes 08 05 18 0A, tag 8 sets Hp to 5 and tag 24
    // sets Atk to 10.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised tags are kept as unknown fields. Examples are field 16, or field 1 sent
          // length-delimited as tag 10.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Hp = input.ReadInt32();
          break;
        }
        case 16: {
          Fp = input.ReadInt32();
          break;
        }
        case 24: {
          Atk = input.ReadInt32();
          break;
        }
        case 32: {
          Def = input.ReadInt32();
          break;
        }
        case 40: {
          Quick = input.ReadInt32();
          break;
        }
        case 48: {
          Poison = input.ReadInt32();
          break;
        }
        case 56: {
          Sleep = input.ReadInt32();
          break;
        }
        case 64: {
          Stone = input.ReadInt32();
          break;
        }
        case 72: {
          Drunk = input.ReadInt32();
          break;
        }
        case 80: {
          Confusion = input.ReadInt32();
          break;
        }
        case 88: {
          Amnesia = input.ReadInt32();
          break;
        }
        case 96: {
          Critical = input.ReadInt32();
          break;
        }
        case 104: {
          Counter = input.ReadInt32();
          break;
        }
        case 112: {
          Hit = input.ReadInt32();
          break;
        }
        case 120: {
          // Tag 120 = (15 << 3) | 0, the last known field.
          Avoid = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion
