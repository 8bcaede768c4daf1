/*
 * Describes a scene change and converts it to and from the protobuf binary format. The message
 * holds a list of Proto_ChangeSceneData entries (field 1), a team flag, a leader uid, map and
 * floor ids, X and Y, a reason with its long parameter, a player count, and a list of
 * Proto_ChangeSceneAccompany entries (field 11). Writing runs from WriteTo into InternalWriteTo,
 * and reading runs from Parser or MergeFrom(CodedInputStream) into InternalMergeFrom.
 * CalculateSize must stay in step with InternalWriteTo field for field. Scalar fields set to their
 * default are omitted from the wire, from merges and from the hash. The two lists are always
 * written, merged and hashed; empty lists add nothing to the output. Unrecognised tags are kept in
 * _unknownFields and written back at the end.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_changeSceneDatas : pb::IMessage<Proto_changeSceneDatas>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared parser; each parse starts from a new empty instance built by this factory.
    /// </summary>
    private static readonly pb::MessageParser<Proto_changeSceneDatas> _parser = new pb::MessageParser<Proto_changeSceneDatas>(() => new Proto_changeSceneDatas());
    /// <summary>
    /// Stays null until an unrecognised tag is read, hence the null checks in Equals, GetHashCode,
    /// InternalWriteTo and CalculateSize.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_changeSceneDatas> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Found by its position in GameReflection's message list; the index must match that list's
      // order.
      get { return global::GameReflection.Descriptor.MessageTypes[445]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_changeSceneDatas() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_changeSceneDatas(Proto_changeSceneDatas other) : this() {
      // Both lists are cloned rather than shared, so adding to or removing from the copy's Datas
      // or Accompanys leaves the source's lists unchanged.
      datas_ = other.datas_.Clone();
      isTeam_ = other.isTeam_;
      leaderUid_ = other.leaderUid_;
      mapId_ = other.mapId_;
      floorId_ = other.floorId_;
      x_ = other.x_;
      y_ = other.y_;
      reason_ = other.reason_;
      playerCnt_ = other.playerCnt_;
      reasonParam_ = other.reasonParam_;
      accompanys_ = other.accompanys_.Clone();
      // The unknown field set is cloned too, so merging into the copy cannot alter the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_changeSceneDatas Clone() {
      return new Proto_changeSceneDatas(this);
    }

    public const int DatasFieldNumber = 1;
    /// <summary>
    /// The codec carries the tag 10, which is (1 &lt;&lt; 3) | 2 for a length-delimited message,
    /// and the element parser; each entry is written as its own tagged, length-prefixed record.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_ChangeSceneData> _repeated_datas_codec
        = pb::FieldCodec.ForMessage(10, global::Proto_ChangeSceneData.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter: callers change the contents with Add, Clear and
    /// similar calls, but never replace the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto_ChangeSceneData> datas_ = new pbc::RepeatedField<global::Proto_ChangeSceneData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_ChangeSceneData> Datas {
      get { return datas_; }
    }

    public const int IsTeamFieldNumber = 2;
    private bool isTeam_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsTeam {
      get { return isTeam_; }
      set {
        isTeam_ = value;
      }
    }

    public const int LeaderUidFieldNumber = 3;
    private string leaderUid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LeaderUid {
      get { return leaderUid_; }
      set {
        // Throws on null, so LeaderUid is never null and the Length checks elsewhere are always
        // valid.
        leaderUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int MapIdFieldNumber = 4;
    private int mapId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MapId {
      get { return mapId_; }
      set {
        mapId_ = value;
      }
    }

    public const int FloorIdFieldNumber = 5;
    private int floorId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int FloorId {
      get { return floorId_; }
      set {
        floorId_ = value;
      }
    }

    public const int XFieldNumber = 6;
    private int x_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int X {
      get { return x_; }
      set {
        x_ = value;
      }
    }

    public const int YFieldNumber = 7;
    private int y_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Y {
      get { return y_; }
      set {
        y_ = value;
      }
    }

    public const int ReasonFieldNumber = 8;
    private int reason_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Reason {
      get { return reason_; }
      set {
        reason_ = value;
      }
    }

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

    public const int ReasonParamFieldNumber = 10;
    /// <summary>
    /// The only 64-bit scalar here; it is written with WriteInt64 and sized with ComputeInt64Size.
    /// </summary>
    private long reasonParam_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long ReasonParam {
      get { return reasonParam_; }
      set {
        reasonParam_ = value;
      }
    }

    public const int AccompanysFieldNumber = 11;
    /// <summary>
    /// Tag 90 is (11 &lt;&lt; 3) | 2; field numbers 11 to 15 still fit in a one-byte tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_ChangeSceneAccompany> _repeated_accompanys_codec
        = pb::FieldCodec.ForMessage(90, global::Proto_ChangeSceneAccompany.Parser);
    private readonly pbc::RepeatedField<global::Proto_ChangeSceneAccompany> accompanys_ = new pbc::RepeatedField<global::Proto_ChangeSceneAccompany>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_ChangeSceneAccompany> Accompanys {
      get { return accompanys_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_changeSceneDatas);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_changeSceneDatas other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares the entries in order, so the same entries in a different order make
      // the messages unequal.
      if(!datas_.Equals(other.datas_)) return false;
      if (IsTeam != other.IsTeam) return false;
      if (LeaderUid != other.LeaderUid) return false;
      if (MapId != other.MapId) return false;
      if (FloorId != other.FloorId) return false;
      if (X != other.X) return false;
      if (Y != other.Y) return false;
      if (Reason != other.Reason) return false;
      if (PlayerCnt != other.PlayerCnt) return false;
      if (ReasonParam != other.ReasonParam) return false;
      if(!accompanys_.Equals(other.accompanys_)) return false;
      // Unknown fields are part of equality, so a message carrying extra tags never equals one
      // without them.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The list hashes are always mixed in; an empty list contributes the same value whatever the
      // message holds.
      hash ^= datas_.GetHashCode();
      // Defaults are skipped so that a zero or false field and an absent one hash alike, matching
      // Equals.
      if (IsTeam != false) hash ^= IsTeam.GetHashCode();
      if (LeaderUid.Length != 0) hash ^= LeaderUid.GetHashCode();
      if (MapId != 0) hash ^= MapId.GetHashCode();
      if (FloorId != 0) hash ^= FloorId.GetHashCode();
      if (X != 0) hash ^= X.GetHashCode();
      if (Y != 0) hash ^= Y.GetHashCode();
      if (Reason != 0) hash ^= Reason.GetHashCode();
      if (PlayerCnt != 0) hash ^= PlayerCnt.GetHashCode();
      if (ReasonParam != 0L) hash ^= ReasonParam.GetHashCode();
      hash ^= accompanys_.GetHashCode();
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
      // Writes one tag-10 record per entry, in list order; an empty list writes nothing.
      datas_.WriteTo(ref output, _repeated_datas_codec);
      // Tag 16 is field 2 as a varint; a true value takes one byte after the tag.
      if (IsTeam != false) {
        output.WriteRawTag(16);
        output.WriteBool(IsTeam);
      }
      if (LeaderUid.Length != 0) {
        // Tag 26 is (3 << 3) | 2, a length-prefixed string.
        output.WriteRawTag(26);
        output.WriteString(LeaderUid);
      }
      if (MapId != 0) {
        // Tags 32 through 72 are fields 4 through 9 as varints, each written only when it is
        // non-zero.
        output.WriteRawTag(32);
        output.WriteInt32(MapId);
      }
      if (FloorId != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(FloorId);
      }
      if (X != 0) {
        // A negative X or Y is still written, as a ten-byte sign-extended varint.
        output.WriteRawTag(48);
        output.WriteInt32(X);
      }
      if (Y != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Y);
      }
      if (Reason != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Reason);
      }
      if (PlayerCnt != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(PlayerCnt);
      }
      if (ReasonParam != 0L) {
        // Tag 80 is (10 << 3) | 0, a varint holding the 64-bit value.
        output.WriteRawTag(80);
        output.WriteInt64(ReasonParam);
      }
      // Accompanys comes after ReasonParam to follow field-number order; a parser accepts fields
      // in any order, since it dispatches on each tag.
      accompanys_.WriteTo(ref output, _repeated_accompanys_codec);
      if (_unknownFields != null) {
        // Unknown fields go last so that a parse-and-rewrite keeps data from a newer schema.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Covers every entry's tag byte, length prefix and body; an empty list adds 0.
      size += datas_.CalculateSize(_repeated_datas_codec);
      if (IsTeam != false) {
        // A bool field costs one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (LeaderUid.Length != 0) {
        // Example: a LeaderUid of 5 ASCII characters costs 1 + (1 + 5) = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LeaderUid);
      }
      if (MapId != 0) {
        // Values 0 to 127 take 1 varint byte and 128 to 16383 take 2; a MapId of 200 therefore
        // adds 3 bytes.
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
      if (Reason != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Reason);
      }
      if (PlayerCnt != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerCnt);
      }
      if (ReasonParam != 0L) {
        // A negative ReasonParam takes 10 varint bytes, the same as a negative int32.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ReasonParam);
      }
      // Must match the records written by accompanys_.WriteTo; if the size and the written bytes
      // differ, ToByteArray-style writes into a buffer of the predicted size.
      size += accompanys_.CalculateSize(_repeated_accompanys_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_changeSceneDatas other) {
      if (other == null) {
        return;
      }
      // Lists are appended, not replaced: merging a message with 2 Datas entries into one with 3
      // leaves 5, with the existing entries first.
      datas_.Add(other.datas_);
      // Scalars only take the other message's value when it is non-default, so a merge cannot set
      // IsTeam back to false or a number back to 0.
      if (other.IsTeam != false) {
        IsTeam = other.IsTeam;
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
      if (other.Reason != 0) {
        Reason = other.Reason;
      }
      if (other.PlayerCnt != 0) {
        PlayerCnt = other.PlayerCnt;
      }
      if (other.ReasonParam != 0L) {
        ReasonParam = other.ReasonParam;
      }
      // Accompanys entries are appended in the same way as Datas.
      accompanys_.Add(other.accompanys_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses into this instance, so fields already set survive unless the input carries their
      // tags, and list input appends to the existing entries.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the input or the current length limit is used up, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unmatched tag, including a known field number with an unexpected wire type, is
            // read whole and kept in _unknownFields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag-10 record adds one entry, so entries spread across the input are all
            // collected, in order.
            datas_.AddEntriesFrom(ref input, _repeated_datas_codec);
            break;
          }
          case 16: {
            IsTeam = input.ReadBool();
            break;
          }
          case 26: {
            // A scalar tag that appears more than once keeps the last value read.
            LeaderUid = input.ReadString();
            break;
          }
          case 32: {
            MapId = input.ReadInt32();
            break;
          }
          case 40: {
            FloorId = input.ReadInt32();
            break;
          }
          case 48: {
            X = input.ReadInt32();
            break;
          }
          case 56: {
            Y = input.ReadInt32();
            break;
          }
          case 64: {
            Reason = input.ReadInt32();
            break;
          }
          case 72: {
            PlayerCnt = input.ReadInt32();
            break;
          }
          case 80: {
            // Read as a 64-bit varint; the value is stored without any check.
            ReasonParam = input.ReadInt64();
            break;
          }
          case 90: {
            // Appends each tag-90 record as a Proto_ChangeSceneAccompany parsed by that class's
            // own parser.
            accompanys_.AddEntriesFrom(ref input, _repeated_accompanys_codec);
            break;
          }
        }
      }
    }

}
#endregion
