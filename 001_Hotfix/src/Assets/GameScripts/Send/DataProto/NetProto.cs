/*
 * Defines three protocol buffer message classes: one holds two integers, a map keyed by long and a
 * string; one holds five integers and a string; one holds four integers. Each class keeps plain
 * fields behind properties and writes them in InternalWriteTo in ascending field-number order.
 * CalculateSize counts exactly those bytes, and InternalMergeFrom reads them back by switching on
 * the wire tag. Fields holding zero or an empty string are never written, and they never overwrite
 * a value during MergeFrom. Tags the reader does not recognise are kept in _unknownFields, so a
 * parsed message can be written out again without losing them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Message with Mapid (field 1), Floor (field 2), the UpdateData map (field 3) and KUid (field 99);
/// instances are mutable and have no locking of their own.
/// </summary>
public sealed class Proto_SC_MapUpdateInfo : pb::IMessage<Proto_SC_MapUpdateInfo>, pb::IBufferMessage {
  /// <summary>
  /// Holds fields read from the wire whose tags this class does not handle; it stays null until the
  /// first such field arrives, which is why every use checks for null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_MapUpdateInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 22 picks this message from the descriptor's MessageTypes list, which follows the
    // messages' declaration order, so adding or moving a message ahead of this one shifts the
    // index.
    get { return global::GameReflection.Descriptor.MessageTypes[22]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// The factory lambda gives Parser a fresh empty instance to fill for each parse, so parsed
  /// messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_MapUpdateInfo> _parser = new pb::MessageParser<Proto_SC_MapUpdateInfo>(() => new Proto_SC_MapUpdateInfo());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_MapUpdateInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_MapUpdateInfo(Proto_SC_MapUpdateInfo other) : this() {
    // Ints and the immutable string can be shared by plain assignment; only the map and the
    // unknown fields get their own copies, so edits to the clone do not reach the original.
    mapid_ = other.mapid_;
    floor_ = other.floor_;
    updateData_ = other.updateData_.Clone();
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_MapUpdateInfo Clone() {
    // Clone goes through the copy constructor, so a field added to the class must also be copied
    // there or clones will drop it.
    return new Proto_SC_MapUpdateInfo(this);
  }
  
  public const int MapidFieldNumber = 1;

  private int mapid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Mapid {
    get { return mapid_; }
    set {
      mapid_ = value;
    }
  }
  
  public const int FloorFieldNumber = 2;

  private int floor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Floor {
    get { return floor_; }
    set {
      floor_ = value;
    }
  }
  
  public const int UpdateDataFieldNumber = 3;
  /// <summary>
  /// The map is encoded as repeated entry records under tag 26 (field 3, length-delimited); inside
  /// each entry the long key uses tag 8 (field 1, varint) and the Proto_MapUpdateData value uses
  /// tag 18 (field 2, length-delimited).
  /// </summary>
  private static readonly pbc::MapField<long, global::Proto_MapUpdateData>.Codec _map_updateData_codec
      = new pbc::MapField<long, global::Proto_MapUpdateData>.Codec(pb::FieldCodec.ForInt64(8), pb::FieldCodec.ForMessage(18, global::Proto_MapUpdateData.Parser), 26);
  /// <summary>
  /// Readonly and exposed only through a getter, so callers can change the map's contents but can
  /// never replace it or set it to null.
  /// </summary>
  private readonly pbc::MapField<long, global::Proto_MapUpdateData> updateData_ = new pbc::MapField<long, global::Proto_MapUpdateData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<long, global::Proto_MapUpdateData> UpdateData {
    get { return updateData_; }
  }
  
  public const int KUidFieldNumber = 99;

  /// <summary>
  /// Starts as an empty string rather than null, so the Length checks in hashing, sizing, writing
  /// and merging never meet null.
  /// </summary>
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, which keeps the non-null rule the
      // other members rely on.
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // An argument of any other type becomes null through the as cast and so compares unequal.
    return Equals(other as Proto_SC_MapUpdateInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_MapUpdateInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Mapid != other.Mapid) return false;
    if (Floor != other.Floor) return false;
    // MapField.Equals compares entries by key and value rather than by reference, so two
    // separately parsed maps with the same contents are equal.
    if (!UpdateData.Equals(other.UpdateData)) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields take part in equality, so two messages that match in every known field still
    // differ if one carried an extra tag.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starting at 1 and XORing in only non-default scalars gives every all-default message the
    // same hash, and messages that are equal under Equals always hash alike.
    int hash = 1;
    if (Mapid != 0) hash ^= Mapid.GetHashCode();
    if (Floor != 0) hash ^= Floor.GetHashCode();
    hash ^= UpdateData.GetHashCode();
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
    // WriteRawMessage hands control to InternalWriteTo below, which does the field-by-field
    // encoding.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 8 is field 1 shifted left by three with wire type 0 (varint); a Mapid of 0 is skipped,
    // and a reader then sees the default 0 anyway.
    if (Mapid != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Mapid);
    }
    if (Floor != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Floor);
    }
    // The map writes each entry itself using the codec; an empty map writes nothing.
    updateData_.WriteTo(ref output, _map_updateData_codec);
    if (KUid.Length != 0) {
      // The tag for field 99 is 99 × 8 + 2 = 794, which needs two varint bytes: 794 mod 128 = 26,
      // plus the continuation bit gives 154, and 794 / 128 = 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    // Unknown fields go after the known ones, so they survive a read-then-write round trip.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must add up exactly the bytes InternalWriteTo emits, under the same conditions; changing one
    // without the other gives a length that no longer matches the written bytes.
    int size = 0;
    if (Mapid != 0) {
      // One tag byte plus the varint: a Mapid of 5 costs 1 + 1 = 2 bytes, while a negative Mapid
      // such as -1 is sign-extended to 10 varint bytes, giving 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mapid);
    }
    if (Floor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Floor);
    }
    size += updateData_.CalculateSize(_map_updateData_codec);
    if (KUid.Length != 0) {
      // Two tag bytes for field 99, then the length prefix and the UTF-8 bytes: a KUid of "abc"
      // costs 2 + 1 + 3 = 6.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_MapUpdateInfo other) {
    // Merging from null does nothing rather than throwing.
    if (other == null) {
      return;
    }
    // Only non-zero values overwrite, so a field left at 0 in other keeps this message's current
    // value, and merging can never reset a field to 0.
    if (other.Mapid != 0) {
      Mapid = other.Mapid;
    }
    if (other.Floor != 0) {
      Floor = other.Floor;
    }
    // Entries from other's map are added into this map rather than replacing it, so keys present
    // only here are kept.
    updateData_.Add(other.updateData_);
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // The combined set stays null when neither side has unknown fields.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage reads the input and dispatches to InternalMergeFrom; existing field values
    // are merged into, not cleared first.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length-limited message, which
    // ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 marks the end of a group; returning here leaves that tag to the enclosing group
    // reader.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any unhandled tag, including a known field number sent with a different wire type, is
          // stored here instead of causing a failure.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Mapid = input.ReadInt32();
          break;
        }
        case 16: {
          Floor = input.ReadInt32();
          break;
        }
        // Each map entry arrives as its own tagged record, so one call reads one entry; a map with
        // three entries hits this case three times.
        case 26: {
          updateData_.AddEntriesFrom(ref input, _map_updateData_codec);
          break;
        }
        // Field 99 with wire type 2 gives 794, the same tag written as bytes 154, 6 in
        // InternalWriteTo.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Message with five integer fields numbered 1 to 5 and the KUid string at field 99, written,
/// sized, merged and parsed by the same rules as the message above.
/// </summary>
public sealed class Proto_SC_CreateBattle : pb::IMessage<Proto_SC_CreateBattle>, pb::IBufferMessage {
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_CreateBattle> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 23 selects this message's descriptor and depends on declaration order, like the index
    // above.
    get { return global::GameReflection.Descriptor.MessageTypes[23]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  private static readonly pb::MessageParser<Proto_SC_CreateBattle> _parser = new pb::MessageParser<Proto_SC_CreateBattle>(() => new Proto_SC_CreateBattle());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_CreateBattle() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_CreateBattle(Proto_SC_CreateBattle other) : this() {
    // All six fields are ints or an immutable string, so plain assignment makes an independent
    // copy.
    result_ = other.result_;
    field_ = other.field_;
    battleindex_ = other.battleindex_;
    btid_ = other.btid_;
    index_ = other.index_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_CreateBattle Clone() {
    return new Proto_SC_CreateBattle(this);
  }
  
  public const int ResultFieldNumber = 1;

  private int result_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Result {
    get { return result_; }
    set {
      result_ = value;
    }
  }
  
  public const int FieldFieldNumber = 2;

  private int field_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Field {
    get { return field_; }
    set {
      field_ = value;
    }
  }
  
  public const int BattleindexFieldNumber = 3;

  private int battleindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Battleindex {
    get { return battleindex_; }
    set {
      battleindex_ = value;
    }
  }
  
  public const int BtidFieldNumber = 4;

  private int btid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Btid {
    get { return btid_; }
    set {
      btid_ = value;
    }
  }
  
  public const int IndexFieldNumber = 5;

  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }
  
  public const int KUidFieldNumber = 99;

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
    return Equals(other as Proto_SC_CreateBattle);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_CreateBattle other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Result != other.Result) return false;
    if (Field != other.Field) return false;
    if (Battleindex != other.Battleindex) return false;
    if (Btid != other.Btid) return false;
    if (Index != other.Index) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Because XOR ignores order, swapping values between fields (Result 3 and Field 5 versus
    // Result 5 and Field 3) gives the same hash; Equals still tells the two apart.
    int hash = 1;
    if (Result != 0) hash ^= Result.GetHashCode();
    if (Field != 0) hash ^= Field.GetHashCode();
    if (Battleindex != 0) hash ^= Battleindex.GetHashCode();
    if (Btid != 0) hash ^= Btid.GetHashCode();
    if (Index != 0) hash ^= Index.GetHashCode();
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
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields go out with tags 8, 16, 24, 32 and 40, that is field number × 8 with varint wire type
    // 0, each only when non-zero.
    if (Result != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Result);
    }
    if (Field != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Field);
    }
    if (Battleindex != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Battleindex);
    }
    if (Btid != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Btid);
    }
    if (Index != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Index);
    }
    // Same two-byte tag 154, 6 as in the map message, because KUid is field 99 here too.
    if (KUid.Length != 0) {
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
    // Fields 1 to 5 each take a one-byte tag; for example, Result 1 and Btid 300 with the rest
    // zero give (1 + 1) + (1 + 2) = 5 bytes.
    int size = 0;
    if (Result != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Result);
    }
    if (Field != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Field);
    }
    if (Battleindex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Battleindex);
    }
    if (Btid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Btid);
    }
    if (Index != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (KUid.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_CreateBattle other) {
    if (other == null) {
      return;
    }
    // As in the other messages, zeros in other never overwrite, so a Result of 0 cannot replace an
    // existing non-zero Result.
    if (other.Result != 0) {
      Result = other.Result;
    }
    if (other.Field != 0) {
      Field = other.Field;
    }
    if (other.Battleindex != 0) {
      Battleindex = other.Battleindex;
    }
    if (other.Btid != 0) {
      Btid = other.Btid;
    }
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    // An end-group tag stops the read early and leaves the rest to the caller.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    // Case labels are full tags (field × 8 + wire type), so an int field arriving with another
    // wire type falls to default and is kept as unknown.
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Result = input.ReadInt32();
          break;
        }
        case 16: {
          Field = input.ReadInt32();
          break;
        }
        case 24: {
          Battleindex = input.ReadInt32();
          break;
        }
        case 32: {
          Btid = input.ReadInt32();
          break;
        }
        case 40: {
          Index = input.ReadInt32();
          break;
        }
        // ReadString decodes UTF-8 and returns a string, never null, so the KUid setter's null
        // check always passes here.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Message with four integer fields numbered 1 to 4 and no string or map, so its size and hash
/// depend only on those ints and any unknown fields.
/// </summary>
public sealed class Proto_BattleExpData : pb::IMessage<Proto_BattleExpData>, pb::IBufferMessage {
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_BattleExpData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 24 selects this message's descriptor from the same ordered list used by the two
    // messages above.
    get { return global::GameReflection.Descriptor.MessageTypes[24]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  private static readonly pb::MessageParser<Proto_BattleExpData> _parser = new pb::MessageParser<Proto_BattleExpData>(() => new Proto_BattleExpData());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_BattleExpData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_BattleExpData(Proto_BattleExpData other) : this() {
    index_ = other.index_;
    flg_ = other.flg_;
    num_ = other.num_;
    // Four int copies and an unknown-field clone make the copy fully independent of other.
    exAddExp_ = other.exAddExp_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_BattleExpData Clone() {
    return new Proto_BattleExpData(this);
  }
  
  public const int IndexFieldNumber = 1;

  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }
  
  public const int FlgFieldNumber = 2;

  private int flg_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Flg {
    get { return flg_; }
    set {
      flg_ = value;
    }
  }
  
  public const int NumFieldNumber = 3;

  private int num_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Num {
    get { return num_; }
    set {
      num_ = value;
    }
  }
  
  public const int ExAddExpFieldNumber = 4;

  private int exAddExp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int ExAddExp {
    get { return exAddExp_; }
    set {
      exAddExp_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_BattleExpData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_BattleExpData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Index != other.Index) return false;
    if (Flg != other.Flg) return false;
    if (Num != other.Num) return false;
    if (ExAddExp != other.ExAddExp) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // An instance with all four fields at zero and no unknown fields hashes to 1, the same as a
    // newly constructed one.
    int hash = 1;
    if (Index != 0) hash ^= Index.GetHashCode();
    if (Flg != 0) hash ^= Flg.GetHashCode();
    if (Num != 0) hash ^= Num.GetHashCode();
    if (ExAddExp != 0) hash ^= ExAddExp.GetHashCode();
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
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // A message with all fields at zero and no unknown fields writes zero bytes, and those bytes
    // parse back to an equal message.
    if (Index != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Index);
    }
    if (Flg != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Flg);
    }
    if (Num != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Num);
    }
    if (ExAddExp != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(ExAddExp);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // For example, Index 2, Flg 1, Num 10 and ExAddExp 0 give 2 + 2 + 2 + 0 = 6 bytes.
    int size = 0;
    if (Index != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (Flg != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Flg);
    }
    if (Num != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
    }
    if (ExAddExp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExAddExp);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_BattleExpData other) {
    if (other == null) {
      return;
    }
    // Each non-zero field of other replaces this one's, so merging a message whose Num is 0 leaves
    // Num as it was.
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.Flg != 0) {
      Flg = other.Flg;
    }
    if (other.Num != 0) {
      Num = other.Num;
    }
    if (other.ExAddExp != 0) {
      ExAddExp = other.ExAddExp;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // The loop runs until the input is used up, so repeated records for one field leave the last
    // value read; two Num records, 3 then 7, end with Num 7.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Tags for fields this class does not declare are kept here and written back out by
          // InternalWriteTo.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Index = input.ReadInt32();
          break;
        }
        case 16: {
          Flg = input.ReadInt32();
          break;
        }
        case 24: {
          Num = input.ReadInt32();
          break;
        }
        case 32: {
          ExAddExp = input.ReadInt32();
          break;
        }
      }
    }
  }
}


#endregion

#pragma warning restore 1591, 0612, 3021
