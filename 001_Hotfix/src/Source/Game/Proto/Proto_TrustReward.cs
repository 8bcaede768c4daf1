/*
 * Holds one reward entry in protobuf form: an int Starneed, a list of Proto_AwardData in Items, a
 * bool Got, and any fields the reader did not recognise. Bytes come in through Parser or
 * MergeFrom(CodedInputStream), which hand off to InternalMergeFrom. Output goes through WriteTo
 * into InternalWriteTo, and CalculateSize must agree byte for byte with what InternalWriteTo
 * emits. Scalars follow proto3 default rules: a zero or false value is not written and does not
 * overwrite on merge, so it reads back the same as an absent field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed class Proto_TrustReward : pb::IMessage<Proto_TrustReward>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by all callers. Its factory creates an empty message, which
  /// ReadRawMessage then fills through InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<Proto_TrustReward> _parser = new pb::MessageParser<Proto_TrustReward>(() => new Proto_TrustReward());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in. It is carried through Clone,
  /// Equals, hashing, sizing and writing, so unknown data survives a read-then-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_TrustReward> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by position in GameReflection's message list, so this index must
    // follow that list's order.
    get { return global::GameReflection.Descriptor.MessageTypes[252]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TrustReward() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TrustReward(Proto_TrustReward other) : this() {
    starneed_ = other.starneed_;
    // The list is cloned rather than shared, so later changes to either message's Items leave the
    // other's unchanged.
    items_ = other.items_.Clone();
    got_ = other.got_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_TrustReward Clone() {
    return new Proto_TrustReward(this);
  }

  /// <summary>Field number for the "starneed" field.</summary>
  public const int StarneedFieldNumber = 1;
  private int starneed_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Starneed {
    get { return starneed_; }
    set {
      starneed_ = value;
    }
  }

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 with wire type 2 (length-delimited), that is (2 &lt;&lt; 3) | 2.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_AwardData> _repeated_items_codec
      = pb::FieldCodec.ForMessage(18, global::Proto_AwardData.Parser);
  private readonly pbc::RepeatedField<global::Proto_AwardData> items_ = new pbc::RepeatedField<global::Proto_AwardData>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_AwardData> Items {
    get { return items_; }
  }

  /// <summary>Field number for the "got" field.</summary>
  public const int GotFieldNumber = 3;
  private bool got_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Got {
    get { return got_; }
    set {
      got_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_TrustReward);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_TrustReward other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Starneed != other.Starneed) return false;
    // RepeatedField equality compares the count and then each element in order, so the same awards
    // in a different order are not equal.
    if(!items_.Equals(other.items_)) return false;
    if (Got != other.Got) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Fields at their default are skipped, so an empty message hashes to 1 XOR the empty list's
    // hash. Equal messages still hash alike because Equals checks the same fields.
    int hash = 1;
    if (Starneed != 0) hash ^= Starneed.GetHashCode();
    hash ^= items_.GetHashCode();
    if (Got != false) hash ^= Got.GetHashCode();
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
    if (Starneed != 0) {
      // Tag 8 is (1 << 3) | 0, field 1 as a varint.
      output.WriteRawTag(8);
      output.WriteInt32(Starneed);
    }
    // Writes one tag-18 length-delimited record per element. An empty list writes nothing.
    items_.WriteTo(ref output, _repeated_items_codec);
    if (Got != false) {
      // Tag 24 is (3 << 3) | 0, field 3 as a varint.
      output.WriteRawTag(24);
      output.WriteBool(Got);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Starneed != 0) {
      // Counts one byte for tag 8 plus the varint length. For example, Starneed = 5 adds 1 + 1 = 2
      // bytes, while a negative value is sign-extended to ten varint bytes and adds 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Starneed);
    }
    size += items_.CalculateSize(_repeated_items_codec);
    if (Got != false) {
      // One tag byte plus one value byte, since a bool varint is always a single byte.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_TrustReward other) {
    // Merging null is a silent no-op.
    if (other == null) {
      return;
    }
    // Only a non-zero value overwrites, so merging a message whose Starneed is 0 leaves this one's
    // Starneed unchanged.
    if (other.Starneed != 0) {
      Starneed = other.Starneed;
    }
    // Items are appended, not replaced. Merging two awards into a message holding three leaves
    // five.
    items_.Add(other.items_);
    if (other.Got != false) {
      Got = other.Got;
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
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop. If a scalar tag repeats, the last value read wins.
    while ((tag = input.ReadTag()) != 0)
    switch(tag) {
      default:
        // Unrecognised tags are stored rather than dropped, so they are written back out later.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 8: {
        Starneed = input.ReadInt32();
        break;
      }
      case 18: {
        items_.AddEntriesFrom(ref input, _repeated_items_codec);
        break;
      }
      case 24: {
        Got = input.ReadBool();
        break;
      }
    }
  }

}

#endregion


#endregion Designer generated code
