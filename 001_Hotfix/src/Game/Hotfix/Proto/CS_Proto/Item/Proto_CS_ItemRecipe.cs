/*
 * A protobuf message with two fields, an int32 Haveskillindex (field 1) and a string KUid (field
 * 99), plus the copy, equality, size, write and parse members that the Google.Protobuf runtime
 * calls through IMessage and IBufferMessage. WriteTo and MergeFrom(CodedInputStream) hand the
 * message to the stream, which calls back into InternalWriteTo and InternalMergeFrom.
 * CalculateSize must count exactly the bytes InternalWriteTo emits. Fields at their default (0 or
 * "") are neither written nor merged, and tags the parser does not recognise are kept in
 * _unknownFields so they are written back out unchanged.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

public sealed class Proto_CS_ItemRecipe : pb::IMessage<Proto_CS_ItemRecipe>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory builds a fresh empty instance for each parse, for example
  /// Parser.ParseFrom(bytes).
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_ItemRecipe> _parser = new pb::MessageParser<Proto_CS_ItemRecipe>(() => new Proto_CS_ItemRecipe());
  /// <summary>
  /// Stays null until an unrecognised field is read or merged in, so every member that uses it
  /// checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_ItemRecipe> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is taken by position 53 from the GameReflection descriptor's message list,
    // not looked up by name.
    get { return global::GameReflection.Descriptor.MessageTypes[53]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ItemRecipe() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ItemRecipe(Proto_CS_ItemRecipe other) : this() {
    haveskillindex_ = other.haveskillindex_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ItemRecipe Clone() {
    return new Proto_CS_ItemRecipe(this);
  }

  /// <summary>Field number for the "haveskillindex" field.</summary>
  public const int HaveskillindexFieldNumber = 1;
  private int haveskillindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Haveskillindex {
    get { return haveskillindex_; }
    set {
      haveskillindex_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // Null is rejected with an exception, so an absent value is always held as "".
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_CS_ItemRecipe);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_ItemRecipe other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Messages are equal only if both fields and the unknown fields all match; Equals on two null
    // unknown sets returns true.
    if (Haveskillindex != other.Haveskillindex) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Default values are skipped, so a message with every field at 0 or "" and no unknown fields
    // hashes to 1.
    if (Haveskillindex != 0) hash ^= Haveskillindex.GetHashCode();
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
    // Tag 8 is field 1 with the varint wire type (1 << 3 | 0), and a value of zero is not written
    // at all.
    if (Haveskillindex != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Haveskillindex);
    }
    if (KUid.Length != 0) {
      // Field 99 with the length-delimited wire type gives tag 794 (99 << 3 | 2). As a varint this
      // is two bytes: 154 (794 & 127 = 26, plus the continuation bit 128) and 6 (794 >> 7).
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
    if (Haveskillindex != 0) {
      // One tag byte plus the varint. A value of 5 adds 2 bytes, while a negative value is
      // sign-extended to 10 varint bytes and adds 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Haveskillindex);
    }
    if (KUid.Length != 0) {
      // Two tag bytes plus the length prefix and the UTF-8 bytes, so "abc" adds 2 + 1 + 3 = 6.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_ItemRecipe other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite this message's fields, so a merge can never reset a field
    // back to 0 or "".
    if (other.Haveskillindex != 0) {
      Haveskillindex = other.Haveskillindex;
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
    // ReadTag returns 0 at the end of the input or of the current length limit, and that ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any other tag, including field 1 or 99 arriving with a different wire type, is stored
          // as unknown rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If field 1 appears more than once in the input, the last value read wins.
          Haveskillindex = input.ReadInt32();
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

#endregion
