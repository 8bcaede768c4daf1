/*
 * Wraps a single map from int keys to Proto_ObjData values and serialises it as proto3 map field
 * 1. On the wire, each entry is its own length-delimited record holding a key and a value. One
 * static codec, shared by InternalWriteTo, CalculateSize and InternalMergeFrom, handles those
 * records. The map object is created once and has no setter, so callers change its contents
 * through ObjsMap. Unrecognised tags are kept in _unknownFields and written after the map.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

public sealed class Proto_ObjInfos : pb::IMessage<Proto_ObjInfos>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<Proto_ObjInfos> _parser = new pb::MessageParser<Proto_ObjInfos>(() => new Proto_ObjInfos());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_ObjInfos> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Returns entry 72 of the shared file descriptor's message list, so it relies on that list's
    // order.
    get { return global::GameReflection.Descriptor.MessageTypes[72]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ObjInfos() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ObjInfos(Proto_ObjInfos other) : this() {
    // MapField.Clone gives the copy its own map, holding clones of the Proto_ObjData values, so
    // nothing is shared with the source. A readonly field may be assigned here because this is a
    // constructor.
    objsMap_ = other.objsMap_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ObjInfos Clone() {
    return new Proto_ObjInfos(this);
  }

  /// <summary>Field number for the "objsMap" field.</summary>
  public const int ObjsMapFieldNumber = 1;
  /// <summary>
  /// In the entry codec, the key uses tag 8 (field 1, varint), the value uses tag 18 (field 2,
  /// length-delimited), and the whole entry uses tag 10 (field 1 of this message,
  /// length-delimited). Tag 10 must match the case in InternalMergeFrom.
  /// </summary>
  private static readonly pbc::MapField<int, global::Proto_ObjData>.Codec _map_objsMap_codec =
      new pbc::MapField<int, global::Proto_ObjData>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Proto_ObjData.Parser), 10);
  /// <summary>
  /// Readonly, so the map's identity is fixed for the message's lifetime. Copying between instances
  /// replaces or adds contents, never the object.
  /// </summary>
  private readonly pbc::MapField<int, global::Proto_ObjData> objsMap_ = new pbc::MapField<int, global::Proto_ObjData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<int, global::Proto_ObjData> ObjsMap {
    get { return objsMap_; }
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_ObjInfos);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_ObjInfos other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Map equality compares contents by key, so the order entries were inserted in does not
    // matter.
    if (!ObjsMap.Equals(other.ObjsMap)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // The map's hash is folded in unconditionally, even when the map is empty.
    hash ^= ObjsMap.GetHashCode();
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
    // Writes one tag-10 record per entry. An empty map writes nothing.
    objsMap_.WriteTo(ref output, _map_objsMap_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    // Sums the same per-entry records through the shared codec, which keeps the size in step with
    // the written output.
    size += objsMap_.CalculateSize(_map_objsMap_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_ObjInfos other) {
    if (other == null) {
      return;
    }
    // Entries of other are added into this map. Keys are plain ints, so key 0 is an ordinary
    // entry, not an unset one.
    objsMap_.Add(other.objsMap_);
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
      switch(tag) {
        // Any tag other than 10 is kept as an unknown field.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Each tag-10 record carries one entry, whose key and value the codec reads and stores.
          // Under proto3 map rules, a key seen again later in the input replaces the earlier
          // value.
          objsMap_.AddEntriesFrom(ref input, _map_objsMap_codec);
          break;
        }
      }
    }
  }

}

#endregion
