/*
 * Holds a trade request and converts it to and from protobuf binary form: two strings (Type and
 * Id), an optional nested Proto_TradeList, and a KUid string. WriteTo and
 * MergeFrom(CodedInputStream) pass through the Google.Protobuf buffer path, which calls back into
 * InternalWriteTo and InternalMergeFrom. CalculateSize must count exactly the bytes that
 * InternalWriteTo emits. Empty strings and a null list are not written, so after parsing an empty
 * value cannot be told apart from an absent one. Tags the parser does not recognise are kept in
 * _unknownFields and written back out, so they survive a parse-and-write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages

public sealed class Proto_CS_Trade : pb::IMessage<Proto_CS_Trade>
    , pb::IBufferMessage
{
  /// <summary>
  /// This is the shared parser returned by Parser; its factory gives each parse a fresh, empty
  /// instance to fill.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_Trade> _parser = new pb::MessageParser<Proto_CS_Trade>(()=> {
    return new Proto_CS_Trade(); });
  /// <summary>
  /// This stays null until an unrecognised tag is read or merged, and every method below treats
  /// null as having no unknown fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_Trade> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up the descriptor by its position in GameReflection's message list, so this index must
    // match where the type sits in that list.
    get { return global::GameReflection.Descriptor.MessageTypes[248]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Trade() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Trade(Proto_CS_Trade other) : this() {
    type_ = other.type_;
    id_ = other.id_;
    // The nested list is deep-copied through Clone so the copy and the original do not share one
    // mutable Proto_TradeList; the strings need no copy because they are immutable.
    List = other.list_ != null ? other.List.Clone() : null;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Trade Clone() {
    return new Proto_CS_Trade(this);
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 1;
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      // CheckNotNull throws on null, so an unset string is always empty rather than null, and the
      // Length checks in the writer, size and hash code rely on that.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 2;
  private string id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Id {
    get { return id_; }
    set {
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "list" field.</summary>
  public const int ListFieldNumber = 3;
  private global::Proto_TradeList list_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Proto_TradeList List {
    get { return list_; }
    set {
      // Unlike the string setters, this one accepts null, which means the nested list is absent;
      // it is then neither written, counted in the size nor hashed.
      list_ = value;
    }
  }

  /// <summary>Field number for the "kUId" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Field number 99 needs a two-byte tag on the wire, which is why the writer and the size code
  /// handle this field differently from fields 1 to 3.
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
    return Equals(other as Proto_CS_Trade);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_Trade other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    if (Id != other.Id) return false;
    // object.Equals deals with one or both nested lists being null before it calls
    // Proto_TradeList.Equals.
    if (!object.Equals(List, other.List)) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Only non-default fields feed the hash, matching the fields that would be written; because
    // XOR is used, the result does not depend on the order in which fields are folded in.
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (list_ != null) hash ^= List.GetHashCode();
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
    if (Type.Length != 0) {
      // Tag 10 is field 1 with wire type 2 (length-delimited), computed as (1 << 3) | 2.
      output.WriteRawTag(10);
      output.WriteString(Type);
    }
    if (Id.Length != 0) {
      // Tag 18 is field 2, length-delimited: (2 << 3) | 2 = 18. Tag 26 below is field 3, formed
      // the same way.
      output.WriteRawTag(18);
      output.WriteString(Id);
    }
    if (list_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(List);
    }
    if (KUid.Length != 0) {
      // Field 99 with wire type 2 gives tag (99 << 3) | 2 = 794. As a varint this is the two bytes
      // 154 (794 & 0x7F = 26, plus the 0x80 continuation bit) and 6 (794 >> 7).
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
    if (Id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (list_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(List);
    }
    if (KUid.Length != 0) {
      // The 2 is the byte length of the varint tag 794; the other fields add 1 because their tags
      // fit in a single byte.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_Trade other) {
    if (other == null) {
      return;
    }
    // A string is overwritten only when the source string is non-empty, so a merge can never clear
    // a field back to empty.
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.list_ != null) {
      // The nested list is merged field by field rather than replaced, and the target list is
      // created only when it is missing.
      if (list_ == null) {
        List = new global::Proto_TradeList();
      }
      List.MergeFrom(other.List);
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
    // ReadTag returns 0 at the end of this message or of the input, which ends the loop. Fields
    // may arrive in any order, and a repeated string tag overwrites the earlier value.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed below is stored rather than dropped, so WriteTo emits it again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          Type = input.ReadString();
          break;
        }
        case 18: {
          Id = input.ReadString();
          break;
        }
        case 26: {
          // If field 3 appears more than once, later occurrences merge into the existing list
          // instead of replacing it.
          if (list_ == null) {
            List = new global::Proto_TradeList();
          }
          input.ReadMessage(List);
          break;
        }
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion Designer generated code
