/*
 * Holds a message with two int32 counters, Palnumber (field 1) and FrameCnt (field 2), plus the
 * string KUid (field 99), and converts it to and from protobuf binary. Parser and
 * MergeFrom(CodedInputStream) route into InternalMergeFrom. WriteTo routes into InternalWriteTo,
 * and CalculateSize must add up to the same byte count. Zero ints and empty strings count as
 * absent, so they are skipped when writing, hashing and merging. Unrecognised tags go to
 * _unknownFields and are written back out after the known fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_SC_Palette : pb::IMessage<Proto_SC_Palette>
    , pb::IBufferMessage
{
    /// <summary>
    /// A single static parser; each parse builds a new instance through the factory lambda.
    /// </summary>
    private static readonly pb::MessageParser<Proto_SC_Palette> _parser = new pb::MessageParser<Proto_SC_Palette>(() => new Proto_SC_Palette());
    /// <summary>
    /// Null until an unknown tag arrives by parse or merge.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public const int PalnumberFieldNumber = 1;
    /// <summary>
    /// The default of 0 is also the "not present" value: a sender that sets 0 sends nothing for
    /// this field.
    /// </summary>
    private int palnumber_;

    public const int FrameCntFieldNumber = 2;
    private int frameCnt_;

    public const int KUidFieldNumber = 99;
    private string kUid_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<Proto_SC_Palette> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor
    {
        // Index 109 must line up with this message's slot in the GameReflection descriptor's
        // message list.
        get { return global::GameReflection.Descriptor.MessageTypes[109]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_Palette()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_Palette(Proto_SC_Palette other) : this()
    {
        palnumber_ = other.palnumber_;
        frameCnt_ = other.frameCnt_;
        kUid_ = other.kUid_;
        // Ints and the immutable string are copied directly, while the unknown-field set is cloned
        // so that later merges into the copy do not reach the original.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_SC_Palette Clone()
    {
        return new Proto_SC_Palette(this);
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Palnumber
    {
        get { return palnumber_; }
        set
        {
            palnumber_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int FrameCnt
    {
        get { return frameCnt_; }
        set
        {
            frameCnt_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string KUid
    {
        get { return kUid_; }
        set
        {
            // Assigning null throws; only the two ints accept any value, including negatives.
            kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as Proto_SC_Palette);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_SC_Palette other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (Palnumber != other.Palnumber) return false;
        if (FrameCnt != other.FrameCnt) return false;
        if (KUid != other.KUid) return false;
        // Unknown fields take part in equality as well as the three known fields.
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        // Zero values are left out of the hash, matching the write path that omits them.
        if (Palnumber != 0) hash ^= Palnumber.GetHashCode();
        if (FrameCnt != 0) hash ^= FrameCnt.GetHashCode();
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
      if (Palnumber != 0) {
        // 8 is (1 << 3) | 0: field 1, varint wire type. FrameCnt's 16 below is (2 << 3) | 0.
        output.WriteRawTag(8);
        output.WriteInt32(Palnumber);
      }
      if (FrameCnt != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(FrameCnt);
      }
      if (KUid.Length != 0) {
        // Two-byte varint tag for field 99, length-delimited: 794 encoded as 154, 6.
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
        if (Palnumber != 0) {
            // An int32 is written as a varint, so 1 costs 1 + 1 = 2 bytes, 300 costs 1 + 2 = 3,
            // and any negative value is sign-extended to 10 bytes plus the tag.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Palnumber);
        }
        if (FrameCnt != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(FrameCnt);
        }
        if (KUid.Length != 0) {
            // Two tag bytes, then the length prefix and the UTF-8 bytes.
            size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_SC_Palette other)
    {
        // Merging from null is a no-op.
        if (other == null)
        {
            return;
        }
        // A zero in the source is indistinguishable from "unset", so merging can raise or replace
        // a count but never reset it to 0.
        if (other.Palnumber != 0) {
            Palnumber = other.Palnumber;
        }
        if (other.FrameCnt != 0) {
            FrameCnt = other.FrameCnt;
        }
        if (other.KUid.Length != 0) {
            KUid = other.KUid;
        }
        // Unknown fields from both sides are combined rather than replaced.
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
      // The loop runs until ReadTag reports the end of the message by returning 0.
      while ((tag = input.ReadTag()) != 0)
      {
      switch(tag)
      {
          default:
            // Unknown tags, including a known field number sent with an unexpected wire type, are
            // copied whole into _unknownFields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A repeated tag simply overwrites the field, so the last occurrence wins.
            Palnumber = input.ReadInt32();
            break;
          }
          case 16: {
            FrameCnt = input.ReadInt32();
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
