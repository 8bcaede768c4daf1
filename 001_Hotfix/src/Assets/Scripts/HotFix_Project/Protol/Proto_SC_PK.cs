/*
 * Holds one message of fourteen fields and converts it to and from the protobuf binary format.
 * Eight of them are single strings: type, context, gamename, time, teamname, name_1, jiangli and
 * k_uid. One is the int32 id. The other five are repeated string lists: teams, name_16s, name_8s,
 * name_4s and name_2s. Parsing goes through the static Parser into InternalMergeFrom, and writing
 * goes through WriteTo into InternalWriteTo, with CalculateSize counting exactly the bytes
 * InternalWriteTo emits. The lists belong to the message and are changed in place, never replaced.
 * Single fields at their default are skipped on write, and lists write one tagged entry per
 * element.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed class Proto_SC_PK : pb::IMessage<Proto_SC_PK>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared by every caller; the factory lambda gives each parse a fresh empty instance.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_PK> _parser = new pb::MessageParser<Proto_SC_PK>(() => new Proto_SC_PK());
  /// <summary>
  /// Null until an unrecognized tag is read or merged in; null means none, so each use checks for
  /// it or goes through an UnknownFieldSet helper.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_PK> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Finds the descriptor by its position in the GameReflection message list. The index must
    // match this message's place there, or reflection and JSON output would describe another type.
    get { return global::GameReflection.Descriptor.MessageTypes[274]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PK() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PK(Proto_SC_PK other) : this() {
    type_ = other.type_;
    context_ = other.context_;
    // RepeatedField is mutable, so each list is cloned. Without the clone, the copy and the
    // original would share lists, and adding to one would change both.
    teams_ = other.teams_.Clone();
    gamename_ = other.gamename_;
    id_ = other.id_;
    time_ = other.time_;
    teamname_ = other.teamname_;
    name16S_ = other.name16S_.Clone();
    name8S_ = other.name8S_.Clone();
    name4S_ = other.name4S_.Clone();
    name2S_ = other.name2S_.Clone();
    name1_ = other.name1_;
    jiangli_ = other.jiangli_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_PK Clone() {
    return new Proto_SC_PK(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  /// <summary>
  /// Starts empty, and the setter rejects null through CheckNotNull. Every single string field in
  /// this class follows the same rule, so the Length checks below never meet null.
  /// </summary>
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "context" field.</summary>
  public const int ContextFieldNumber = 2;
  private string context_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Context {
    get { return context_; }
    set {
      context_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "teams" field.</summary>
  public const int TeamsFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 with wire type 2 (3 &lt;&lt; 3 | 2). Strings cannot be packed, so the codec
  /// writes and expects this tag before every element.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_teams_codec
      = pb::FieldCodec.ForString(26);
  /// <summary>
  /// It is readonly with a getter only. Callers can Add to the list or clear it but cannot swap in
  /// another one, so Clone, MergeFrom and parsing always work on the list this message owns.
  /// </summary>
  private readonly pbc::RepeatedField<string> teams_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> Teams {
    get { return teams_; }
  }

  /// <summary>Field number for the "gamename" field.</summary>
  public const int GamenameFieldNumber = 4;
  private string gamename_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Gamename {
    get { return gamename_; }
    set {
      gamename_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 5;
  /// <summary>
  /// Zero is the default and is never written, so an id of 0 reads back the same as an absent id.
  /// </summary>
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "time" field.</summary>
  public const int TimeFieldNumber = 6;
  private string time_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Time {
    get { return time_; }
    set {
      time_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "teamname" field.</summary>
  public const int TeamnameFieldNumber = 7;
  private string teamname_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Teamname {
    get { return teamname_; }
    set {
      teamname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "name_16s" field.</summary>
  public const int Name16SFieldNumber = 8;
  /// <summary>
  /// The four name lists use the teams rule too: 8 &lt;&lt; 3 | 2 = 66, then 74, 82 and 90 for
  /// fields 9 to 11.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_name16S_codec
      = pb::FieldCodec.ForString(66);
  private readonly pbc::RepeatedField<string> name16S_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> Name16S {
    get { return name16S_; }
  }

  /// <summary>Field number for the "name_8s" field.</summary>
  public const int Name8SFieldNumber = 9;
  private static readonly pb::FieldCodec<string> _repeated_name8S_codec
      = pb::FieldCodec.ForString(74);
  private readonly pbc::RepeatedField<string> name8S_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> Name8S {
    get { return name8S_; }
  }

  /// <summary>Field number for the "name_4s" field.</summary>
  public const int Name4SFieldNumber = 10;
  private static readonly pb::FieldCodec<string> _repeated_name4S_codec
      = pb::FieldCodec.ForString(82);
  private readonly pbc::RepeatedField<string> name4S_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> Name4S {
    get { return name4S_; }
  }

  /// <summary>Field number for the "name_2s" field.</summary>
  public const int Name2SFieldNumber = 11;
  private static readonly pb::FieldCodec<string> _repeated_name2S_codec
      = pb::FieldCodec.ForString(90);
  private readonly pbc::RepeatedField<string> name2S_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> Name2S {
    get { return name2S_; }
  }

  /// <summary>Field number for the "name_1" field.</summary>
  public const int Name1FieldNumber = 12;
  private string name1_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name1 {
    get { return name1_; }
    set {
      name1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "jiangli" field.</summary>
  public const int JiangliFieldNumber = 13;
  private string jiangli_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Jiangli {
    get { return jiangli_; }
    set {
      jiangli_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "k_uid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Field 99 needs a two-byte tag on the wire, unlike fields 1 to 13.
  /// </summary>
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_SC_PK);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_PK other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    if (Context != other.Context) return false;
    // RepeatedField equality compares the count and each element in order. The same names in a
    // different order make two messages unequal.
    if(!teams_.Equals(other.teams_)) return false;
    if (Gamename != other.Gamename) return false;
    if (Id != other.Id) return false;
    if (Time != other.Time) return false;
    if (Teamname != other.Teamname) return false;
    if(!name16S_.Equals(other.name16S_)) return false;
    if(!name8S_.Equals(other.name8S_)) return false;
    if(!name4S_.Equals(other.name4S_)) return false;
    if(!name2S_.Equals(other.name2S_)) return false;
    if (Name1 != other.Name1) return false;
    if (Jiangli != other.Jiangli) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Context.Length != 0) hash ^= Context.GetHashCode();
    // The lists are folded into the hash with no length check. The single fields skip their
    // defaults, so an unset field and one set to its default hash alike, matching Equals.
    hash ^= teams_.GetHashCode();
    if (Gamename.Length != 0) hash ^= Gamename.GetHashCode();
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Time.Length != 0) hash ^= Time.GetHashCode();
    if (Teamname.Length != 0) hash ^= Teamname.GetHashCode();
    hash ^= name16S_.GetHashCode();
    hash ^= name8S_.GetHashCode();
    hash ^= name4S_.GetHashCode();
    hash ^= name2S_.GetHashCode();
    if (Name1.Length != 0) hash ^= Name1.GetHashCode();
    if (Jiangli.Length != 0) hash ^= Jiangli.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Type.Length != 0) {
      // Field 1 with wire type 2: 1 << 3 | 2 = 10. Context's 18 is 2 << 3 | 2.
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Context.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Context);
    }
    // Writes each element as its own tag-26 record, and an empty list writes nothing. It sits
    // between fields 2 and 4 so the output stays in field-number order.
    teams_.WriteTo(ref output, _repeated_teams_codec);
    if (Gamename.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(Gamename);
    }
    if (Id != 0) {
      // Field 5 with wire type 0 (varint): 5 << 3 | 0 = 40.
      output.WriteRawTag(40);
      output.WriteInt32(Id);
    }
    if (Time.Length != 0) {
      // 50 and 58 are fields 6 and 7 with wire type 2.
      output.WriteRawTag(50);
      output.WriteString(Time);
    }
    if (Teamname.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(Teamname);
    }
    // The four name lists go out in field order 8 to 11, each element with its own tag.
    name16S_.WriteTo(ref output, _repeated_name16S_codec);
    name8S_.WriteTo(ref output, _repeated_name8S_codec);
    name4S_.WriteTo(ref output, _repeated_name4S_codec);
    name2S_.WriteTo(ref output, _repeated_name2S_codec);
    if (Name1.Length != 0) {
      // 98 is 12 << 3 | 2, and the 106 below is 13 << 3 | 2.
      output.WriteRawTag(98);
      output.WriteString(Name1);
    }
    if (Jiangli.Length != 0) {
      output.WriteRawTag(106);
      output.WriteString(Jiangli);
    }
    if (KUid.Length != 0) {
      // Field 99's tag 794 split into varint bytes: 26 with the continuation bit is 154, followed
      // by 794 >> 7 = 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Context.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Context);
    }
    // Adds a tag byte, a length prefix and the text for each element. For teams "a" and "bc", that
    // is (1 + 1 + 1) + (1 + 1 + 2) = 7 bytes.
    size += teams_.CalculateSize(_repeated_teams_codec);
    if (Gamename.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Gamename);
    }
    if (Id != 0) {
      // One tag byte plus the varint; a negative id takes ten bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Time.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Time);
    }
    if (Teamname.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Teamname);
    }
    size += name16S_.CalculateSize(_repeated_name16S_codec);
    size += name8S_.CalculateSize(_repeated_name8S_codec);
    size += name4S_.CalculateSize(_repeated_name4S_codec);
    size += name2S_.CalculateSize(_repeated_name2S_codec);
    if (Name1.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name1);
    }
    if (Jiangli.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Jiangli);
    }
    if (KUid.Length != 0) {
      // Two bytes for the 154, 6 tag. Every branch here must mirror its branch in InternalWriteTo.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_PK other) {
    // Merging null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a single field to empty or
    // zero.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Context.Length != 0) {
      Context = other.Context;
    }
    // Lists are appended, not replaced. Merging teams ["B"] into ["A"] gives ["A", "B"], and
    // merging the same message twice duplicates its entries.
    teams_.Add(other.teams_);
    if (other.Gamename.Length != 0) {
      Gamename = other.Gamename;
    }
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Time.Length != 0) {
      Time = other.Time;
    }
    if (other.Teamname.Length != 0) {
      Teamname = other.Teamname;
    }
    // The name lists accumulate the same way, so the caller must clear them first if replacement
    // is wanted.
    name16S_.Add(other.name16S_);
    name8S_.Add(other.name8S_);
    name4S_.Add(other.name4S_);
    name2S_.Add(other.name2S_);
    if (other.Name1.Length != 0) {
      Name1 = other.Name1;
    }
    if (other.Jiangli.Length != 0) {
      Jiangli = other.Jiangli;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Combines both unknown-field sets, keeping entries from each.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parsing into a filled instance overwrites single fields and appends to the lists, just as
    // MergeFrom does.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input or the current length limit is used up, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag hold the wire type. Wire type 4 closes a group, and that belongs
    // to the enclosing reader.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any tag not listed below is stored here and written back later. That covers a field
          // number this class lacks, or a known number with a different wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // For single fields, a repeated tag overwrites the value before it, so the last one in
          // the input wins.
          Type = input.ReadString();
          break;
        }
        case 18: {
          Context = input.ReadString();
          break;
        }
        case 26: {
          // AddEntriesFrom appends, so each tag-26 record adds one team and entries already in the
          // list are kept.
          teams_.AddEntriesFrom(ref input, _repeated_teams_codec);
          break;
        }
        case 34: {
          Gamename = input.ReadString();
          break;
        }
        case 40: {
          Id = input.ReadInt32();
          break;
        }
        case 50: {
          Time = input.ReadString();
          break;
        }
        case 58: {
          Teamname = input.ReadString();
          break;
        }
        case 66: {
          // Each name list accumulates the same way, and its tag routes entries to that list
          // alone.
          name16S_.AddEntriesFrom(ref input, _repeated_name16S_codec);
          break;
        }
        case 74: {
          name8S_.AddEntriesFrom(ref input, _repeated_name8S_codec);
          break;
        }
        case 82: {
          name4S_.AddEntriesFrom(ref input, _repeated_name4S_codec);
          break;
        }
        case 90: {
          name2S_.AddEntriesFrom(ref input, _repeated_name2S_codec);
          break;
        }
        case 98: {
          // 98 is field 12, name_1.
          Name1 = input.ReadString();
          break;
        }
        case 106: {
          Jiangli = input.ReadString();
          break;
        }
        case 794: {
          // 794 is the full tag for field 99, matching the two bytes written in InternalWriteTo.
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

#endregion Designer generated code
