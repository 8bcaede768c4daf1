/*
 * Holds one log record of four text fields and seven integer fields as a protobuf message, using
 * the Google.Protobuf buffer API for binary encoding and decoding. Encoding goes WriteTo →
 * WriteRawMessage → InternalWriteTo; decoding goes MergeFrom(CodedInputStream) → ReadRawMessage →
 * InternalMergeFrom. An empty string or a zero counts as "not set": serialization, CalculateSize,
 * GetHashCode and MergeFrom all skip such fields under the same conditions. Fields with
 * unrecognized tags are kept in _unknownFields, which is written back out so they survive a
 * read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Proto_Log_SwitchJog : pb::IMessage<Proto_Log_SwitchJog>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for every caller; its factory builds a fresh, empty instance for each parse,
  /// so parsed messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<Proto_Log_SwitchJog> _parser = new pb::MessageParser<Proto_Log_SwitchJog>(() => new Proto_Log_SwitchJog());
  /// <summary>
  /// Stays null until decoding or merging meets an unrecognized tag; every reader of it below
  /// checks for null or passes it to UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_Log_SwitchJog> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by its position in GameReflection's message list, so this index has
    // to match this message's place in that list.
    get { return GameReflection.Descriptor.MessageTypes[482]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_Log_SwitchJog() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_Log_SwitchJog(Proto_Log_SwitchJog other) : this() {
    cdkey_ = other.cdkey_;
    name_ = other.name_;
    level_ = other.level_;
    mapid_ = other.mapid_;
    floor_ = other.floor_;
    x_ = other.x_;
    y_ = other.y_;
    time_ = other.time_;
    aid_ = other.aid_;
    origin_ = other.origin_;
    jobdata_ = other.jobdata_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_Log_SwitchJog Clone() {
    return new Proto_Log_SwitchJog(this);
  }

  /// <summary>Field number for the "cdkey" field.</summary>
  public const int CdkeyFieldNumber = 1;
  /// <summary>
  /// Strings start as "" rather than null, and the setters below reject null, so the Length checks
  /// elsewhere never meet a null.
  /// </summary>
  private string cdkey_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Cdkey {
    get { return cdkey_; }
    set {
      // CheckNotNull throws on null; pass "" to clear the field, which also drops it from the
      // encoded output.
      cdkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 2;
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 3;
  /// <summary>
  /// Zero is both the default and the "absent on the wire" value, so a decoded message cannot tell
  /// an explicit 0 from a missing field.
  /// </summary>
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>Field number for the "mapid" field.</summary>
  public const int MapidFieldNumber = 4;
  private int mapid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Mapid {
    get { return mapid_; }
    set {
      mapid_ = value;
    }
  }

  /// <summary>Field number for the "floor" field.</summary>
  public const int FloorFieldNumber = 5;
  private int floor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Floor {
    get { return floor_; }
    set {
      floor_ = value;
    }
  }

  /// <summary>Field number for the "x" field.</summary>
  public const int XFieldNumber = 6;
  private int x_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int X {
    get { return x_; }
    set {
      x_ = value;
    }
  }

  /// <summary>Field number for the "y" field.</summary>
  public const int YFieldNumber = 7;
  private int y_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Y {
    get { return y_; }
    set {
      y_ = value;
    }
  }

  /// <summary>Field number for the "time" field.</summary>
  public const int TimeFieldNumber = 8;
  private int time_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Time {
    get { return time_; }
    set {
      time_ = value;
    }
  }

  /// <summary>Field number for the "aid" field.</summary>
  public const int AidFieldNumber = 9;
  private int aid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Aid {
    get { return aid_; }
    set {
      aid_ = value;
    }
  }

  /// <summary>Field number for the "origin" field.</summary>
  public const int OriginFieldNumber = 10;
  private string origin_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Origin {
    get { return origin_; }
    set {
      origin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "jobdata" field.</summary>
  public const int JobdataFieldNumber = 11;
  private string jobdata_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Jobdata {
    get { return jobdata_; }
    set {
      jobdata_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // A null argument or an object of another type becomes null through the cast, so the typed
    // overload returns false.
    return Equals(other as Proto_Log_SwitchJog);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_Log_SwitchJog other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares each field by value, in field-number order, and stops at the first difference.
    if (Cdkey != other.Cdkey) return false;
    if (Name != other.Name) return false;
    if (Level != other.Level) return false;
    if (Mapid != other.Mapid) return false;
    if (Floor != other.Floor) return false;
    if (X != other.X) return false;
    if (Y != other.Y) return false;
    if (Time != other.Time) return false;
    if (Aid != other.Aid) return false;
    if (Origin != other.Origin) return false;
    if (Jobdata != other.Jobdata) return false;
    // The static object.Equals treats two null sets as equal and null versus non-null as unequal,
    // so a message holding unknown fields never equals one without them.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field. Example: with only Level = 5
    // set, int's hash is its own value, so the result is 1 ^ 5 = 4. Defaults add nothing, so equal
    // messages get equal hashes.
    int hash = 1;
    if (Cdkey.Length != 0) hash ^= Cdkey.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (Mapid != 0) hash ^= Mapid.GetHashCode();
    if (Floor != 0) hash ^= Floor.GetHashCode();
    if (X != 0) hash ^= X.GetHashCode();
    if (Y != 0) hash ^= Y.GetHashCode();
    if (Time != 0) hash ^= Time.GetHashCode();
    if (Aid != 0) hash ^= Aid.GetHashCode();
    if (Origin.Length != 0) hash ^= Origin.GetHashCode();
    if (Jobdata.Length != 0) hash ^= Jobdata.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces a JSON-style text form meant for logging and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo through the IBufferMessage interface.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is (field number << 3) | wire type, where text uses wire type 2 (length-prefixed)
    // and integers use 0 (varint). Example: Cdkey is field 1, giving (1 << 3) | 2 = 10; Level is
    // field 3, giving 24; Jobdata is field 11, giving 90. Fields are written in ascending number
    // order, and defaults are left out.
    if (Cdkey.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Cdkey);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (Level != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Level);
    }
    if (Mapid != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Mapid);
    }
    if (Floor != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Floor);
    }
    if (X != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(X);
    }
    if (Y != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Y);
    }
    if (Time != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Time);
    }
    if (Aid != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Aid);
    }
    if (Origin.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(Origin);
    }
    if (Jobdata.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(Jobdata);
    }
    // Unknown fields go after the known ones, in the form they were read.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must use exactly the same skip conditions as InternalWriteTo, or a length prefix computed
    // from this size will disagree with the bytes actually written. The "1 +" is the tag byte,
    // which is one byte for every field number up to 15. Example: Level = 5 adds 1 + 1 = 2 bytes,
    // while Level = -1 adds 1 + 10 = 11 bytes, because negative int32 values encode as ten-byte
    // varints.
    int size = 0;
    if (Cdkey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Cdkey);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (Mapid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mapid);
    }
    if (Floor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Floor);
    }
    if (X != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(X);
    }
    if (Y != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Y);
    }
    if (Time != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Time);
    }
    if (Aid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Aid);
    }
    if (Origin.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Origin);
    }
    if (Jobdata.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Jobdata);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_Log_SwitchJog other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values are copied, so a zero or empty value in other can never clear a
    // value here. Example: with this.Level = 7, an other.Level of 0 leaves 7, and an other.Level
    // of 3 replaces it with 3.
    if (other.Cdkey.Length != 0) {
      Cdkey = other.Cdkey;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    if (other.Mapid != 0) {
      Mapid = other.Mapid;
    }
    if (other.Floor != 0) {
      Floor = other.Floor;
    }
    if (other.X != 0) {
      X = other.X;
    }
    if (other.Y != 0) {
      Y = other.Y;
    }
    if (other.Time != 0) {
      Time = other.Time;
    }
    if (other.Aid != 0) {
      Aid = other.Aid;
    }
    if (other.Origin.Length != 0) {
      Origin = other.Origin;
    }
    if (other.Jobdata.Length != 0) {
      Jobdata = other.Jobdata;
    }
    // Adds other's unknown fields to this message's set, creating the set if this one has none
    // yet.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage calls back into InternalMergeFrom and merges into the existing values rather
    // than resetting them first.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. A field seen more than once is
    // simply overwritten, so the last occurrence wins.
    while ((tag = input.ReadTag()) != 0) {
    // Low three bits equal to 4 mark an end-group tag; returning here hands control back to
    // whatever is parsing the enclosing group.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any tag not matched below is stored instead of rejected. This includes a known field
          // number with an unexpected wire type, such as 26, which is field 3 with wire type 2.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Reads a length-prefixed UTF-8 string; the setter accepts it because ReadString returns
          // a string object rather than null.
          Cdkey = input.ReadString();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 24: {
          // Reads a varint into the int field; decoding matches the tag numbers written by
          // InternalWriteTo one for one.
          Level = input.ReadInt32();
          break;
        }
        case 32: {
          Mapid = input.ReadInt32();
          break;
        }
        case 40: {
          Floor = input.ReadInt32();
          break;
        }
        case 48: {
          X = input.ReadInt32();
          break;
        }
        case 56: {
          Y = input.ReadInt32();
          break;
        }
        case 64: {
          Time = input.ReadInt32();
          break;
        }
        case 72: {
          Aid = input.ReadInt32();
          break;
        }
        case 82: {
          Origin = input.ReadString();
          break;
        }
        case 90: {
          Jobdata = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion
