/*
 * Holds one message with scalar fields Type, EndTime, DrawItemId, DrawIndex, IsCode and KUid plus
 * three lists of Proto_AwardData entries, and converts it to and from the protobuf binary wire
 * format. Parsing enters through Parser or MergeFrom(CodedInputStream) and decodes tag by tag in
 * InternalMergeFrom; writing enters through WriteTo into InternalWriteTo, whose output
 * CalculateSize must size exactly. The three lists are fixed references whose contents grow on
 * parse and on MergeFrom(other), while scalars are replaced only by non-default values. Tags that
 * are not recognized are kept in _unknownFields and emitted again after the known fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto {

  /// <summary>五字抽奖</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class Proto_SC_FiveCharDraw : pb::IMessage<Proto_SC_FiveCharDraw>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Stays null until an unrecognized tag is parsed or merged in; the write, size and hash code
    /// check for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_SC_FiveCharDraw> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position of this message in the shared GameReflection descriptor's message list; it has to
      // match that order, or reflection and ToString output would describe a different type.
      get { return global::GameReflection.Descriptor.MessageTypes[418]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Factory the Parser uses to create an empty instance, which InternalMergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<Proto_SC_FiveCharDraw> _parser = new pb::MessageParser<Proto_SC_FiveCharDraw>(() => new Proto_SC_FiveCharDraw());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_FiveCharDraw() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_FiveCharDraw(Proto_SC_FiveCharDraw other) : this() {
      type_ = other.type_;
      endTime_ = other.endTime_;
      drawItemId_ = other.drawItemId_;
      // The lists are copied through RepeatedField.Clone rather than shared, so adding to or
      // removing from a clone's lists leaves the source's lists as they were.
      leftPools_ = other.leftPools_.Clone();
      drawInfos_ = other.drawInfos_.Clone();
      wishLists_ = other.wishLists_.Clone();
      drawIndex_ = other.drawIndex_;
      isCode_ = other.isCode_;
      kUid_ = other.kUid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_FiveCharDraw Clone() {
      return new Proto_SC_FiveCharDraw(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so Type holds text or the empty
        // default and never null.
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "end_time" field.</summary>
    public const int EndTimeFieldNumber = 2;
    private int endTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int EndTime {
      get { return endTime_; }
      set {
        // Any int is accepted with no check; zero is not written and reads back as zero.
        endTime_ = value;
      }
    }

    /// <summary>Field number for the "draw_item_id" field.</summary>
    public const int DrawItemIdFieldNumber = 3;
    private int drawItemId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int DrawItemId {
      get { return drawItemId_; }
      set {
        drawItemId_ = value;
      }
    }

    /// <summary>Field number for the "left_pools" field.</summary>
    public const int LeftPoolsFieldNumber = 4;
    /// <summary>
    /// Codec for LeftPools entries: 34 is field 4 &lt;&lt; 3 | 2, so each entry is written as its
    /// own tag, length and embedded Proto_AwardData, and read back with that type's Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_AwardData> _repeated_leftPools_codec
        = pb::FieldCodec.ForMessage(34, global::Proto_AwardData.Parser);
    /// <summary>
    /// Readonly and created once, so the property has no setter and callers change the contents in
    /// place.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto_AwardData> leftPools_ = new pbc::RepeatedField<global::Proto_AwardData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_AwardData> LeftPools {
      get { return leftPools_; }
    }

    /// <summary>Field number for the "draw_infos" field.</summary>
    public const int DrawInfosFieldNumber = 5;
    /// <summary>
    /// Codec for DrawInfos entries; 42 is field 5 &lt;&lt; 3 | 2, length-delimited like the other
    /// lists.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_AwardData> _repeated_drawInfos_codec
        = pb::FieldCodec.ForMessage(42, global::Proto_AwardData.Parser);
    private readonly pbc::RepeatedField<global::Proto_AwardData> drawInfos_ = new pbc::RepeatedField<global::Proto_AwardData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_AwardData> DrawInfos {
      get { return drawInfos_; }
    }

    /// <summary>Field number for the "wish_lists" field.</summary>
    public const int WishListsFieldNumber = 6;
    /// <summary>
    /// Codec for WishLists entries; 50 is field 6 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_AwardData> _repeated_wishLists_codec
        = pb::FieldCodec.ForMessage(50, global::Proto_AwardData.Parser);
    private readonly pbc::RepeatedField<global::Proto_AwardData> wishLists_ = new pbc::RepeatedField<global::Proto_AwardData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_AwardData> WishLists {
      get { return wishLists_; }
    }

    /// <summary>Field number for the "draw_index" field.</summary>
    public const int DrawIndexFieldNumber = 7;
    private int drawIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int DrawIndex {
      get { return drawIndex_; }
      set {
        drawIndex_ = value;
      }
    }

    /// <summary>Field number for the "is_code" field.</summary>
    public const int IsCodeFieldNumber = 8;
    /// <summary>
    /// False is the default and is never written to the wire.
    /// </summary>
    private bool isCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsCode {
      get { return isCode_; }
      set {
        isCode_ = value;
      }
    }

    /// <summary>Field number for the "kUid" field.</summary>
    public const int KUidFieldNumber = 99;
    private string kUid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string KUid {
      get { return kUid_; }
      set {
        // Null is rejected by CheckNotNull, leaving KUid as text or the empty default.
        kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_SC_FiveCharDraw);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_SC_FiveCharDraw other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field by field and stops at the first difference; unknown fields also take part,
      // so equal known values with different unrecognized data still compare unequal.
      if (Type != other.Type) return false;
      if (EndTime != other.EndTime) return false;
      if (DrawItemId != other.DrawItemId) return false;
      // RepeatedField.Equals compares entries pairwise in order, so the same entries in another
      // order make the messages unequal.
      if(!leftPools_.Equals(other.leftPools_)) return false;
      if(!drawInfos_.Equals(other.drawInfos_)) return false;
      if(!wishLists_.Equals(other.wishLists_)) return false;
      if (DrawIndex != other.DrawIndex) return false;
      if (IsCode != other.IsCode) return false;
      if (KUid != other.KUid) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default scalar's hash plus each list's hash.
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (EndTime != 0) hash ^= EndTime.GetHashCode();
      if (DrawItemId != 0) hash ^= DrawItemId.GetHashCode();
      // Lists are folded in with no default check; their hash depends on element order, matching
      // the ordered comparison in Equals.
      hash ^= leftPools_.GetHashCode();
      hash ^= drawInfos_.GetHashCode();
      hash ^= wishLists_.GetHashCode();
      if (DrawIndex != 0) hash ^= DrawIndex.GetHashCode();
      if (IsCode != false) hash ^= IsCode.GetHashCode();
      if (KUid.Length != 0) hash ^= KUid.GetHashCode();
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
      // Each single-byte tag is (field number << 3) | wire type: 10 is field 1 length-delimited,
      // 16 and 24 are fields 2 and 3 as varints.
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (EndTime != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(EndTime);
      }
      if (DrawItemId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(DrawItemId);
      }
      // Each list writes one tagged entry per element in list order; an empty list writes nothing,
      // so these sit on the wire between DrawItemId and DrawIndex.
      leftPools_.WriteTo(ref output, _repeated_leftPools_codec);
      drawInfos_.WriteTo(ref output, _repeated_drawInfos_codec);
      wishLists_.WriteTo(ref output, _repeated_wishLists_codec);
      if (DrawIndex != 0) {
        // 56 is field 7 as a varint; 64 below is field 8 as a varint.
        output.WriteRawTag(56);
        output.WriteInt32(DrawIndex);
      }
      if (IsCode != false) {
        output.WriteRawTag(64);
        // WriteBool emits a single byte, which is why CalculateSize counts this field as 1 + 1.
        output.WriteBool(IsCode);
      }
      if (KUid.Length != 0) {
        // Field 99 with wire type 2 gives 794, whose varint form is the two bytes 154 and 6.
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      // Unknown fields are written last, so they keep their content but not their original place
      // among known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must match InternalWriteTo byte for byte. Example: LeftPools with two entries of 3 bytes
      // each adds 2 × (1 tag + 1 length + 3) = 10, and Type "ab" adds 1 + 1 + 2 = 4.
      int size = 0;
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (EndTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EndTime);
      }
      if (DrawItemId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DrawItemId);
      }
      size += leftPools_.CalculateSize(_repeated_leftPools_codec);
      size += drawInfos_.CalculateSize(_repeated_drawInfos_codec);
      size += wishLists_.CalculateSize(_repeated_wishLists_codec);
      if (DrawIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DrawIndex);
      }
      if (IsCode != false) {
        // One tag byte plus one value byte; this branch runs only when IsCode is true.
        size += 1 + 1;
      }
      if (KUid.Length != 0) {
        // KUid's tag takes 2 bytes, unlike the 1-byte tags of fields 1 to 8.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_SC_FiveCharDraw other) {
      // A null source is ignored and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default scalars overwrite, so a merge cannot clear a field back to empty or zero.
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.EndTime != 0) {
        EndTime = other.EndTime;
      }
      if (other.DrawItemId != 0) {
        DrawItemId = other.DrawItemId;
      }
      // Lists append rather than replace: merging a source with two LeftPools entries into a
      // message that already has three leaves five.
      leftPools_.Add(other.leftPools_);
      drawInfos_.Add(other.drawInfos_);
      wishLists_.Add(other.wishLists_);
      if (other.DrawIndex != 0) {
        DrawIndex = other.DrawIndex;
      }
      // Only true is carried over, so merging cannot turn IsCode back to false.
      if (other.IsCode != false) {
        IsCode = other.IsCode;
      }
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
      }
      // Unrecognized fields from both messages are combined instead of the source's replacing
      // these.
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
      // ReadTag returns 0 at the end of the data, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks an end group; returning hands control back to the caller that opened the
      // group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with another wire
            // type, is kept rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a scalar field appears more than once, the last value read wins.
            Type = input.ReadString();
            break;
          }
          case 16: {
            EndTime = input.ReadInt32();
            break;
          }
          case 24: {
            DrawItemId = input.ReadInt32();
            break;
          }
          case 34: {
            // Each occurrence of tag 34 adds an entry to LeftPools; entries may be interleaved
            // with other fields and still collect in arrival order.
            leftPools_.AddEntriesFrom(ref input, _repeated_leftPools_codec);
            break;
          }
          case 42: {
            drawInfos_.AddEntriesFrom(ref input, _repeated_drawInfos_codec);
            break;
          }
          case 50: {
            wishLists_.AddEntriesFrom(ref input, _repeated_wishLists_codec);
            break;
          }
          case 56: {
            DrawIndex = input.ReadInt32();
            break;
          }
          case 64: {
            // ReadBool treats any non-zero varint as true.
            IsCode = input.ReadBool();
            break;
          }
          case 794: {
            // 794 is field 99 as a string, the same two-byte tag InternalWriteTo emits.
            KUid = input.ReadString();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
