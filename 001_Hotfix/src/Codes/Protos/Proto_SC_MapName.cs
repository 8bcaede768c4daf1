/*
 * Holds a message with two string fields, Mapname (field 1) and KUid (field 99), and reads and
 * writes it in the protobuf binary format. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), which hand off to InternalMergeFrom. Writing enters through
 * WriteTo, which hands off to InternalWriteTo. CalculateSize must predict exactly the bytes
 * InternalWriteTo emits. An empty string is treated as the field being absent: it is neither
 * written, hashed nor merged. Tags the switch does not know are kept in _unknownFields, so they
 * survive a round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_SC_MapName : pb::IMessage<Proto_SC_MapName>
    , pb::IBufferMessage
{
    /// <summary>
    /// One shared parser; its factory gives every parse a fresh instance, so parsed messages never
    /// share state.
    /// </summary>
    private static readonly pb::MessageParser<Proto_SC_MapName> _parser = new pb::MessageParser<Proto_SC_MapName>(() => new Proto_SC_MapName());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why each use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public const int MapnameFieldNumber = 1;
    private string mapname_ = "";

    public const int KUidFieldNumber = 99;
    /// <summary>
    /// Field 99 needs a two-byte tag on the wire, unlike field 1.
    /// </summary>
    private string kUid_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_SC_MapName> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor
    {
        // Index 111 must match this message's position in the GameReflection file descriptor, or
        // reflection and JSON output will describe the wrong type.
        get { return global::GameReflection.Descriptor.MessageTypes[111]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_MapName()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_MapName(Proto_SC_MapName other) : this()
    {
        mapname_ = other.mapname_;
        kUid_ = other.kUid_;
        // Strings are immutable, so sharing them is harmless, but the unknown-field set is cloned
        // so the copy can be changed without affecting the source.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_MapName Clone()
    {
        return new Proto_SC_MapName(this);
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Mapname
    {
        get { return mapname_; }
        set
        {
            // Null is rejected with an exception; clear the field by assigning an empty string
            // instead.
            mapname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string KUid
    {
        get { return kUid_; }
        set
        {
            kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as Proto_SC_MapName);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_SC_MapName other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (Mapname != other.Mapname) return false;
        if (KUid != other.KUid) return false;
        // Two messages with equal known fields still differ if they carry different unknown tags.
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        // Skipping empty strings keeps the hash consistent with Equals, because an empty value and
        // an absent field compare equal.
        if (Mapname.Length != 0) hash ^= Mapname.GetHashCode();
        if (KUid.Length != 0) hash ^= KUid.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString()
    {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output)
    {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
      if (Mapname.Length != 0) {
        // 10 is (1 << 3) | 2: field 1, length-delimited wire type.
        output.WriteRawTag(10);
        output.WriteString(Mapname);
      }
      if (KUid.Length != 0) {
        // 154, 6 is the varint encoding of 794 = (99 << 3) | 2. 794 & 127 = 26, with the
        // continuation bit gives 154, and 794 >> 7 = 6.
        output.WriteRawTag(154, 6);
        output.WriteString(KUid);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (Mapname.Length != 0) {
            // One tag byte plus the length prefix and the UTF-8 bytes, so "ab" costs 1 + 1 + 2 =
            // 4.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Mapname);
        }
        if (KUid.Length != 0) {
            // Two tag bytes here, matching the 154, 6 pair written above.
            size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_SC_MapName other)
    {
        // A null source leaves this message untouched instead of throwing.
        if (other == null)
        {
            return;
        }
        // An empty string in the source cannot overwrite a set value here, so merging can never
        // clear a field.
        if (other.Mapname.Length != 0) {
            Mapname = other.Mapname;
        }
        if (other.KUid.Length != 0) {
            KUid = other.KUid;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input)
    {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0)
      {
      switch(tag)
      {
          default:
            // The whole field is stored raw in _unknownFields, so WriteTo puts it back out after
            // the known fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Mapname = input.ReadString();
            break;
          }
          // 794 matches the two-byte tag written for KUid. A KUid sent with any other wire type
          // does not match and is kept as an unknown field.
          case 794: {
            KUid = input.ReadString();
            break;
          }
        }
      }
    }

}

#endregion
