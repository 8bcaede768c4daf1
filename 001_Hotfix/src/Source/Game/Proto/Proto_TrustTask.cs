/*
 * Carries one task record in protobuf form: int fields Type, Star and Finished, a bool GoAward, a
 * list of Proto_AwardData in Awards, and int fields Petidx, Itemidx and Npcidx numbered 10 to 12,
 * plus any unrecognised fields. Parser and MergeFrom(CodedInputStream) feed bytes into
 * InternalMergeFrom, and WriteTo runs InternalWriteTo. CalculateSize must predict exactly the
 * bytes InternalWriteTo emits, field by field. Zero and false scalars are skipped when writing,
 * hashing and merging, so they read back the same as missing fields. Field numbers 6 to 9 are not
 * handled, so any such field read from input ends up in the unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed class Proto_TrustTask : pb::IMessage<Proto_TrustTask>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by every caller. It builds an empty message that parsing then fills
  /// through InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<Proto_TrustTask> _parser = new pb::MessageParser<Proto_TrustTask>(() => new Proto_TrustTask());
  /// <summary>
  /// Remains null unless an unrecognised tag is read or merged in. Clone, Equals, hashing, sizing
  /// and writing all carry it along, so unknown data is kept on a round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_TrustTask> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Fetched by position in GameReflection's message list, so this index must track that list's
    // order.
    get { return global::GameReflection.Descriptor.MessageTypes[251]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TrustTask() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TrustTask(Proto_TrustTask other) : this() {
    type_ = other.type_;
    star_ = other.star_;
    finished_ = other.finished_;
    goAward_ = other.goAward_;
    // Awards is cloned instead of shared, so editing either copy's list leaves the other
    // untouched. Every scalar is copied by value.
    awards_ = other.awards_.Clone();
    petidx_ = other.petidx_;
    itemidx_ = other.itemidx_;
    npcidx_ = other.npcidx_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TrustTask Clone() {
    return new Proto_TrustTask(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  private int type_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  /// <summary>Field number for the "star" field.</summary>
  public const int StarFieldNumber = 2;
  private int star_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Star {
    get { return star_; }
    set {
      star_ = value;
    }
  }

  /// <summary>Field number for the "finished" field.</summary>
  public const int FinishedFieldNumber = 3;
  private int finished_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Finished {
    get { return finished_; }
    set {
      finished_ = value;
    }
  }

  /// <summary>Field number for the "goAward" field.</summary>
  public const int GoAwardFieldNumber = 4;
  private bool goAward_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool GoAward {
    get { return goAward_; }
    set {
      goAward_ = value;
    }
  }

  /// <summary>Field number for the "awards" field.</summary>
  public const int AwardsFieldNumber = 5;
  /// <summary>
  /// Tag 42 is (5 &lt;&lt; 3) | 2: field 5, length-delimited, with one record per award.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_AwardData> _repeated_awards_codec
      = pb::FieldCodec.ForMessage(42, global::Proto_AwardData.Parser);
  private readonly pbc::RepeatedField<global::Proto_AwardData> awards_ = new pbc::RepeatedField<global::Proto_AwardData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_AwardData> Awards {
    get { return awards_; }
  }

  /// <summary>Field number for the "petidx" field.</summary>
  public const int PetidxFieldNumber = 10;
  private int petidx_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Petidx {
    get { return petidx_; }
    set {
      petidx_ = value;
    }
  }

  /// <summary>Field number for the "itemidx" field.</summary>
  public const int ItemidxFieldNumber = 11;
  private int itemidx_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Itemidx {
    get { return itemidx_; }
    set {
      itemidx_ = value;
    }
  }

  /// <summary>Field number for the "npcidx" field.</summary>
  public const int NpcidxFieldNumber = 12;
  private int npcidx_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Npcidx {
    get { return npcidx_; }
    set {
      npcidx_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_TrustTask);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_TrustTask other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    if (Star != other.Star) return false;
    if (Finished != other.Finished) return false;
    if (GoAward != other.GoAward) return false;
    // List equality is order-sensitive: the same awards in another order make the messages
    // unequal.
    if(!awards_.Equals(other.awards_)) return false;
    if (Petidx != other.Petidx) return false;
    if (Itemidx != other.Itemidx) return false;
    if (Npcidx != other.Npcidx) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Only non-default scalars are mixed in by XOR, matching what Equals compares. A message with
    // every field at its default hashes to 1 XOR the empty list's hash.
    int hash = 1;
    if (Type != 0) hash ^= Type.GetHashCode();
    if (Star != 0) hash ^= Star.GetHashCode();
    if (Finished != 0) hash ^= Finished.GetHashCode();
    if (GoAward != false) hash ^= GoAward.GetHashCode();
    hash ^= awards_.GetHashCode();
    if (Petidx != 0) hash ^= Petidx.GetHashCode();
    if (Itemidx != 0) hash ^= Itemidx.GetHashCode();
    if (Npcidx != 0) hash ^= Npcidx.GetHashCode();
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
    if (Type != 0) {
      // Tag 8 is (1 << 3) | 0. Type is written only when non-zero.
      output.WriteRawTag(8);
      output.WriteInt32(Type);
    }
    if (Star != 0) {
      // Tag 16 is (2 << 3) | 0, for Star.
      output.WriteRawTag(16);
      output.WriteInt32(Star);
    }
    if (Finished != 0) {
      // Tag 24 is (3 << 3) | 0, for Finished.
      output.WriteRawTag(24);
      output.WriteInt32(Finished);
    }
    if (GoAward != false) {
      // Tag 32 is (4 << 3) | 0. GoAward is written only when true.
      output.WriteRawTag(32);
      output.WriteBool(GoAward);
    }
    // Awards are written between field 4 and field 10, so output stays in field-number order. An
    // empty list writes nothing.
    awards_.WriteTo(ref output, _repeated_awards_codec);
    if (Petidx != 0) {
      // Tag 80 is (10 << 3) | 0. It is still below 128 and so fits in one byte, which is why
      // CalculateSize counts a single tag byte for fields 10 to 12.
      output.WriteRawTag(80);
      output.WriteInt32(Petidx);
    }
    if (Itemidx != 0) {
      // Tag 88 is (11 << 3) | 0, for Itemidx.
      output.WriteRawTag(88);
      output.WriteInt32(Itemidx);
    }
    if (Npcidx != 0) {
      // Tag 96 is (12 << 3) | 0, for Npcidx.
      output.WriteRawTag(96);
      output.WriteInt32(Npcidx);
    }
    if (_unknownFields != null) {
      // Unknown fields are emitted last, after every known field.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Type != 0) {
      // Each present int field costs one tag byte plus its varint length. For example, Type = 3
      // and Star = 200 give (1 + 1) + (1 + 2) = 5 bytes, because 200 is above 127 and needs two
      // varint bytes. A negative value takes ten varint bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
    }
    if (Star != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Star);
    }
    if (Finished != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Finished);
    }
    if (GoAward != false) {
      // A set bool costs one tag byte and one value byte.
      size += 1 + 1;
    }
    // Adds, for each award, its tag byte, length prefix and encoded body.
    size += awards_.CalculateSize(_repeated_awards_codec);
    if (Petidx != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Petidx);
    }
    if (Itemidx != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Itemidx);
    }
    if (Npcidx != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Npcidx);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_TrustTask other) {
    // A null source changes nothing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite. A merge therefore cannot reset Type, Star, Finished or
    // the index fields to 0, nor GoAward to false.
    if (other.Type != 0) {
      Type = other.Type;
    }
    if (other.Star != 0) {
      Star = other.Star;
    }
    if (other.Finished != 0) {
      Finished = other.Finished;
    }
    if (other.GoAward != false) {
      GoAward = other.GoAward;
    }
    // Awards from the source are appended after the existing ones rather than replacing them.
    awards_.Add(other.awards_);
    if (other.Petidx != 0) {
      Petidx = other.Petidx;
    }
    if (other.Itemidx != 0) {
      Itemidx = other.Itemidx;
    }
    if (other.Npcidx != 0) {
      Npcidx = other.Npcidx;
    }
    // Unknown fields from both messages are combined, not replaced.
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
    // The loop stops when ReadTag returns 0, which happens at the end of input or of the enclosing
    // length limit. A repeated scalar tag overwrites, so the last occurrence wins.
    while ((tag = input.ReadTag()) != 0)
    switch(tag) {
      default:
        // Tags not matched below, including fields 6 to 9, are stored here so they can be written
        // back out.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 8: {
        Type = input.ReadInt32();
        break;
      }
      case 16: {
        Star = input.ReadInt32();
        break;
      }
      case 24: {
        Finished = input.ReadInt32();
        break;
      }
      case 32: {
        GoAward = input.ReadBool();
        break;
      }
      case 42: {
        // Each tag-42 record is one length-delimited award, parsed with Proto_AwardData.Parser and
        // appended to the list.
        awards_.AddEntriesFrom(ref input, _repeated_awards_codec);
        break;
      }
      case 80: {
        // Fields 10 to 12 arrive as tags 80, 88 and 96, matching the tags InternalWriteTo emits.
        Petidx = input.ReadInt32();
        break;
      }
      case 88: {
        Itemidx = input.ReadInt32();
        break;
      }
      case 96: {
        Npcidx = input.ReadInt32();
        break;
      }
    }
  }

}

#endregion


#endregion Designer generated code
