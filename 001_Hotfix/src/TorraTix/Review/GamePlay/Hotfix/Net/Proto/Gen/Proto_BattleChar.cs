/*
 * Holds one battle character record as a protocol-buffers message and converts it to and from the
 * binary wire format. The message has 29 fields: 28 single int, string or bool values, and a
 * repeated list of Proto_BattleConfig messages. Bytes are read through Parser or
 * MergeFrom(CodedInputStream), and InternalMergeFrom walks the tags. Writing goes through WriteTo
 * into InternalWriteTo, and CalculateSize gives the same byte count ahead of time. Fields at their
 * default (0, false, empty string) are skipped on the wire, in the hash and in merges, so a zero
 * can't be told apart from an absent field. Tags this class doesn't recognize are kept in
 * _unknownFields and written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Proto_BattleChar : pb::IMessage<Proto_BattleChar>, pb::IBufferMessage {
    /// <summary>
    /// One shared parser for the type. Its factory creates a fresh empty Proto_BattleChar for each
    /// parse, and InternalMergeFrom then fills that instance from the input.
    /// </summary>
    private static readonly pb::MessageParser<Proto_BattleChar> _parser = new pb::MessageParser<Proto_BattleChar>(() => new Proto_BattleChar());
    /// <summary>
    /// Stays null until a tag that isn't in InternalMergeFrom's switch is read, or until a merge
    /// brings unknown fields in. That is why every use below either checks for null or passes it to
    /// an UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Parser.ParseFrom is the usual way to decode bytes into a new instance;
    /// MergeFrom(CodedInputStream) is the way to decode into an existing one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_BattleChar> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The schema is looked up by position in GameReflection's list of message types, so that
      // list must keep this message at position 35. Reflection-based tools such as the
      // JsonFormatter used by ToString read this descriptor.
      get { return global::GameReflection.Descriptor.MessageTypes[35]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface form, so code that holds only an IMessage reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_BattleChar() {
    }

    /// <summary>
    /// Copies every field of other. Ints and the bool are copied by value and the string is shared,
    /// since strings are immutable. Battleconfig is cloned so the two instances never share one
    /// list. A null other throws NullReferenceException at the first field read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_BattleChar(Proto_BattleChar other) : this() {
      index_ = other.index_;
      name_ = other.name_;
      animationId_ = other.animationId_;
      level_ = other.level_;
      hp_ = other.hp_;
      maxHp_ = other.maxHp_;
      mp_ = other.mp_;
      maxMp_ = other.maxMp_;
      bcflag_ = other.bcflag_;
      objindex_ = other.objindex_;
      accessrory_ = other.accessrory_;
      halo_ = other.halo_;
      earth_ = other.earth_;
      water_ = other.water_;
      fire_ = other.fire_;
      wind_ = other.wind_;
      categroy_ = other.categroy_;
      materiaId_ = other.materiaId_;
      // Without Clone the copy would hold the same RepeatedField, and adding to or clearing one
      // instance's Battleconfig would change the other as well.
      battleconfig_ = other.battleconfig_.Clone();
      tribe_ = other.tribe_;
      perfectpet_ = other.perfectpet_;
      mutation_ = other.mutation_;
      weaponsAnimid_ = other.weaponsAnimid_;
      baseAnimid_ = other.baseAnimid_;
      headDress_ = other.headDress_;
      dragon_ = other.dragon_;
      rideSkin_ = other.rideSkin_;
      roleHalo_ = other.roleHalo_;
      commondTime_ = other.commondTime_;
      // Unknown fields are cloned as well, so the copy writes out the same extra bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Goes through the copy constructor, so the result can be edited or merged into without
    /// touching this instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_BattleChar Clone() {
      return new Proto_BattleChar(this);
    }

    /// <summary>Field number for the "index" field.</summary>
    public const int IndexFieldNumber = 1;
    /// <summary>
    /// Field 1. As with every int field here, 0 means unset: it isn't written, hashed or merged.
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
    public const int NameFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string rather than null, so GetHashCode, InternalWriteTo, CalculateSize
    /// and MergeFrom can all read Name.Length without a null check.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // Null is refused with an ArgumentNullException, which keeps the never-null rule the other
        // methods rely on. To clear the name, assign the empty string.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "animationId" field.</summary>
    public const int AnimationIdFieldNumber = 3;
    private int animationId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int AnimationId {
      get { return animationId_; }
      set {
        animationId_ = value;
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 4;
    private int level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 5;
    private int hp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "maxHp" field.</summary>
    public const int MaxHpFieldNumber = 6;
    /// <summary>
    /// Hp and MaxHp are stored independently, and nothing in this class requires Hp to stay at or
    /// below MaxHp.
    /// </summary>
    private int maxHp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MaxHp {
      get { return maxHp_; }
      set {
        maxHp_ = value;
      }
    }

    /// <summary>Field number for the "mp" field.</summary>
    public const int MpFieldNumber = 7;
    private int mp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Mp {
      get { return mp_; }
      set {
        mp_ = value;
      }
    }

    /// <summary>Field number for the "maxMp" field.</summary>
    public const int MaxMpFieldNumber = 8;
    private int maxMp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MaxMp {
      get { return maxMp_; }
      set {
        maxMp_ = value;
      }
    }

    /// <summary>Field number for the "bcflag" field.</summary>
    public const int BcflagFieldNumber = 9;
    private int bcflag_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Bcflag {
      get { return bcflag_; }
      set {
        bcflag_ = value;
      }
    }

    /// <summary>Field number for the "objindex" field.</summary>
    public const int ObjindexFieldNumber = 10;
    private int objindex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Objindex {
      get { return objindex_; }
      set {
        objindex_ = value;
      }
    }

    /// <summary>Field number for the "accessrory" field.</summary>
    public const int AccessroryFieldNumber = 11;
    private int accessrory_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Accessrory {
      get { return accessrory_; }
      set {
        accessrory_ = value;
      }
    }

    /// <summary>Field number for the "halo" field.</summary>
    public const int HaloFieldNumber = 12;
    private int halo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Halo {
      get { return halo_; }
      set {
        halo_ = value;
      }
    }

    /// <summary>Field number for the "earth" field.</summary>
    public const int EarthFieldNumber = 13;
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
    public const int WaterFieldNumber = 14;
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
    public const int FireFieldNumber = 15;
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
    public const int WindFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first field whose tag needs two bytes on the wire. Its tag is (16 &lt;&lt;
    /// 3) | 0 = 128, which as a varint is the bytes 128, 1.
    /// </summary>
    private int wind_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Wind {
      get { return wind_; }
      set {
        wind_ = value;
      }
    }

    /// <summary>Field number for the "categroy" field.</summary>
    public const int CategroyFieldNumber = 17;
    private int categroy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Categroy {
      get { return categroy_; }
      set {
        categroy_ = value;
      }
    }

    /// <summary>Field number for the "materiaId" field.</summary>
    public const int MateriaIdFieldNumber = 18;
    private int materiaId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MateriaId {
      get { return materiaId_; }
      set {
        materiaId_ = value;
      }
    }

    /// <summary>Field number for the "battleconfig" field.</summary>
    public const int BattleconfigFieldNumber = 19;
    /// <summary>
    /// Codec for the repeated message field. The tag 154 is (19 &lt;&lt; 3) | 2, meaning field 19
    /// with the length-delimited wire type. Each element is parsed with Proto_BattleConfig.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_BattleConfig> _repeated_battleconfig_codec
        = pb::FieldCodec.ForMessage(154, global::Proto_BattleConfig.Parser);
    /// <summary>
    /// Read-only and exposed only through a getter, so callers change the list in place (Add,
    /// Clear, indexer) rather than replacing it. An empty list is the default and writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto_BattleConfig> battleconfig_ = new pbc::RepeatedField<global::Proto_BattleConfig>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_BattleConfig> Battleconfig {
      get { return battleconfig_; }
    }

    /// <summary>Field number for the "tribe" field.</summary>
    public const int TribeFieldNumber = 20;
    private int tribe_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Tribe {
      get { return tribe_; }
      set {
        tribe_ = value;
      }
    }

    /// <summary>Field number for the "perfectpet" field.</summary>
    public const int PerfectpetFieldNumber = 21;
    private int perfectpet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Perfectpet {
      get { return perfectpet_; }
      set {
        perfectpet_ = value;
      }
    }

    /// <summary>Field number for the "mutation" field.</summary>
    public const int MutationFieldNumber = 22;
    /// <summary>
    /// Bool field 22. False is the default and is skipped like a zero int, so the field costs 2 tag
    /// bytes plus 1 value byte only when it is true.
    /// </summary>
    private bool mutation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Mutation {
      get { return mutation_; }
      set {
        mutation_ = value;
      }
    }

    /// <summary>Field number for the "weapons_animid" field.</summary>
    public const int WeaponsAnimidFieldNumber = 23;
    private int weaponsAnimid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int WeaponsAnimid {
      get { return weaponsAnimid_; }
      set {
        weaponsAnimid_ = value;
      }
    }

    /// <summary>Field number for the "base_animid" field.</summary>
    public const int BaseAnimidFieldNumber = 24;
    private int baseAnimid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BaseAnimid {
      get { return baseAnimid_; }
      set {
        baseAnimid_ = value;
      }
    }

    /// <summary>Field number for the "head_dress" field.</summary>
    public const int HeadDressFieldNumber = 25;
    private int headDress_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int HeadDress {
      get { return headDress_; }
      set {
        headDress_ = value;
      }
    }

    /// <summary>Field number for the "dragon" field.</summary>
    public const int DragonFieldNumber = 26;
    private int dragon_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Dragon {
      get { return dragon_; }
      set {
        dragon_ = value;
      }
    }

    /// <summary>Field number for the "ride_skin" field.</summary>
    public const int RideSkinFieldNumber = 27;
    private int rideSkin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int RideSkin {
      get { return rideSkin_; }
      set {
        rideSkin_ = value;
      }
    }

    /// <summary>Field number for the "roleHalo" field.</summary>
    public const int RoleHaloFieldNumber = 28;
    private int roleHalo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int RoleHalo {
      get { return roleHalo_; }
      set {
        roleHalo_ = value;
      }
    }

    /// <summary>Field number for the "commondTime" field.</summary>
    public const int CommondTimeFieldNumber = 29;
    /// <summary>
    /// Field 29 is the highest field number in this message. Its tag, (29 &lt;&lt; 3) = 232, is
    /// written as the two bytes 232, 1.
    /// </summary>
    private int commondTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CommondTime {
      get { return commondTime_; }
      set {
        commondTime_ = value;
      }
    }

    /// <summary>
    /// The as cast turns null or any object that isn't a Proto_BattleChar into null, and the typed
    /// overload then returns false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_BattleChar);
    }

    /// <summary>
    /// Compares fields in field-number order and stops at the first difference. Name uses ordinal
    /// string equality and Battleconfig is compared element by element in order. Unknown fields
    /// must match too, so two messages that differ only in bytes this class can't name are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_BattleChar other) {
      // A null argument is never equal. The same reference is equal without any field being
      // checked.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Index != other.Index) return false;
      if (Name != other.Name) return false;
      if (AnimationId != other.AnimationId) return false;
      if (Level != other.Level) return false;
      if (Hp != other.Hp) return false;
      if (MaxHp != other.MaxHp) return false;
      if (Mp != other.Mp) return false;
      if (MaxMp != other.MaxMp) return false;
      if (Bcflag != other.Bcflag) return false;
      if (Objindex != other.Objindex) return false;
      if (Accessrory != other.Accessrory) return false;
      if (Halo != other.Halo) return false;
      if (Earth != other.Earth) return false;
      if (Water != other.Water) return false;
      if (Fire != other.Fire) return false;
      if (Wind != other.Wind) return false;
      if (Categroy != other.Categroy) return false;
      if (MateriaId != other.MateriaId) return false;
      if(!battleconfig_.Equals(other.battleconfig_)) return false;
      if (Tribe != other.Tribe) return false;
      if (Perfectpet != other.Perfectpet) return false;
      if (Mutation != other.Mutation) return false;
      if (WeaponsAnimid != other.WeaponsAnimid) return false;
      if (BaseAnimid != other.BaseAnimid) return false;
      if (HeadDress != other.HeadDress) return false;
      if (Dragon != other.Dragon) return false;
      if (RideSkin != other.RideSkin) return false;
      if (RoleHalo != other.RoleHalo) return false;
      if (CommondTime != other.CommondTime) return false;
      // The static object.Equals counts two null sets as equal and exactly one null as unequal.
      // Only when both sets exist does it call UnknownFieldSet's own Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-default field, following the same skip
      // rules as the writer. For example, with only Index = 5 set the result is 1 ^ 5 = 4, because
      // int.GetHashCode returns the value itself.
      int hash = 1;
      if (Index != 0) hash ^= Index.GetHashCode();
      // The empty-string default adds nothing to the hash, just like a zero int.
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (AnimationId != 0) hash ^= AnimationId.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
      if (Mp != 0) hash ^= Mp.GetHashCode();
      if (MaxMp != 0) hash ^= MaxMp.GetHashCode();
      if (Bcflag != 0) hash ^= Bcflag.GetHashCode();
      if (Objindex != 0) hash ^= Objindex.GetHashCode();
      if (Accessrory != 0) hash ^= Accessrory.GetHashCode();
      if (Halo != 0) hash ^= Halo.GetHashCode();
      if (Earth != 0) hash ^= Earth.GetHashCode();
      if (Water != 0) hash ^= Water.GetHashCode();
      if (Fire != 0) hash ^= Fire.GetHashCode();
      if (Wind != 0) hash ^= Wind.GetHashCode();
      if (Categroy != 0) hash ^= Categroy.GetHashCode();
      if (MateriaId != 0) hash ^= MateriaId.GetHashCode();
      // The list is folded in even when it is empty, and RepeatedField derives its hash from its
      // elements.
      hash ^= battleconfig_.GetHashCode();
      if (Tribe != 0) hash ^= Tribe.GetHashCode();
      if (Perfectpet != 0) hash ^= Perfectpet.GetHashCode();
      if (Mutation != false) hash ^= Mutation.GetHashCode();
      if (WeaponsAnimid != 0) hash ^= WeaponsAnimid.GetHashCode();
      if (BaseAnimid != 0) hash ^= BaseAnimid.GetHashCode();
      if (HeadDress != 0) hash ^= HeadDress.GetHashCode();
      if (Dragon != 0) hash ^= Dragon.GetHashCode();
      if (RideSkin != 0) hash ^= RideSkin.GetHashCode();
      if (RoleHalo != 0) hash ^= RoleHalo.GetHashCode();
      if (CommondTime != 0) hash ^= CommondTime.GetHashCode();
      // Unknown fields only take part in the hash once something has created the set.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the fields as JSON text for logs and the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to WriteRawMessage, which ends up in InternalWriteTo below. No length
      // prefix is written for the message itself, so callers that put several messages in one
      // stream must frame them.
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes each set field as its tag and then its value, in field-number order, producing
    /// exactly the bytes CalculateSize counts. A tag is (field &lt;&lt; 3) | wire type: Index is (1
    /// &lt;&lt; 3) | 0 = 8, and Name is (2 &lt;&lt; 3) | 2 = 18 because strings are
    /// length-delimited.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Zero is skipped. A reader of this class loses nothing, because every field starts at 0
      // before parsing.
      if (Index != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Index);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        // WriteString emits the UTF-8 byte length as a varint, then the bytes themselves.
        output.WriteString(Name);
      }
      if (AnimationId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(AnimationId);
      }
      if (Level != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Level);
      }
      if (Hp != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Hp);
      }
      if (MaxHp != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(MaxHp);
      }
      if (Mp != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Mp);
      }
      if (MaxMp != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(MaxMp);
      }
      if (Bcflag != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(Bcflag);
      }
      if (Objindex != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Objindex);
      }
      if (Accessrory != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Accessrory);
      }
      if (Halo != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Halo);
      }
      if (Earth != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(Earth);
      }
      if (Water != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(Water);
      }
      if (Fire != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(Fire);
      }
      if (Wind != 0) {
        // From field 16 on, the tag doesn't fit in one varint byte. 128 needs a continuation byte,
        // so it is written as 128, 1, and CalculateSize counts 2 bytes for it.
        output.WriteRawTag(128, 1);
        output.WriteInt32(Wind);
      }
      if (Categroy != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(Categroy);
      }
      if (MateriaId != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(MateriaId);
      }
      // Writes each element as its own entry: tag 154, a length prefix, then the element's bytes.
      // An empty list writes nothing. Placing it between fields 18 and 20 keeps the output in
      // field-number order.
      battleconfig_.WriteTo(ref output, _repeated_battleconfig_codec);
      if (Tribe != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(Tribe);
      }
      if (Perfectpet != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(Perfectpet);
      }
      if (Mutation != false) {
        output.WriteRawTag(176, 1);
        // A true value is written as the single byte 1 after its two-byte tag.
        output.WriteBool(Mutation);
      }
      if (WeaponsAnimid != 0) {
        output.WriteRawTag(184, 1);
        output.WriteInt32(WeaponsAnimid);
      }
      if (BaseAnimid != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(BaseAnimid);
      }
      if (HeadDress != 0) {
        output.WriteRawTag(200, 1);
        output.WriteInt32(HeadDress);
      }
      if (Dragon != 0) {
        output.WriteRawTag(208, 1);
        output.WriteInt32(Dragon);
      }
      if (RideSkin != 0) {
        output.WriteRawTag(216, 1);
        output.WriteInt32(RideSkin);
      }
      if (RoleHalo != 0) {
        output.WriteRawTag(224, 1);
        output.WriteInt32(RoleHalo);
      }
      if (CommondTime != 0) {
        output.WriteRawTag(232, 1);
        output.WriteInt32(CommondTime);
      }
      // Unknown fields always go last, after every known field, wherever they appeared in the
      // input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must count exactly the bytes InternalWriteTo produces, because buffers and length prefixes
      // are sized from this number. A field added to one of the two methods must be added to the
      // other. Each term is tag bytes plus value bytes: Level = 300 gives 1 + 2 = 3, since 300
      // needs two varint bytes.
      int size = 0;
      if (Index != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
      }
      if (Name.Length != 0) {
        // ComputeStringSize includes the length prefix and the UTF-8 bytes, so a 4-letter ASCII
        // name costs 1 + 1 + 4 = 6 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (AnimationId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AnimationId);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      // ComputeInt32Size sign-extends negative values to 64 bits, so any negative Hp, such as -1,
      // costs 1 + 10 bytes.
      if (Hp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
      }
      if (MaxHp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHp);
      }
      if (Mp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mp);
      }
      if (MaxMp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxMp);
      }
      if (Bcflag != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Bcflag);
      }
      if (Objindex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Objindex);
      }
      if (Accessrory != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Accessrory);
      }
      if (Halo != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Halo);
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
        // From field 16 onward the tag part is 2 bytes, matching the two-byte tags the writer
        // uses.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Wind);
      }
      if (Categroy != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Categroy);
      }
      if (MateriaId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MateriaId);
      }
      // The codec counts the tag, the length prefix and the body of every element.
      size += battleconfig_.CalculateSize(_repeated_battleconfig_codec);
      if (Tribe != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Tribe);
      }
      if (Perfectpet != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Perfectpet);
      }
      if (Mutation != false) {
        // Two tag bytes for field 22 plus one byte for true. False adds nothing.
        size += 2 + 1;
      }
      if (WeaponsAnimid != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(WeaponsAnimid);
      }
      if (BaseAnimid != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BaseAnimid);
      }
      if (HeadDress != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(HeadDress);
      }
      if (Dragon != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Dragon);
      }
      if (RideSkin != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RideSkin);
      }
      if (RoleHalo != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RoleHalo);
      }
      if (CommondTime != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(CommondTime);
      }
      if (_unknownFields != null) {
        // Counted last, in the same position as in the writer.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays other onto this message. Each non-default scalar in other replaces the current
    /// value, while defaults in other leave this unchanged, so a merge can never set a field back
    /// to 0, false or empty. Example: this has Hp = 50, and other has Hp = 0 and Level = 3; after
    /// the merge Hp is still 50 and Level is 3. A null other is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_BattleChar other) {
      if (other == null) {
        return;
      }
      if (other.Index != 0) {
        Index = other.Index;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.AnimationId != 0) {
        AnimationId = other.AnimationId;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.Hp != 0) {
        Hp = other.Hp;
      }
      if (other.MaxHp != 0) {
        MaxHp = other.MaxHp;
      }
      if (other.Mp != 0) {
        Mp = other.Mp;
      }
      if (other.MaxMp != 0) {
        MaxMp = other.MaxMp;
      }
      if (other.Bcflag != 0) {
        Bcflag = other.Bcflag;
      }
      if (other.Objindex != 0) {
        Objindex = other.Objindex;
      }
      if (other.Accessrory != 0) {
        Accessrory = other.Accessrory;
      }
      if (other.Halo != 0) {
        Halo = other.Halo;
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
      if (other.Categroy != 0) {
        Categroy = other.Categroy;
      }
      if (other.MateriaId != 0) {
        MateriaId = other.MateriaId;
      }
      // Battleconfig entries are appended, not replaced, so merging 2 entries into a list of 3
      // leaves 5. Clear the list first if it should be replaced.
      battleconfig_.Add(other.battleconfig_);
      if (other.Tribe != 0) {
        Tribe = other.Tribe;
      }
      if (other.Perfectpet != 0) {
        Perfectpet = other.Perfectpet;
      }
      if (other.Mutation != false) {
        Mutation = other.Mutation;
      }
      if (other.WeaponsAnimid != 0) {
        WeaponsAnimid = other.WeaponsAnimid;
      }
      if (other.BaseAnimid != 0) {
        BaseAnimid = other.BaseAnimid;
      }
      if (other.HeadDress != 0) {
        HeadDress = other.HeadDress;
      }
      if (other.Dragon != 0) {
        Dragon = other.Dragon;
      }
      if (other.RideSkin != 0) {
        RideSkin = other.RideSkin;
      }
      if (other.RoleHalo != 0) {
        RoleHalo = other.RoleHalo;
      }
      if (other.CommondTime != 0) {
        CommondTime = other.CommondTime;
      }
      // Unknown fields from both messages are combined rather than one set replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads from the stream into this instance through InternalMergeFrom. On a message that
      // already holds data, fields present in the input overwrite their values and Battleconfig
      // entries are added to the list.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // Loops until ReadTag returns 0 at the end of the input or of the current length limit. Each
      // known tag sets one field, so a field whose tag appears twice keeps the last value read.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed is stored as an unknown field so that it survives a
            // parse-and-write round trip. This includes a known field number sent with a different
            // wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Index = input.ReadInt32();
            break;
          }
          case 18: {
            // Goes through the Name setter, so the decoded string is subject to the same null
            // check as any assignment.
            Name = input.ReadString();
            break;
          }
          case 24: {
            AnimationId = input.ReadInt32();
            break;
          }
          case 32: {
            Level = input.ReadInt32();
            break;
          }
          case 40: {
            Hp = input.ReadInt32();
            break;
          }
          case 48: {
            MaxHp = input.ReadInt32();
            break;
          }
          case 56: {
            Mp = input.ReadInt32();
            break;
          }
          case 64: {
            MaxMp = input.ReadInt32();
            break;
          }
          case 72: {
            Bcflag = input.ReadInt32();
            break;
          }
          case 80: {
            Objindex = input.ReadInt32();
            break;
          }
          case 88: {
            Accessrory = input.ReadInt32();
            break;
          }
          case 96: {
            Halo = input.ReadInt32();
            break;
          }
          case 104: {
            Earth = input.ReadInt32();
            break;
          }
          case 112: {
            Water = input.ReadInt32();
            break;
          }
          case 120: {
            Fire = input.ReadInt32();
            break;
          }
          // ReadTag decodes the whole varint, so the two bytes 128, 1 arrive here as the single
          // value 128.
          case 128: {
            Wind = input.ReadInt32();
            break;
          }
          case 136: {
            Categroy = input.ReadInt32();
            break;
          }
          case 144: {
            MateriaId = input.ReadInt32();
            break;
          }
          case 154: {
            // Each tag 154 entry parses one Proto_BattleConfig and appends it. Entries may be
            // spread through the input, and all of them are kept in the order read.
            battleconfig_.AddEntriesFrom(ref input, _repeated_battleconfig_codec);
            break;
          }
          case 160: {
            Tribe = input.ReadInt32();
            break;
          }
          case 168: {
            Perfectpet = input.ReadInt32();
            break;
          }
          case 176: {
            // ReadBool treats any non-zero varint as true.
            Mutation = input.ReadBool();
            break;
          }
          case 184: {
            WeaponsAnimid = input.ReadInt32();
            break;
          }
          case 192: {
            BaseAnimid = input.ReadInt32();
            break;
          }
          case 200: {
            HeadDress = input.ReadInt32();
            break;
          }
          case 208: {
            Dragon = input.ReadInt32();
            break;
          }
          case 216: {
            RideSkin = input.ReadInt32();
            break;
          }
          case 224: {
            RoleHalo = input.ReadInt32();
            break;
          }
          case 232: {
            // Last known field. Tags for field numbers above 29 fall to the default case.
            CommondTime = input.ReadInt32();
            break;
          }
        }
      }
    }
}

#endregion
