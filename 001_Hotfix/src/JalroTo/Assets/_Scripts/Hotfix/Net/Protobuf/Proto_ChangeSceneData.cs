/*
 * Holds one protocol buffer message with 25 numbered fields: strings, integers, one nested
 * PbCharData, two repeated message lists and two maps. It also converts the message to and from
 * the binary wire format. Writing goes from WriteTo into InternalWriteTo, which emits each field
 * that is not at its default in field-number order and then any preserved unknown fields.
 * CalculateSize must count exactly those bytes. Reading goes from MergeFrom(CodedInputStream) into
 * InternalMergeFrom, which sends each tag to its field or to _unknownFields. Clone, Equals,
 * GetHashCode and MergeFrom(other) walk the same field list, so a new field needs matching changes
 * in each of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Implementing IBufferMessage as well as IMessage adds the span-based InternalWriteTo and
/// InternalMergeFrom, which the stream-based WriteTo and MergeFrom forward to through
/// WriteRawMessage and ReadRawMessage.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_ChangeSceneData : pb::IMessage<Proto_ChangeSceneData>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser shared by all instances. Its factory makes an empty message that parsing then fills
  /// through InternalMergeFrom, so a freshly parsed message starts with every field at its default.
  /// </summary>
  private static readonly pb::MessageParser<Proto_ChangeSceneData> _parser = new pb::MessageParser<Proto_ChangeSceneData>(() => new Proto_ChangeSceneData());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_ChangeSceneData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is fetched by position from GameReflection's list of message types, so this
    // index has to stay in step with the order of messages in that descriptor.
    get { return global::GameReflection.Descriptor.MessageTypes[443]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Explicit interface implementation returning the same static descriptor, so code that holds
    // only an IMessage can still reach the reflection data.
    get { return Descriptor; }
  }
  /// <summary>
  /// Stays null until an unrecognised tag is parsed or merged in. GetHashCode, InternalWriteTo and
  /// CalculateSize check it for null before using it; the other members pass it to static
  /// UnknownFieldSet helpers or to the static Equals.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// Leaves every field at its initializer: empty strings, zero numbers, a null CharData and four
  /// empty collections.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ChangeSceneData() {
  }

  /// <summary>
  /// Copy constructor behind Clone. Numbers are assigned directly, and strings are shared because
  /// they cannot change. CharData is cloned when present and stays null otherwise. The four
  /// collections are cloned, so the copy never holds the source's list or map instance.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ChangeSceneData(Proto_ChangeSceneData other) : this() {
    uid_ = other.uid_;
    // The null check is needed because CharData is the only singular message field and may be
    // absent. The collections need none, since they are readonly and created with every instance.
    charData_ = other.charData_ != null ? other.charData_.Clone() : null;
    itemData_ = other.itemData_.Clone();
    skinData_ = other.skinData_.Clone();
    petData_ = other.petData_.Clone();
    otherData_ = other.otherData_.Clone();
    gateId_ = other.gateId_;
    gateIndex_ = other.gateIndex_;
    phone_ = other.phone_;
    sceneCache_ = other.sceneCache_;
    mapId_ = other.mapId_;
    floorId_ = other.floorId_;
    x_ = other.x_;
    y_ = other.y_;
    ipAddress_ = other.ipAddress_;
    cep_ = other.cep_;
    plat_ = other.plat_;
    deviceId_ = other.deviceId_;
    device_ = other.device_;
    clientIp_ = other.clientIp_;
    deviceInfo_ = other.deviceInfo_;
    recvWnSendStatus_ = other.recvWnSendStatus_;
    recvWnTypeBack_ = other.recvWnTypeBack_;
    mainCdkey_ = other.mainCdkey_;
    moshiOpenFlag_ = other.moshiOpenFlag_;
    // Unrecognised fields are carried over too, so a clone writes back the same extra fields the
    // source had received.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ChangeSceneData Clone() {
    // Returns a new instance built by the copy constructor rather than this one, so adding to the
    // clone's lists or maps does not change this message's collections.
    return new Proto_ChangeSceneData(this);
  }

  /// <summary>Field number for the "uid" field.</summary>
  public const int UidFieldNumber = 1;
  /// <summary>
  /// String fields start as empty strings, never null. InternalWriteTo skips an empty string, so a
  /// Uid that was never set and one set to an empty string encode the same way.
  /// </summary>
  private string uid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Uid {
    get { return uid_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, which keeps the backing string
      // non-null. The Length checks in hashing, writing, sizing and merging rely on this.
      uid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "charData" field.</summary>
  public const int CharDataFieldNumber = 2;
  /// <summary>
  /// Null means the field is absent. Presence is tracked by reference here rather than by value, so
  /// an all-default PbCharData instance is still written as a tag followed by a zero length, while
  /// null writes nothing.
  /// </summary>
  private global::PbCharData charData_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::PbCharData CharData {
    get { return charData_; }
    set {
      // No null check: assigning null clears the field, and it then drops out of writing, sizing
      // and hashing.
      charData_ = value;
    }
  }

  /// <summary>Field number for the "itemData" field.</summary>
  public const int ItemDataFieldNumber = 3;
  /// <summary>
  /// 26 is the full tag for this list: field 3 shifted left three bits, with wire type 2
  /// (length-delimited) in the low bits. Each element is written under it as its own
  /// length-prefixed record.
  /// </summary>
  private static readonly pb::FieldCodec<global::PbItemData> _repeated_itemData_codec
      = pb::FieldCodec.ForMessage(26, global::PbItemData.Parser);
  /// <summary>
  /// Readonly and exposed without a setter, so callers change the list in place and it is never
  /// null. Clone and MergeFrom therefore work on this instance's own list.
  /// </summary>
  private readonly pbc::RepeatedField<global::PbItemData> itemData_ = new pbc::RepeatedField<global::PbItemData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::PbItemData> ItemData {
    get { return itemData_; }
  }

  /// <summary>Field number for the "skinData" field.</summary>
  public const int SkinDataFieldNumber = 4;
  /// <summary>
  /// Each map entry is encoded as a small message under tag 34 (field 4, wire type 2). Inside it,
  /// the key is field 1 with tag 8 (varint) and the value is field 2 with tag 16 (varint, default
  /// 0).
  /// </summary>
  private static readonly pbc::MapField<int, uint>.Codec _map_skinData_codec
      = new pbc::MapField<int, uint>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForUInt32(16, 0), 34);
  private readonly pbc::MapField<int, uint> skinData_ = new pbc::MapField<int, uint>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, uint> SkinData {
    get { return skinData_; }
  }

  /// <summary>Field number for the "petData" field.</summary>
  public const int PetDataFieldNumber = 5;
  /// <summary>
  /// Tag 42 is field 5 with wire type 2. Every PbPetData element gets its own tagged,
  /// length-prefixed record, the same layout as ItemData.
  /// </summary>
  private static readonly pb::FieldCodec<global::PbPetData> _repeated_petData_codec
      = pb::FieldCodec.ForMessage(42, global::PbPetData.Parser);
  private readonly pbc::RepeatedField<global::PbPetData> petData_ = new pbc::RepeatedField<global::PbPetData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::PbPetData> PetData {
    get { return petData_; }
  }

  /// <summary>Field number for the "otherData" field.</summary>
  public const int OtherDataFieldNumber = 6;
  /// <summary>
  /// String-to-string map under tag 50 (field 6). Inside each entry, tags 10 and 18 are the
  /// length-delimited key (field 1) and value (field 2).
  /// </summary>
  private static readonly pbc::MapField<string, string>.Codec _map_otherData_codec
      = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForString(18), 50);
  private readonly pbc::MapField<string, string> otherData_ = new pbc::MapField<string, string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<string, string> OtherData {
    get { return otherData_; }
  }

  /// <summary>Field number for the "gateId" field.</summary>
  public const int GateIdFieldNumber = 7;
  /// <summary>
  /// Zero is the default and is never written, so a receiver cannot tell a GateId of 0 from an
  /// unset one.
  /// </summary>
  private int gateId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int GateId {
    get { return gateId_; }
    set {
      gateId_ = value;
    }
  }

  /// <summary>Field number for the "gateIndex" field.</summary>
  public const int GateIndexFieldNumber = 8;
  /// <summary>
  /// Written with WriteUInt64 as a plain varint, so small values take one byte and the largest take
  /// ten.
  /// </summary>
  private ulong gateIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ulong GateIndex {
    get { return gateIndex_; }
    set {
      gateIndex_ = value;
    }
  }

  /// <summary>Field number for the "phone" field.</summary>
  public const int PhoneFieldNumber = 9;
  /// <summary>
  /// Signed 64-bit and written as a plain varint with WriteInt64, so any negative Phone takes the
  /// full ten bytes on the wire.
  /// </summary>
  private long phone_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Phone {
    get { return phone_; }
    set {
      phone_ = value;
    }
  }

  /// <summary>Field number for the "sceneCache" field.</summary>
  public const int SceneCacheFieldNumber = 10;
  private string sceneCache_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SceneCache {
    get { return sceneCache_; }
    set {
      sceneCache_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mapId" field.</summary>
  public const int MapIdFieldNumber = 11;
  private int mapId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MapId {
    get { return mapId_; }
    set {
      mapId_ = value;
    }
  }

  /// <summary>Field number for the "floorId" field.</summary>
  public const int FloorIdFieldNumber = 12;
  private int floorId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int FloorId {
    get { return floorId_; }
    set {
      floorId_ = value;
    }
  }

  /// <summary>Field number for the "x" field.</summary>
  public const int XFieldNumber = 13;
  private int x_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int X {
    get { return x_; }
    set {
      x_ = value;
    }
  }

  /// <summary>Field number for the "y" field.</summary>
  public const int YFieldNumber = 14;
  private int y_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Y {
    get { return y_; }
    set {
      y_ = value;
    }
  }

  /// <summary>Field number for the "ipAddress" field.</summary>
  public const int IpAddressFieldNumber = 15;
  private string ipAddress_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string IpAddress {
    get { return ipAddress_; }
    set {
      ipAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "cep" field.</summary>
  public const int CepFieldNumber = 16;
  /// <summary>
  /// Cep is the first field numbered above 15. Its tag, and the tag of every later field, no longer
  /// fits in one byte, which is why writing and sizing use two tag bytes from here on.
  /// </summary>
  private int cep_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Cep {
    get { return cep_; }
    set {
      cep_ = value;
    }
  }

  /// <summary>Field number for the "plat" field.</summary>
  public const int PlatFieldNumber = 17;
  private string plat_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Plat {
    get { return plat_; }
    set {
      plat_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "deviceId" field.</summary>
  public const int DeviceIdFieldNumber = 18;
  private string deviceId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DeviceId {
    get { return deviceId_; }
    set {
      deviceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "device" field.</summary>
  public const int DeviceFieldNumber = 19;
  private string device_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Device {
    get { return device_; }
    set {
      device_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "clientIp" field.</summary>
  public const int ClientIpFieldNumber = 20;
  private string clientIp_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ClientIp {
    get { return clientIp_; }
    set {
      clientIp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "deviceInfo" field.</summary>
  public const int DeviceInfoFieldNumber = 21;
  private string deviceInfo_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DeviceInfo {
    get { return deviceInfo_; }
    set {
      deviceInfo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "recvWnSendStatus" field.</summary>
  public const int RecvWnSendStatusFieldNumber = 22;
  private int recvWnSendStatus_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int RecvWnSendStatus {
    get { return recvWnSendStatus_; }
    set {
      recvWnSendStatus_ = value;
    }
  }

  /// <summary>Field number for the "recvWnTypeBack" field.</summary>
  public const int RecvWnTypeBackFieldNumber = 23;
  private int recvWnTypeBack_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int RecvWnTypeBack {
    get { return recvWnTypeBack_; }
    set {
      recvWnTypeBack_ = value;
    }
  }

  /// <summary>Field number for the "mainCdkey" field.</summary>
  public const int MainCdkeyFieldNumber = 24;
  private string mainCdkey_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string MainCdkey {
    get { return mainCdkey_; }
    set {
      mainCdkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "moshiOpenFlag" field.</summary>
  public const int MoshiOpenFlagFieldNumber = 25;
  /// <summary>
  /// Last field, number 25. Its tag (25 shifted left three bits, varint type) is 200, written as
  /// the two bytes 200, 1.
  /// </summary>
  private int moshiOpenFlag_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MoshiOpenFlag {
    get { return moshiOpenFlag_; }
    set {
      moshiOpenFlag_ = value;
    }
  }

  /// <summary>
  /// The as cast turns any other type, or null, into null, which the typed overload rejects.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_ChangeSceneData);
  }

  /// <summary>
  /// Compares field by field in field-number order and stops at the first difference. Lists compare
  /// element by element in order; maps compare entries by key regardless of insertion order.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_ChangeSceneData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Uid != other.Uid) return false;
    // The static object.Equals copes with either side being null. Two absent CharData values are
    // equal, but an absent one and a present empty instance are not.
    if (!object.Equals(CharData, other.CharData)) return false;
    if(!itemData_.Equals(other.itemData_)) return false;
    if (!SkinData.Equals(other.SkinData)) return false;
    if(!petData_.Equals(other.petData_)) return false;
    if (!OtherData.Equals(other.OtherData)) return false;
    if (GateId != other.GateId) return false;
    if (GateIndex != other.GateIndex) return false;
    if (Phone != other.Phone) return false;
    if (SceneCache != other.SceneCache) return false;
    if (MapId != other.MapId) return false;
    if (FloorId != other.FloorId) return false;
    if (X != other.X) return false;
    if (Y != other.Y) return false;
    if (IpAddress != other.IpAddress) return false;
    if (Cep != other.Cep) return false;
    if (Plat != other.Plat) return false;
    if (DeviceId != other.DeviceId) return false;
    if (Device != other.Device) return false;
    if (ClientIp != other.ClientIp) return false;
    if (DeviceInfo != other.DeviceInfo) return false;
    if (RecvWnSendStatus != other.RecvWnSendStatus) return false;
    if (RecvWnTypeBack != other.RecvWnTypeBack) return false;
    if (MainCdkey != other.MainCdkey) return false;
    if (MoshiOpenFlag != other.MoshiOpenFlag) return false;
    // Unknown fields take part in equality. Two messages with identical known fields but different
    // unrecognised data from the wire compare as unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // XORs the hash of every field that is not at its default, plus the collection and
    // unknown-field hashes. Default fields add nothing, which keeps the hash consistent with
    // Equals. XOR ignores which field a value came from: X=3, Y=5 and X=5, Y=3 give the same hash,
    // though Equals still tells them apart.
    int hash = 1;
    if (Uid.Length != 0) hash ^= Uid.GetHashCode();
    if (charData_ != null) hash ^= CharData.GetHashCode();
    // Collection hashes are mixed in unconditionally, since an empty collection still gives a
    // stable hash.
    hash ^= itemData_.GetHashCode();
    hash ^= SkinData.GetHashCode();
    hash ^= petData_.GetHashCode();
    hash ^= OtherData.GetHashCode();
    if (GateId != 0) hash ^= GateId.GetHashCode();
    if (GateIndex != 0UL) hash ^= GateIndex.GetHashCode();
    if (Phone != 0L) hash ^= Phone.GetHashCode();
    if (SceneCache.Length != 0) hash ^= SceneCache.GetHashCode();
    if (MapId != 0) hash ^= MapId.GetHashCode();
    if (FloorId != 0) hash ^= FloorId.GetHashCode();
    if (X != 0) hash ^= X.GetHashCode();
    if (Y != 0) hash ^= Y.GetHashCode();
    if (IpAddress.Length != 0) hash ^= IpAddress.GetHashCode();
    if (Cep != 0) hash ^= Cep.GetHashCode();
    if (Plat.Length != 0) hash ^= Plat.GetHashCode();
    if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
    if (Device.Length != 0) hash ^= Device.GetHashCode();
    if (ClientIp.Length != 0) hash ^= ClientIp.GetHashCode();
    if (DeviceInfo.Length != 0) hash ^= DeviceInfo.GetHashCode();
    if (RecvWnSendStatus != 0) hash ^= RecvWnSendStatus.GetHashCode();
    if (RecvWnTypeBack != 0) hash ^= RecvWnTypeBack.GetHashCode();
    if (MainCdkey.Length != 0) hash ^= MainCdkey.GetHashCode();
    if (MoshiOpenFlag != 0) hash ^= MoshiOpenFlag.GetHashCode();
    // Guarded because _unknownFields is null until something unrecognised is read.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces the JSON diagnostic text of the message through JsonFormatter. It is meant for logs
    // and debugging, not as a wire format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Forwards to InternalWriteTo through the buffer-based writer, so the field layout lives in
    // one place.
    output.WriteRawMessage(this);
  }

  /// <summary>
  /// Each field is written only when it differs from its default, as its tag followed by its value.
  /// The order follows field numbers, with unknown fields last. Every branch here must match a
  /// branch in CalculateSize, or the length prefix written for this message by an enclosing writer
  /// will disagree with the bytes produced.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Uid.Length != 0) {
      // Tag 10 is field 1 shifted left three bits with wire type 2. WriteString then writes the
      // UTF-8 byte length and the bytes.
      output.WriteRawTag(10);
      output.WriteString(Uid);
    }
    if (charData_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(CharData);
    }
    // Each collection writes its own tags through its codec and writes nothing when empty, so no
    // presence check is needed here.
    itemData_.WriteTo(ref output, _repeated_itemData_codec);
    skinData_.WriteTo(ref output, _map_skinData_codec);
    petData_.WriteTo(ref output, _repeated_petData_codec);
    otherData_.WriteTo(ref output, _map_otherData_codec);
    if (GateId != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(GateId);
    }
    if (GateIndex != 0UL) {
      output.WriteRawTag(64);
      output.WriteUInt64(GateIndex);
    }
    if (Phone != 0L) {
      output.WriteRawTag(72);
      output.WriteInt64(Phone);
    }
    if (SceneCache.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(SceneCache);
    }
    if (MapId != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(MapId);
    }
    if (FloorId != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(FloorId);
    }
    if (X != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(X);
    }
    if (Y != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(Y);
    }
    if (IpAddress.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(IpAddress);
    }
    if (Cep != 0) {
      // Tag 128 (field 16, varint) does not fit in seven bits, so it is written as two varint
      // bytes: 128 (low seven bits 0 plus the continuation bit) then 1.
      output.WriteRawTag(128, 1);
      output.WriteInt32(Cep);
    }
    if (Plat.Length != 0) {
      output.WriteRawTag(138, 1);
      output.WriteString(Plat);
    }
    if (DeviceId.Length != 0) {
      output.WriteRawTag(146, 1);
      output.WriteString(DeviceId);
    }
    if (Device.Length != 0) {
      output.WriteRawTag(154, 1);
      output.WriteString(Device);
    }
    if (ClientIp.Length != 0) {
      output.WriteRawTag(162, 1);
      output.WriteString(ClientIp);
    }
    if (DeviceInfo.Length != 0) {
      output.WriteRawTag(170, 1);
      output.WriteString(DeviceInfo);
    }
    if (RecvWnSendStatus != 0) {
      output.WriteRawTag(176, 1);
      output.WriteInt32(RecvWnSendStatus);
    }
    if (RecvWnTypeBack != 0) {
      output.WriteRawTag(184, 1);
      output.WriteInt32(RecvWnTypeBack);
    }
    if (MainCdkey.Length != 0) {
      output.WriteRawTag(194, 1);
      output.WriteString(MainCdkey);
    }
    if (MoshiOpenFlag != 0) {
      output.WriteRawTag(200, 1);
      output.WriteInt32(MoshiOpenFlag);
    }
    if (_unknownFields != null) {
      // Unrecognised fields are written after all known ones, so a message parsed and written back
      // keeps data this class has no property for.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Mirrors InternalWriteTo exactly: for each field that would be written, it adds the tag bytes
    // (1 for fields 1 to 15, 2 for fields 16 to 25) plus the encoded value size.
    int size = 0;
    if (Uid.Length != 0) {
      // ComputeStringSize includes the length prefix. For Uid "abc" that is 1 length byte plus 3
      // data bytes, so the field adds 1 + 4 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Uid);
    }
    if (charData_ != null) {
      // ComputeMessageSize counts the nested message's length prefix and body, so an all-default
      // CharData still adds 1 tag byte plus 1 length byte.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CharData);
    }
    size += itemData_.CalculateSize(_repeated_itemData_codec);
    size += skinData_.CalculateSize(_map_skinData_codec);
    size += petData_.CalculateSize(_repeated_petData_codec);
    size += otherData_.CalculateSize(_map_otherData_codec);
    if (GateId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GateId);
    }
    if (GateIndex != 0UL) {
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(GateIndex);
    }
    if (Phone != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Phone);
    }
    if (SceneCache.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SceneCache);
    }
    if (MapId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MapId);
    }
    if (FloorId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(FloorId);
    }
    if (X != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(X);
    }
    if (Y != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Y);
    }
    if (IpAddress.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(IpAddress);
    }
    if (Cep != 0) {
      // Worked example: Cep = 300 needs a 2-byte varint, so the field adds 2 tag bytes + 2 = 4. A
      // negative Cep is sign-extended to ten varint bytes, giving 12.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Cep);
    }
    if (Plat.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Plat);
    }
    if (DeviceId.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(DeviceId);
    }
    if (Device.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Device);
    }
    if (ClientIp.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientIp);
    }
    if (DeviceInfo.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(DeviceInfo);
    }
    if (RecvWnSendStatus != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(RecvWnSendStatus);
    }
    if (RecvWnTypeBack != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(RecvWnTypeBack);
    }
    if (MainCdkey.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(MainCdkey);
    }
    if (MoshiOpenFlag != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(MoshiOpenFlag);
    }
    if (_unknownFields != null) {
      // Counts the unrecognised fields' bytes exactly as InternalWriteTo will emit them.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_ChangeSceneData other) {
    // Merging a null message is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Each singular field is taken from other only when other's value is not the default. For
    // example, if this.MapId is 5 and other.MapId is 0, MapId stays 5, so a merge can never reset
    // a field to zero or empty.
    if (other.Uid.Length != 0) {
      Uid = other.Uid;
    }
    if (other.charData_ != null) {
      // A missing CharData is created empty first, so the nested message is merged field by field
      // rather than replaced by other's instance.
      if (charData_ == null) {
        CharData = new global::PbCharData();
      }
      CharData.MergeFrom(other.CharData);
    }
    // Lists are appended: merging two messages with 2 and 3 items leaves 5. The maps receive all
    // of other's entries.
    itemData_.Add(other.itemData_);
    skinData_.Add(other.skinData_);
    petData_.Add(other.petData_);
    otherData_.Add(other.otherData_);
    if (other.GateId != 0) {
      GateId = other.GateId;
    }
    if (other.GateIndex != 0UL) {
      GateIndex = other.GateIndex;
    }
    if (other.Phone != 0L) {
      Phone = other.Phone;
    }
    if (other.SceneCache.Length != 0) {
      SceneCache = other.SceneCache;
    }
    if (other.MapId != 0) {
      MapId = other.MapId;
    }
    if (other.FloorId != 0) {
      FloorId = other.FloorId;
    }
    if (other.X != 0) {
      X = other.X;
    }
    if (other.Y != 0) {
      Y = other.Y;
    }
    if (other.IpAddress.Length != 0) {
      IpAddress = other.IpAddress;
    }
    if (other.Cep != 0) {
      Cep = other.Cep;
    }
    if (other.Plat.Length != 0) {
      Plat = other.Plat;
    }
    if (other.DeviceId.Length != 0) {
      DeviceId = other.DeviceId;
    }
    if (other.Device.Length != 0) {
      Device = other.Device;
    }
    if (other.ClientIp.Length != 0) {
      ClientIp = other.ClientIp;
    }
    if (other.DeviceInfo.Length != 0) {
      DeviceInfo = other.DeviceInfo;
    }
    if (other.RecvWnSendStatus != 0) {
      RecvWnSendStatus = other.RecvWnSendStatus;
    }
    if (other.RecvWnTypeBack != 0) {
      RecvWnTypeBack = other.RecvWnTypeBack;
    }
    if (other.MainCdkey.Length != 0) {
      MainCdkey = other.MainCdkey;
    }
    if (other.MoshiOpenFlag != 0) {
      MoshiOpenFlag = other.MoshiOpenFlag;
    }
    // Unrecognised fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Forwards to InternalMergeFrom through the buffer-based reader. Parsing merges into the
    // existing values, so calling this on a filled message combines old and new data.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input or the current message's length limit is exhausted, which
    // ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag are the wire type, and 4 marks the end of a group.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // MergeFieldFrom reads the value according to the wire-type bits in the tag and keeps
          // it. Fields this class does not know survive parsing and are written back later.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          Uid = input.ReadString();
          break;
        }
        case 18: {
          // Repeated occurrences of field 2 merge into the same PbCharData instance instead of
          // each replacing the last.
          if (charData_ == null) {
            CharData = new global::PbCharData();
          }
          input.ReadMessage(CharData);
          break;
        }
        case 26: {
          // Each occurrence of tag 26 carries one length-delimited element, which is appended, so
          // elements spread across the input all end up in the list.
          itemData_.AddEntriesFrom(ref input, _repeated_itemData_codec);
          break;
        }
        case 34: {
          // Each occurrence of tag 34 carries one map entry, which is added to the map.
          skinData_.AddEntriesFrom(ref input, _map_skinData_codec);
          break;
        }
        case 42: {
          petData_.AddEntriesFrom(ref input, _repeated_petData_codec);
          break;
        }
        case 50: {
          otherData_.AddEntriesFrom(ref input, _map_otherData_codec);
          break;
        }
        case 56: {
          // Unlike MergeFrom(other), parsing assigns whatever value arrives, zero included. If
          // field 7 appears twice, first as 7 and then as 0, GateId ends up 0.
          GateId = input.ReadInt32();
          break;
        }
        case 64: {
          GateIndex = input.ReadUInt64();
          break;
        }
        case 72: {
          Phone = input.ReadInt64();
          break;
        }
        case 82: {
          SceneCache = input.ReadString();
          break;
        }
        case 88: {
          MapId = input.ReadInt32();
          break;
        }
        case 96: {
          FloorId = input.ReadInt32();
          break;
        }
        case 104: {
          X = input.ReadInt32();
          break;
        }
        case 112: {
          Y = input.ReadInt32();
          break;
        }
        case 122: {
          IpAddress = input.ReadString();
          break;
        }
        // ReadTag returns the decoded tag value, so the cases use 128 here, while InternalWriteTo
        // writes the raw bytes 128, 1 for the same tag.
        case 128: {
          Cep = input.ReadInt32();
          break;
        }
        case 138: {
          Plat = input.ReadString();
          break;
        }
        case 146: {
          DeviceId = input.ReadString();
          break;
        }
        case 154: {
          Device = input.ReadString();
          break;
        }
        case 162: {
          ClientIp = input.ReadString();
          break;
        }
        case 170: {
          DeviceInfo = input.ReadString();
          break;
        }
        case 176: {
          RecvWnSendStatus = input.ReadInt32();
          break;
        }
        case 184: {
          RecvWnTypeBack = input.ReadInt32();
          break;
        }
        case 194: {
          // The string setters' null check never fires while parsing, because ReadString returns a
          // string.
          MainCdkey = input.ReadString();
          break;
        }
        case 200: {
          // The last known field. Any tag not matched by a case, including tags from higher field
          // numbers, goes to the default branch.
          MoshiOpenFlag = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

#endregion Designer generated code
