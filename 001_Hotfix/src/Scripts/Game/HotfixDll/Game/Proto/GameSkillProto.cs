#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Message with X and Y ints at fields 1 and 2, Actionno at field 3 and the KUid string at field
/// 99; on the wire, zero and the empty string mean "not sent".
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_CS_Action : pb::IMessage<Proto_CS_Action>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory creates a fresh empty instance for every message it parses.
  /// </summary>
  private static readonly pb::MessageParser<Proto_CS_Action> _parser = new pb::MessageParser<Proto_CS_Action>(() => new Proto_CS_Action());
  /// <summary>
  /// Stays null until an unrecognized field is read or merged in, so every method that touches it
  /// checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_Action> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Returns the entry at position 90 of GameReflection's message type list; that index has to
    // match this message's place in that list.
    get { return global::GameReflection.Descriptor.MessageTypes[90]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Action() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Action(Proto_CS_Action other) : this() {
    // Ints are copied by value and strings are immutable, so sharing them is harmless; the unknown
    // field set is cloned so that later merges into the copy leave the source unchanged.
    x_ = other.x_;
    y_ = other.y_;
    actionno_ = other.actionno_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_Action Clone() {
    // Deep copy built through the copy constructor.
    return new Proto_CS_Action(this);
  }

  /// <summary>Field number for the "x" field.</summary>
  public const int XFieldNumber = 1;
  /// <summary>
  /// Default 0, the same value as "absent" on the wire, so a sent 0 and a missing field cannot be
  /// told apart.
  /// </summary>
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
  public const int YFieldNumber = 2;
  private int y_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Y {
    get { return y_; }
    set {
      y_ = value;
    }
  }

  /// <summary>Field number for the "actionno" field.</summary>
  public const int ActionnoFieldNumber = 3;
  private int actionno_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Actionno {
    get { return actionno_; }
    set {
      actionno_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Starts as "" rather than null, so the Length checks in the sizing, writing and merging code
  /// never see a null.
  /// </summary>
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // A null value is rejected with an ArgumentNullException; assign "" to clear the field.
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as-cast yields null for any other type, and the typed Equals returns false for null.
    return Equals(other as Proto_CS_Action);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_Action other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared one by one; the string comparison below is ordinal and by value, not by
    // reference.
    if (X != other.X) return false;
    if (Y != other.Y) return false;
    if (Actionno != other.Actionno) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields count as well, so two messages with equal known fields but different unknown
    // data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts from 1 and mixes in only non-default fields, which keeps the hash consistent with
    // Equals because a default field contributes nothing on either side.
    int hash = 1;
    if (X != 0) hash ^= X.GetHashCode();
    if (Y != 0) hash ^= Y.GetHashCode();
    if (Actionno != 0) hash ^= Actionno.GetHashCode();
    if (KUid.Length != 0) hash ^= KUid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Returns a JSON rendering of the message, intended for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below with a buffered write context.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in ascending field-number order and only when non-default; tag 8 is field
    // 1 shifted left by 3 with varint wire type 0.
    if (X != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(X);
    }
    if (Y != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Y);
    }
    if (Actionno != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Actionno);
    }
    if (KUid.Length != 0) {
      // Field 99 with wire type 2 gives tag 794, which takes two varint bytes: 794 & 127 = 26,
      // plus the 128 continuation bit, gives 154, and 794 >> 7 gives 6.
      output.WriteRawTag(154, 6);
      output.WriteString(KUid);
    }
    // Unknown fields go after the known ones, so data from unrecognized tags is carried through
    // unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // The sum has to match InternalWriteTo byte for byte. Fields 1 to 15 need a one-byte tag. For
    // example, X = 300 adds 1 + 2 = 3, while any negative int adds 1 + 10 because negative int32
    // values are sign-extended to ten varint bytes.
    int size = 0;
    if (X != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(X);
    }
    if (Y != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Y);
    }
    if (Actionno != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Actionno);
    }
    if (KUid.Length != 0) {
      // The 2 covers the two-byte tag of field 99; ComputeStringSize adds the length prefix and
      // the UTF-8 bytes, so KUid "ab" adds 2 + 1 + 2 = 5.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_Action other) {
    // Merging from null does nothing.
    if (other == null) {
      return;
    }
    // A zero or empty field in other never overwrites this one, so a merge cannot reset a value to
    // 0 or ""; use the property setter for that.
    if (other.X != 0) {
      X = other.X;
    }
    if (other.Y != 0) {
      Y = other.Y;
    }
    if (other.Actionno != 0) {
      Actionno = other.Actionno;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage calls back into InternalMergeFrom; values already in this instance are kept
    // unless the input supplies new ones.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input or the current length limit is used up, which ends the loop
    // normally.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 marks the end of a group; any fields read up to this point stay set.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Covers unknown field numbers and also known numbers sent with a different wire type.
          // For example, tag 10 (field 1, length-delimited) does not match case 8 and is stored
          // here rather than in X.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If a field appears more than once, the last value read wins.
          X = input.ReadInt32();
          break;
        }
        case 16: {
          Y = input.ReadInt32();
          break;
        }
        case 24: {
          Actionno = input.ReadInt32();
          break;
        }
        // 794 = (99 << 3) | 2: field 99 as a length-delimited string.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Uses the same layout as Proto_CS_Action with Skillno in place of Actionno at field 3. The field
/// numbers and types are identical, so bytes written by either class parse into the other.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_CS_ActionSkill : pb::IMessage<Proto_CS_ActionSkill>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<Proto_CS_ActionSkill> _parser = new pb::MessageParser<Proto_CS_ActionSkill>(() => new Proto_CS_ActionSkill());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_ActionSkill> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 91 in the same message type list; it must match this message's place there.
    get { return global::GameReflection.Descriptor.MessageTypes[91]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ActionSkill() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ActionSkill(Proto_CS_ActionSkill other) : this() {
    // Value copy of the known fields plus a separate clone of the unknown field set.
    x_ = other.x_;
    y_ = other.y_;
    skillno_ = other.skillno_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_ActionSkill Clone() {
    return new Proto_CS_ActionSkill(this);
  }

  /// <summary>Field number for the "x" field.</summary>
  public const int XFieldNumber = 1;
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
  public const int YFieldNumber = 2;
  private int y_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Y {
    get { return y_; }
    set {
      y_ = value;
    }
  }

  /// <summary>Field number for the "skillno" field.</summary>
  public const int SkillnoFieldNumber = 3;
  private int skillno_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Skillno {
    get { return skillno_; }
    set {
      skillno_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// Never null, so the Length checks elsewhere cannot throw.
  /// </summary>
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // A null value throws here instead of being stored.
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // Objects of any other type compare unequal through the null path of the typed overload.
    return Equals(other as Proto_CS_ActionSkill);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_ActionSkill other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (X != other.X) return false;
    if (Y != other.Y) return false;
    if (Skillno != other.Skillno) return false;
    // Ordinal, value-based string comparison.
    if (KUid != other.KUid) return false;
    // Unknown data takes part in equality too.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Default-valued fields leave the hash untouched, which keeps it consistent with Equals.
    int hash = 1;
    if (X != 0) hash ^= X.GetHashCode();
    if (Y != 0) hash ^= Y.GetHashCode();
    if (Skillno != 0) hash ^= Skillno.GetHashCode();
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
    // Hands off to InternalWriteTo through the buffered write path.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each field's tag and value are emitted only when it differs from its default.
    if (X != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(X);
    }
    if (Y != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Y);
    }
    if (Skillno != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Skillno);
    }
    if (KUid.Length != 0) {
      // The same two-byte varint tag for field 99 as in Proto_CS_Action.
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
    // Must agree with InternalWriteTo; for example, Skillno = -1 adds 1 + 10 = 11 bytes, and a
    // message whose fields are all default has size 0.
    int size = 0;
    if (X != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(X);
    }
    if (Y != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Y);
    }
    if (Skillno != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skillno);
    }
    if (KUid.Length != 0) {
      // Two tag bytes plus the length prefix and the UTF-8 bytes of KUid.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_ActionSkill other) {
    // A null source leaves this message unchanged.
    if (other == null) {
      return;
    }
    if (other.X != 0) {
      X = other.X;
    }
    if (other.Y != 0) {
      Y = other.Y;
    }
    // A zero Skillno in other is read as "absent" and keeps the current value.
    if (other.Skillno != 0) {
      Skillno = other.Skillno;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    // Unknown data from both sides is combined.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parses into this instance through InternalMergeFrom without clearing existing fields first.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Reads tags until ReadTag signals the end with 0.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unrecognized tags, including known numbers with an unexpected wire type, are kept for
          // re-serialization.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          X = input.ReadInt32();
          break;
        }
        case 16: {
          Y = input.ReadInt32();
          break;
        }
        case 24: {
          Skillno = input.ReadInt32();
          break;
        }
        // Field 99 as a length-delimited UTF-8 string.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with three int indexes at fields 1 to 3, a Data string at field 4 and KUid at field 99;
/// any field left at its default is dropped on the wire.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class Proto_CS_UseTech : pb::IMessage<Proto_CS_UseTech>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<Proto_CS_UseTech> _parser = new pb::MessageParser<Proto_CS_UseTech>(() => new Proto_CS_UseTech());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_CS_UseTech> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 92 in the same message type list.
    get { return global::GameReflection.Descriptor.MessageTypes[92]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_UseTech() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_UseTech(Proto_CS_UseTech other) : this() {
    // Copies the three ints and both string references; the unknown field set is cloned so the two
    // instances stay independent.
    haveskillindex_ = other.haveskillindex_;
    havetechindex_ = other.havetechindex_;
    toindex_ = other.toindex_;
    data_ = other.data_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_CS_UseTech Clone() {
    return new Proto_CS_UseTech(this);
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

  /// <summary>Field number for the "havetechindex" field.</summary>
  public const int HavetechindexFieldNumber = 2;
  private int havetechindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Havetechindex {
    get { return havetechindex_; }
    set {
      havetechindex_ = value;
    }
  }

  /// <summary>Field number for the "toindex" field.</summary>
  public const int ToindexFieldNumber = 3;
  private int toindex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Toindex {
    get { return toindex_; }
    set {
      toindex_ = value;
    }
  }

  /// <summary>Field number for the "data" field.</summary>
  public const int DataFieldNumber = 4;
  /// <summary>
  /// Starts as "" so the Length checks on Data need no null test.
  /// </summary>
  private string data_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Data {
    get { return data_; }
    set {
      // Null values are rejected, just as for KUid.
      data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_CS_UseTech);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_CS_UseTech other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Haveskillindex != other.Haveskillindex) return false;
    if (Havetechindex != other.Havetechindex) return false;
    if (Toindex != other.Toindex) return false;
    // Data is compared by value, ordinally.
    if (Data != other.Data) return false;
    if (KUid != other.KUid) return false;
    // Unknown fields also take part in equality.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Only fields that differ from their defaults change the hash, starting from 1.
    int hash = 1;
    if (Haveskillindex != 0) hash ^= Haveskillindex.GetHashCode();
    if (Havetechindex != 0) hash ^= Havetechindex.GetHashCode();
    if (Toindex != 0) hash ^= Toindex.GetHashCode();
    if (Data.Length != 0) hash ^= Data.GetHashCode();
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
    // Fields go out in ascending number order: ints first, then Data, then KUid, then any unknown
    // data.
    if (Haveskillindex != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Haveskillindex);
    }
    if (Havetechindex != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Havetechindex);
    }
    if (Toindex != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Toindex);
    }
    if (Data.Length != 0) {
      // 34 = (4 << 3) | 2: field 4 as a length-delimited string, which fits in a single tag byte.
      output.WriteRawTag(34);
      output.WriteString(Data);
    }
    if (KUid.Length != 0) {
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
    // Must match InternalWriteTo exactly; for example, Data "abc" adds 1 + 1 + 3 = 5 bytes, and
    // KUid "ab" adds 2 + 1 + 2 = 5.
    int size = 0;
    if (Haveskillindex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Haveskillindex);
    }
    if (Havetechindex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Havetechindex);
    }
    if (Toindex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Toindex);
    }
    if (Data.Length != 0) {
      // One tag byte, because field 4 is below 16, unlike the two bytes used for field 99.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Data);
    }
    if (KUid.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_CS_UseTech other) {
    // Nothing to merge from null.
    if (other == null) {
      return;
    }
    if (other.Haveskillindex != 0) {
      Haveskillindex = other.Haveskillindex;
    }
    if (other.Havetechindex != 0) {
      Havetechindex = other.Havetechindex;
    }
    if (other.Toindex != 0) {
      Toindex = other.Toindex;
    }
    // An empty Data in other leaves this message's Data in place.
    if (other.Data.Length != 0) {
      Data = other.Data;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Merges parsed input into the current values through InternalMergeFrom.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // The loop stops when ReadTag returns 0 or when an end-group tag is seen.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unrecognized or mismatched tags are stored here so they are written back out later.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Haveskillindex = input.ReadInt32();
          break;
        }
        case 16: {
          Havetechindex = input.ReadInt32();
          break;
        }
        case 24: {
          Toindex = input.ReadInt32();
          break;
        }
        // Data as a length-delimited string; a repeated occurrence replaces the earlier value.
        case 34: {
          Data = input.ReadString();
          break;
        }
        case 794: {
          // The last KUid read wins.
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion Messages
#endregion Designer generated code
