/*
 * Holds one message of eight scalar fields (three strings and five 32-bit integers) and converts
 * it to and from the protobuf wire format through Google.Protobuf. Parsing enters through Parser
 * or MergeFrom(CodedInputStream), which hands the buffer to InternalMergeFrom. Writing goes
 * through WriteTo into InternalWriteTo, and CalculateSize must agree byte for byte with what
 * InternalWriteTo emits. A field holding zero or an empty string is never written and is skipped
 * when merging, so such a value cannot be told apart from an absent field. Tags not matched by the
 * parser are kept in _unknownFields and written back out, so they survive a parse-then-write round
 * trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_CS_PlayerMgr : pb::IMessage<Proto_CS_PlayerMgr>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared parser whose factory makes a fresh empty instance for each parse, which is then
    /// filled from the input.
    /// </summary>
    private static readonly pb::MessageParser<Proto_CS_PlayerMgr> _parser = new pb::MessageParser<Proto_CS_PlayerMgr>(() => new Proto_CS_PlayerMgr());
    /// <summary>
    /// Stays null until an unmatched tag is read or merged in; every user null-checks it before
    /// writing, sizing or hashing.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_CS_PlayerMgr> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by position in GameReflection.Descriptor.MessageTypes.
      // Descriptor-based code, such as the JSON formatter used by ToString, reads field names
      // through it, so this position must point at the matching message type.
      get { return global::GameReflection.Descriptor.MessageTypes[303]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_PlayerMgr() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_PlayerMgr(Proto_CS_PlayerMgr other) : this() {
      // Every field is a string or an int, so copying the values gives an independent copy;
      // strings are immutable and can be shared.
      type_ = other.type_;
      vital_ = other.vital_;
      str_ = other.str_;
      tgh_ = other.tgh_;
      quick_ = other.quick_;
      magic_ = other.magic_;
      pass_ = other.pass_;
      code_ = other.code_;
      // The unknown-field set is cloned rather than shared, so the copy gets its own set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_CS_PlayerMgr Clone() {
      return new Proto_CS_PlayerMgr(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// Strings start empty rather than null, and the setters reject null through CheckNotNull, so
    /// the Length checks elsewhere never meet a null.
    /// </summary>
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "vital" field.</summary>
    public const int VitalFieldNumber = 2;
    private int vital_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Vital {
      get { return vital_; }
      set {
        vital_ = value;
      }
    }

    /// <summary>Field number for the "str" field.</summary>
    public const int StrFieldNumber = 3;
    private int str_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Str {
      get { return str_; }
      set {
        str_ = value;
      }
    }

    /// <summary>Field number for the "tgh" field.</summary>
    public const int TghFieldNumber = 4;
    private int tgh_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Tgh {
      get { return tgh_; }
      set {
        tgh_ = value;
      }
    }

    /// <summary>Field number for the "quick" field.</summary>
    public const int QuickFieldNumber = 5;
    private int quick_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Quick {
      get { return quick_; }
      set {
        quick_ = value;
      }
    }

    /// <summary>Field number for the "magic" field.</summary>
    public const int MagicFieldNumber = 6;
    private int magic_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Magic {
      get { return magic_; }
      set {
        magic_ = value;
      }
    }

    /// <summary>Field number for the "pass" field.</summary>
    public const int PassFieldNumber = 7;
    private string pass_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Pass {
      get { return pass_; }
      set {
        pass_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "code" field.</summary>
    public const int CodeFieldNumber = 8;
    private string code_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Code {
      get { return code_; }
      set {
        code_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not a Proto_CS_PlayerMgr becomes null through 'as' and therefore
      // compares unequal.
      return Equals(other as Proto_CS_PlayerMgr);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_CS_PlayerMgr other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order and the first difference ends the check; the
      // string comparison is ordinal.
      if (Type != other.Type) return false;
      if (Vital != other.Vital) return false;
      if (Str != other.Str) return false;
      if (Tgh != other.Tgh) return false;
      if (Quick != other.Quick) return false;
      if (Magic != other.Magic) return false;
      if (Pass != other.Pass) return false;
      if (Code != other.Code) return false;
      // Unknown fields also take part in equality, so two messages with the same known values but
      // different extra tags are unequal; two null sets compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Default-valued fields are left out of the hash, just as they are left off the wire.
      // Because the values are XORed, equal values in two fields cancel: Str = 5 and Tgh = 5 hash
      // the same as both being 0. Equal messages still hash alike.
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (Vital != 0) hash ^= Vital.GetHashCode();
      if (Str != 0) hash ^= Str.GetHashCode();
      if (Tgh != 0) hash ^= Tgh.GetHashCode();
      if (Quick != 0) hash ^= Quick.GetHashCode();
      if (Magic != 0) hash ^= Magic.GetHashCode();
      if (Pass.Length != 0) hash ^= Pass.GetHashCode();
      if (Code.Length != 0) hash ^= Code.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes the message through the buffer-based write path, which ends in InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is (field number << 3) | wire type. Here 10 is field 1 with wire type 2
      // (length-delimited), and 16 is field 2 with wire type 0 (varint).
      if (Type.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (Vital != 0) {
        output.WriteRawTag(16);
        // Int32 values are written as varints: 300 becomes the two bytes 0xAC 0x02, while a
        // negative value is sign-extended and takes ten bytes.
        output.WriteInt32(Vital);
      }
      if (Str != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Str);
      }
      if (Tgh != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Tgh);
      }
      if (Quick != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Quick);
      }
      if (Magic != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Magic);
      }
      if (Pass.Length != 0) {
        // The tags are 58 = (7 << 3) | 2 and 66 = (8 << 3) | 2; the writes follow ascending field
        // numbers.
        output.WriteRawTag(58);
        output.WriteString(Pass);
      }
      if (Code.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Code);
      }
      // Preserved unknown tags are appended after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // This must mirror InternalWriteTo exactly: each present field costs one tag byte plus its
      // payload. For Type = "abc" that is 1 tag byte + 1 length byte + 3 UTF-8 bytes = 5.
      int size = 0;
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (Vital != 0) {
        // Vital = 300 adds 1 + 2 = 3 bytes; a negative value adds 1 + 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Vital);
      }
      if (Str != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Str);
      }
      if (Tgh != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Tgh);
      }
      if (Quick != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quick);
      }
      if (Magic != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Magic);
      }
      if (Pass.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Pass);
      }
      if (Code.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Code);
      }
      if (_unknownFields != null) {
        // Unknown fields carry their own tags, so no extra tag byte is added here.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_CS_PlayerMgr other) {
      // A null source does nothing rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite the target, so a merge can never reset a field to
      // 0 or "". For example, merging Vital = 0 onto Vital = 7 leaves 7.
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.Vital != 0) {
        Vital = other.Vital;
      }
      if (other.Str != 0) {
        Str = other.Str;
      }
      if (other.Tgh != 0) {
        Tgh = other.Tgh;
      }
      if (other.Quick != 0) {
        Quick = other.Quick;
      }
      if (other.Magic != 0) {
        Magic = other.Magic;
      }
      if (other.Pass.Length != 0) {
        Pass = other.Pass;
      }
      if (other.Code.Length != 0) {
        Code = other.Code;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The instance is updated in place, so any field absent from the input keeps its current
      // value.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the enclosing length-limited
      // message, and that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below is stored in _unknownFields instead of being dropped. This
            // includes a known field number arriving with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each case value equals the tag InternalWriteTo writes. If a field appears twice, the
          // value read last wins, because the setters simply overwrite.
          case 10: {
            Type = input.ReadString();
            break;
          }
          case 16: {
            Vital = input.ReadInt32();
            break;
          }
          case 24: {
            Str = input.ReadInt32();
            break;
          }
          case 32: {
            Tgh = input.ReadInt32();
            break;
          }
          case 40: {
            Quick = input.ReadInt32();
            break;
          }
          case 48: {
            Magic = input.ReadInt32();
            break;
          }
          case 58: {
            Pass = input.ReadString();
            break;
          }
          case 66: {
            Code = input.ReadString();
            break;
          }
        }
      }
    }

}
#endregion
