/*
 * Holds a string Cdkey and an integer AccompanyType, and converts them to and from the protobuf
 * binary format. Writing runs from WriteTo through WriteRawMessage into InternalWriteTo. Reading
 * runs from Parser or MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom.
 * CalculateSize has to predict exactly the bytes InternalWriteTo emits. Fields that hold their
 * default value (empty string or zero) are skipped on the wire, in merges and in the hash, so a
 * default value and an absent field look the same. Tags this class does not recognise are kept in
 * _unknownFields and written back out unchanged.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_ChangeSceneAccompany : pb::IMessage<Proto_ChangeSceneAccompany>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared by every parse call; the factory gives each parse a fresh empty instance, and the
    /// bytes are then merged into it.
    /// </summary>
    private static readonly pb::MessageParser<Proto_ChangeSceneAccompany> _parser = new pb::MessageParser<Proto_ChangeSceneAccompany>(() => new Proto_ChangeSceneAccompany());
    /// <summary>
    /// Stays null until a tag outside fields 1 and 2 is read, which is why every use below checks
    /// it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_ChangeSceneAccompany> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by its position in GameReflection's message list, so this index
      // must match that list's order.
      get { return global::GameReflection.Descriptor.MessageTypes[444]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ChangeSceneAccompany() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ChangeSceneAccompany(Proto_ChangeSceneAccompany other) : this() {
      // Strings are immutable, so assigning cdkey_ is enough; the unknown field set is cloned so
      // later merges into the copy do not touch the source.
      cdkey_ = other.cdkey_;
      accompanyType_ = other.accompanyType_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ChangeSceneAccompany Clone() {
      return new Proto_ChangeSceneAccompany(this);
    }

    /// <summary>
    /// The wire tag is the field number shifted left three bits, OR'd with the wire type: (1
    /// &lt;&lt; 3) | 2 gives the tag 10 used for this length-delimited string.
    /// </summary>
    public const int CdkeyFieldNumber = 1;
    private string cdkey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Cdkey {
      get { return cdkey_; }
      set {
        // Throws on null, so Cdkey is never null and the Length checks below cannot fail; clear
        // the field by assigning an empty string.
        cdkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int AccompanyTypeFieldNumber = 2;
    private int accompanyType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int AccompanyType {
      get { return accompanyType_; }
      set {
        accompanyType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_ChangeSceneAccompany);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_ChangeSceneAccompany other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality is by value, field by field, and then over the unknown fields, so two messages
      // parsed from identical bytes compare equal.
      if (Cdkey != other.Cdkey) return false;
      if (AccompanyType != other.AccompanyType) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are left out of the hash, which keeps it consistent with Equals: an unset
      // field and one set to its default hash the same.
      if (Cdkey.Length != 0) hash ^= Cdkey.GetHashCode();
      if (AccompanyType != 0) hash ^= AccompanyType.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON text for logs and debugging, not the binary format.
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
      // Nothing is written for an empty Cdkey; "abc" becomes tag byte 10, length byte 3, then the
      // three characters.
      if (Cdkey.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Cdkey);
      }
      if (AccompanyType != 0) {
        // Tag 16 is (2 << 3) | 0, field 2 encoded as a varint.
        output.WriteRawTag(16);
        output.WriteInt32(AccompanyType);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, so data from a peer with a newer schema survives a parse and
        // rewrite.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Cdkey.Length != 0) {
        // Each tag takes one byte because these field numbers are below 16; for "abc" that is 1
        // for the tag plus 4 from ComputeStringSize (length byte plus 3), giving 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Cdkey);
      }
      if (AccompanyType != 0) {
        // A value of 300 takes 2 varint bytes, so 3 in total; a negative int32 is sign-extended
        // and always takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AccompanyType);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_ChangeSceneAccompany other) {
      if (other == null) {
        return;
      }
      // A merge only overwrites with non-default values, so it can never reset a field back to
      // empty or zero.
      if (other.Cdkey.Length != 0) {
        Cdkey = other.Cdkey;
      }
      if (other.AccompanyType != 0) {
        AccompanyType = other.AccompanyType;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Delegates to InternalMergeFrom; fields already set keep their values unless the input
      // carries those tags.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      if(tag == 10) {
        // If the tag repeats, the later value overwrites the earlier one.
        Cdkey = input.ReadString();
        continue;
      }
      if(tag == 16) {
        AccompanyType = input.ReadInt32();
        continue;
      }
        // Any other tag, including a known field with an unexpected wire type, is read whole and
        // kept rather than dropped.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }

}
#endregion
