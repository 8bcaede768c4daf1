/*
 * Holds a message with four scalar fields, a repeated list of Proto_SkillItem entries and a string
 * at field number 99, and converts it to and from the protobuf wire format. Reading goes from
 * Parser or MergeFrom(CodedInputStream) into InternalMergeFrom. Writing goes from WriteTo into
 * InternalWriteTo, and CalculateSize must match the written bytes exactly. Scalars at their
 * default value are neither written nor merged, while the skill list is always processed and only
 * grows when merged or parsed into. The list is exposed read-only, so callers change its contents
 * but never replace it.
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
public sealed class Proto_SC_Skill : pb::IMessage<Proto_SC_Skill>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared parser that creates an empty instance for each parse and then fills it from the
    /// input.
    /// </summary>
    private static readonly pb::MessageParser<Proto_SC_Skill> _parser = new pb::MessageParser<Proto_SC_Skill>(() => new Proto_SC_Skill());
    /// <summary>
    /// Remains null until an unmatched tag arrives; each user checks it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_SC_Skill> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this message's descriptor by position in GameReflection.Descriptor.MessageTypes. The
      // JSON formatter in ToString reads field names through it, so the position must point at the
      // matching message type.
      get { return global::GameReflection.Descriptor.MessageTypes[302]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_Skill() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_Skill(Proto_SC_Skill other) : this() {
      func_ = other.func_;
      openWindow_ = other.openWindow_;
      type_ = other.type_;
      objindex_ = other.objindex_;
      // The list is cloned rather than shared, so adding or removing items on the copy leaves the
      // source's list unchanged.
      skill_ = other.skill_.Clone();
      kUid_ = other.kUid_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_Skill Clone() {
      return new Proto_SC_Skill(this);
    }

    /// <summary>Field number for the "func" field.</summary>
    public const int FuncFieldNumber = 1;
    private int func_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Func {
      get { return func_; }
      set {
        func_ = value;
      }
    }

    /// <summary>Field number for the "openWindow" field.</summary>
    public const int OpenWindowFieldNumber = 2;
    /// <summary>
    /// Strings start empty and the setters reject null, so the Length checks below never meet null.
    /// </summary>
    private string openWindow_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string OpenWindow {
      get { return openWindow_; }
      set {
        openWindow_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 3;
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "objindex" field.</summary>
    public const int ObjindexFieldNumber = 4;
    private int objindex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Objindex {
      get { return objindex_; }
      set {
        objindex_ = value;
      }
    }

    /// <summary>Field number for the "skill" field.</summary>
    public const int SkillFieldNumber = 5;
    /// <summary>
    /// For the list, 42 = (5 &lt;&lt; 3) | 2, so each Proto_SkillItem is written as its own
    /// length-delimited record with that tag and read back through Proto_SkillItem.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Proto_SkillItem> _repeated_skill_codec
        = pb::FieldCodec.ForMessage(42, global::Proto_SkillItem.Parser);
    /// <summary>
    /// Created once and readonly; since Skill has only a getter, callers add, remove or clear items
    /// but cannot swap the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Proto_SkillItem> skill_ = new pbc::RepeatedField<global::Proto_SkillItem>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Proto_SkillItem> Skill {
      get { return skill_; }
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
      // A non-Proto_SC_Skill argument becomes null through 'as' and so compares unequal.
      return Equals(other as Proto_SC_Skill);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_SC_Skill other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Func != other.Func) return false;
      if (OpenWindow != other.OpenWindow) return false;
      if (Type != other.Type) return false;
      if (Objindex != other.Objindex) return false;
      // Lists are equal only when they have the same count and pairwise-equal items in the same
      // order.
      if(!skill_.Equals(other.skill_)) return false;
      if (KUid != other.KUid) return false;
      // Unknown fields count toward equality; two null sets are equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Func != 0) hash ^= Func.GetHashCode();
      if (OpenWindow.Length != 0) hash ^= OpenWindow.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (Objindex != 0) hash ^= Objindex.GetHashCode();
      // The list's hash is mixed in with no emptiness check, unlike the scalars above.
      hash ^= skill_.GetHashCode();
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
      if (Func != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Func);
      }
      if (OpenWindow.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(OpenWindow);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Type);
      }
      if (Objindex != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Objindex);
      }
      // Writes one tag-42 record per item, in list order. An empty list writes nothing, so no
      // guard is needed.
      skill_.WriteTo(ref output, _repeated_skill_codec);
      if (KUid.Length != 0) {
        // Field 99 needs a two-byte tag. (99 << 3) | 2 = 794, which as a varint is 154 (794 & 127
        // = 26, plus the continuation bit 128) followed by 6 (794 >> 7).
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must agree with InternalWriteTo: one tag byte plus payload for each present scalar.
      int size = 0;
      if (Func != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Func);
      }
      if (OpenWindow.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OpenWindow);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (Objindex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Objindex);
      }
      // Covers the tag and length prefix of every item; an empty list adds 0.
      size += skill_.CalculateSize(_repeated_skill_codec);
      if (KUid.Length != 0) {
        // Two tag bytes for field 99, matching the two raw bytes written for it.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_SC_Skill other) {
      // A null source leaves this message untouched.
      if (other == null) {
        return;
      }
      // Default values in the source never overwrite: merging Func = 0 onto Func = 4 leaves 4.
      if (other.Func != 0) {
        Func = other.Func;
      }
      if (other.OpenWindow.Length != 0) {
        OpenWindow = other.OpenWindow;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.Objindex != 0) {
        Objindex = other.Objindex;
      }
      // Lists are concatenated, not replaced: merging a source with 2 items into a target with 3
      // leaves 5, the target's items first.
      skill_.Add(other.skill_);
      if (other.KUid.Length != 0) {
        KUid = other.KUid;
      }
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Updates this instance in place, so any list items already present stay in front of the
      // parsed ones.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-limited message,
      // which stops the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unmatched tags are kept so they are written back unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Func = input.ReadInt32();
            break;
          }
          case 18: {
            OpenWindow = input.ReadString();
            break;
          }
          case 26: {
            Type = input.ReadString();
            break;
          }
          case 32: {
            Objindex = input.ReadInt32();
            break;
          }
          case 42: {
            // Each tag-42 record appends one parsed item, so records scattered through the stream
            // all end up in the same list, in arrival order.
            skill_.AddEntriesFrom(ref input, _repeated_skill_codec);
            break;
          }
          // 794 is the varint value of the two bytes 154 and 6 written for field 99.
          case 794: {
            KUid = input.ReadString();
            break;
          }
        }
      }
    }

}
#endregion
