/*
 * Holds one family message in the Protocol Buffers wire format: a string Type, ten optional
 * sub-messages, a repeated list of donate-log entries and a string KUid with field number 99.
 * Reading goes through Parser or MergeFrom(CodedInputStream), which hands control to
 * InternalMergeFrom's tag switch. Writing goes through WriteTo, which hands control to
 * InternalWriteTo, and CalculateSize must count exactly the bytes that method emits. Fields at
 * their default (empty string, null sub-message, empty list) are neither written nor hashed. Tags
 * this type does not recognise are kept in _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto {

  #region Messages
  /// <summary>
  /// 家族
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class Proto_SC_Family : pb::IMessage<Proto_SC_Family>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser for all callers; its factory lambda builds a fresh empty instance for each
    /// parse, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<Proto_SC_Family> _parser = new pb::MessageParser<Proto_SC_Family>(() => new Proto_SC_Family());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; every use below either checks for
    /// null or goes through UnknownFieldSet helpers that accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for decoding, e.g. Proto_SC_Family.Parser.ParseFrom(bytes), which creates an
    /// instance and fills it through InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_SC_Family> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in GameReflection's message type list,
      // so the index has to match that list's order.
      get { return global::GameReflection.Descriptor.MessageTypes[177]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation so reflection-based code such as JsonFormatter in
      // ToString can reach the same static descriptor through an IMessage reference.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_Family() {
    }

    /// <summary>
    /// Deep copy constructor: strings are immutable and can be shared, but each sub-message is
    /// cloned so the copy can be changed without touching the source; a null sub-message stays
    /// null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_Family(Proto_SC_Family other) : this() {
      type_ = other.type_;
      familyList_ = other.familyList_ != null ? other.familyList_.Clone() : null;
      onlyFamilyInfo_ = other.onlyFamilyInfo_ != null ? other.onlyFamilyInfo_.Clone() : null;
      selfInfo_ = other.selfInfo_ != null ? other.selfInfo_.Clone() : null;
      memberInfo_ = other.memberInfo_ != null ? other.memberInfo_.Clone() : null;
      onlyMemberInfo_ = other.onlyMemberInfo_ != null ? other.onlyMemberInfo_.Clone() : null;
      experienceInfo_ = other.experienceInfo_ != null ? other.experienceInfo_.Clone() : null;
      taskinfo_ = other.taskinfo_ != null ? other.taskinfo_.Clone() : null;
      buildingInfo_ = other.buildingInfo_ != null ? other.buildingInfo_.Clone() : null;
      bossInfo_ = other.bossInfo_ != null ? other.bossInfo_.Clone() : null;
      // No null check is needed here because donateLogInfo_ is readonly and set by its
      // initializer, so it is never null.
      donateLogInfo_ = other.donateLogInfo_.Clone();
      inviteInfo_ = other.inviteInfo_ != null ? other.inviteInfo_.Clone() : null;
      kUid_ = other.kUid_;
      // Copies the unknown fields as well, so a clone re-serializes to the same bytes as the
      // original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_Family Clone() {
      // Returns an independent deep copy built by the copy constructor above.
      return new Proto_SC_Family(this);
    }

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// Defaults to empty rather than null; together with the setter's null check this keeps Type
    /// non-null, which lets Equals, GetHashCode and the writers read Type.Length without guarding.
    /// </summary>
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        // Throws on null, so the only way to clear the field is to assign an empty string, which
        // is then skipped on write.
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FamilyList" field.</summary>
    public const int FamilyListFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent; the setter does not reject null, so assigning null removes
    /// the sub-message from output, hashing and merging.
    /// </summary>
    private global::Proto_FamilyList familyList_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilyList FamilyList {
      get { return familyList_; }
      set {
        // Stores the reference as given, without copying, so later changes to the assigned object
        // show up in this message.
        familyList_ = value;
      }
    }

    /// <summary>Field number for the "OnlyFamilyInfo" field.</summary>
    public const int OnlyFamilyInfoFieldNumber = 3;
    /// <summary>
    /// Like every sub-message field here, presence is tested with a null check on the backing field
    /// rather than the property, which returns the same reference.
    /// </summary>
    private global::Proto_FamilyListInfo onlyFamilyInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilyListInfo OnlyFamilyInfo {
      get { return onlyFamilyInfo_; }
      set {
        onlyFamilyInfo_ = value;
      }
    }

    /// <summary>Field number for the "SelfInfo" field.</summary>
    public const int SelfInfoFieldNumber = 4;
    private global::Proto_FamilySelfInfo selfInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilySelfInfo SelfInfo {
      get { return selfInfo_; }
      set {
        selfInfo_ = value;
      }
    }

    /// <summary>Field number for the "MemberInfo" field.</summary>
    public const int MemberInfoFieldNumber = 5;
    private global::Proto_FamilyMember memberInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilyMember MemberInfo {
      get { return memberInfo_; }
      set {
        memberInfo_ = value;
      }
    }

    /// <summary>Field number for the "OnlyMemberInfo" field.</summary>
    public const int OnlyMemberInfoFieldNumber = 6;
    private global::Proto_FamilyMemberInfo onlyMemberInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilyMemberInfo OnlyMemberInfo {
      get { return onlyMemberInfo_; }
      set {
        onlyMemberInfo_ = value;
      }
    }

    /// <summary>Field number for the "ExperienceInfo" field.</summary>
    public const int ExperienceInfoFieldNumber = 7;
    private global::Proto_FamilyExperienceInfo experienceInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilyExperienceInfo ExperienceInfo {
      get { return experienceInfo_; }
      set {
        experienceInfo_ = value;
      }
    }

    /// <summary>Field number for the "Taskinfo" field.</summary>
    public const int TaskinfoFieldNumber = 8;
    /// <summary>
    /// Field 8; its getter and setter use the exact spelling Taskinfo, unlike the other sub-message
    /// properties.
    /// </summary>
    private global::Proto_FamilyTaskInfo taskinfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilyTaskInfo Taskinfo {
      get { return taskinfo_; }
      set {
        taskinfo_ = value;
      }
    }

    /// <summary>Field number for the "BuildingInfo" field.</summary>
    public const int BuildingInfoFieldNumber = 9;
    private global::Proto_FamilyBuildingInfo buildingInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilyBuildingInfo BuildingInfo {
      get { return buildingInfo_; }
      set {
        buildingInfo_ = value;
      }
    }

    /// <summary>Field number for the "BossInfo" field.</summary>
    public const int BossInfoFieldNumber = 10;
    private global::Proto_FamilyBossInfo bossInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilyBossInfo BossInfo {
      get { return bossInfo_; }
      set {
        bossInfo_ = value;
      }
    }

    /// <summary>Field number for the "DonateLogInfo" field.</summary>
    public const int DonateLogInfoFieldNumber = 11;
    /// <summary>
    /// Codec for the repeated field: tag 90 is field 11 shifted left three bits (88) plus wire type
    /// 2 for length-delimited data, and every list element is written with its own tag 90.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_FamilyDonateLogInfo> _repeated_donateLogInfo_codec
        = pb::FieldCodec.ForMessage(90, global::Proto_FamilyDonateLogInfo.Parser);
    /// <summary>
    /// Readonly with a getter only, so callers add, remove or clear entries on the existing list
    /// rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto_FamilyDonateLogInfo> donateLogInfo_ = new pbc::RepeatedField<global::Proto_FamilyDonateLogInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_FamilyDonateLogInfo> DonateLogInfo {
      get { return donateLogInfo_; }
    }

    /// <summary>Field number for the "InviteInfo" field.</summary>
    public const int InviteInfoFieldNumber = 12;
    private global::Proto_FamilyInviteInfo inviteInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto_FamilyInviteInfo InviteInfo {
      get { return inviteInfo_; }
      set {
        inviteInfo_ = value;
      }
    }

    /// <summary>Field number for the "KUid" field.</summary>
    public const int KUidFieldNumber = 99;
    /// <summary>
    /// Field number 99 needs a two-byte tag on the wire, which is why its size and write steps
    /// differ from the other fields.
    /// </summary>
    private string kUid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string KUid {
      get { return kUid_; }
      set {
        kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, which the typed overload below answers with
      // false.
      return Equals(other as Proto_SC_Family);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_SC_Family other) {
      // A null argument never equals an existing instance, and the same reference is equal at once
      // without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      // object.Equals treats two nulls as equal and one null as unequal, and otherwise defers to
      // the sub-message's own field-by-field Equals.
      if (!object.Equals(FamilyList, other.FamilyList)) return false;
      if (!object.Equals(OnlyFamilyInfo, other.OnlyFamilyInfo)) return false;
      if (!object.Equals(SelfInfo, other.SelfInfo)) return false;
      if (!object.Equals(MemberInfo, other.MemberInfo)) return false;
      if (!object.Equals(OnlyMemberInfo, other.OnlyMemberInfo)) return false;
      if (!object.Equals(ExperienceInfo, other.ExperienceInfo)) return false;
      if (!object.Equals(Taskinfo, other.Taskinfo)) return false;
      if (!object.Equals(BuildingInfo, other.BuildingInfo)) return false;
      if (!object.Equals(BossInfo, other.BossInfo)) return false;
      // RepeatedField equality compares length and then elements in order, so the same entries in
      // a different order make the messages unequal.
      if(!donateLogInfo_.Equals(other.donateLogInfo_)) return false;
      if (!object.Equals(InviteInfo, other.InviteInfo)) return false;
      if (KUid != other.KUid) return false;
      // Unknown fields take part in equality, so two messages with the same known fields but
      // different unrecognised data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Combines field hashes with XOR from a seed of 1; fields at their default are skipped, so
      // an unset field and a default one hash the same, matching Equals.
      int hash = 1;
      // For example an empty Type contributes nothing, leaving hash at 1 if every other field is
      // also at its default.
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (familyList_ != null) hash ^= FamilyList.GetHashCode();
      if (onlyFamilyInfo_ != null) hash ^= OnlyFamilyInfo.GetHashCode();
      if (selfInfo_ != null) hash ^= SelfInfo.GetHashCode();
      if (memberInfo_ != null) hash ^= MemberInfo.GetHashCode();
      if (onlyMemberInfo_ != null) hash ^= OnlyMemberInfo.GetHashCode();
      if (experienceInfo_ != null) hash ^= ExperienceInfo.GetHashCode();
      if (taskinfo_ != null) hash ^= Taskinfo.GetHashCode();
      if (buildingInfo_ != null) hash ^= BuildingInfo.GetHashCode();
      if (bossInfo_ != null) hash ^= BossInfo.GetHashCode();
      // The list hash is always mixed in, even when empty, since the list is never null.
      hash ^= donateLogInfo_.GetHashCode();
      if (inviteInfo_ != null) hash ^= InviteInfo.GetHashCode();
      if (KUid.Length != 0) hash ^= KUid.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON for logs and debugging, not as a wire encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes into InternalWriteTo below through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order; tag 10 is field 1 shifted left three
      // bits (8) plus wire type 2 for a length-delimited string.
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      // Each sub-message is written as its tag followed by its length and body; a null field
      // writes nothing, e.g. field 2 uses tag 18 = 2*8+2.
      if (familyList_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(FamilyList);
      }
      if (onlyFamilyInfo_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(OnlyFamilyInfo);
      }
      if (selfInfo_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(SelfInfo);
      }
      if (memberInfo_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(MemberInfo);
      }
      if (onlyMemberInfo_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(OnlyMemberInfo);
      }
      if (experienceInfo_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(ExperienceInfo);
      }
      if (taskinfo_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Taskinfo);
      }
      if (buildingInfo_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(BuildingInfo);
      }
      if (bossInfo_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(BossInfo);
      }
      // Writes one tag-90 record per list entry, and nothing at all when the list is empty.
      donateLogInfo_.WriteTo(ref output, _repeated_donateLogInfo_codec);
      if (inviteInfo_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(InviteInfo);
      }
      if (KUid.Length != 0) {
        // Tag for field 99 is 99*8+2 = 794, which as a varint takes two bytes: the low seven bits
        // 26 with the continuation bit set give 154, and 794 shifted right seven bits gives 6.
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      // Writes the preserved unrecognised fields after the known ones, so data this type does not
      // understand survives a parse-and-write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must mirror InternalWriteTo field for field; if the two disagree the buffer sized from
      // this value will not match the bytes written.
      int size = 0;
      if (Type.Length != 0) {
        // One byte covers the tag of fields 1 to 12 because their tags (10 to 98) are all below
        // 128 and fit in a single varint byte.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (familyList_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FamilyList);
      }
      if (onlyFamilyInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OnlyFamilyInfo);
      }
      if (selfInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SelfInfo);
      }
      if (memberInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MemberInfo);
      }
      if (onlyMemberInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OnlyMemberInfo);
      }
      if (experienceInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExperienceInfo);
      }
      if (taskinfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Taskinfo);
      }
      if (buildingInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BuildingInfo);
      }
      if (bossInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BossInfo);
      }
      // The repeated codec counts each element's tag, length prefix and body, and gives 0 for an
      // empty list.
      size += donateLogInfo_.CalculateSize(_repeated_donateLogInfo_codec);
      if (inviteInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(InviteInfo);
      }
      if (KUid.Length != 0) {
        // Two bytes here match the two-byte tag 154, 6 written for field 99.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_SC_Family other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Scalar strings follow the merge rule of overwrite only when non-empty, so an empty Type in
      // other never clears this message's Type.
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      // A present sub-message is merged into the existing one instead of replacing it; an empty
      // instance is created first when this side has none, so fields set only on this side
      // survive.
      if (other.familyList_ != null) {
        if (familyList_ == null) {
          FamilyList = new global::Proto_FamilyList();
        }
        FamilyList.MergeFrom(other.FamilyList);
      }
      if (other.onlyFamilyInfo_ != null) {
        if (onlyFamilyInfo_ == null) {
          OnlyFamilyInfo = new global::Proto_FamilyListInfo();
        }
        OnlyFamilyInfo.MergeFrom(other.OnlyFamilyInfo);
      }
      if (other.selfInfo_ != null) {
        if (selfInfo_ == null) {
          SelfInfo = new global::Proto_FamilySelfInfo();
        }
        SelfInfo.MergeFrom(other.SelfInfo);
      }
      if (other.memberInfo_ != null) {
        if (memberInfo_ == null) {
          MemberInfo = new global::Proto_FamilyMember();
        }
        MemberInfo.MergeFrom(other.MemberInfo);
      }
      if (other.onlyMemberInfo_ != null) {
        if (onlyMemberInfo_ == null) {
          OnlyMemberInfo = new global::Proto_FamilyMemberInfo();
        }
        OnlyMemberInfo.MergeFrom(other.OnlyMemberInfo);
      }
      if (other.experienceInfo_ != null) {
        if (experienceInfo_ == null) {
          ExperienceInfo = new global::Proto_FamilyExperienceInfo();
        }
        ExperienceInfo.MergeFrom(other.ExperienceInfo);
      }
      if (other.taskinfo_ != null) {
        if (taskinfo_ == null) {
          Taskinfo = new global::Proto_FamilyTaskInfo();
        }
        Taskinfo.MergeFrom(other.Taskinfo);
      }
      if (other.buildingInfo_ != null) {
        if (buildingInfo_ == null) {
          BuildingInfo = new global::Proto_FamilyBuildingInfo();
        }
        BuildingInfo.MergeFrom(other.BuildingInfo);
      }
      if (other.bossInfo_ != null) {
        if (bossInfo_ == null) {
          BossInfo = new global::Proto_FamilyBossInfo();
        }
        BossInfo.MergeFrom(other.BossInfo);
      }
      // Appends other's entries after the existing ones; nothing is deduplicated, so merging the
      // same message twice doubles the list.
      donateLogInfo_.Add(other.donateLogInfo_);
      if (other.inviteInfo_ != null) {
        if (inviteInfo_ == null) {
          InviteInfo = new global::Proto_FamilyInviteInfo();
        }
        InviteInfo.MergeFrom(other.InviteInfo);
      }
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
      }
      // Combines both sets of unrecognised fields; the helper handles either side being null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes into InternalMergeFrom below, so reading into an already-filled
      // message merges rather than resets.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each other tag selects one
      // case.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with an unexpected
            // wire type, is kept as an unknown field instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated string field in the input overwrites, so the last occurrence wins.
            Type = input.ReadString();
            break;
          }
          case 18: {
            // If the same sub-message tag appears more than once, later occurrences merge into the
            // instance built by the first, as the wire format requires.
            if (familyList_ == null) {
              FamilyList = new global::Proto_FamilyList();
            }
            input.ReadMessage(FamilyList);
            break;
          }
          case 26: {
            if (onlyFamilyInfo_ == null) {
              OnlyFamilyInfo = new global::Proto_FamilyListInfo();
            }
            input.ReadMessage(OnlyFamilyInfo);
            break;
          }
          case 34: {
            if (selfInfo_ == null) {
              SelfInfo = new global::Proto_FamilySelfInfo();
            }
            input.ReadMessage(SelfInfo);
            break;
          }
          case 42: {
            if (memberInfo_ == null) {
              MemberInfo = new global::Proto_FamilyMember();
            }
            input.ReadMessage(MemberInfo);
            break;
          }
          case 50: {
            if (onlyMemberInfo_ == null) {
              OnlyMemberInfo = new global::Proto_FamilyMemberInfo();
            }
            input.ReadMessage(OnlyMemberInfo);
            break;
          }
          case 58: {
            if (experienceInfo_ == null) {
              ExperienceInfo = new global::Proto_FamilyExperienceInfo();
            }
            input.ReadMessage(ExperienceInfo);
            break;
          }
          case 66: {
            if (taskinfo_ == null) {
              Taskinfo = new global::Proto_FamilyTaskInfo();
            }
            input.ReadMessage(Taskinfo);
            break;
          }
          case 74: {
            if (buildingInfo_ == null) {
              BuildingInfo = new global::Proto_FamilyBuildingInfo();
            }
            input.ReadMessage(BuildingInfo);
            break;
          }
          case 82: {
            if (bossInfo_ == null) {
              BossInfo = new global::Proto_FamilyBossInfo();
            }
            input.ReadMessage(BossInfo);
            break;
          }
          case 90: {
            // Reads one list entry per tag-90 record and appends it, so entries accumulate across
            // repeated occurrences in input order.
            donateLogInfo_.AddEntriesFrom(ref input, _repeated_donateLogInfo_codec);
            break;
          }
          case 98: {
            if (inviteInfo_ == null) {
              InviteInfo = new global::Proto_FamilyInviteInfo();
            }
            input.ReadMessage(InviteInfo);
            break;
          }
          case 794: {
            // Tag 794 is the decoded value of the two bytes 154, 6 written for KUid, field 99.
            KUid = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
