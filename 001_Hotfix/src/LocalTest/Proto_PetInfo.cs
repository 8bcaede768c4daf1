/*
 * Holds one pet record as a protobuf message and converts it to and from the protobuf binary wire
 * format with the Google.Protobuf runtime. Values sit in private backing fields behind plain
 * properties. The copy constructor, Equals, GetHashCode, InternalWriteTo, CalculateSize, MergeFrom
 * and InternalMergeFrom each walk the same field list in field-number order, so a field added to
 * one must be added to all. Writing runs WriteTo, then WriteRawMessage, then InternalWriteTo;
 * reading runs Parser or MergeFrom(CodedInputStream), then ReadRawMessage, then InternalMergeFrom.
 * Zero, false and empty-string scalars are skipped when writing and merging, and tags this class
 * does not know are kept in _unknownFields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

[System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_PetInfo : pb::IMessage<Proto_PetInfo>
    , pb::IBufferMessage
{
    /// <summary>
    /// A single static parser for all callers. Its factory lambda makes a new empty Proto_PetInfo
    /// for each parse, and the parser then fills that instance through InternalMergeFrom. Parsed
    /// messages therefore start from defaults and never from data left by an earlier parse.
    /// </summary>
    private static readonly pb::MessageParser<Proto_PetInfo> _parser = new pb::MessageParser<Proto_PetInfo>(() => new Proto_PetInfo());
    /// <summary>
    /// Holds every field read from the wire whose key matches no case in InternalMergeFrom. It
    /// stays null until the first such key arrives, so GetHashCode, InternalWriteTo and
    /// CalculateSize test it for null before use. Equals, the copy constructor and MergeFrom pass
    /// it to static helpers that take a null set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_PetInfo> Parser { get { return _parser; } }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position 12 in the MessageTypes list of
      // GameReflection.Descriptor, so that index has to stay in step with the order of messages
      // held there. JsonFormatter in ToString and other reflection-based code read field names and
      // numbers through this descriptor.
      get { return global::GameReflection.Descriptor.MessageTypes[12]; }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member, so code that holds only an IMessage gets the same static
      // descriptor as code that knows the concrete type.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its default: zero for the numbers, false for the two bools, empty
    /// strings for Name and FreeName, null for the three sub-messages, an empty skill list and no
    /// unknown fields. That all-default state writes zero bytes to the wire.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_PetInfo() {
    }

    /// <summary>
    /// Builds an independent copy. Numbers and bools are copied by value, and strings are shared by
    /// reference because .NET strings cannot be changed in place. The skill list, the three
    /// sub-messages and the unknown-field set are each cloned through their own Clone methods, so
    /// later edits to the copy do not show up in the source.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_PetInfo(Proto_PetInfo other) : this() {
      id_ = other.id_;
      animationDataID_ = other.animationDataID_;
      tribe_ = other.tribe_;
      hp_ = other.hp_;
      maxHp_ = other.maxHp_;
      mp_ = other.mp_;
      maxMp_ = other.maxMp_;
      exp_ = other.exp_;
      maxExp_ = other.maxExp_;
      level_ = other.level_;
      attackPower_ = other.attackPower_;
      defencePower_ = other.defencePower_;
      agility_ = other.agility_;
      magicPower_ = other.magicPower_;
      recovery_ = other.recovery_;
      ai_ = other.ai_;
      earth_ = other.earth_;
      water_ = other.water_;
      fire_ = other.fire_;
      wind_ = other.wind_;
      slot_ = other.slot_;
      hasChangedName_ = other.hasChangedName_;
      name_ = other.name_;
      freeName_ = other.freeName_;
      departureBattleStatus_ = other.departureBattleStatus_;
      injury_ = other.injury_;
      lockStatus_ = other.lockStatus_;
      headid_ = other.headid_;
      power_ = other.power_;
      halo_ = other.halo_;
      matid_ = other.matid_;
      vital_ = other.vital_;
      atk_ = other.atk_;
      def_ = other.def_;
      quick_ = other.quick_;
      magic_ = other.magic_;
      modCritical_ = other.modCritical_;
      modCounter_ = other.modCounter_;
      modHitRate_ = other.modHitRate_;
      modAvoid_ = other.modAvoid_;
      poison_ = other.poison_;
      sleep_ = other.sleep_;
      stone_ = other.stone_;
      drunk_ = other.drunk_;
      confusion_ = other.confusion_;
      amnesia_ = other.amnesia_;
      seqNo_ = other.seqNo_;
      initbase_ = other.initbase_;
      nowvitalbase_ = other.nowvitalbase_;
      maxvitalbase_ = other.maxvitalbase_;
      nowstrbase_ = other.nowstrbase_;
      maxstrbase_ = other.maxstrbase_;
      nowtghbase_ = other.nowtghbase_;
      maxtghbase_ = other.maxtghbase_;
      nowquickbase_ = other.nowquickbase_;
      maxquickbase_ = other.maxquickbase_;
      nowmagicbase_ = other.nowmagicbase_;
      maxmagicbase_ = other.maxmagicbase_;
      totalbase_ = other.totalbase_;
      nowVitalStar_ = other.nowVitalStar_;
      nowStrStar_ = other.nowStrStar_;
      nowTghStar_ = other.nowTghStar_;
      nowQuickStar_ = other.nowQuickStar_;
      nowMagicStar_ = other.nowMagicStar_;
      pointvalue_ = other.pointvalue_;
      petResetTime_ = other.petResetTime_;
      wild_ = other.wild_;
      index_ = other.index_;
      // RepeatedField.Clone clones each Proto_TechData element as well as the list, so adding,
      // removing or editing skills on either instance leaves the other unchanged.
      petSkills_ = other.petSkills_.Clone();
      // Sub-messages are optional and may be null. The null check keeps an unset ResetInfo unset
      // in the copy instead of calling Clone on null.
      resetInfo_ = other.resetInfo_ != null ? other.resetInfo_.Clone() : null;
      rare_ = other.rare_;
      initvitalstar_ = other.initvitalstar_;
      initstrstar_ = other.initstrstar_;
      inittghstar_ = other.inittghstar_;
      initquickstar_ = other.initquickstar_;
      initmagicstar_ = other.initmagicstar_;
      mutation_ = other.mutation_;
      bpVital_ = other.bpVital_;
      bpAtk_ = other.bpAtk_;
      bpDef_ = other.bpDef_;
      bpQuick_ = other.bpQuick_;
      bpMagic_ = other.bpMagic_;
      equip_ = other.equip_;
      entry1_ = other.entry1_;
      entry2_ = other.entry2_;
      entry3_ = other.entry3_;
      potential_ = other.potential_;
      canRide_ = other.canRide_;
      resetBaseInfo_ = other.resetBaseInfo_ != null ? other.resetBaseInfo_.Clone() : null;
      bondInfo_ = other.bondInfo_ != null ? other.bondInfo_.Clone() : null;
      // UnknownFieldSet.Clone accepts a null set and then returns null, so a source without
      // unknown fields gives a copy without them too.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_PetInfo Clone() {
      // Uses the copy constructor, so the result is the deep copy described there. This is the
      // member required by the deep-clone interface that IMessage<T> brings in.
      return new Proto_PetInfo(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Backing field for field 1. As with every int32 field in this class, zero also means "not
    /// set": InternalWriteTo omits it, MergeFrom(Proto_PetInfo) does not copy it, and GetHashCode
    /// leaves it out.
    /// </summary>
    private int id_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "animation_data_ID" field.</summary>
    public const int AnimationDataIDFieldNumber = 2;
    private int animationDataID_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int AnimationDataID {
      get { return animationDataID_; }
      set {
        animationDataID_ = value;
      }
    }

    /// <summary>Field number for the "tribe" field.</summary>
    public const int TribeFieldNumber = 3;
    private int tribe_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Tribe {
      get { return tribe_; }
      set {
        tribe_ = value;
      }
    }

    /// <summary>Field number for the "hp" field.</summary>
    public const int HpFieldNumber = 4;
    /// <summary>
    /// The setter stores any int, including negatives or a value above MaxHp. Nothing in this
    /// message ties Hp to MaxHp, or Mp to MaxMp, so any such limits must be checked by the code
    /// that uses the record.
    /// </summary>
    private int hp_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Hp {
      get { return hp_; }
      set {
        hp_ = value;
      }
    }

    /// <summary>Field number for the "max_hp" field.</summary>
    public const int MaxHpFieldNumber = 5;
    private int maxHp_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MaxHp {
      get { return maxHp_; }
      set {
        maxHp_ = value;
      }
    }

    /// <summary>Field number for the "mp" field.</summary>
    public const int MpFieldNumber = 6;
    private int mp_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Mp {
      get { return mp_; }
      set {
        mp_ = value;
      }
    }

    /// <summary>Field number for the "max_mp" field.</summary>
    public const int MaxMpFieldNumber = 7;
    private int maxMp_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MaxMp {
      get { return maxMp_; }
      set {
        maxMp_ = value;
      }
    }

    /// <summary>Field number for the "exp" field.</summary>
    public const int ExpFieldNumber = 8;
    /// <summary>
    /// Exp and MaxExp are the only 64-bit integers in this message. They go through WriteInt64,
    /// ReadInt64 and ComputeInt64Size, so a value above int.MaxValue survives a round trip; for
    /// example 3,000,000,000 is written as a five-byte varint.
    /// </summary>
    private long exp_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Exp {
      get { return exp_; }
      set {
        exp_ = value;
      }
    }

    /// <summary>Field number for the "max_exp" field.</summary>
    public const int MaxExpFieldNumber = 9;
    private long maxExp_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long MaxExp {
      get { return maxExp_; }
      set {
        maxExp_ = value;
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 10;
    private int level_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "attack_power" field.</summary>
    public const int AttackPowerFieldNumber = 11;
    private int attackPower_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int AttackPower {
      get { return attackPower_; }
      set {
        attackPower_ = value;
      }
    }

    /// <summary>Field number for the "defence_power" field.</summary>
    public const int DefencePowerFieldNumber = 12;
    private int defencePower_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int DefencePower {
      get { return defencePower_; }
      set {
        defencePower_ = value;
      }
    }

    /// <summary>Field number for the "agility" field.</summary>
    public const int AgilityFieldNumber = 13;
    private int agility_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Agility {
      get { return agility_; }
      set {
        agility_ = value;
      }
    }

    /// <summary>Field number for the "magic_power" field.</summary>
    public const int MagicPowerFieldNumber = 14;
    private int magicPower_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MagicPower {
      get { return magicPower_; }
      set {
        magicPower_ = value;
      }
    }

    /// <summary>Field number for the "recovery" field.</summary>
    public const int RecoveryFieldNumber = 15;
    private int recovery_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Recovery {
      get { return recovery_; }
      set {
        recovery_ = value;
      }
    }

    /// <summary>Field number for the "ai" field.</summary>
    public const int AiFieldNumber = 16;
    private int ai_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Ai {
      get { return ai_; }
      set {
        ai_ = value;
      }
    }

    /// <summary>Field number for the "earth" field.</summary>
    public const int EarthFieldNumber = 17;
    private int earth_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Earth {
      get { return earth_; }
      set {
        earth_ = value;
      }
    }

    /// <summary>Field number for the "water" field.</summary>
    public const int WaterFieldNumber = 18;
    private int water_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Water {
      get { return water_; }
      set {
        water_ = value;
      }
    }

    /// <summary>Field number for the "fire" field.</summary>
    public const int FireFieldNumber = 19;
    private int fire_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Fire {
      get { return fire_; }
      set {
        fire_ = value;
      }
    }

    /// <summary>Field number for the "wind" field.</summary>
    public const int WindFieldNumber = 20;
    private int wind_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Wind {
      get { return wind_; }
      set {
        wind_ = value;
      }
    }

    /// <summary>Field number for the "slot" field.</summary>
    public const int SlotFieldNumber = 21;
    private int slot_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Slot {
      get { return slot_; }
      set {
        slot_ = value;
      }
    }

    /// <summary>Field number for the "hasChangedName" field.</summary>
    public const int HasChangedNameFieldNumber = 22;
    /// <summary>
    /// Stored as an int32 rather than a bool, so values other than 0 and 1 pass through writing and
    /// reading unchanged.
    /// </summary>
    private int hasChangedName_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int HasChangedName {
      get { return hasChangedName_; }
      set {
        hasChangedName_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 23;
    /// <summary>
    /// Starts as the empty string rather than null, so GetHashCode, InternalWriteTo, CalculateSize
    /// and MergeFrom can read Name.Length without a null check.
    /// </summary>
    private string name_ = "";
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, which keeps the never-null rule
        // above. To clear the name, assign the empty string; that value is then treated as unset
        // and left off the wire.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "freeName" field.</summary>
    public const int FreeNameFieldNumber = 24;
    private string freeName_ = "";
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string FreeName {
      get { return freeName_; }
      set {
        // Follows the same never-null rule as Name. MergeFrom copies only a non-empty FreeName
        // from its source, so a merge can set this field but never empty it.
        freeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "departureBattleStatus" field.</summary>
    public const int DepartureBattleStatusFieldNumber = 25;
    private int departureBattleStatus_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int DepartureBattleStatus {
      get { return departureBattleStatus_; }
      set {
        departureBattleStatus_ = value;
      }
    }

    /// <summary>Field number for the "injury" field.</summary>
    public const int InjuryFieldNumber = 26;
    private int injury_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Injury {
      get { return injury_; }
      set {
        injury_ = value;
      }
    }

    /// <summary>Field number for the "lockStatus" field.</summary>
    public const int LockStatusFieldNumber = 27;
    private int lockStatus_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LockStatus {
      get { return lockStatus_; }
      set {
        lockStatus_ = value;
      }
    }

    /// <summary>Field number for the "headid" field.</summary>
    public const int HeadidFieldNumber = 28;
    private int headid_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Headid {
      get { return headid_; }
      set {
        headid_ = value;
      }
    }

    /// <summary>Field number for the "power" field.</summary>
    public const int PowerFieldNumber = 29;
    private int power_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Power {
      get { return power_; }
      set {
        power_ = value;
      }
    }

    /// <summary>Field number for the "halo" field.</summary>
    public const int HaloFieldNumber = 30;
    private int halo_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Halo {
      get { return halo_; }
      set {
        halo_ = value;
      }
    }

    /// <summary>Field number for the "matid" field.</summary>
    public const int MatidFieldNumber = 31;
    private int matid_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Matid {
      get { return matid_; }
      set {
        matid_ = value;
      }
    }

    /// <summary>Field number for the "vital" field.</summary>
    public const int VitalFieldNumber = 32;
    private int vital_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Vital {
      get { return vital_; }
      set {
        vital_ = value;
      }
    }

    /// <summary>Field number for the "atk" field.</summary>
    public const int AtkFieldNumber = 33;
    private int atk_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Atk {
      get { return atk_; }
      set {
        atk_ = value;
      }
    }

    /// <summary>Field number for the "def" field.</summary>
    public const int DefFieldNumber = 34;
    private int def_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Def {
      get { return def_; }
      set {
        def_ = value;
      }
    }

    /// <summary>Field number for the "quick" field.</summary>
    public const int QuickFieldNumber = 35;
    private int quick_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Quick {
      get { return quick_; }
      set {
        quick_ = value;
      }
    }

    /// <summary>Field number for the "magic" field.</summary>
    public const int MagicFieldNumber = 36;
    private int magic_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Magic {
      get { return magic_; }
      set {
        magic_ = value;
      }
    }

    /// <summary>Field number for the "modCritical" field.</summary>
    public const int ModCriticalFieldNumber = 37;
    private int modCritical_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ModCritical {
      get { return modCritical_; }
      set {
        modCritical_ = value;
      }
    }

    /// <summary>Field number for the "modCounter" field.</summary>
    public const int ModCounterFieldNumber = 38;
    private int modCounter_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ModCounter {
      get { return modCounter_; }
      set {
        modCounter_ = value;
      }
    }

    /// <summary>Field number for the "modHitRate" field.</summary>
    public const int ModHitRateFieldNumber = 39;
    private int modHitRate_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ModHitRate {
      get { return modHitRate_; }
      set {
        modHitRate_ = value;
      }
    }

    /// <summary>Field number for the "modAvoid" field.</summary>
    public const int ModAvoidFieldNumber = 40;
    private int modAvoid_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ModAvoid {
      get { return modAvoid_; }
      set {
        modAvoid_ = value;
      }
    }

    /// <summary>Field number for the "poison" field.</summary>
    public const int PoisonFieldNumber = 41;
    private int poison_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Poison {
      get { return poison_; }
      set {
        poison_ = value;
      }
    }

    /// <summary>Field number for the "sleep" field.</summary>
    public const int SleepFieldNumber = 42;
    private int sleep_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Sleep {
      get { return sleep_; }
      set {
        sleep_ = value;
      }
    }

    /// <summary>Field number for the "stone" field.</summary>
    public const int StoneFieldNumber = 43;
    private int stone_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Stone {
      get { return stone_; }
      set {
        stone_ = value;
      }
    }

    /// <summary>Field number for the "drunk" field.</summary>
    public const int DrunkFieldNumber = 44;
    private int drunk_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Drunk {
      get { return drunk_; }
      set {
        drunk_ = value;
      }
    }

    /// <summary>Field number for the "confusion" field.</summary>
    public const int ConfusionFieldNumber = 45;
    private int confusion_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Confusion {
      get { return confusion_; }
      set {
        confusion_ = value;
      }
    }

    /// <summary>Field number for the "amnesia" field.</summary>
    public const int AmnesiaFieldNumber = 46;
    private int amnesia_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Amnesia {
      get { return amnesia_; }
      set {
        amnesia_ = value;
      }
    }

    /// <summary>Field number for the "seqNo" field.</summary>
    public const int SeqNoFieldNumber = 47;
    private int seqNo_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int SeqNo {
      get { return seqNo_; }
      set {
        seqNo_ = value;
      }
    }

    /// <summary>Field number for the "initbase" field.</summary>
    public const int InitbaseFieldNumber = 48;
    private int initbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Initbase {
      get { return initbase_; }
      set {
        initbase_ = value;
      }
    }

    /// <summary>Field number for the "nowvitalbase" field.</summary>
    public const int NowvitalbaseFieldNumber = 49;
    private int nowvitalbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Nowvitalbase {
      get { return nowvitalbase_; }
      set {
        nowvitalbase_ = value;
      }
    }

    /// <summary>Field number for the "maxvitalbase" field.</summary>
    public const int MaxvitalbaseFieldNumber = 50;
    private int maxvitalbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Maxvitalbase {
      get { return maxvitalbase_; }
      set {
        maxvitalbase_ = value;
      }
    }

    /// <summary>Field number for the "nowstrbase" field.</summary>
    public const int NowstrbaseFieldNumber = 51;
    private int nowstrbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Nowstrbase {
      get { return nowstrbase_; }
      set {
        nowstrbase_ = value;
      }
    }

    /// <summary>Field number for the "maxstrbase" field.</summary>
    public const int MaxstrbaseFieldNumber = 52;
    private int maxstrbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Maxstrbase {
      get { return maxstrbase_; }
      set {
        maxstrbase_ = value;
      }
    }

    /// <summary>Field number for the "nowtghbase" field.</summary>
    public const int NowtghbaseFieldNumber = 53;
    private int nowtghbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Nowtghbase {
      get { return nowtghbase_; }
      set {
        nowtghbase_ = value;
      }
    }

    /// <summary>Field number for the "maxtghbase" field.</summary>
    public const int MaxtghbaseFieldNumber = 54;
    private int maxtghbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Maxtghbase {
      get { return maxtghbase_; }
      set {
        maxtghbase_ = value;
      }
    }

    /// <summary>Field number for the "nowquickbase" field.</summary>
    public const int NowquickbaseFieldNumber = 55;
    private int nowquickbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Nowquickbase {
      get { return nowquickbase_; }
      set {
        nowquickbase_ = value;
      }
    }

    /// <summary>Field number for the "maxquickbase" field.</summary>
    public const int MaxquickbaseFieldNumber = 56;
    private int maxquickbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Maxquickbase {
      get { return maxquickbase_; }
      set {
        maxquickbase_ = value;
      }
    }

    /// <summary>Field number for the "nowmagicbase" field.</summary>
    public const int NowmagicbaseFieldNumber = 57;
    private int nowmagicbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Nowmagicbase {
      get { return nowmagicbase_; }
      set {
        nowmagicbase_ = value;
      }
    }

    /// <summary>Field number for the "maxmagicbase" field.</summary>
    public const int MaxmagicbaseFieldNumber = 58;
    private int maxmagicbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Maxmagicbase {
      get { return maxmagicbase_; }
      set {
        maxmagicbase_ = value;
      }
    }

    /// <summary>Field number for the "totalbase" field.</summary>
    public const int TotalbaseFieldNumber = 59;
    private int totalbase_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Totalbase {
      get { return totalbase_; }
      set {
        totalbase_ = value;
      }
    }

    /// <summary>Field number for the "nowVitalStar" field.</summary>
    public const int NowVitalStarFieldNumber = 60;
    private int nowVitalStar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int NowVitalStar {
      get { return nowVitalStar_; }
      set {
        nowVitalStar_ = value;
      }
    }

    /// <summary>Field number for the "nowStrStar" field.</summary>
    public const int NowStrStarFieldNumber = 61;
    private int nowStrStar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int NowStrStar {
      get { return nowStrStar_; }
      set {
        nowStrStar_ = value;
      }
    }

    /// <summary>Field number for the "nowTghStar" field.</summary>
    public const int NowTghStarFieldNumber = 62;
    private int nowTghStar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int NowTghStar {
      get { return nowTghStar_; }
      set {
        nowTghStar_ = value;
      }
    }

    /// <summary>Field number for the "nowQuickStar" field.</summary>
    public const int NowQuickStarFieldNumber = 63;
    private int nowQuickStar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int NowQuickStar {
      get { return nowQuickStar_; }
      set {
        nowQuickStar_ = value;
      }
    }

    /// <summary>Field number for the "nowMagicStar" field.</summary>
    public const int NowMagicStarFieldNumber = 64;
    private int nowMagicStar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int NowMagicStar {
      get { return nowMagicStar_; }
      set {
        nowMagicStar_ = value;
      }
    }

    /// <summary>Field number for the "pointvalue" field.</summary>
    public const int PointvalueFieldNumber = 65;
    private int pointvalue_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Pointvalue {
      get { return pointvalue_; }
      set {
        pointvalue_ = value;
      }
    }

    /// <summary>Field number for the "petResetTime" field.</summary>
    public const int PetResetTimeFieldNumber = 66;
    private int petResetTime_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PetResetTime {
      get { return petResetTime_; }
      set {
        petResetTime_ = value;
      }
    }

    /// <summary>Field number for the "wild" field.</summary>
    public const int WildFieldNumber = 67;
    private int wild_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Wild {
      get { return wild_; }
      set {
        wild_ = value;
      }
    }

    /// <summary>Field number for the "index" field.</summary>
    public const int IndexFieldNumber = 68;
    private int index_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Index {
      get { return index_; }
      set {
        index_ = value;
      }
    }

    /// <summary>Field number for the "petSkills" field.</summary>
    public const int PetSkillsFieldNumber = 69;
    /// <summary>
    /// Codec for the repeated skill entries. The 554 it is built with is the full wire key: field
    /// 69 times 8 plus wire type 2 (length-delimited), so 69 × 8 + 2 = 554. The same number appears
    /// as a case label in InternalMergeFrom and must match it.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_TechData> _repeated_petSkills_codec
        = pb::FieldCodec.ForMessage(554, global::Proto_TechData.Parser);
    /// <summary>
    /// Readonly and created up front, so PetSkills is never null and the property has no setter.
    /// Callers change the list's contents, and a new instance starts with an empty list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto_TechData> petSkills_ = new pbc::RepeatedField<global::Proto_TechData>();
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_TechData> PetSkills {
      get { return petSkills_; }
    }

    /// <summary>Field number for the "resetInfo" field.</summary>
    public const int ResetInfoFieldNumber = 70;
    /// <summary>
    /// Unlike the scalar fields, a sub-message field uses null for "not set". Presence is therefore
    /// tracked even when every field inside the sub-message holds its default value.
    /// </summary>
    private global::Hotfix.Core.NetProtobuf.Proto_PetResetInfo resetInfo_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Hotfix.Core.NetProtobuf.Proto_PetResetInfo ResetInfo {
      get { return resetInfo_; }
      // There is no null check here, so assigning null clears the field. The setter stores the
      // reference itself, so later edits to the assigned object show through this property.
      set {
        resetInfo_ = value;
      }
    }

    /// <summary>Field number for the "rare" field.</summary>
    public const int RareFieldNumber = 71;
    private int rare_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Rare {
      get { return rare_; }
      set {
        rare_ = value;
      }
    }

    /// <summary>Field number for the "initvitalstar" field.</summary>
    public const int InitvitalstarFieldNumber = 72;
    private int initvitalstar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Initvitalstar {
      get { return initvitalstar_; }
      set {
        initvitalstar_ = value;
      }
    }

    /// <summary>Field number for the "initstrstar" field.</summary>
    public const int InitstrstarFieldNumber = 73;
    private int initstrstar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Initstrstar {
      get { return initstrstar_; }
      set {
        initstrstar_ = value;
      }
    }

    /// <summary>Field number for the "inittghstar" field.</summary>
    public const int InittghstarFieldNumber = 74;
    private int inittghstar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Inittghstar {
      get { return inittghstar_; }
      set {
        inittghstar_ = value;
      }
    }

    /// <summary>Field number for the "initquickstar" field.</summary>
    public const int InitquickstarFieldNumber = 75;
    private int initquickstar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Initquickstar {
      get { return initquickstar_; }
      set {
        initquickstar_ = value;
      }
    }

    /// <summary>Field number for the "initmagicstar" field.</summary>
    public const int InitmagicstarFieldNumber = 76;
    private int initmagicstar_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Initmagicstar {
      get { return initmagicstar_; }
      set {
        initmagicstar_ = value;
      }
    }

    /// <summary>Field number for the "mutation" field.</summary>
    public const int MutationFieldNumber = 77;
    /// <summary>
    /// The first of the two bool fields. False is its default and, like zero for the int fields, is
    /// neither written nor merged, so MergeFrom can set Mutation to true but cannot set it back to
    /// false.
    /// </summary>
    private bool mutation_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Mutation {
      get { return mutation_; }
      set {
        mutation_ = value;
      }
    }

    /// <summary>Field number for the "bpVital" field.</summary>
    public const int BpVitalFieldNumber = 78;
    private int bpVital_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BpVital {
      get { return bpVital_; }
      set {
        bpVital_ = value;
      }
    }

    /// <summary>Field number for the "bpAtk" field.</summary>
    public const int BpAtkFieldNumber = 79;
    private int bpAtk_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BpAtk {
      get { return bpAtk_; }
      set {
        bpAtk_ = value;
      }
    }

    /// <summary>Field number for the "bpDef" field.</summary>
    public const int BpDefFieldNumber = 80;
    private int bpDef_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BpDef {
      get { return bpDef_; }
      set {
        bpDef_ = value;
      }
    }

    /// <summary>Field number for the "bpQuick" field.</summary>
    public const int BpQuickFieldNumber = 81;
    private int bpQuick_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BpQuick {
      get { return bpQuick_; }
      set {
        bpQuick_ = value;
      }
    }

    /// <summary>Field number for the "bpMagic" field.</summary>
    public const int BpMagicFieldNumber = 82;
    private int bpMagic_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BpMagic {
      get { return bpMagic_; }
      set {
        bpMagic_ = value;
      }
    }

    /// <summary>Field number for the "equip" field.</summary>
    public const int EquipFieldNumber = 83;
    private int equip_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Equip {
      get { return equip_; }
      set {
        equip_ = value;
      }
    }

    /// <summary>Field number for the "entry1" field.</summary>
    public const int Entry1FieldNumber = 84;
    private int entry1_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Entry1 {
      get { return entry1_; }
      set {
        entry1_ = value;
      }
    }

    /// <summary>Field number for the "entry2" field.</summary>
    public const int Entry2FieldNumber = 85;
    private int entry2_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Entry2 {
      get { return entry2_; }
      set {
        entry2_ = value;
      }
    }

    /// <summary>Field number for the "entry3" field.</summary>
    public const int Entry3FieldNumber = 86;
    private int entry3_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Entry3 {
      get { return entry3_; }
      set {
        entry3_ = value;
      }
    }

    /// <summary>Field number for the "potential" field.</summary>
    public const int PotentialFieldNumber = 87;
    private int potential_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Potential {
      get { return potential_; }
      set {
        potential_ = value;
      }
    }

    /// <summary>Field number for the "canRide" field.</summary>
    public const int CanRideFieldNumber = 88;
    private bool canRide_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool CanRide {
      get { return canRide_; }
      set {
        canRide_ = value;
      }
    }

    /// <summary>Field number for the "resetBaseInfo" field.</summary>
    public const int ResetBaseInfoFieldNumber = 89;
    private global::Proto_PetResetBaseInfo resetBaseInfo_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_PetResetBaseInfo ResetBaseInfo {
      get { return resetBaseInfo_; }
      set {
        resetBaseInfo_ = value;
      }
    }

    /// <summary>Field number for the "bondInfo" field.</summary>
    public const int BondInfoFieldNumber = 90;
    private global::Proto_PetBondInfo bondInfo_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_PetBondInfo BondInfo {
      get { return bondInfo_; }
      set {
        bondInfo_ = value;
      }
    }

    /// <summary>
    /// The as-cast turns anything that is not a Proto_PetInfo, including null, into null, and the
    /// typed overload below returns false for null.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_PetInfo);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_PetInfo other) {
      // A null argument is never equal. Checking it first also keeps the field comparisons below
      // from reading a member of null.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // When both sides are the same reference, this returns true without walking the long list of
      // fields below.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and the first difference returns false. Every
      // known field takes part, including Slot, SeqNo and Index, so two records with the same Id
      // but any differing value are unequal.
      if (Id != other.Id) return false;
      if (AnimationDataID != other.AnimationDataID) return false;
      if (Tribe != other.Tribe) return false;
      if (Hp != other.Hp) return false;
      if (MaxHp != other.MaxHp) return false;
      if (Mp != other.Mp) return false;
      if (MaxMp != other.MaxMp) return false;
      if (Exp != other.Exp) return false;
      if (MaxExp != other.MaxExp) return false;
      if (Level != other.Level) return false;
      if (AttackPower != other.AttackPower) return false;
      if (DefencePower != other.DefencePower) return false;
      if (Agility != other.Agility) return false;
      if (MagicPower != other.MagicPower) return false;
      if (Recovery != other.Recovery) return false;
      if (Ai != other.Ai) return false;
      if (Earth != other.Earth) return false;
      if (Water != other.Water) return false;
      if (Fire != other.Fire) return false;
      if (Wind != other.Wind) return false;
      if (Slot != other.Slot) return false;
      if (HasChangedName != other.HasChangedName) return false;
      // String != compares the characters ordinally, so names that differ only in letter case
      // count as different.
      if (Name != other.Name) return false;
      if (FreeName != other.FreeName) return false;
      if (DepartureBattleStatus != other.DepartureBattleStatus) return false;
      if (Injury != other.Injury) return false;
      if (LockStatus != other.LockStatus) return false;
      if (Headid != other.Headid) return false;
      if (Power != other.Power) return false;
      if (Halo != other.Halo) return false;
      if (Matid != other.Matid) return false;
      if (Vital != other.Vital) return false;
      if (Atk != other.Atk) return false;
      if (Def != other.Def) return false;
      if (Quick != other.Quick) return false;
      if (Magic != other.Magic) return false;
      if (ModCritical != other.ModCritical) return false;
      if (ModCounter != other.ModCounter) return false;
      if (ModHitRate != other.ModHitRate) return false;
      if (ModAvoid != other.ModAvoid) return false;
      if (Poison != other.Poison) return false;
      if (Sleep != other.Sleep) return false;
      if (Stone != other.Stone) return false;
      if (Drunk != other.Drunk) return false;
      if (Confusion != other.Confusion) return false;
      if (Amnesia != other.Amnesia) return false;
      if (SeqNo != other.SeqNo) return false;
      if (Initbase != other.Initbase) return false;
      if (Nowvitalbase != other.Nowvitalbase) return false;
      if (Maxvitalbase != other.Maxvitalbase) return false;
      if (Nowstrbase != other.Nowstrbase) return false;
      if (Maxstrbase != other.Maxstrbase) return false;
      if (Nowtghbase != other.Nowtghbase) return false;
      if (Maxtghbase != other.Maxtghbase) return false;
      if (Nowquickbase != other.Nowquickbase) return false;
      if (Maxquickbase != other.Maxquickbase) return false;
      if (Nowmagicbase != other.Nowmagicbase) return false;
      if (Maxmagicbase != other.Maxmagicbase) return false;
      if (Totalbase != other.Totalbase) return false;
      if (NowVitalStar != other.NowVitalStar) return false;
      if (NowStrStar != other.NowStrStar) return false;
      if (NowTghStar != other.NowTghStar) return false;
      if (NowQuickStar != other.NowQuickStar) return false;
      if (NowMagicStar != other.NowMagicStar) return false;
      if (Pointvalue != other.Pointvalue) return false;
      if (PetResetTime != other.PetResetTime) return false;
      if (Wild != other.Wild) return false;
      if (Index != other.Index) return false;
      // RepeatedField.Equals compares the counts and then each pair of elements in order using
      // their Equals, so the same skills in a different order make the two records unequal.
      if(!petSkills_.Equals(other.petSkills_)) return false;
      // object.Equals treats two nulls as equal and null against non-null as unequal; otherwise it
      // uses the sub-message's own Equals.
      if (!object.Equals(ResetInfo, other.ResetInfo)) return false;
      if (Rare != other.Rare) return false;
      if (Initvitalstar != other.Initvitalstar) return false;
      if (Initstrstar != other.Initstrstar) return false;
      if (Inittghstar != other.Inittghstar) return false;
      if (Initquickstar != other.Initquickstar) return false;
      if (Initmagicstar != other.Initmagicstar) return false;
      if (Mutation != other.Mutation) return false;
      if (BpVital != other.BpVital) return false;
      if (BpAtk != other.BpAtk) return false;
      if (BpDef != other.BpDef) return false;
      if (BpQuick != other.BpQuick) return false;
      if (BpMagic != other.BpMagic) return false;
      if (Equip != other.Equip) return false;
      if (Entry1 != other.Entry1) return false;
      if (Entry2 != other.Entry2) return false;
      if (Entry3 != other.Entry3) return false;
      if (Potential != other.Potential) return false;
      if (CanRide != other.CanRide) return false;
      if (!object.Equals(ResetBaseInfo, other.ResetBaseInfo)) return false;
      if (!object.Equals(BondInfo, other.BondInfo)) return false;
      // Unknown fields take part as well, so a record parsed from data with extra keys is unequal
      // to one holding the same known values without them. The static Equals call handles a null
      // set on either side.
      return Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, the same
      // skip rule InternalWriteTo uses. This keeps hashes consistent with Equals as long as the
      // sub-messages keep that rule too. XOR ignores order and cancels repeats: Hp = 5 and MaxHp =
      // 5 give 5 ^ 5 = 0, leaving the hash at 1 as if both were zero. Equals still settles such
      // cases.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (AnimationDataID != 0) hash ^= AnimationDataID.GetHashCode();
      if (Tribe != 0) hash ^= Tribe.GetHashCode();
      if (Hp != 0) hash ^= Hp.GetHashCode();
      if (MaxHp != 0) hash ^= MaxHp.GetHashCode();
      if (Mp != 0) hash ^= Mp.GetHashCode();
      if (MaxMp != 0) hash ^= MaxMp.GetHashCode();
      if (Exp != 0L) hash ^= Exp.GetHashCode();
      if (MaxExp != 0L) hash ^= MaxExp.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (AttackPower != 0) hash ^= AttackPower.GetHashCode();
      if (DefencePower != 0) hash ^= DefencePower.GetHashCode();
      if (Agility != 0) hash ^= Agility.GetHashCode();
      if (MagicPower != 0) hash ^= MagicPower.GetHashCode();
      if (Recovery != 0) hash ^= Recovery.GetHashCode();
      if (Ai != 0) hash ^= Ai.GetHashCode();
      if (Earth != 0) hash ^= Earth.GetHashCode();
      if (Water != 0) hash ^= Water.GetHashCode();
      if (Fire != 0) hash ^= Fire.GetHashCode();
      if (Wind != 0) hash ^= Wind.GetHashCode();
      if (Slot != 0) hash ^= Slot.GetHashCode();
      if (HasChangedName != 0) hash ^= HasChangedName.GetHashCode();
      // Tests Length rather than null, relying on the never-null rule of the Name and FreeName
      // setters.
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (FreeName.Length != 0) hash ^= FreeName.GetHashCode();
      if (DepartureBattleStatus != 0) hash ^= DepartureBattleStatus.GetHashCode();
      if (Injury != 0) hash ^= Injury.GetHashCode();
      if (LockStatus != 0) hash ^= LockStatus.GetHashCode();
      if (Headid != 0) hash ^= Headid.GetHashCode();
      if (Power != 0) hash ^= Power.GetHashCode();
      if (Halo != 0) hash ^= Halo.GetHashCode();
      if (Matid != 0) hash ^= Matid.GetHashCode();
      if (Vital != 0) hash ^= Vital.GetHashCode();
      if (Atk != 0) hash ^= Atk.GetHashCode();
      if (Def != 0) hash ^= Def.GetHashCode();
      if (Quick != 0) hash ^= Quick.GetHashCode();
      if (Magic != 0) hash ^= Magic.GetHashCode();
      if (ModCritical != 0) hash ^= ModCritical.GetHashCode();
      if (ModCounter != 0) hash ^= ModCounter.GetHashCode();
      if (ModHitRate != 0) hash ^= ModHitRate.GetHashCode();
      if (ModAvoid != 0) hash ^= ModAvoid.GetHashCode();
      if (Poison != 0) hash ^= Poison.GetHashCode();
      if (Sleep != 0) hash ^= Sleep.GetHashCode();
      if (Stone != 0) hash ^= Stone.GetHashCode();
      if (Drunk != 0) hash ^= Drunk.GetHashCode();
      if (Confusion != 0) hash ^= Confusion.GetHashCode();
      if (Amnesia != 0) hash ^= Amnesia.GetHashCode();
      if (SeqNo != 0) hash ^= SeqNo.GetHashCode();
      if (Initbase != 0) hash ^= Initbase.GetHashCode();
      if (Nowvitalbase != 0) hash ^= Nowvitalbase.GetHashCode();
      if (Maxvitalbase != 0) hash ^= Maxvitalbase.GetHashCode();
      if (Nowstrbase != 0) hash ^= Nowstrbase.GetHashCode();
      if (Maxstrbase != 0) hash ^= Maxstrbase.GetHashCode();
      if (Nowtghbase != 0) hash ^= Nowtghbase.GetHashCode();
      if (Maxtghbase != 0) hash ^= Maxtghbase.GetHashCode();
      if (Nowquickbase != 0) hash ^= Nowquickbase.GetHashCode();
      if (Maxquickbase != 0) hash ^= Maxquickbase.GetHashCode();
      if (Nowmagicbase != 0) hash ^= Nowmagicbase.GetHashCode();
      if (Maxmagicbase != 0) hash ^= Maxmagicbase.GetHashCode();
      if (Totalbase != 0) hash ^= Totalbase.GetHashCode();
      if (NowVitalStar != 0) hash ^= NowVitalStar.GetHashCode();
      if (NowStrStar != 0) hash ^= NowStrStar.GetHashCode();
      if (NowTghStar != 0) hash ^= NowTghStar.GetHashCode();
      if (NowQuickStar != 0) hash ^= NowQuickStar.GetHashCode();
      if (NowMagicStar != 0) hash ^= NowMagicStar.GetHashCode();
      if (Pointvalue != 0) hash ^= Pointvalue.GetHashCode();
      if (PetResetTime != 0) hash ^= PetResetTime.GetHashCode();
      if (Wild != 0) hash ^= Wild.GetHashCode();
      if (Index != 0) hash ^= Index.GetHashCode();
      // The skill list is hashed even when it is empty, because the list object always exists; an
      // empty list adds the same value on every instance.
      hash ^= petSkills_.GetHashCode();
      // A null sub-message adds nothing to the hash, so two records that both lack ResetInfo hash
      // alike, matching how Equals treats two nulls.
      if (resetInfo_ != null) hash ^= ResetInfo.GetHashCode();
      if (Rare != 0) hash ^= Rare.GetHashCode();
      if (Initvitalstar != 0) hash ^= Initvitalstar.GetHashCode();
      if (Initstrstar != 0) hash ^= Initstrstar.GetHashCode();
      if (Inittghstar != 0) hash ^= Inittghstar.GetHashCode();
      if (Initquickstar != 0) hash ^= Initquickstar.GetHashCode();
      if (Initmagicstar != 0) hash ^= Initmagicstar.GetHashCode();
      if (Mutation != false) hash ^= Mutation.GetHashCode();
      if (BpVital != 0) hash ^= BpVital.GetHashCode();
      if (BpAtk != 0) hash ^= BpAtk.GetHashCode();
      if (BpDef != 0) hash ^= BpDef.GetHashCode();
      if (BpQuick != 0) hash ^= BpQuick.GetHashCode();
      if (BpMagic != 0) hash ^= BpMagic.GetHashCode();
      if (Equip != 0) hash ^= Equip.GetHashCode();
      if (Entry1 != 0) hash ^= Entry1.GetHashCode();
      if (Entry2 != 0) hash ^= Entry2.GetHashCode();
      if (Entry3 != 0) hash ^= Entry3.GetHashCode();
      if (Potential != 0) hash ^= Potential.GetHashCode();
      if (CanRide != false) hash ^= CanRide.GetHashCode();
      if (resetBaseInfo_ != null) hash ^= ResetBaseInfo.GetHashCode();
      if (bondInfo_ != null) hash ^= BondInfo.GetHashCode();
      // Unknown fields are hashed only when some were read, which matches Equals counting them.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Returns the message as JSON text through JsonFormatter.ToDiagnosticString, which reads
      // field names from Descriptor. It suits logs and debugging; the binary form comes from
      // WriteTo.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage leads back into InternalWriteTo below through the IBufferMessage
      // interface. The bytes written have to match CalculateSize exactly.
      output.WriteRawMessage(this);
    }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each field is written as a varint key followed by its value, in field-number order, and
      // only when it differs from its default. The key is the field number times 8 plus the wire
      // type, so Id (field 1, varint, wire type 0) gets key 8.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (AnimationDataID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(AnimationDataID);
      }
      if (Tribe != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Tribe);
      }
      if (Hp != 0) {
        output.WriteRawTag(32);
        // WriteInt32 sign-extends a negative value to 64 bits, so any negative int takes ten value
        // bytes on the wire. For example, Hp = -1 costs 1 key byte plus 10 value bytes, 11 bytes
        // in all.
        output.WriteInt32(Hp);
      }
      if (MaxHp != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(MaxHp);
      }
      if (Mp != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Mp);
      }
      if (MaxMp != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(MaxMp);
      }
      if (Exp != 0L) {
        output.WriteRawTag(64);
        // Key 64 is field 8 with wire type 0. An int64 is written as a plain varint, not zigzag,
        // so a negative Exp also takes ten value bytes.
        output.WriteInt64(Exp);
      }
      if (MaxExp != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(MaxExp);
      }
      if (Level != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Level);
      }
      if (AttackPower != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(AttackPower);
      }
      if (DefencePower != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(DefencePower);
      }
      if (Agility != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(Agility);
      }
      if (MagicPower != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(MagicPower);
      }
      if (Recovery != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(Recovery);
      }
      if (Ai != 0) {
        // From field 16 on, the key no longer fits in seven bits and is written as a two-byte
        // varint. Ai's key 16 × 8 = 128 becomes the bytes 128 (low seven bits 0 plus the
        // continuation bit) and 1 (128 shifted right by 7).
        output.WriteRawTag(128, 1);
        output.WriteInt32(Ai);
      }
      if (Earth != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(Earth);
      }
      if (Water != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(Water);
      }
      if (Fire != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(Fire);
      }
      if (Wind != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(Wind);
      }
      if (Slot != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(Slot);
      }
      if (HasChangedName != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(HasChangedName);
      }
      if (Name.Length != 0) {
        // Strings use wire type 2 (length-delimited): key 23 × 8 + 2 = 186, written as 186 (low
        // bits 58 plus continuation bit 128) and then 1. WriteString then writes the UTF-8 byte
        // length followed by the bytes.
        output.WriteRawTag(186, 1);
        output.WriteString(Name);
      }
      if (FreeName.Length != 0) {
        output.WriteRawTag(194, 1);
        output.WriteString(FreeName);
      }
      if (DepartureBattleStatus != 0) {
        output.WriteRawTag(200, 1);
        output.WriteInt32(DepartureBattleStatus);
      }
      if (Injury != 0) {
        output.WriteRawTag(208, 1);
        output.WriteInt32(Injury);
      }
      if (LockStatus != 0) {
        output.WriteRawTag(216, 1);
        output.WriteInt32(LockStatus);
      }
      if (Headid != 0) {
        output.WriteRawTag(224, 1);
        output.WriteInt32(Headid);
      }
      if (Power != 0) {
        output.WriteRawTag(232, 1);
        output.WriteInt32(Power);
      }
      if (Halo != 0) {
        output.WriteRawTag(240, 1);
        output.WriteInt32(Halo);
      }
      if (Matid != 0) {
        output.WriteRawTag(248, 1);
        output.WriteInt32(Matid);
      }
      if (Vital != 0) {
        // Field 32's key is 32 × 8 = 256, so its second varint byte becomes 2. Each run of 16
        // fields shares one second-byte value: fields 16 to 31 use 1, fields 32 to 47 use 2, and
        // so on up to 5 for the last fields.
        output.WriteRawTag(128, 2);
        output.WriteInt32(Vital);
      }
      if (Atk != 0) {
        output.WriteRawTag(136, 2);
        output.WriteInt32(Atk);
      }
      if (Def != 0) {
        output.WriteRawTag(144, 2);
        output.WriteInt32(Def);
      }
      if (Quick != 0) {
        output.WriteRawTag(152, 2);
        output.WriteInt32(Quick);
      }
      if (Magic != 0) {
        output.WriteRawTag(160, 2);
        output.WriteInt32(Magic);
      }
      if (ModCritical != 0) {
        output.WriteRawTag(168, 2);
        output.WriteInt32(ModCritical);
      }
      if (ModCounter != 0) {
        output.WriteRawTag(176, 2);
        output.WriteInt32(ModCounter);
      }
      if (ModHitRate != 0) {
        output.WriteRawTag(184, 2);
        output.WriteInt32(ModHitRate);
      }
      if (ModAvoid != 0) {
        output.WriteRawTag(192, 2);
        output.WriteInt32(ModAvoid);
      }
      if (Poison != 0) {
        output.WriteRawTag(200, 2);
        output.WriteInt32(Poison);
      }
      if (Sleep != 0) {
        output.WriteRawTag(208, 2);
        output.WriteInt32(Sleep);
      }
      if (Stone != 0) {
        output.WriteRawTag(216, 2);
        output.WriteInt32(Stone);
      }
      if (Drunk != 0) {
        output.WriteRawTag(224, 2);
        output.WriteInt32(Drunk);
      }
      if (Confusion != 0) {
        output.WriteRawTag(232, 2);
        output.WriteInt32(Confusion);
      }
      if (Amnesia != 0) {
        output.WriteRawTag(240, 2);
        output.WriteInt32(Amnesia);
      }
      if (SeqNo != 0) {
        output.WriteRawTag(248, 2);
        output.WriteInt32(SeqNo);
      }
      if (Initbase != 0) {
        output.WriteRawTag(128, 3);
        output.WriteInt32(Initbase);
      }
      if (Nowvitalbase != 0) {
        output.WriteRawTag(136, 3);
        output.WriteInt32(Nowvitalbase);
      }
      if (Maxvitalbase != 0) {
        output.WriteRawTag(144, 3);
        output.WriteInt32(Maxvitalbase);
      }
      if (Nowstrbase != 0) {
        output.WriteRawTag(152, 3);
        output.WriteInt32(Nowstrbase);
      }
      if (Maxstrbase != 0) {
        output.WriteRawTag(160, 3);
        output.WriteInt32(Maxstrbase);
      }
      if (Nowtghbase != 0) {
        output.WriteRawTag(168, 3);
        output.WriteInt32(Nowtghbase);
      }
      if (Maxtghbase != 0) {
        output.WriteRawTag(176, 3);
        output.WriteInt32(Maxtghbase);
      }
      if (Nowquickbase != 0) {
        output.WriteRawTag(184, 3);
        output.WriteInt32(Nowquickbase);
      }
      if (Maxquickbase != 0) {
        output.WriteRawTag(192, 3);
        output.WriteInt32(Maxquickbase);
      }
      if (Nowmagicbase != 0) {
        output.WriteRawTag(200, 3);
        output.WriteInt32(Nowmagicbase);
      }
      if (Maxmagicbase != 0) {
        output.WriteRawTag(208, 3);
        output.WriteInt32(Maxmagicbase);
      }
      if (Totalbase != 0) {
        output.WriteRawTag(216, 3);
        output.WriteInt32(Totalbase);
      }
      if (NowVitalStar != 0) {
        output.WriteRawTag(224, 3);
        output.WriteInt32(NowVitalStar);
      }
      if (NowStrStar != 0) {
        output.WriteRawTag(232, 3);
        output.WriteInt32(NowStrStar);
      }
      if (NowTghStar != 0) {
        output.WriteRawTag(240, 3);
        output.WriteInt32(NowTghStar);
      }
      if (NowQuickStar != 0) {
        output.WriteRawTag(248, 3);
        output.WriteInt32(NowQuickStar);
      }
      if (NowMagicStar != 0) {
        output.WriteRawTag(128, 4);
        output.WriteInt32(NowMagicStar);
      }
      if (Pointvalue != 0) {
        output.WriteRawTag(136, 4);
        output.WriteInt32(Pointvalue);
      }
      if (PetResetTime != 0) {
        output.WriteRawTag(144, 4);
        output.WriteInt32(PetResetTime);
      }
      if (Wild != 0) {
        output.WriteRawTag(152, 4);
        output.WriteInt32(Wild);
      }
      if (Index != 0) {
        output.WriteRawTag(160, 4);
        output.WriteInt32(Index);
      }
      // Writes one key-554 entry per skill, in list order, each followed by its length and encoded
      // bytes. An empty list writes nothing, and the reader rebuilds the list in the same order.
      petSkills_.WriteTo(ref output, _repeated_petSkills_codec);
      if (resetInfo_ != null) {
        // Key 562 (70 × 8 + 2) is written as the bytes 178 and 4. WriteMessage writes the
        // sub-message's size and then its fields, so an empty but non-null ResetInfo still
        // produces this key and a zero length.
        output.WriteRawTag(178, 4);
        output.WriteMessage(ResetInfo);
      }
      if (Rare != 0) {
        output.WriteRawTag(184, 4);
        output.WriteInt32(Rare);
      }
      if (Initvitalstar != 0) {
        output.WriteRawTag(192, 4);
        output.WriteInt32(Initvitalstar);
      }
      if (Initstrstar != 0) {
        output.WriteRawTag(200, 4);
        output.WriteInt32(Initstrstar);
      }
      if (Inittghstar != 0) {
        output.WriteRawTag(208, 4);
        output.WriteInt32(Inittghstar);
      }
      if (Initquickstar != 0) {
        output.WriteRawTag(216, 4);
        output.WriteInt32(Initquickstar);
      }
      if (Initmagicstar != 0) {
        output.WriteRawTag(224, 4);
        output.WriteInt32(Initmagicstar);
      }
      if (Mutation != false) {
        output.WriteRawTag(232, 4);
        // A bool is written as a one-byte varint, 1 for true. False never reaches this line
        // because of the check above.
        output.WriteBool(Mutation);
      }
      if (BpVital != 0) {
        output.WriteRawTag(240, 4);
        output.WriteInt32(BpVital);
      }
      if (BpAtk != 0) {
        output.WriteRawTag(248, 4);
        output.WriteInt32(BpAtk);
      }
      if (BpDef != 0) {
        output.WriteRawTag(128, 5);
        output.WriteInt32(BpDef);
      }
      if (BpQuick != 0) {
        output.WriteRawTag(136, 5);
        output.WriteInt32(BpQuick);
      }
      if (BpMagic != 0) {
        output.WriteRawTag(144, 5);
        output.WriteInt32(BpMagic);
      }
      if (Equip != 0) {
        output.WriteRawTag(152, 5);
        output.WriteInt32(Equip);
      }
      if (Entry1 != 0) {
        output.WriteRawTag(160, 5);
        output.WriteInt32(Entry1);
      }
      if (Entry2 != 0) {
        output.WriteRawTag(168, 5);
        output.WriteInt32(Entry2);
      }
      if (Entry3 != 0) {
        output.WriteRawTag(176, 5);
        output.WriteInt32(Entry3);
      }
      if (Potential != 0) {
        output.WriteRawTag(184, 5);
        output.WriteInt32(Potential);
      }
      if (CanRide != false) {
        output.WriteRawTag(192, 5);
        output.WriteBool(CanRide);
      }
      if (resetBaseInfo_ != null) {
        // Key 714 (89 × 8 + 2) is written as 202 and 5; BondInfo below uses 722 (90 × 8 + 2),
        // written as 210 and 5. These are the highest field numbers the class knows.
        output.WriteRawTag(202, 5);
        output.WriteMessage(ResetBaseInfo);
      }
      if (bondInfo_ != null) {
        output.WriteRawTag(210, 5);
        output.WriteMessage(BondInfo);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, after all known ones. Data for fields this class does
        // not declare therefore passes through a read-then-write cycle, although it may move
        // relative to the known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo: each field that would be written adds its key length plus its
      // value length. Keys for fields 1 to 15 take one byte and keys for fields 16 to 90 take two,
      // hence the 1 + and 2 + below. This total becomes the length prefix when the message is
      // nested, so any mismatch with InternalWriteTo breaks the surrounding data.
      int size = 0;
      if (Id != 0) {
        // ComputeInt32Size returns the varint length of the value: 1 byte for 0 to 127, 2 bytes up
        // to 16,383, up to 5 bytes for larger positives, and 10 bytes for any negative. For
        // example, Id = 300 adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (AnimationDataID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AnimationDataID);
      }
      if (Tribe != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Tribe);
      }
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
      if (Exp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Exp);
      }
      if (MaxExp != 0L) {
        // ComputeInt64Size follows the same varint rule, up to 10 bytes. MaxExp = 1,000,000 lies
        // above 16,383 and below 2,097,152, so it needs 3 value bytes, 4 bytes in all with the
        // key.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MaxExp);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (AttackPower != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AttackPower);
      }
      if (DefencePower != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DefencePower);
      }
      if (Agility != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Agility);
      }
      if (MagicPower != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MagicPower);
      }
      if (Recovery != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Recovery);
      }
      if (Ai != 0) {
        // Two key bytes start here, for Ai, field 16, as the two-byte key 128, 1 written in
        // InternalWriteTo shows.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Ai);
      }
      if (Earth != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Earth);
      }
      if (Water != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Water);
      }
      if (Fire != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Fire);
      }
      if (Wind != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Wind);
      }
      if (Slot != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Slot);
      }
      if (HasChangedName != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(HasChangedName);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, not the number of
        // chars. A name of three characters that each take two UTF-8 bytes is 6 bytes long, so the
        // field adds 2 + 1 + 6 = 9.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (FreeName.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(FreeName);
      }
      if (DepartureBattleStatus != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DepartureBattleStatus);
      }
      if (Injury != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Injury);
      }
      if (LockStatus != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(LockStatus);
      }
      if (Headid != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Headid);
      }
      if (Power != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Power);
      }
      if (Halo != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Halo);
      }
      if (Matid != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Matid);
      }
      if (Vital != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Vital);
      }
      if (Atk != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Atk);
      }
      if (Def != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Def);
      }
      if (Quick != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Quick);
      }
      if (Magic != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Magic);
      }
      if (ModCritical != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ModCritical);
      }
      if (ModCounter != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ModCounter);
      }
      if (ModHitRate != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ModHitRate);
      }
      if (ModAvoid != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ModAvoid);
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
      if (SeqNo != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(SeqNo);
      }
      if (Initbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Initbase);
      }
      if (Nowvitalbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Nowvitalbase);
      }
      if (Maxvitalbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Maxvitalbase);
      }
      if (Nowstrbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Nowstrbase);
      }
      if (Maxstrbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Maxstrbase);
      }
      if (Nowtghbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Nowtghbase);
      }
      if (Maxtghbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Maxtghbase);
      }
      if (Nowquickbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Nowquickbase);
      }
      if (Maxquickbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Maxquickbase);
      }
      if (Nowmagicbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Nowmagicbase);
      }
      if (Maxmagicbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Maxmagicbase);
      }
      if (Totalbase != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Totalbase);
      }
      if (NowVitalStar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(NowVitalStar);
      }
      if (NowStrStar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(NowStrStar);
      }
      if (NowTghStar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(NowTghStar);
      }
      if (NowQuickStar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(NowQuickStar);
      }
      if (NowMagicStar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(NowMagicStar);
      }
      if (Pointvalue != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Pointvalue);
      }
      if (PetResetTime != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PetResetTime);
      }
      if (Wild != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Wild);
      }
      if (Index != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Index);
      }
      // RepeatedField.CalculateSize adds, for each skill, the codec's two-byte key plus that
      // element's length prefix and encoded size. An empty list adds 0.
      size += petSkills_.CalculateSize(_repeated_petSkills_codec);
      if (resetInfo_ != null) {
        // ComputeMessageSize includes the sub-message's own length prefix, so a non-null but empty
        // ResetInfo adds 2 + 1 = 3 bytes.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ResetInfo);
      }
      if (Rare != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Rare);
      }
      if (Initvitalstar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Initvitalstar);
      }
      if (Initstrstar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Initstrstar);
      }
      if (Inittghstar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Inittghstar);
      }
      if (Initquickstar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Initquickstar);
      }
      if (Initmagicstar != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Initmagicstar);
      }
      if (Mutation != false) {
        // A fixed count: two key bytes (232, 4) plus one value byte for true, 3 bytes in total.
        size += 3;
      }
      if (BpVital != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BpVital);
      }
      if (BpAtk != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BpAtk);
      }
      if (BpDef != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BpDef);
      }
      if (BpQuick != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BpQuick);
      }
      if (BpMagic != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BpMagic);
      }
      if (Equip != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Equip);
      }
      if (Entry1 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Entry1);
      }
      if (Entry2 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Entry2);
      }
      if (Entry3 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Entry3);
      }
      if (Potential != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Potential);
      }
      if (CanRide != false) {
        // The same 3 bytes as Mutation, here written as 2 key bytes plus 1 value byte.
        size += 2 + 1;
      }
      if (resetBaseInfo_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ResetBaseInfo);
      }
      if (bondInfo_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(BondInfo);
      }
      if (_unknownFields != null) {
        // Adds the encoded size of the kept unknown fields, which InternalWriteTo appends at the
        // end.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_PetInfo other) {
      // A null source is ignored rather than rejected, and this instance stays as it was.
      if (other == null) {
        return;
      }
      // A scalar is overwritten only when the source holds a non-default value, so merging never
      // clears a field. With this.Hp = 40 and other.Hp = 0, Hp stays 40; with other.Hp = 25, it
      // becomes 25. To reset a field to zero, assign the property directly.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.AnimationDataID != 0) {
        AnimationDataID = other.AnimationDataID;
      }
      if (other.Tribe != 0) {
        Tribe = other.Tribe;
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
      if (other.Exp != 0L) {
        Exp = other.Exp;
      }
      if (other.MaxExp != 0L) {
        MaxExp = other.MaxExp;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.AttackPower != 0) {
        AttackPower = other.AttackPower;
      }
      if (other.DefencePower != 0) {
        DefencePower = other.DefencePower;
      }
      if (other.Agility != 0) {
        Agility = other.Agility;
      }
      if (other.MagicPower != 0) {
        MagicPower = other.MagicPower;
      }
      if (other.Recovery != 0) {
        Recovery = other.Recovery;
      }
      if (other.Ai != 0) {
        Ai = other.Ai;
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
      if (other.Slot != 0) {
        Slot = other.Slot;
      }
      if (other.HasChangedName != 0) {
        HasChangedName = other.HasChangedName;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.FreeName.Length != 0) {
        FreeName = other.FreeName;
      }
      if (other.DepartureBattleStatus != 0) {
        DepartureBattleStatus = other.DepartureBattleStatus;
      }
      if (other.Injury != 0) {
        Injury = other.Injury;
      }
      if (other.LockStatus != 0) {
        LockStatus = other.LockStatus;
      }
      if (other.Headid != 0) {
        Headid = other.Headid;
      }
      if (other.Power != 0) {
        Power = other.Power;
      }
      if (other.Halo != 0) {
        Halo = other.Halo;
      }
      if (other.Matid != 0) {
        Matid = other.Matid;
      }
      if (other.Vital != 0) {
        Vital = other.Vital;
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
      if (other.Magic != 0) {
        Magic = other.Magic;
      }
      if (other.ModCritical != 0) {
        ModCritical = other.ModCritical;
      }
      if (other.ModCounter != 0) {
        ModCounter = other.ModCounter;
      }
      if (other.ModHitRate != 0) {
        ModHitRate = other.ModHitRate;
      }
      if (other.ModAvoid != 0) {
        ModAvoid = other.ModAvoid;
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
      if (other.SeqNo != 0) {
        SeqNo = other.SeqNo;
      }
      if (other.Initbase != 0) {
        Initbase = other.Initbase;
      }
      if (other.Nowvitalbase != 0) {
        Nowvitalbase = other.Nowvitalbase;
      }
      if (other.Maxvitalbase != 0) {
        Maxvitalbase = other.Maxvitalbase;
      }
      if (other.Nowstrbase != 0) {
        Nowstrbase = other.Nowstrbase;
      }
      if (other.Maxstrbase != 0) {
        Maxstrbase = other.Maxstrbase;
      }
      if (other.Nowtghbase != 0) {
        Nowtghbase = other.Nowtghbase;
      }
      if (other.Maxtghbase != 0) {
        Maxtghbase = other.Maxtghbase;
      }
      if (other.Nowquickbase != 0) {
        Nowquickbase = other.Nowquickbase;
      }
      if (other.Maxquickbase != 0) {
        Maxquickbase = other.Maxquickbase;
      }
      if (other.Nowmagicbase != 0) {
        Nowmagicbase = other.Nowmagicbase;
      }
      if (other.Maxmagicbase != 0) {
        Maxmagicbase = other.Maxmagicbase;
      }
      if (other.Totalbase != 0) {
        Totalbase = other.Totalbase;
      }
      if (other.NowVitalStar != 0) {
        NowVitalStar = other.NowVitalStar;
      }
      if (other.NowStrStar != 0) {
        NowStrStar = other.NowStrStar;
      }
      if (other.NowTghStar != 0) {
        NowTghStar = other.NowTghStar;
      }
      if (other.NowQuickStar != 0) {
        NowQuickStar = other.NowQuickStar;
      }
      if (other.NowMagicStar != 0) {
        NowMagicStar = other.NowMagicStar;
      }
      if (other.Pointvalue != 0) {
        Pointvalue = other.Pointvalue;
      }
      if (other.PetResetTime != 0) {
        PetResetTime = other.PetResetTime;
      }
      if (other.Wild != 0) {
        Wild = other.Wild;
      }
      if (other.Index != 0) {
        Index = other.Index;
      }
      // Skills are appended, not replaced. Merging a source with 2 skills into an instance with 3
      // leaves 5, and merging the same source twice adds its skills twice.
      petSkills_.Add(other.petSkills_);
      if (other.resetInfo_ != null) {
        // A missing sub-message is created empty first so the merge below has a target. An
        // existing one is merged into through that type's own MergeFrom instead of being replaced.
        if (resetInfo_ == null) {
          ResetInfo = new global::Hotfix.Core.NetProtobuf.Proto_PetResetInfo();
        }
        ResetInfo.MergeFrom(other.ResetInfo);
      }
      if (other.Rare != 0) {
        Rare = other.Rare;
      }
      if (other.Initvitalstar != 0) {
        Initvitalstar = other.Initvitalstar;
      }
      if (other.Initstrstar != 0) {
        Initstrstar = other.Initstrstar;
      }
      if (other.Inittghstar != 0) {
        Inittghstar = other.Inittghstar;
      }
      if (other.Initquickstar != 0) {
        Initquickstar = other.Initquickstar;
      }
      if (other.Initmagicstar != 0) {
        Initmagicstar = other.Initmagicstar;
      }
      if (other.Mutation != false) {
        Mutation = other.Mutation;
      }
      if (other.BpVital != 0) {
        BpVital = other.BpVital;
      }
      if (other.BpAtk != 0) {
        BpAtk = other.BpAtk;
      }
      if (other.BpDef != 0) {
        BpDef = other.BpDef;
      }
      if (other.BpQuick != 0) {
        BpQuick = other.BpQuick;
      }
      if (other.BpMagic != 0) {
        BpMagic = other.BpMagic;
      }
      if (other.Equip != 0) {
        Equip = other.Equip;
      }
      if (other.Entry1 != 0) {
        Entry1 = other.Entry1;
      }
      if (other.Entry2 != 0) {
        Entry2 = other.Entry2;
      }
      if (other.Entry3 != 0) {
        Entry3 = other.Entry3;
      }
      if (other.Potential != 0) {
        Potential = other.Potential;
      }
      if (other.CanRide != false) {
        CanRide = other.CanRide;
      }
      if (other.resetBaseInfo_ != null) {
        if (resetBaseInfo_ == null) {
          ResetBaseInfo = new global::Proto_PetResetBaseInfo();
        }
        ResetBaseInfo.MergeFrom(other.ResetBaseInfo);
      }
      if (other.bondInfo_ != null) {
        if (bondInfo_ == null) {
          BondInfo = new global::Proto_PetBondInfo();
        }
        BondInfo.MergeFrom(other.BondInfo);
      }
      // UnknownFieldSet.MergeFrom returns the combined set and creates one when this side has
      // none. The result must be stored back because _unknownFields may start out null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives the parse into InternalMergeFrom below. Values already present stay
      // unless the input overrides them, so parsing into a reused instance merges rather than
      // resets.
      input.ReadRawMessage(this);
    }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads keys until ReadTag returns 0, which marks the end of the input or the end of a
      // nested message's length limit. Each case label is a full key, the field number times 8
      // plus the wire type; for example MaxHp is 5 × 8 + 0 = 40.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // A key that matches no case, such as a field number this class lacks or a known
            // number arriving with a different wire type, is stored in _unknownFields instead of
            // failing. InternalWriteTo writes it back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // When a scalar field appears more than once in the input, the last value read wins; a
            // second entry with key 8 replaces the first Id.
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            AnimationDataID = input.ReadInt32();
            break;
          }
          case 24: {
            Tribe = input.ReadInt32();
            break;
          }
          case 32: {
            Hp = input.ReadInt32();
            break;
          }
          case 40: {
            MaxHp = input.ReadInt32();
            break;
          }
          case 48: {
            Mp = input.ReadInt32();
            break;
          }
          case 56: {
            MaxMp = input.ReadInt32();
            break;
          }
          case 64: {
            Exp = input.ReadInt64();
            break;
          }
          case 72: {
            MaxExp = input.ReadInt64();
            break;
          }
          case 80: {
            Level = input.ReadInt32();
            break;
          }
          case 88: {
            AttackPower = input.ReadInt32();
            break;
          }
          case 96: {
            DefencePower = input.ReadInt32();
            break;
          }
          case 104: {
            Agility = input.ReadInt32();
            break;
          }
          case 112: {
            MagicPower = input.ReadInt32();
            break;
          }
          case 120: {
            Recovery = input.ReadInt32();
            break;
          }
          // On the wire this key is the two bytes 128 and 1, but ReadTag has already decoded it.
          // That is why the labels from field 16 on are plain numbers, starting with 128 for Ai.
          case 128: {
            Ai = input.ReadInt32();
            break;
          }
          case 136: {
            Earth = input.ReadInt32();
            break;
          }
          case 144: {
            Water = input.ReadInt32();
            break;
          }
          case 152: {
            Fire = input.ReadInt32();
            break;
          }
          case 160: {
            Wind = input.ReadInt32();
            break;
          }
          case 168: {
            Slot = input.ReadInt32();
            break;
          }
          case 176: {
            HasChangedName = input.ReadInt32();
            break;
          }
          // Key 186 is field 23 with wire type 2. ReadString reads the length prefix and decodes
          // that many UTF-8 bytes, and an explicit empty string in the input sets Name to empty.
          case 186: {
            Name = input.ReadString();
            break;
          }
          case 194: {
            FreeName = input.ReadString();
            break;
          }
          case 200: {
            DepartureBattleStatus = input.ReadInt32();
            break;
          }
          case 208: {
            Injury = input.ReadInt32();
            break;
          }
          case 216: {
            LockStatus = input.ReadInt32();
            break;
          }
          case 224: {
            Headid = input.ReadInt32();
            break;
          }
          case 232: {
            Power = input.ReadInt32();
            break;
          }
          case 240: {
            Halo = input.ReadInt32();
            break;
          }
          case 248: {
            Matid = input.ReadInt32();
            break;
          }
          // Field 32's key is 256. The labels then rise by 8 per field up to 544 for Index, field
          // 68.
          case 256: {
            Vital = input.ReadInt32();
            break;
          }
          case 264: {
            Atk = input.ReadInt32();
            break;
          }
          case 272: {
            Def = input.ReadInt32();
            break;
          }
          case 280: {
            Quick = input.ReadInt32();
            break;
          }
          case 288: {
            Magic = input.ReadInt32();
            break;
          }
          case 296: {
            ModCritical = input.ReadInt32();
            break;
          }
          case 304: {
            ModCounter = input.ReadInt32();
            break;
          }
          case 312: {
            ModHitRate = input.ReadInt32();
            break;
          }
          case 320: {
            ModAvoid = input.ReadInt32();
            break;
          }
          case 328: {
            Poison = input.ReadInt32();
            break;
          }
          case 336: {
            Sleep = input.ReadInt32();
            break;
          }
          case 344: {
            Stone = input.ReadInt32();
            break;
          }
          case 352: {
            Drunk = input.ReadInt32();
            break;
          }
          case 360: {
            Confusion = input.ReadInt32();
            break;
          }
          case 368: {
            Amnesia = input.ReadInt32();
            break;
          }
          case 376: {
            SeqNo = input.ReadInt32();
            break;
          }
          case 384: {
            Initbase = input.ReadInt32();
            break;
          }
          case 392: {
            Nowvitalbase = input.ReadInt32();
            break;
          }
          case 400: {
            Maxvitalbase = input.ReadInt32();
            break;
          }
          case 408: {
            Nowstrbase = input.ReadInt32();
            break;
          }
          case 416: {
            Maxstrbase = input.ReadInt32();
            break;
          }
          case 424: {
            Nowtghbase = input.ReadInt32();
            break;
          }
          case 432: {
            Maxtghbase = input.ReadInt32();
            break;
          }
          case 440: {
            Nowquickbase = input.ReadInt32();
            break;
          }
          case 448: {
            Maxquickbase = input.ReadInt32();
            break;
          }
          case 456: {
            Nowmagicbase = input.ReadInt32();
            break;
          }
          case 464: {
            Maxmagicbase = input.ReadInt32();
            break;
          }
          case 472: {
            Totalbase = input.ReadInt32();
            break;
          }
          case 480: {
            NowVitalStar = input.ReadInt32();
            break;
          }
          case 488: {
            NowStrStar = input.ReadInt32();
            break;
          }
          case 496: {
            NowTghStar = input.ReadInt32();
            break;
          }
          case 504: {
            NowQuickStar = input.ReadInt32();
            break;
          }
          case 512: {
            NowMagicStar = input.ReadInt32();
            break;
          }
          case 520: {
            Pointvalue = input.ReadInt32();
            break;
          }
          case 528: {
            PetResetTime = input.ReadInt32();
            break;
          }
          case 536: {
            Wild = input.ReadInt32();
            break;
          }
          case 544: {
            Index = input.ReadInt32();
            break;
          }
          // Each key-554 entry holds one skill. AddEntriesFrom parses it with
          // Proto_TechData.Parser and appends it, so skills keep their input order and later
          // entries never replace earlier ones.
          case 554: {
            petSkills_.AddEntriesFrom(ref input, _repeated_petSkills_codec);
            break;
          }
          case 562: {
            // If field 70 appears more than once, later entries merge into the object made for the
            // first one instead of replacing it. A ResetInfo present before the parse is reused
            // the same way.
            if (resetInfo_ == null) {
              ResetInfo = new global::Hotfix.Core.NetProtobuf.Proto_PetResetInfo();
            }
            input.ReadMessage(ResetInfo);
            break;
          }
          // Rare is field 71 (71 × 8 = 568). Keys 554 and 562 between Index and Rare belong to the
          // two length-delimited fields 69 and 70.
          case 568: {
            Rare = input.ReadInt32();
            break;
          }
          case 576: {
            Initvitalstar = input.ReadInt32();
            break;
          }
          case 584: {
            Initstrstar = input.ReadInt32();
            break;
          }
          case 592: {
            Inittghstar = input.ReadInt32();
            break;
          }
          case 600: {
            Initquickstar = input.ReadInt32();
            break;
          }
          case 608: {
            Initmagicstar = input.ReadInt32();
            break;
          }
          case 616: {
            // ReadBool treats any nonzero varint as true, so a sender writing 2 still gives
            // Mutation = true.
            Mutation = input.ReadBool();
            break;
          }
          case 624: {
            BpVital = input.ReadInt32();
            break;
          }
          case 632: {
            BpAtk = input.ReadInt32();
            break;
          }
          case 640: {
            BpDef = input.ReadInt32();
            break;
          }
          case 648: {
            BpQuick = input.ReadInt32();
            break;
          }
          case 656: {
            BpMagic = input.ReadInt32();
            break;
          }
          case 664: {
            Equip = input.ReadInt32();
            break;
          }
          case 672: {
            Entry1 = input.ReadInt32();
            break;
          }
          case 680: {
            Entry2 = input.ReadInt32();
            break;
          }
          case 688: {
            Entry3 = input.ReadInt32();
            break;
          }
          case 696: {
            Potential = input.ReadInt32();
            break;
          }
          case 704: {
            CanRide = input.ReadBool();
            break;
          }
          // Key 714 is field 89 with wire type 2. It and BondInfo's key 722 below use the same
          // lazy creation and merge-in-place as field 70.
          case 714: {
            if (resetBaseInfo_ == null) {
              ResetBaseInfo = new global::Proto_PetResetBaseInfo();
            }
            input.ReadMessage(ResetBaseInfo);
            break;
          }
          case 722: {
            if (bondInfo_ == null) {
              BondInfo = new global::Proto_PetBondInfo();
            }
            input.ReadMessage(BondInfo);
            break;
          }
        }
      }
    }

}
