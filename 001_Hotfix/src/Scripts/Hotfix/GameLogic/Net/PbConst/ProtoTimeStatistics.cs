/*
 * Holds one statistics snapshot as a protobuf message: sixteen nested ProtoTimeStatisticsDetail
 * sub-messages with field numbers 1 to 16, plus four scalar fields numbered 1000 to 1003 for zone,
 * server, update time and player count. Data comes in through Parser or
 * MergeFrom(CodedInputStream), which route into InternalMergeFrom. It goes out through WriteTo,
 * which routes into InternalWriteTo, and CalculateSize must predict the exact byte count that
 * InternalWriteTo produces. Writing, sizing, hashing and merging all share one rule: a sub-message
 * is absent when null, and a scalar is absent when zero. Tags the switch does not know are kept in
 * _unknownFields, so they survive a parse and a re-write.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Implements IBufferMessage so the library's buffer-based read and write paths can call
/// InternalMergeFrom and InternalWriteTo directly.
/// </summary>
public sealed class ProtoTimeStatistics : pb::IMessage<ProtoTimeStatistics>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory lambda gives the parser a fresh empty instance to merge each parsed payload into.
  /// All callers share this one parser through the Parser property.
  /// </summary>
  private static readonly pb::MessageParser<ProtoTimeStatistics> _parser = new pb::MessageParser<ProtoTimeStatistics>(() => new ProtoTimeStatistics());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in, so messages built only in code
  /// carry no unknown-field set.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ProtoTimeStatistics> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is picked by position from the MessageTypes list of
    // GameReflection.Descriptor, so it is right only while that list keeps this message at that
    // index.
    get { return global::GameReflection.Descriptor.MessageTypes[499]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ProtoTimeStatistics() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ProtoTimeStatistics(ProtoTimeStatistics other) : this() {
    // Each present sub-message is cloned rather than shared, so editing the copy's details cannot
    // change the source. Absent (null) sub-messages stay null in the copy.
    totalDetail_ = other.totalDetail_ != null ? other.totalDetail_.Clone() : null;
    luatickDetail_ = other.luatickDetail_ != null ? other.luatickDetail_.Clone() : null;
    netdispatchDetail_ = other.netdispatchDetail_ != null ? other.netdispatchDetail_.Clone() : null;
    rediscallbackDetail_ = other.rediscallbackDetail_ != null ? other.rediscallbackDetail_.Clone() : null;
    redisnetDetail_ = other.redisnetDetail_ != null ? other.redisnetDetail_.Clone() : null;
    npcDetail_ = other.npcDetail_ != null ? other.npcDetail_.Clone() : null;
    battleDetail_ = other.battleDetail_ != null ? other.battleDetail_.Clone() : null;
    charDetail_ = other.charDetail_ != null ? other.charDetail_.Clone() : null;
    shipDetail_ = other.shipDetail_ != null ? other.shipDetail_.Clone() : null;
    mapDetail_ = other.mapDetail_ != null ? other.mapDetail_.Clone() : null;
    effectDetail_ = other.effectDetail_ != null ? other.effectDetail_.Clone() : null;
    itemboxDetail_ = other.itemboxDetail_ != null ? other.itemboxDetail_.Clone() : null;
    dungeondelDetail_ = other.dungeondelDetail_ != null ? other.dungeondelDetail_.Clone() : null;
    dungeoncreateDetail_ = other.dungeoncreateDetail_ != null ? other.dungeoncreateDetail_.Clone() : null;
    authDetail_ = other.authDetail_ != null ? other.authDetail_.Clone() : null;
    luagcDetail_ = other.luagcDetail_ != null ? other.luagcDetail_.Clone() : null;
    // Scalars are value types and are copied directly.
    zoneId_ = other.zoneId_;
    serverId_ = other.serverId_;
    updateTime_ = other.updateTime_;
    playerCnt_ = other.playerCnt_;
    // Unknown fields are cloned too, so the copy keeps any data this class could not interpret.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ProtoTimeStatistics Clone() {
    // Deep copy through the copy constructor. The result compares Equal to this instance until
    // either one is modified.
    return new ProtoTimeStatistics(this);
  }

  /// <summary>Field number for the "totalDetail" field.</summary>
   public const int TotalDetailFieldNumber = 1;
  private global::ProtoTimeStatisticsDetail totalDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail TotalDetail {
    get { return totalDetail_; }
    set {
      // The setter accepts null, which clears the field. A null field is then skipped by
      // InternalWriteTo, CalculateSize, GetHashCode and MergeFrom(ProtoTimeStatistics). The same
      // holds for every detail property below.
      totalDetail_ = value;
    }
  }

  /// <summary>Field number for the "luatickDetail" field.</summary>
   public const int LuatickDetailFieldNumber = 2;
  private global::ProtoTimeStatisticsDetail luatickDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail LuatickDetail {
    get { return luatickDetail_; }
    set {
      luatickDetail_ = value;
    }
  }

  /// <summary>Field number for the "netdispatchDetail" field.</summary>
   public const int NetdispatchDetailFieldNumber = 3;
  private global::ProtoTimeStatisticsDetail netdispatchDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail NetdispatchDetail {
    get { return netdispatchDetail_; }
    set {
      netdispatchDetail_ = value;
    }
  }

  /// <summary>Field number for the "rediscallbackDetail" field.</summary>
   public const int RediscallbackDetailFieldNumber = 4;
  private global::ProtoTimeStatisticsDetail rediscallbackDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail RediscallbackDetail {
    get { return rediscallbackDetail_; }
    set {
      rediscallbackDetail_ = value;
    }
  }

  /// <summary>Field number for the "redisnetDetail" field.</summary>
   public const int RedisnetDetailFieldNumber = 5;
  private global::ProtoTimeStatisticsDetail redisnetDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail RedisnetDetail {
    get { return redisnetDetail_; }
    set {
      redisnetDetail_ = value;
    }
  }

  /// <summary>Field number for the "npcDetail" field.</summary>
   public const int NpcDetailFieldNumber = 6;
  private global::ProtoTimeStatisticsDetail npcDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail NpcDetail {
    get { return npcDetail_; }
    set {
      npcDetail_ = value;
    }
  }

  /// <summary>Field number for the "battleDetail" field.</summary>
   public const int BattleDetailFieldNumber = 7;
  private global::ProtoTimeStatisticsDetail battleDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail BattleDetail {
    get { return battleDetail_; }
    set {
      battleDetail_ = value;
    }
  }

  /// <summary>Field number for the "charDetail" field.</summary>
   public const int CharDetailFieldNumber = 8;
  private global::ProtoTimeStatisticsDetail charDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail CharDetail {
    get { return charDetail_; }
    set {
      charDetail_ = value;
    }
  }

  /// <summary>Field number for the "shipDetail" field.</summary>
   public const int ShipDetailFieldNumber = 9;
  private global::ProtoTimeStatisticsDetail shipDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail ShipDetail {
    get { return shipDetail_; }
    set {
      shipDetail_ = value;
    }
  }

  /// <summary>Field number for the "mapDetail" field.</summary>
   public const int MapDetailFieldNumber = 10;
  private global::ProtoTimeStatisticsDetail mapDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail MapDetail {
    get { return mapDetail_; }
    set {
      mapDetail_ = value;
    }
  }

  /// <summary>Field number for the "effectDetail" field.</summary>
   public const int EffectDetailFieldNumber = 11;
  private global::ProtoTimeStatisticsDetail effectDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail EffectDetail {
    get { return effectDetail_; }
    set {
      effectDetail_ = value;
    }
  }

  /// <summary>Field number for the "itemboxDetail" field.</summary>
   public const int ItemboxDetailFieldNumber = 12;
  private global::ProtoTimeStatisticsDetail itemboxDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail ItemboxDetail {
    get { return itemboxDetail_; }
    set {
      itemboxDetail_ = value;
    }
  }

  /// <summary>Field number for the "dungeondelDetail" field.</summary>
   public const int DungeondelDetailFieldNumber = 13;
  private global::ProtoTimeStatisticsDetail dungeondelDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail DungeondelDetail {
    get { return dungeondelDetail_; }
    set {
      dungeondelDetail_ = value;
    }
  }

  /// <summary>Field number for the "dungeoncreateDetail" field.</summary>
   public const int DungeoncreateDetailFieldNumber = 14;
  private global::ProtoTimeStatisticsDetail dungeoncreateDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail DungeoncreateDetail {
    get { return dungeoncreateDetail_; }
    set {
      dungeoncreateDetail_ = value;
    }
  }

  /// <summary>Field number for the "authDetail" field.</summary>
   public const int AuthDetailFieldNumber = 15;
  private global::ProtoTimeStatisticsDetail authDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail AuthDetail {
    get { return authDetail_; }
    set {
      authDetail_ = value;
    }
  }

  /// <summary>Field number for the "luagcDetail" field.</summary>
   public const int LuagcDetailFieldNumber = 16;
  /// <summary>
  /// Field 16 is the first field number above 15, so its tag needs two bytes on the wire. This is
  /// why InternalWriteTo writes the tag as 130, 1 and CalculateSize adds 2 for it.
  /// </summary>
  private global::ProtoTimeStatisticsDetail luagcDetail_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::ProtoTimeStatisticsDetail LuagcDetail {
    get { return luagcDetail_; }
    set {
      luagcDetail_ = value;
    }
  }

  /// <summary>Field number for the "zoneId" field.</summary>
   public const int ZoneIdFieldNumber = 1000;
  /// <summary>
  /// Zero is the default and is never written, so after a round trip a zone id of 0 cannot be told
  /// apart from an unset one. The other three scalars follow the same rule.
  /// </summary>
  private int zoneId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ZoneId {
    get { return zoneId_; }
    set {
      zoneId_ = value;
    }
  }

  /// <summary>Field number for the "serverId" field.</summary>
   public const int ServerIdFieldNumber = 1001;
  private int serverId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ServerId {
    get { return serverId_; }
    set {
      serverId_ = value;
    }
  }

  /// <summary>Field number for the "updateTime" field.</summary>
   public const int UpdateTimeFieldNumber = 1002;
  /// <summary>
  /// Unsigned 64-bit value, written as a varint with WriteUInt64, so small values take few bytes;
  /// zero is omitted like the other scalars.
  /// </summary>
  private ulong updateTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ulong UpdateTime {
    get { return updateTime_; }
    set {
      updateTime_ = value;
    }
  }

  /// <summary>Field number for the "playerCnt" field.</summary>
   public const int PlayerCntFieldNumber = 1003;
  private int playerCnt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int PlayerCnt {
    get { return playerCnt_; }
    set {
      playerCnt_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // An argument of any other type becomes null through the as cast, so it compares unequal.
    return Equals(other as ProtoTimeStatistics);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ProtoTimeStatistics other) {
    // Null is never equal. The reference check that follows short-circuits the comparison of an
    // instance with itself.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two null sub-messages as equal and a null against a present one as
    // unequal. When both are present it defers to the detail type's own Equals for a value
    // comparison.
    if (!object.Equals(TotalDetail, other.TotalDetail)) return false;
    if (!object.Equals(LuatickDetail, other.LuatickDetail)) return false;
    if (!object.Equals(NetdispatchDetail, other.NetdispatchDetail)) return false;
    if (!object.Equals(RediscallbackDetail, other.RediscallbackDetail)) return false;
    if (!object.Equals(RedisnetDetail, other.RedisnetDetail)) return false;
    if (!object.Equals(NpcDetail, other.NpcDetail)) return false;
    if (!object.Equals(BattleDetail, other.BattleDetail)) return false;
    if (!object.Equals(CharDetail, other.CharDetail)) return false;
    if (!object.Equals(ShipDetail, other.ShipDetail)) return false;
    if (!object.Equals(MapDetail, other.MapDetail)) return false;
    if (!object.Equals(EffectDetail, other.EffectDetail)) return false;
    if (!object.Equals(ItemboxDetail, other.ItemboxDetail)) return false;
    if (!object.Equals(DungeondelDetail, other.DungeondelDetail)) return false;
    if (!object.Equals(DungeoncreateDetail, other.DungeoncreateDetail)) return false;
    if (!object.Equals(AuthDetail, other.AuthDetail)) return false;
    if (!object.Equals(LuagcDetail, other.LuagcDetail)) return false;
    // Scalars compare by value, so an unset field and one set to 0 count as equal, matching how
    // they are serialized.
    if (ZoneId != other.ZoneId) return false;
    if (ServerId != other.ServerId) return false;
    if (UpdateTime != other.UpdateTime) return false;
    if (PlayerCnt != other.PlayerCnt) return false;
    // Unknown fields take part in equality, so two messages with identical known fields but
    // different unrecognized data are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each present field. Null and zero fields are skipped,
    // which keeps the hash consistent with Equals, where those states equal an unset field.
    int hash = 1;
    if (totalDetail_ != null) hash ^= TotalDetail.GetHashCode();
    if (luatickDetail_ != null) hash ^= LuatickDetail.GetHashCode();
    if (netdispatchDetail_ != null) hash ^= NetdispatchDetail.GetHashCode();
    if (rediscallbackDetail_ != null) hash ^= RediscallbackDetail.GetHashCode();
    if (redisnetDetail_ != null) hash ^= RedisnetDetail.GetHashCode();
    if (npcDetail_ != null) hash ^= NpcDetail.GetHashCode();
    if (battleDetail_ != null) hash ^= BattleDetail.GetHashCode();
    if (charDetail_ != null) hash ^= CharDetail.GetHashCode();
    if (shipDetail_ != null) hash ^= ShipDetail.GetHashCode();
    if (mapDetail_ != null) hash ^= MapDetail.GetHashCode();
    if (effectDetail_ != null) hash ^= EffectDetail.GetHashCode();
    if (itemboxDetail_ != null) hash ^= ItemboxDetail.GetHashCode();
    if (dungeondelDetail_ != null) hash ^= DungeondelDetail.GetHashCode();
    if (dungeoncreateDetail_ != null) hash ^= DungeoncreateDetail.GetHashCode();
    if (authDetail_ != null) hash ^= AuthDetail.GetHashCode();
    if (luagcDetail_ != null) hash ^= LuagcDetail.GetHashCode();
    // Example: with only ZoneId = 5 set, the result is 1 ^ 5.GetHashCode(), which is 1 ^ 5 = 4.
    if (ZoneId != 0) hash ^= ZoneId.GetHashCode();
    if (ServerId != 0) hash ^= ServerId.GetHashCode();
    if (UpdateTime != 0UL) hash ^= UpdateTime.GetHashCode();
    if (PlayerCnt != 0) hash ^= PlayerCnt.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON text through the library's diagnostic formatter.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage hands control to InternalWriteTo below, which does the actual encoding.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in ascending field-number order, each only when present. A tag is the
    // field number shifted left three bits, OR'd with the wire type.
    if (totalDetail_ != null) {
      // Example: field 1 with wire type 2 (length-delimited) gives (1 << 3) | 2 = 10. WriteMessage
      // then writes the sub-message's length followed by its bytes.
      output.WriteRawTag(10);
      output.WriteMessage(TotalDetail);
    }
    if (luatickDetail_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(LuatickDetail);
    }
    if (netdispatchDetail_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(NetdispatchDetail);
    }
    if (rediscallbackDetail_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(RediscallbackDetail);
    }
    if (redisnetDetail_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(RedisnetDetail);
    }
    if (npcDetail_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(NpcDetail);
    }
    if (battleDetail_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(BattleDetail);
    }
    if (charDetail_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(CharDetail);
    }
    if (shipDetail_ != null) {
      output.WriteRawTag(74);
      output.WriteMessage(ShipDetail);
    }
    if (mapDetail_ != null) {
      output.WriteRawTag(82);
      output.WriteMessage(MapDetail);
    }
    if (effectDetail_ != null) {
      output.WriteRawTag(90);
      output.WriteMessage(EffectDetail);
    }
    if (itemboxDetail_ != null) {
      output.WriteRawTag(98);
      output.WriteMessage(ItemboxDetail);
    }
    if (dungeondelDetail_ != null) {
      output.WriteRawTag(106);
      output.WriteMessage(DungeondelDetail);
    }
    if (dungeoncreateDetail_ != null) {
      output.WriteRawTag(114);
      output.WriteMessage(DungeoncreateDetail);
    }
    if (authDetail_ != null) {
      output.WriteRawTag(122);
      output.WriteMessage(AuthDetail);
    }
    if (luagcDetail_ != null) {
      // Field 16 gives (16 << 3) | 2 = 130, which no longer fits in seven bits, so the varint tag
      // takes two bytes. The first byte is 130 & 127 = 2 plus the continuation bit 128, giving
      // 130; the second is 130 >> 7 = 1.
      output.WriteRawTag(130, 1);
      output.WriteMessage(LuagcDetail);
    }
    if (ZoneId != 0) {
      // Field 1000 with wire type 0 (varint) gives 8000. As a varint, 8000 & 127 = 64 plus the
      // continuation bit 128 gives 192, and 8000 >> 7 = 62 gives the second byte. The next three
      // tags step the first byte by 8 from there.
      output.WriteRawTag(192, 62);
      output.WriteInt32(ZoneId);
    }
    if (ServerId != 0) {
      output.WriteRawTag(200, 62);
      output.WriteInt32(ServerId);
    }
    if (UpdateTime != 0UL) {
      output.WriteRawTag(208, 62);
      output.WriteUInt64(UpdateTime);
    }
    if (PlayerCnt != 0) {
      output.WriteRawTag(216, 62);
      output.WriteInt32(PlayerCnt);
    }
    // Unrecognized fields kept from parsing are appended after all known fields, so data this
    // class does not model is passed on.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must mirror InternalWriteTo field for field, with the same presence checks and the same tag
    // byte counts. Otherwise the length prefix an enclosing message writes would not match the
    // bytes actually emitted.
    int size = 0;
    if (totalDetail_ != null) {
      // 1 is the single tag byte used for fields 1 to 15. ComputeMessageSize adds the
      // sub-message's length prefix and its body.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(TotalDetail);
    }
    if (luatickDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(LuatickDetail);
    }
    if (netdispatchDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(NetdispatchDetail);
    }
    if (rediscallbackDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(RediscallbackDetail);
    }
    if (redisnetDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(RedisnetDetail);
    }
    if (npcDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(NpcDetail);
    }
    if (battleDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BattleDetail);
    }
    if (charDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CharDetail);
    }
    if (shipDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShipDetail);
    }
    if (mapDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(MapDetail);
    }
    if (effectDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(EffectDetail);
    }
    if (itemboxDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ItemboxDetail);
    }
    if (dungeondelDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(DungeondelDetail);
    }
    if (dungeoncreateDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(DungeoncreateDetail);
    }
    if (authDetail_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AuthDetail);
    }
    if (luagcDetail_ != null) {
      // 2 because field 16's tag is the two bytes 130, 1.
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(LuagcDetail);
    }
    if (ZoneId != 0) {
      // Two tag bytes again (192, 62), plus the varint length of the value itself.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ZoneId);
    }
    if (ServerId != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ServerId);
    }
    if (UpdateTime != 0UL) {
      size += 2 + pb::CodedOutputStream.ComputeUInt64Size(UpdateTime);
    }
    if (PlayerCnt != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(PlayerCnt);
    }
    // Adds the bytes that InternalWriteTo appends for the kept unknown fields.
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ProtoTimeStatistics other) {
    // Merging null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Sub-messages merge recursively rather than being replaced. When only the source has one, an
    // empty detail is created here and the source's contents are merged into it, so this instance
    // never holds the source's sub-message object.
    if (other.totalDetail_ != null) {
      if (totalDetail_ == null) {
        TotalDetail = new global::ProtoTimeStatisticsDetail();
      }
      TotalDetail.MergeFrom(other.TotalDetail);
    }
    if (other.luatickDetail_ != null) {
      if (luatickDetail_ == null) {
        LuatickDetail = new global::ProtoTimeStatisticsDetail();
      }
      LuatickDetail.MergeFrom(other.LuatickDetail);
    }
    if (other.netdispatchDetail_ != null) {
      if (netdispatchDetail_ == null) {
        NetdispatchDetail = new global::ProtoTimeStatisticsDetail();
      }
      NetdispatchDetail.MergeFrom(other.NetdispatchDetail);
    }
    if (other.rediscallbackDetail_ != null) {
      if (rediscallbackDetail_ == null) {
        RediscallbackDetail = new global::ProtoTimeStatisticsDetail();
      }
      RediscallbackDetail.MergeFrom(other.RediscallbackDetail);
    }
    if (other.redisnetDetail_ != null) {
      if (redisnetDetail_ == null) {
        RedisnetDetail = new global::ProtoTimeStatisticsDetail();
      }
      RedisnetDetail.MergeFrom(other.RedisnetDetail);
    }
    if (other.npcDetail_ != null) {
      if (npcDetail_ == null) {
        NpcDetail = new global::ProtoTimeStatisticsDetail();
      }
      NpcDetail.MergeFrom(other.NpcDetail);
    }
    if (other.battleDetail_ != null) {
      if (battleDetail_ == null) {
        BattleDetail = new global::ProtoTimeStatisticsDetail();
      }
      BattleDetail.MergeFrom(other.BattleDetail);
    }
    if (other.charDetail_ != null) {
      if (charDetail_ == null) {
        CharDetail = new global::ProtoTimeStatisticsDetail();
      }
      CharDetail.MergeFrom(other.CharDetail);
    }
    if (other.shipDetail_ != null) {
      if (shipDetail_ == null) {
        ShipDetail = new global::ProtoTimeStatisticsDetail();
      }
      ShipDetail.MergeFrom(other.ShipDetail);
    }
    if (other.mapDetail_ != null) {
      if (mapDetail_ == null) {
        MapDetail = new global::ProtoTimeStatisticsDetail();
      }
      MapDetail.MergeFrom(other.MapDetail);
    }
    if (other.effectDetail_ != null) {
      if (effectDetail_ == null) {
        EffectDetail = new global::ProtoTimeStatisticsDetail();
      }
      EffectDetail.MergeFrom(other.EffectDetail);
    }
    if (other.itemboxDetail_ != null) {
      if (itemboxDetail_ == null) {
        ItemboxDetail = new global::ProtoTimeStatisticsDetail();
      }
      ItemboxDetail.MergeFrom(other.ItemboxDetail);
    }
    if (other.dungeondelDetail_ != null) {
      if (dungeondelDetail_ == null) {
        DungeondelDetail = new global::ProtoTimeStatisticsDetail();
      }
      DungeondelDetail.MergeFrom(other.DungeondelDetail);
    }
    if (other.dungeoncreateDetail_ != null) {
      if (dungeoncreateDetail_ == null) {
        DungeoncreateDetail = new global::ProtoTimeStatisticsDetail();
      }
      DungeoncreateDetail.MergeFrom(other.DungeoncreateDetail);
    }
    if (other.authDetail_ != null) {
      if (authDetail_ == null) {
        AuthDetail = new global::ProtoTimeStatisticsDetail();
      }
      AuthDetail.MergeFrom(other.AuthDetail);
    }
    if (other.luagcDetail_ != null) {
      if (luagcDetail_ == null) {
        LuagcDetail = new global::ProtoTimeStatisticsDetail();
      }
      LuagcDetail.MergeFrom(other.LuagcDetail);
    }
    // Scalars are copied only when the source value is non-zero, so a merge can never reset a
    // value to 0. Example: with ZoneId = 5 here, merging a source whose ZoneId is 0 leaves 5,
    // while a source with 7 makes it 7.
    if (other.ZoneId != 0) {
      ZoneId = other.ZoneId;
    }
    if (other.ServerId != 0) {
      ServerId = other.ServerId;
    }
    if (other.UpdateTime != 0UL) {
      UpdateTime = other.UpdateTime;
    }
    if (other.PlayerCnt != 0) {
      PlayerCnt = other.PlayerCnt;
    }
    // Unknown fields from both messages are combined, rather than the source's replacing these.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage sends control to InternalMergeFrom below. Existing field values stay unless
    // the input overwrites them, so calling this on a fresh instance gives a plain parse.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. Tags here are decoded varint
    // values, so field 16 is matched as 130 and not as its two wire bytes.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 marks the end of a group. Returning here hands control back to the reader that
    // began the group.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any tag not listed below is stored in _unknownFields so it is kept for
          // re-serialization instead of dropped. This includes a known field number with an
          // unexpected wire type, such as field 1 as a varint (tag 8).
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If the sub-message already exists, ReadMessage merges into it, so a field repeated in
          // the input is combined with earlier occurrences instead of replacing them. The same
          // applies to all sixteen detail cases.
          if (totalDetail_ == null) {
            TotalDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(TotalDetail);
          break;
        }
        case 18: {
          if (luatickDetail_ == null) {
            LuatickDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(LuatickDetail);
          break;
        }
        case 26: {
          if (netdispatchDetail_ == null) {
            NetdispatchDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(NetdispatchDetail);
          break;
        }
        case 34: {
          if (rediscallbackDetail_ == null) {
            RediscallbackDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(RediscallbackDetail);
          break;
        }
        case 42: {
          if (redisnetDetail_ == null) {
            RedisnetDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(RedisnetDetail);
          break;
        }
        case 50: {
          if (npcDetail_ == null) {
            NpcDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(NpcDetail);
          break;
        }
        case 58: {
          if (battleDetail_ == null) {
            BattleDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(BattleDetail);
          break;
        }
        case 66: {
          if (charDetail_ == null) {
            CharDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(CharDetail);
          break;
        }
        case 74: {
          if (shipDetail_ == null) {
            ShipDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(ShipDetail);
          break;
        }
        case 82: {
          if (mapDetail_ == null) {
            MapDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(MapDetail);
          break;
        }
        case 90: {
          if (effectDetail_ == null) {
            EffectDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(EffectDetail);
          break;
        }
        case 98: {
          if (itemboxDetail_ == null) {
            ItemboxDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(ItemboxDetail);
          break;
        }
        case 106: {
          if (dungeondelDetail_ == null) {
            DungeondelDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(DungeondelDetail);
          break;
        }
        case 114: {
          if (dungeoncreateDetail_ == null) {
            DungeoncreateDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(DungeoncreateDetail);
          break;
        }
        case 122: {
          if (authDetail_ == null) {
            AuthDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(AuthDetail);
          break;
        }
        // 130 is the decoded tag of field 16, (16 << 3) | 2, even though it occupied two bytes on
        // the wire.
        case 130: {
          if (luagcDetail_ == null) {
            LuagcDetail = new global::ProtoTimeStatisticsDetail();
          }
          input.ReadMessage(LuagcDetail);
          break;
        }
        // Scalar cases simply overwrite, so when a field appears more than once the last value
        // read wins. 8000 is (1000 << 3) | 0.
        case 8000: {
          ZoneId = input.ReadInt32();
          break;
        }
        case 8008: {
          ServerId = input.ReadInt32();
          break;
        }
        case 8016: {
          // 8016 is (1002 << 3) | 0, read as an unsigned 64-bit varint to match WriteUInt64.
          UpdateTime = input.ReadUInt64();
          break;
        }
        case 8024: {
          // 8024 is (1003 << 3) | 0, the last known tag; anything else falls to the default case
          // above.
          PlayerCnt = input.ReadInt32();
          break;
        }
      }
    }
  }

}
#endregion

#endregion
