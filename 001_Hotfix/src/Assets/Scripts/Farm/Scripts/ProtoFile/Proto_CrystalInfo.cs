/*
 * Stores 33 integer game values and moves them to and from the protobuf binary format through the
 * Google.Protobuf runtime. Reading starts at Parser, which builds an empty instance and lets
 * InternalMergeFrom assign each recognised tag to its property. Tags it does not recognise are
 * kept in _unknownFields. Writing goes through WriteTo, which reaches InternalWriteTo.
 * InternalWriteTo emits only non-zero fields in ascending field-number order and then the kept
 * unknown bytes. CalculateSize mirrors that layout byte for byte. Equals, GetHashCode, Clone and
 * MergeFrom all cover the same 33 fields plus the unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Sealed message type whose interfaces let the protobuf runtime parse, clone, compare and
/// serialise it. IBufferMessage is the path both the stream-based WriteTo and MergeFrom take,
/// through its span-based write and parse contexts.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_CrystalInfo : pb::IMessage<Proto_CrystalInfo>
    , pb::IMessage
    , global::System.IEquatable<Proto_CrystalInfo>
    , pb::IDeepCloneable<Proto_CrystalInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for the type; its factory lambda creates a fresh empty instance for every
  /// parse, so parsed messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CrystalInfo> _parser = new pb::MessageParser<Proto_CrystalInfo>(() => new Proto_CrystalInfo());
  /// <summary>
  /// Stays null until parsing meets a tag this type does not handle. It is then kept so that
  /// writing the message again reproduces those bytes. It also takes part in equality, hashing,
  /// size and merging.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CrystalInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message by its position in GameReflection's list of message types. The index
    // must match that list's order, or reflection and JSON formatting will describe the wrong
    // message.
    get { return global::GameReflection.Descriptor.MessageTypes[153]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Explicit interface form returning the same static descriptor, so code holding only an
    // IMessage reaches identical metadata.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CrystalInfo() {
  }

  /// <summary>
  /// Copy constructor behind Clone; every field is a plain int, so assigning each one gives a fully
  /// independent copy.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CrystalInfo(Proto_CrystalInfo other) : this() {
    level_ = other.level_;
    exp_ = other.exp_;
    nexpexp_ = other.nexpexp_;
    earthnum_ = other.earthnum_;
    waternum_ = other.waternum_;
    firenum_ = other.firenum_;
    windnum_ = other.windnum_;
    du_ = other.du_;
    dumax_ = other.dumax_;
    earth_ = other.earth_;
    water_ = other.water_;
    fire_ = other.fire_;
    wind_ = other.wind_;
    attack_ = other.attack_;
    def_ = other.def_;
    quick_ = other.quick_;
    magic_ = other.magic_;
    poison_ = other.poison_;
    sleep_ = other.sleep_;
    stone_ = other.stone_;
    drunk_ = other.drunk_;
    confusion_ = other.confusion_;
    amnesia_ = other.amnesia_;
    critical_ = other.critical_;
    counter_ = other.counter_;
    hitrate_ = other.hitrate_;
    avoid_ = other.avoid_;
    hp_ = other.hp_;
    mp_ = other.mp_;
    resetPoint_ = other.resetPoint_;
    neednum_ = other.neednum_;
    mogong_ = other.mogong_;
    recovery_ = other.recovery_;
    // The unknown-field set is cloned rather than shared, so a later merge into one message leaves
    // the other's unknown bytes untouched.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CrystalInfo Clone() {
    // Deep copy: the result compares Equal to this message but can be changed without affecting
    // it.
    return new Proto_CrystalInfo(this);
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 1;
  /// <summary>
  /// Like every field here, starts at 0, the proto3 default. A value of 0 cannot be told apart from
  /// "never set", and it is omitted when the message is written.
  /// </summary>
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Level {
    get { return level_; }
    set {
      // Setters store any int, negatives included, without a range check. A negative value is
      // legal but costs ten varint bytes on the wire.
      level_ = value;
    }
  }

  /// <summary>Field number for the "exp" field.</summary>
  public const int ExpFieldNumber = 2;
  private int exp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Exp {
    get { return exp_; }
    set {
      exp_ = value;
    }
  }

  /// <summary>Field number for the "nexpexp" field.</summary>
  public const int NexpexpFieldNumber = 3;
  private int nexpexp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Nexpexp {
    get { return nexpexp_; }
    set {
      nexpexp_ = value;
    }
  }

  /// <summary>Field number for the "earthnum" field.</summary>
  public const int EarthnumFieldNumber = 4;
  private int earthnum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Earthnum {
    get { return earthnum_; }
    set {
      earthnum_ = value;
    }
  }

  /// <summary>Field number for the "waternum" field.</summary>
  public const int WaternumFieldNumber = 5;
  private int waternum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Waternum {
    get { return waternum_; }
    set {
      waternum_ = value;
    }
  }

  /// <summary>Field number for the "firenum" field.</summary>
  public const int FirenumFieldNumber = 6;
  private int firenum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Firenum {
    get { return firenum_; }
    set {
      firenum_ = value;
    }
  }

  /// <summary>Field number for the "windnum" field.</summary>
  public const int WindnumFieldNumber = 7;
  private int windnum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Windnum {
    get { return windnum_; }
    set {
      windnum_ = value;
    }
  }

  /// <summary>Field number for the "du" field.</summary>
  public const int DuFieldNumber = 8;
  /// <summary>
  /// Each setter stores its value on its own. Nothing in this class relates one field to another,
  /// for example Du to Dumax or Exp to Nexpexp.
  /// </summary>
  private int du_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Du {
    get { return du_; }
    set {
      du_ = value;
    }
  }

  /// <summary>Field number for the "dumax" field.</summary>
  public const int DumaxFieldNumber = 9;
  private int dumax_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Dumax {
    get { return dumax_; }
    set {
      dumax_ = value;
    }
  }

  /// <summary>Field number for the "earth" field.</summary>
  public const int EarthFieldNumber = 10;
  private int earth_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Earth {
    get { return earth_; }
    set {
      earth_ = value;
    }
  }

  /// <summary>Field number for the "water" field.</summary>
  public const int WaterFieldNumber = 11;
  private int water_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Water {
    get { return water_; }
    set {
      water_ = value;
    }
  }

  /// <summary>Field number for the "fire" field.</summary>
  public const int FireFieldNumber = 12;
  private int fire_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Fire {
    get { return fire_; }
    set {
      fire_ = value;
    }
  }

  /// <summary>Field number for the "wind" field.</summary>
  public const int WindFieldNumber = 13;
  private int wind_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Wind {
    get { return wind_; }
    set {
      wind_ = value;
    }
  }

  /// <summary>Field number for the "attack" field.</summary>
  public const int AttackFieldNumber = 14;
  private int attack_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Attack {
    get { return attack_; }
    set {
      attack_ = value;
    }
  }

  /// <summary>Field number for the "def" field.</summary>
  public const int DefFieldNumber = 15;
  private int def_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Def {
    get { return def_; }
    set {
      def_ = value;
    }
  }

  /// <summary>Field number for the "quick" field.</summary>
  public const int QuickFieldNumber = 16;
  /// <summary>
  /// Field 16 is the first whose key no longer fits in one byte. Its tag is 16 &lt;&lt; 3 = 128,
  /// which becomes two varint bytes, so from here on writing and sizing use two-byte tags.
  /// </summary>
  private int quick_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Quick {
    get { return quick_; }
    set {
      quick_ = value;
    }
  }

  /// <summary>Field number for the "magic" field.</summary>
  public const int MagicFieldNumber = 17;
  private int magic_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Magic {
    get { return magic_; }
    set {
      magic_ = value;
    }
  }

  /// <summary>Field number for the "poison" field.</summary>
  public const int PoisonFieldNumber = 18;
  private int poison_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Poison {
    get { return poison_; }
    set {
      poison_ = value;
    }
  }

  /// <summary>Field number for the "sleep" field.</summary>
  public const int SleepFieldNumber = 19;
  private int sleep_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Sleep {
    get { return sleep_; }
    set {
      sleep_ = value;
    }
  }

  /// <summary>Field number for the "stone" field.</summary>
  public const int StoneFieldNumber = 20;
  private int stone_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Stone {
    get { return stone_; }
    set {
      stone_ = value;
    }
  }

  /// <summary>Field number for the "drunk" field.</summary>
  public const int DrunkFieldNumber = 21;
  private int drunk_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Drunk {
    get { return drunk_; }
    set {
      drunk_ = value;
    }
  }

  /// <summary>Field number for the "confusion" field.</summary>
  public const int ConfusionFieldNumber = 22;
  private int confusion_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Confusion {
    get { return confusion_; }
    set {
      confusion_ = value;
    }
  }

  /// <summary>Field number for the "amnesia" field.</summary>
  public const int AmnesiaFieldNumber = 23;
  private int amnesia_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Amnesia {
    get { return amnesia_; }
    set {
      amnesia_ = value;
    }
  }

  /// <summary>Field number for the "critical" field.</summary>
  public const int CriticalFieldNumber = 24;
  private int critical_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Critical {
    get { return critical_; }
    set {
      critical_ = value;
    }
  }

  /// <summary>Field number for the "counter" field.</summary>
  public const int CounterFieldNumber = 25;
  private int counter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Counter {
    get { return counter_; }
    set {
      counter_ = value;
    }
  }

  /// <summary>Field number for the "hitrate" field.</summary>
  public const int HitrateFieldNumber = 26;
  private int hitrate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Hitrate {
    get { return hitrate_; }
    set {
      hitrate_ = value;
    }
  }

  /// <summary>Field number for the "avoid" field.</summary>
  public const int AvoidFieldNumber = 27;
  private int avoid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Avoid {
    get { return avoid_; }
    set {
      avoid_ = value;
    }
  }

  /// <summary>Field number for the "hp" field.</summary>
  public const int HpFieldNumber = 28;
  private int hp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Hp {
    get { return hp_; }
    set {
      hp_ = value;
    }
  }

  /// <summary>Field number for the "mp" field.</summary>
  public const int MpFieldNumber = 29;
  private int mp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Mp {
    get { return mp_; }
    set {
      mp_ = value;
    }
  }

  /// <summary>Field number for the "resetPoint" field.</summary>
  public const int ResetPointFieldNumber = 30;
  private int resetPoint_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int ResetPoint {
    get { return resetPoint_; }
    set {
      resetPoint_ = value;
    }
  }

  /// <summary>Field number for the "neednum" field.</summary>
  public const int NeednumFieldNumber = 31;
  private int neednum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Neednum {
    get { return neednum_; }
    set {
      neednum_ = value;
    }
  }

  /// <summary>Field number for the "mogong" field.</summary>
  public const int MogongFieldNumber = 32;
  /// <summary>
  /// Field 32 gives tag 32 &lt;&lt; 3 = 256, encoded as the bytes 128, 2. This is the first field
  /// whose second tag byte is 2 instead of 1.
  /// </summary>
  private int mogong_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Mogong {
    get { return mogong_; }
    set {
      mogong_ = value;
    }
  }

  /// <summary>Field number for the "recovery" field.</summary>
  public const int RecoveryFieldNumber = 33;
  private int recovery_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Recovery {
    get { return recovery_; }
    set {
      recovery_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // A null argument or an object of another type becomes null through the as-cast, so both
    // return false through the typed overload.
    return Equals(other as Proto_CrystalInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CrystalInfo other) {
    // Null never equals an instance; the same reference is equal at once without comparing fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared in declaration order, and the first difference returns false, so the
    // order affects only speed and not the result.
    if (Level != other.Level) return false;
    if (Exp != other.Exp) return false;
    if (Nexpexp != other.Nexpexp) return false;
    if (Earthnum != other.Earthnum) return false;
    if (Waternum != other.Waternum) return false;
    if (Firenum != other.Firenum) return false;
    if (Windnum != other.Windnum) return false;
    if (Du != other.Du) return false;
    if (Dumax != other.Dumax) return false;
    if (Earth != other.Earth) return false;
    if (Water != other.Water) return false;
    if (Fire != other.Fire) return false;
    if (Wind != other.Wind) return false;
    if (Attack != other.Attack) return false;
    if (Def != other.Def) return false;
    if (Quick != other.Quick) return false;
    if (Magic != other.Magic) return false;
    if (Poison != other.Poison) return false;
    if (Sleep != other.Sleep) return false;
    if (Stone != other.Stone) return false;
    if (Drunk != other.Drunk) return false;
    if (Confusion != other.Confusion) return false;
    if (Amnesia != other.Amnesia) return false;
    if (Critical != other.Critical) return false;
    if (Counter != other.Counter) return false;
    if (Hitrate != other.Hitrate) return false;
    if (Avoid != other.Avoid) return false;
    if (Hp != other.Hp) return false;
    if (Mp != other.Mp) return false;
    if (ResetPoint != other.ResetPoint) return false;
    if (Neednum != other.Neednum) return false;
    if (Mogong != other.Mogong) return false;
    if (Recovery != other.Recovery) return false;
    // The static object.Equals treats two null sets as equal and a null set against a filled one
    // as unequal, so a message carrying unknown bytes differs from one without them.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-zero field. Skipping zeros keeps the hash
    // consistent with Equals, because an unset field and an explicit 0 are the same value.
    int hash = 1;
    if (Level != 0) hash ^= Level.GetHashCode();
    if (Exp != 0) hash ^= Exp.GetHashCode();
    if (Nexpexp != 0) hash ^= Nexpexp.GetHashCode();
    if (Earthnum != 0) hash ^= Earthnum.GetHashCode();
    if (Waternum != 0) hash ^= Waternum.GetHashCode();
    if (Firenum != 0) hash ^= Firenum.GetHashCode();
    if (Windnum != 0) hash ^= Windnum.GetHashCode();
    if (Du != 0) hash ^= Du.GetHashCode();
    if (Dumax != 0) hash ^= Dumax.GetHashCode();
    if (Earth != 0) hash ^= Earth.GetHashCode();
    if (Water != 0) hash ^= Water.GetHashCode();
    if (Fire != 0) hash ^= Fire.GetHashCode();
    if (Wind != 0) hash ^= Wind.GetHashCode();
    if (Attack != 0) hash ^= Attack.GetHashCode();
    if (Def != 0) hash ^= Def.GetHashCode();
    if (Quick != 0) hash ^= Quick.GetHashCode();
    if (Magic != 0) hash ^= Magic.GetHashCode();
    if (Poison != 0) hash ^= Poison.GetHashCode();
    if (Sleep != 0) hash ^= Sleep.GetHashCode();
    if (Stone != 0) hash ^= Stone.GetHashCode();
    if (Drunk != 0) hash ^= Drunk.GetHashCode();
    if (Confusion != 0) hash ^= Confusion.GetHashCode();
    if (Amnesia != 0) hash ^= Amnesia.GetHashCode();
    if (Critical != 0) hash ^= Critical.GetHashCode();
    if (Counter != 0) hash ^= Counter.GetHashCode();
    if (Hitrate != 0) hash ^= Hitrate.GetHashCode();
    if (Avoid != 0) hash ^= Avoid.GetHashCode();
    if (Hp != 0) hash ^= Hp.GetHashCode();
    if (Mp != 0) hash ^= Mp.GetHashCode();
    if (ResetPoint != 0) hash ^= ResetPoint.GetHashCode();
    if (Neednum != 0) hash ^= Neednum.GetHashCode();
    if (Mogong != 0) hash ^= Mogong.GetHashCode();
    if (Recovery != 0) hash ^= Recovery.GetHashCode();
    // The unknown-field set joins the hash only when present, matching its part in Equals.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Returns the JSON diagnostic form, which is meant for logs and debugging rather than for the
    // binary format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands the stream to the runtime, which calls InternalWriteTo below with a write context over
    // the stream's buffer.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each field is written as a key followed by a varint value, and only when non-zero, in
    // ascending field-number order. Unknown fields follow at the end.
    if (Level != 0) {
      // Key 8 is field 1 shifted left three bits with wire type 0, the varint type. Every key here
      // follows fieldNumber * 8.
      output.WriteRawTag(8);
      output.WriteInt32(Level);
    }
    if (Exp != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Exp);
    }
    if (Nexpexp != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Nexpexp);
    }
    if (Earthnum != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Earthnum);
    }
    if (Waternum != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Waternum);
    }
    if (Firenum != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Firenum);
    }
    if (Windnum != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Windnum);
    }
    if (Du != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Du);
    }
    if (Dumax != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Dumax);
    }
    if (Earth != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Earth);
    }
    if (Water != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(Water);
    }
    if (Fire != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(Fire);
    }
    if (Wind != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(Wind);
    }
    if (Attack != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(Attack);
    }
    if (Def != 0) {
      output.WriteRawTag(120);
      output.WriteInt32(Def);
    }
    if (Quick != 0) {
      // Two-byte key: 128 with the continuation bit, then 1, which decodes to 128, that is field
      // 16 with varint type. The same pattern continues through field 31.
      output.WriteRawTag(128, 1);
      output.WriteInt32(Quick);
    }
    if (Magic != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(Magic);
    }
    if (Poison != 0) {
      output.WriteRawTag(144, 1);
      output.WriteInt32(Poison);
    }
    if (Sleep != 0) {
      output.WriteRawTag(152, 1);
      output.WriteInt32(Sleep);
    }
    if (Stone != 0) {
      output.WriteRawTag(160, 1);
      output.WriteInt32(Stone);
    }
    if (Drunk != 0) {
      output.WriteRawTag(168, 1);
      output.WriteInt32(Drunk);
    }
    if (Confusion != 0) {
      output.WriteRawTag(176, 1);
      output.WriteInt32(Confusion);
    }
    if (Amnesia != 0) {
      output.WriteRawTag(184, 1);
      output.WriteInt32(Amnesia);
    }
    if (Critical != 0) {
      output.WriteRawTag(192, 1);
      output.WriteInt32(Critical);
    }
    if (Counter != 0) {
      output.WriteRawTag(200, 1);
      output.WriteInt32(Counter);
    }
    if (Hitrate != 0) {
      output.WriteRawTag(208, 1);
      output.WriteInt32(Hitrate);
    }
    if (Avoid != 0) {
      output.WriteRawTag(216, 1);
      output.WriteInt32(Avoid);
    }
    if (Hp != 0) {
      output.WriteRawTag(224, 1);
      output.WriteInt32(Hp);
    }
    if (Mp != 0) {
      output.WriteRawTag(232, 1);
      output.WriteInt32(Mp);
    }
    if (ResetPoint != 0) {
      output.WriteRawTag(240, 1);
      output.WriteInt32(ResetPoint);
    }
    if (Neednum != 0) {
      output.WriteRawTag(248, 1);
      output.WriteInt32(Neednum);
    }
    if (Mogong != 0) {
      // Key bytes 128, 2 decode to 256, that is field 32. InternalMergeFrom matches it as the
      // single value 256.
      output.WriteRawTag(128, 2);
      output.WriteInt32(Mogong);
    }
    if (Recovery != 0) {
      output.WriteRawTag(136, 2);
      output.WriteInt32(Recovery);
    }
    // Unknown fields are written after all known ones, so a message parsed and then written again
    // keeps them, though not necessarily at their original positions.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must agree exactly with InternalWriteTo, since callers use this total to size buffers or
    // length prefixes before writing. Any change to one method needs the same change in the other.
    int size = 0;
    if (Level != 0) {
      // Adds one key byte plus the varint length of the value. For example, Level = 300 takes 1 +
      // 2 = 3 bytes, because 300 needs nine bits, which is two seven-bit groups.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (Exp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exp);
    }
    if (Nexpexp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Nexpexp);
    }
    if (Earthnum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Earthnum);
    }
    if (Waternum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Waternum);
    }
    if (Firenum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Firenum);
    }
    if (Windnum != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Windnum);
    }
    if (Du != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Du);
    }
    if (Dumax != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dumax);
    }
    if (Earth != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Earth);
    }
    if (Water != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Water);
    }
    if (Fire != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fire);
    }
    if (Wind != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Wind);
    }
    if (Attack != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Attack);
    }
    if (Def != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Def);
    }
    if (Quick != 0) {
      // Fields 16 to 33 add two key bytes. For example, Hp = -1 costs 2 + 10 = 12 bytes, because
      // negative int32 values are sign-extended to ten varint bytes.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Quick);
    }
    if (Magic != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Magic);
    }
    if (Poison != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Poison);
    }
    if (Sleep != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Sleep);
    }
    if (Stone != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Stone);
    }
    if (Drunk != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Drunk);
    }
    if (Confusion != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Confusion);
    }
    if (Amnesia != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Amnesia);
    }
    if (Critical != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Critical);
    }
    if (Counter != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Counter);
    }
    if (Hitrate != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Hitrate);
    }
    if (Avoid != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Avoid);
    }
    if (Hp != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Hp);
    }
    if (Mp != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Mp);
    }
    if (ResetPoint != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ResetPoint);
    }
    if (Neednum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Neednum);
    }
    if (Mogong != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Mogong);
    }
    if (Recovery != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Recovery);
    }
    // Adds the exact byte count of any kept unknown fields, which InternalWriteTo also emits.
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CrystalInfo other) {
    // Merging from null leaves this message unchanged instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-zero values overwrite. Merging a message whose Level is 0 keeps this Level, so
    // MergeFrom cannot reset a field to 0; assign the property for that.
    if (other.Level != 0) {
      Level = other.Level;
    }
    if (other.Exp != 0) {
      Exp = other.Exp;
    }
    if (other.Nexpexp != 0) {
      Nexpexp = other.Nexpexp;
    }
    if (other.Earthnum != 0) {
      Earthnum = other.Earthnum;
    }
    if (other.Waternum != 0) {
      Waternum = other.Waternum;
    }
    if (other.Firenum != 0) {
      Firenum = other.Firenum;
    }
    if (other.Windnum != 0) {
      Windnum = other.Windnum;
    }
    if (other.Du != 0) {
      Du = other.Du;
    }
    if (other.Dumax != 0) {
      Dumax = other.Dumax;
    }
    if (other.Earth != 0) {
      Earth = other.Earth;
    }
    if (other.Water != 0) {
      Water = other.Water;
    }
    if (other.Fire != 0) {
      Fire = other.Fire;
    }
    if (other.Wind != 0) {
      Wind = other.Wind;
    }
    if (other.Attack != 0) {
      Attack = other.Attack;
    }
    if (other.Def != 0) {
      Def = other.Def;
    }
    if (other.Quick != 0) {
      Quick = other.Quick;
    }
    if (other.Magic != 0) {
      Magic = other.Magic;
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
    if (other.Hitrate != 0) {
      Hitrate = other.Hitrate;
    }
    if (other.Avoid != 0) {
      Avoid = other.Avoid;
    }
    if (other.Hp != 0) {
      Hp = other.Hp;
    }
    if (other.Mp != 0) {
      Mp = other.Mp;
    }
    if (other.ResetPoint != 0) {
      ResetPoint = other.ResetPoint;
    }
    if (other.Neednum != 0) {
      Neednum = other.Neednum;
    }
    if (other.Mogong != 0) {
      Mogong = other.Mogong;
    }
    if (other.Recovery != 0) {
      Recovery = other.Recovery;
    }
    // Unknown fields from both messages are combined rather than replaced, and the result is
    // stored back because the set may start out null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The runtime wraps the stream in a parse context and calls InternalMergeFrom. Fields already
    // set stay unless the input carries them.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current embedded message, which ends the
    // loop. Each tag holds the field number and wire type together, as fieldNumber * 8 + type.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed is stored raw, including a known field number sent with another
          // wire type. For example, tag 10 is field 1 as a length-delimited value, and it goes
          // here rather than into Level.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // A repeated occurrence of the same tag overwrites the previous value, so the last Level
          // in the input wins.
          Level = input.ReadInt32();
          break;
        }
        case 16: {
          Exp = input.ReadInt32();
          break;
        }
        case 24: {
          Nexpexp = input.ReadInt32();
          break;
        }
        case 32: {
          Earthnum = input.ReadInt32();
          break;
        }
        case 40: {
          Waternum = input.ReadInt32();
          break;
        }
        case 48: {
          Firenum = input.ReadInt32();
          break;
        }
        case 56: {
          Windnum = input.ReadInt32();
          break;
        }
        case 64: {
          Du = input.ReadInt32();
          break;
        }
        case 72: {
          Dumax = input.ReadInt32();
          break;
        }
        case 80: {
          Earth = input.ReadInt32();
          break;
        }
        case 88: {
          Water = input.ReadInt32();
          break;
        }
        case 96: {
          Fire = input.ReadInt32();
          break;
        }
        case 104: {
          Wind = input.ReadInt32();
          break;
        }
        case 112: {
          Attack = input.ReadInt32();
          break;
        }
        case 120: {
          Def = input.ReadInt32();
          break;
        }
        // The two-byte key 128, 1 arrives as the single decoded value 128, so these cases compare
        // plain decoded tags, not raw bytes.
        case 128: {
          Quick = input.ReadInt32();
          break;
        }
        case 136: {
          Magic = input.ReadInt32();
          break;
        }
        case 144: {
          Poison = input.ReadInt32();
          break;
        }
        case 152: {
          Sleep = input.ReadInt32();
          break;
        }
        case 160: {
          Stone = input.ReadInt32();
          break;
        }
        case 168: {
          Drunk = input.ReadInt32();
          break;
        }
        case 176: {
          Confusion = input.ReadInt32();
          break;
        }
        case 184: {
          Amnesia = input.ReadInt32();
          break;
        }
        case 192: {
          Critical = input.ReadInt32();
          break;
        }
        case 200: {
          Counter = input.ReadInt32();
          break;
        }
        case 208: {
          Hitrate = input.ReadInt32();
          break;
        }
        case 216: {
          Avoid = input.ReadInt32();
          break;
        }
        case 224: {
          Hp = input.ReadInt32();
          break;
        }
        case 232: {
          Mp = input.ReadInt32();
          break;
        }
        case 240: {
          ResetPoint = input.ReadInt32();
          break;
        }
        case 248: {
          Neednum = input.ReadInt32();
          break;
        }
        // Decoded tag 256 is field 32, written as bytes 128, 2 by InternalWriteTo. Case 264 is
        // field 33 in the same way.
        case 256: {
          Mogong = input.ReadInt32();
          break;
        }
        case 264: {
          Recovery = input.ReadInt32();
          break;
        }
      }
    }
  }
}

#endregion


#endregion Designer generated code
