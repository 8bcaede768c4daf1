/*
 * Holds one message with a string Type, two int fields Grid and Solt, and a string KUid, and
 * converts it to and from the protobuf binary wire format. Reading enters through Parser or
 * MergeFrom(CodedInputStream), which hands off to InternalMergeFrom to decode tag by tag. Writing
 * enters through WriteTo, which hands off to InternalWriteTo, and CalculateSize must predict
 * exactly the bytes InternalWriteTo emits. A field holding its default (empty string or zero) is
 * skipped on write, ignored by MergeFrom(other) and left out of the hash. Tags this class does not
 * recognize are kept in _unknownFields and written back out after the known fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto {

  /// <summary>穿下宠物装备</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class Proto_CS_PetEquip : pb::IMessage<Proto_CS_PetEquip>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Stays null until an unrecognized tag is parsed or merged in; the write, size and hash code
    /// check for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_CS_PetEquip> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position of this message in the shared GameReflection descriptor's message list; it has to
      // match that order, or reflection and the JSON text from ToString would describe a different
      // type.
      get { return global::GameReflection.Descriptor.MessageTypes[419]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Factory the Parser uses to create an empty instance, which InternalMergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<Proto_CS_PetEquip> _parser = new pb::MessageParser<Proto_CS_PetEquip>(() => new Proto_CS_PetEquip());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_PetEquip() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_PetEquip(Proto_CS_PetEquip other) : this() {
      // Strings are immutable, so copying the references is enough; only the unknown-field set
      // gets its own copy through UnknownFieldSet.Clone.
      type_ = other.type_;
      grid_ = other.grid_;
      solt_ = other.solt_;
      kUid_ = other.kUid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_PetEquip Clone() {
      return new Proto_CS_PetEquip(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so the field holds either text or the
        // empty default and never null.
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "grid" field.</summary>
    public const int GridFieldNumber = 2;
    private int grid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Grid {
      get { return grid_; }
      set {
        // Any int is accepted with no range check; zero is the default and is not written to the
        // wire.
        grid_ = value;
      }
    }

    /// <summary>Field number for the "solt" field.</summary>
    public const int SoltFieldNumber = 3;
    private int solt_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Solt {
      get { return solt_; }
      set {
        solt_ = value;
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
        kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_CS_PetEquip);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_CS_PetEquip other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field by field and stops at the first difference; unknown fields also take part,
      // so two messages with equal known values but different unrecognized data are unequal.
      if (Type != other.Type) return false;
      if (Grid != other.Grid) return false;
      if (Solt != other.Solt) return false;
      if (KUid != other.KUid) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, so default fields add nothing
      // and the order of folding does not change the result.
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (Grid != 0) hash ^= Grid.GetHashCode();
      if (Solt != 0) hash ^= Solt.GetHashCode();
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
      // Each tag is (field number << 3) | wire type: 10 is field 1 length-delimited, 16 is field 2
      // varint, 24 is field 3 varint.
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (Grid != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Grid);
      }
      if (Solt != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Solt);
      }
      if (KUid.Length != 0) {
        // Field 99 with wire type 2 gives 794, which needs two varint bytes, 154 and 6; that is
        // why CalculateSize adds 2 rather than 1 for KUid.
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      // Unknown fields go after all known ones, so a round trip keeps their content but not their
      // original position among the known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must match InternalWriteTo byte for byte. Example: Type "ab" costs 1 tag byte + 1 length
      // byte + 2 = 4, Grid 5 costs 1 + 1 = 2, and a negative Grid costs 1 + 10 because negative
      // int32 values are sign-extended to ten varint bytes.
      int size = 0;
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (Grid != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Grid);
      }
      if (Solt != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Solt);
      }
      if (KUid.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_CS_PetEquip other) {
      // A null source is ignored and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never clear a field back to empty or
      // zero.
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.Grid != 0) {
        Grid = other.Grid;
      }
      if (other.Solt != 0) {
        Solt = other.Solt;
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
      // Wire type 4 marks an end group; returning here gives control back to the caller that
      // opened the group.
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
            // If a field appears more than once, the last value read wins.
            Type = input.ReadString();
            break;
          }
          case 16: {
            Grid = input.ReadInt32();
            break;
          }
          case 24: {
            Solt = input.ReadInt32();
            break;
          }
          // 794 is field 99 as a string, the same two-byte tag InternalWriteTo emits.
          case 794: {
            KUid = input.ReadString();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
