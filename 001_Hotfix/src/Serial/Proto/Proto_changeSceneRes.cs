using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

public sealed partial class Proto_changeSceneRes : pb::IMessage<Proto_changeSceneRes>
#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    , pb::IBufferMessage
#endif
{
  private static readonly pb::MessageParser<Proto_changeSceneRes> _parser = new pb::MessageParser<Proto_changeSceneRes>(() => new Proto_changeSceneRes());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_changeSceneRes> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GameReflection.Descriptor.MessageTypes[446]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_changeSceneRes() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_changeSceneRes(Proto_changeSceneRes other) : this() {
    ret_ = other.ret_;
    leaderUid_ = other.leaderUid_;
    mapId_ = other.mapId_;
    floorId_ = other.floorId_;
    x_ = other.x_;
    y_ = other.y_;
    uids_ = other.uids_.Clone();
    gameServerId_ = other.gameServerId_;
    playerCnt_ = other.playerCnt_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_changeSceneRes Clone() {
    return new Proto_changeSceneRes(this);
  }

  /// <summary>Field number for the "Ret" field.</summary>
  public const int RetFieldNumber = 1;
  private int ret_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Ret {
    get { return ret_; }
    set {
      ret_ = value;
    }
  }

  /// <summary>Field number for the "LeaderUid" field.</summary>
  public const int LeaderUidFieldNumber = 2;
  private string leaderUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string LeaderUid {
    get { return leaderUid_; }
    set {
      leaderUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "MapId" field.</summary>
  public const int MapIdFieldNumber = 3;
  private int mapId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int MapId {
    get { return mapId_; }
    set {
      mapId_ = value;
    }
  }

  /// <summary>Field number for the "FloorId" field.</summary>
  public const int FloorIdFieldNumber = 4;
  private int floorId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int FloorId {
    get { return floorId_; }
    set {
      floorId_ = value;
    }
  }

  /// <summary>Field number for the "X" field.</summary>
  public const int XFieldNumber = 5;
  private int x_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int X {
    get { return x_; }
    set {
      x_ = value;
    }
  }

  /// <summary>Field number for the "Y" field.</summary>
  public const int YFieldNumber = 6;
  private int y_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Y {
    get { return y_; }
    set {
      y_ = value;
    }
  }

  /// <summary>Field number for the "Uids" field.</summary>
  public const int UidsFieldNumber = 7;
  private static readonly pb::FieldCodec<string> _repeated_uids_codec
      = pb::FieldCodec.ForString(58);
  private readonly pbc::RepeatedField<string> uids_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> Uids {
    get { return uids_; }
  }

  /// <summary>Field number for the "GameServerId" field.</summary>
  public const int GameServerIdFieldNumber = 8;
  private int gameServerId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int GameServerId {
    get { return gameServerId_; }
    set {
      gameServerId_ = value;
    }
  }

  /// <summary>Field number for the "PlayerCnt" field.</summary>
  public const int PlayerCntFieldNumber = 9;
  private int playerCnt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int PlayerCnt {
    get { return playerCnt_; }
    set {
      playerCnt_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_changeSceneRes);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_changeSceneRes other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Ret != other.Ret) return false;
    if (LeaderUid != other.LeaderUid) return false;
    if (MapId != other.MapId) return false;
    if (FloorId != other.FloorId) return false;
    if (X != other.X) return false;
    if (Y != other.Y) return false;
    if(!uids_.Equals(other.uids_)) return false;
    if (GameServerId != other.GameServerId) return false;
    if (PlayerCnt != other.PlayerCnt) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (Ret != 0) hash ^= Ret.GetHashCode();
    if (LeaderUid.Length != 0) hash ^= LeaderUid.GetHashCode();
    if (MapId != 0) hash ^= MapId.GetHashCode();
    if (FloorId != 0) hash ^= FloorId.GetHashCode();
    if (X != 0) hash ^= X.GetHashCode();
    if (Y != 0) hash ^= Y.GetHashCode();
    hash ^= uids_.GetHashCode();
    if (GameServerId != 0) hash ^= GameServerId.GetHashCode();
    if (PlayerCnt != 0) hash ^= PlayerCnt.GetHashCode();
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
    if (Ret != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Ret);
    }
    if (LeaderUid.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(LeaderUid);
    }
    if (MapId != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(MapId);
    }
    if (FloorId != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(FloorId);
    }
    if (X != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(X);
    }
    if (Y != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Y);
    }
    uids_.WriteTo(ref output, _repeated_uids_codec);
    if (GameServerId != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(GameServerId);
    }
    if (PlayerCnt != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(PlayerCnt);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Ret != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ret);
    }
    if (LeaderUid.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LeaderUid);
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
    size += uids_.CalculateSize(_repeated_uids_codec);
    if (GameServerId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GameServerId);
    }
    if (PlayerCnt != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerCnt);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_changeSceneRes other) {
    if (other == null) {
      return;
    }
    if (other.Ret != 0) {
      Ret = other.Ret;
    }
    if (other.LeaderUid.Length != 0) {
      LeaderUid = other.LeaderUid;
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
    uids_.Add(other.uids_);
    if (other.GameServerId != 0) {
      GameServerId = other.GameServerId;
    }
    if (other.PlayerCnt != 0) {
      PlayerCnt = other.PlayerCnt;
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
        case 8: {
          Ret = input.ReadInt32();
          break;
        }
        case 18: {
          LeaderUid = input.ReadString();
          break;
        }
        case 24: {
          MapId = input.ReadInt32();
          break;
        }
        case 32: {
          FloorId = input.ReadInt32();
          break;
        }
        case 40: {
          X = input.ReadInt32();
          break;
        }
        case 48: {
          Y = input.ReadInt32();
          break;
        }
        case 58: {
          uids_.AddEntriesFrom(ref input, _repeated_uids_codec);
          break;
        }
        case 64: {
          GameServerId = input.ReadInt32();
          break;
        }
        case 72: {
          PlayerCnt = input.ReadInt32();
          break;
        }
      }
    }
  }

}
