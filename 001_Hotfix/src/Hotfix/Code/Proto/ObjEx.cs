/*
 * Defines two protobuf message classes for Google.Protobuf: Proto_ObjEx, a flat record of fifteen
 * scalar fields, and Proto_SC_ObjAdditional, which carries a repeated list of Proto_ObjEx plus
 * TickId and KUid. Each class writes through InternalWriteTo, sizes itself with CalculateSize and
 * reads through InternalMergeFrom. The public WriteTo and MergeFrom(CodedInputStream) reach those
 * through the library's WriteRawMessage and ReadRawMessage. Proto_SC_ObjAdditional hands every
 * element of Objs to Proto_ObjEx through one shared FieldCodec built on Proto_ObjEx.Parser. Zero,
 * false and empty values are not written, and tags the classes do not handle are kept in
 * _unknownFields so they survive a parse-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Holds singular fields numbered 1 to 15, all encoded as varints, so every tag fits in one byte.
/// </summary>
public sealed class Proto_ObjEx : pb::IMessage<Proto_ObjEx>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory lambda gives each parse a fresh empty instance, so Parser calls never share field
  /// state.
  /// </summary>
  private static readonly pb::MessageParser<Proto_ObjEx> _parser = new pb::MessageParser<Proto_ObjEx>(() => new Proto_ObjEx());
  /// <summary>
  /// Collects wire fields whose tags InternalMergeFrom does not handle. It stays null until one is
  /// seen, which is why every use either checks for null or goes through the static UnknownFieldSet
  /// helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_ObjEx> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The index selects this type from GameReflection's message list. If it pointed at another
    // entry, reflection users such as ToString's JsonFormatter would read fields against the wrong
    // schema.
    get { return global::GameReflection.Descriptor.MessageTypes[75]; }
  }

  /// <summary>
  /// The explicit interface member returns the same static descriptor, so code holding an IMessage
  /// sees the same schema as code using the class.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ObjEx() {
  }

  /// <summary>
  /// Every field except the unknown-field set is a value type, so plain assignment gives the copy
  /// its own values.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ObjEx(Proto_ObjEx other) : this() {
    x_ = other.x_;
    y_ = other.y_;
    act_ = other.act_;
    dir_ = other.dir_;
    effect_ = other.effect_;
    effectarg1_ = other.effectarg1_;
    effectarg2_ = other.effectarg2_;
    effectarg3_ = other.effectarg3_;
    effectarg4_ = other.effectarg4_;
    effectarg5_ = other.effectarg5_;
    effectarg6_ = other.effectarg6_;
    effectarg7_ = other.effectarg7_;
    index_ = other.index_;
    use_ = other.use_;
    orderid_ = other.orderid_;
    // The unknown-field set is cloned rather than assigned, so the two instances do not share one
    // set.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_ObjEx Clone() {
    // Clone goes through the copy constructor, so it gets the same per-field treatment.
    return new Proto_ObjEx(this);
  }

  /// <summary>
  /// The literal tags in InternalWriteTo and InternalMergeFrom come from these numbers but do not
  /// reference them. Renumbering a field means editing those literals as well.
  /// </summary>
  public const int XFieldNumber = 1;
  private int x_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int X {
    get { return x_; }
    set {
      x_ = value;
    }
  }

  public const int YFieldNumber = 2;
  private int y_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Y {
    get { return y_; }
    set {
      y_ = value;
    }
  }

  public const int ActFieldNumber = 3;
  private int act_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Act {
    get { return act_; }
    set {
      act_ = value;
    }
  }

  public const int DirFieldNumber = 4;
  private int dir_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Dir {
    get { return dir_; }
    set {
      dir_ = value;
    }
  }

  public const int EffectFieldNumber = 5;
  private int effect_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Effect {
    get { return effect_; }
    set {
      effect_ = value;
    }
  }

  public const int Effectarg1FieldNumber = 6;
  private int effectarg1_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Effectarg1 {
    get { return effectarg1_; }
    set {
      effectarg1_ = value;
    }
  }

  public const int Effectarg2FieldNumber = 7;
  private int effectarg2_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Effectarg2 {
    get { return effectarg2_; }
    set {
      effectarg2_ = value;
    }
  }

  public const int Effectarg3FieldNumber = 8;
  private int effectarg3_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Effectarg3 {
    get { return effectarg3_; }
    set {
      effectarg3_ = value;
    }
  }

  public const int Effectarg4FieldNumber = 9;
  private int effectarg4_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Effectarg4 {
    get { return effectarg4_; }
    set {
      effectarg4_ = value;
    }
  }

  public const int Effectarg5FieldNumber = 10;
  private int effectarg5_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Effectarg5 {
    get { return effectarg5_; }
    set {
      effectarg5_ = value;
    }
  }

  public const int Effectarg6FieldNumber = 11;
  private int effectarg6_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Effectarg6 {
    get { return effectarg6_; }
    set {
      effectarg6_ = value;
    }
  }

  public const int Effectarg7FieldNumber = 12;
  private int effectarg7_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Effectarg7 {
    get { return effectarg7_; }
    set {
      effectarg7_ = value;
    }
  }

  public const int IndexFieldNumber = 13;
  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  public const int UseFieldNumber = 14;
  /// <summary>
  /// Use is written as a varint 0 or 1 under tag (14 &lt;&lt; 3) = 112.
  /// </summary>
  private bool use_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Use {
    get { return use_; }
    set {
      use_ = value;
    }
  }

  public const int OrderidFieldNumber = 15;
  /// <summary>
  /// Orderid is unsigned and uses the UInt32 read and write calls. A value such as 4000000000 takes
  /// five varint bytes and stays positive.
  /// </summary>
  private uint orderid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint Orderid {
    get { return orderid_; }
    set {
      orderid_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_ObjEx);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_ObjEx other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (X != other.X) return false;
    if (Y != other.Y) return false;
    if (Act != other.Act) return false;
    if (Dir != other.Dir) return false;
    if (Effect != other.Effect) return false;
    if (Effectarg1 != other.Effectarg1) return false;
    if (Effectarg2 != other.Effectarg2) return false;
    if (Effectarg3 != other.Effectarg3) return false;
    if (Effectarg4 != other.Effectarg4) return false;
    if (Effectarg5 != other.Effectarg5) return false;
    if (Effectarg6 != other.Effectarg6) return false;
    if (Effectarg7 != other.Effectarg7) return false;
    if (Index != other.Index) return false;
    if (Use != other.Use) return false;
    if (Orderid != other.Orderid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts from 1 and XORs in only non-default fields, so a default instance hashes to 1. With
    // only X = 7 set, int hashing gives 1 ^ 7 = 6.
    int hash = 1;
    if (X != 0) hash ^= X.GetHashCode();
    if (Y != 0) hash ^= Y.GetHashCode();
    if (Act != 0) hash ^= Act.GetHashCode();
    if (Dir != 0) hash ^= Dir.GetHashCode();
    if (Effect != 0) hash ^= Effect.GetHashCode();
    if (Effectarg1 != 0) hash ^= Effectarg1.GetHashCode();
    if (Effectarg2 != 0) hash ^= Effectarg2.GetHashCode();
    if (Effectarg3 != 0) hash ^= Effectarg3.GetHashCode();
    if (Effectarg4 != 0) hash ^= Effectarg4.GetHashCode();
    if (Effectarg5 != 0) hash ^= Effectarg5.GetHashCode();
    if (Effectarg6 != 0) hash ^= Effectarg6.GetHashCode();
    if (Effectarg7 != 0) hash ^= Effectarg7.GetHashCode();
    if (Index != 0) hash ^= Index.GetHashCode();
    if (Use != false) hash ^= Use.GetHashCode();
    if (Orderid != 0) hash ^= Orderid.GetHashCode();
    // A null unknown-field set adds nothing, matching Equals, which treats two nulls as equal.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // JsonFormatter walks the fields through Descriptor, so this output depends on the index used
    // above.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage routes into InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in ascending field number and only when they are non-default, so an
    // all-default message writes zero bytes. Each raw tag is the field number shifted left by 3
    // with wire type 0: X gets 8 and Y 16, up to Orderid at 120.
    if (X != 0) {
      output.WriteRawTag(8);
      // WriteInt32 sign-extends negative values to 64 bits. X = -1 costs ten bytes after the tag,
      // while X = 1 costs one.
      output.WriteInt32(X);
    }
    if (Y != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Y);
    }
    if (Act != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Act);
    }
    if (Dir != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Dir);
    }
    if (Effect != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Effect);
    }
    if (Effectarg1 != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Effectarg1);
    }
    if (Effectarg2 != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Effectarg2);
    }
    if (Effectarg3 != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Effectarg3);
    }
    if (Effectarg4 != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Effectarg4);
    }
    if (Effectarg5 != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Effectarg5);
    }
    if (Effectarg6 != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(Effectarg6);
    }
    if (Effectarg7 != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(Effectarg7);
    }
    if (Index != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(Index);
    }
    if (Use != false) {
      output.WriteRawTag(112);
      output.WriteBool(Use);
    }
    if (Orderid != 0) {
      output.WriteRawTag(120);
      output.WriteUInt32(Orderid);
    }
    // Unknown fields go after all known fields, whatever their position in the parsed input.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // The total must match what InternalWriteTo emits byte for byte, because it is used to size
    // buffers and length prefixes, for example when this message sits inside Objs. Each field
    // costs one tag byte plus its varint, so X = 300 adds 1 + 2 = 3.
    int size = 0;
    if (X != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(X);
    }
    if (Y != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Y);
    }
    if (Act != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Act);
    }
    if (Dir != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dir);
    }
    if (Effect != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Effect);
    }
    if (Effectarg1 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Effectarg1);
    }
    if (Effectarg2 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Effectarg2);
    }
    if (Effectarg3 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Effectarg3);
    }
    if (Effectarg4 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Effectarg4);
    }
    if (Effectarg5 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Effectarg5);
    }
    if (Effectarg6 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Effectarg6);
    }
    if (Effectarg7 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Effectarg7);
    }
    if (Index != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (Use != false) {
      // A bool always encodes as one byte, so tag plus value is 2.
      size += 1 + 1;
    }
    if (Orderid != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Orderid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_ObjEx other) {
    // A null source is ignored instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite. A merge therefore cannot reset a field to 0 or false;
    // clearing one takes a direct assignment.
    if (other.X != 0) {
      X = other.X;
    }
    if (other.Y != 0) {
      Y = other.Y;
    }
    if (other.Act != 0) {
      Act = other.Act;
    }
    if (other.Dir != 0) {
      Dir = other.Dir;
    }
    if (other.Effect != 0) {
      Effect = other.Effect;
    }
    if (other.Effectarg1 != 0) {
      Effectarg1 = other.Effectarg1;
    }
    if (other.Effectarg2 != 0) {
      Effectarg2 = other.Effectarg2;
    }
    if (other.Effectarg3 != 0) {
      Effectarg3 = other.Effectarg3;
    }
    if (other.Effectarg4 != 0) {
      Effectarg4 = other.Effectarg4;
    }
    if (other.Effectarg5 != 0) {
      Effectarg5 = other.Effectarg5;
    }
    if (other.Effectarg6 != 0) {
      Effectarg6 = other.Effectarg6;
    }
    if (other.Effectarg7 != 0) {
      Effectarg7 = other.Effectarg7;
    }
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.Use != false) {
      Use = other.Use;
    }
    if (other.Orderid != 0) {
      Orderid = other.Orderid;
    }
    // The static helper returns the combined set, which may be a new object or null, so the result
    // must be reassigned.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives the loop in InternalMergeFrom and merges into this instance. Parsing
    // into a populated object keeps any field the input does not mention.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input or of the current length limit, which ends the loop. A
    // tag carries both field number and wire type, so field 1 sent as fixed64 arrives as tag 9,
    // falls to default and is kept as unknown.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // The position of default among the cases does not affect matching; it catches every tag
          // not listed below.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // Each case simply overwrites, so if a field appears more than once on the wire, the
          // last value wins.
          X = input.ReadInt32();
          break;
        }
        case 16: {
          Y = input.ReadInt32();
          break;
        }
        case 24: {
          Act = input.ReadInt32();
          break;
        }
        case 32: {
          Dir = input.ReadInt32();
          break;
        }
        case 40: {
          Effect = input.ReadInt32();
          break;
        }
        case 48: {
          Effectarg1 = input.ReadInt32();
          break;
        }
        case 56: {
          Effectarg2 = input.ReadInt32();
          break;
        }
        case 64: {
          Effectarg3 = input.ReadInt32();
          break;
        }
        case 72: {
          Effectarg4 = input.ReadInt32();
          break;
        }
        case 80: {
          Effectarg5 = input.ReadInt32();
          break;
        }
        case 88: {
          Effectarg6 = input.ReadInt32();
          break;
        }
        case 96: {
          Effectarg7 = input.ReadInt32();
          break;
        }
        case 104: {
          Index = input.ReadInt32();
          break;
        }
        case 112: {
          Use = input.ReadBool();
          break;
        }
        case 120: {
          // Read as UInt32 to mirror the write, so large values keep their unsigned meaning.
          Orderid = input.ReadUInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Wraps a list of Proto_ObjEx under field 1, a TickId under field 2 and a KUid string under field
/// 99.
/// </summary>
public sealed class Proto_SC_ObjAdditional : pb::IMessage<Proto_SC_ObjAdditional>
    , pb::IBufferMessage
{
  /// <summary>
  /// Like Proto_ObjEx's parser, this creates an empty instance per parse before merging input into
  /// it.
  /// </summary>
  private static readonly pb::MessageParser<Proto_SC_ObjAdditional> _parser = new pb::MessageParser<Proto_SC_ObjAdditional>(() => new Proto_SC_ObjAdditional());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_SC_ObjAdditional> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The reflection index is the entry right after Proto_ObjEx's 75 and must also line up with
    // GameReflection's list.
    get { return global::GameReflection.Descriptor.MessageTypes[76]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_ObjAdditional() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_ObjAdditional(Proto_SC_ObjAdditional other) : this() {
    // The list is cloned rather than referenced, so adding to or removing from Objs on the copy
    // leaves the source's list unchanged.
    objs_ = other.objs_.Clone();
    tickId_ = other.tickId_;
    kUid_ = other.kUid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_SC_ObjAdditional Clone() {
    return new Proto_SC_ObjAdditional(this);
  }

  /// <summary>Field number for the "objs" field.</summary>
  public const int ObjsFieldNumber = 1;
  /// <summary>
  /// Tag 10 is (1 &lt;&lt; 3) | 2, length-delimited. Each element goes out as tag, byte length,
  /// then its Proto_ObjEx bytes, and is read back with Proto_ObjEx.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Proto_ObjEx> _repeated_objs_codec
      = pb::FieldCodec.ForMessage(10, global::Proto_ObjEx.Parser);
  /// <summary>
  /// The list is readonly and has no setter, so callers change Objs in place with Add or Clear
  /// instead of replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Proto_ObjEx> objs_ = new pbc::RepeatedField<global::Proto_ObjEx>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Proto_ObjEx> Objs {
    get { return objs_; }
  }

  /// <summary>Field number for the "tickId" field.</summary>
  public const int TickIdFieldNumber = 2;
  private uint tickId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint TickId {
    get { return tickId_; }
    set {
      tickId_ = value;
    }
  }

  /// <summary>Field number for the "kUid" field.</summary>
  public const int KUidFieldNumber = 99;
  /// <summary>
  /// The field starts as "" and the setter rejects null, so KUid is never null and the KUid.Length
  /// checks below cannot throw.
  /// </summary>
  private string kUid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string KUid {
    get { return kUid_; }
    set {
      // CheckNotNull throws ArgumentNullException for null instead of storing it.
      kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Proto_SC_ObjAdditional);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_SC_ObjAdditional other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField equality compares count and then elements in order using Proto_ObjEx.Equals,
    // so the same objects in a different order are unequal.
    if(!objs_.Equals(other.objs_)) return false;
    if (TickId != other.TickId) return false;
    if (KUid != other.KUid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // The list's hash is mixed in even when Objs is empty, unlike the scalar fields, which are
    // skipped at their defaults.
    hash ^= objs_.GetHashCode();
    if (TickId != 0) hash ^= TickId.GetHashCode();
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
    // Every element is written, including one equal to a default Proto_ObjEx. Such an element
    // costs two bytes: tag 10 and length 0.
    objs_.WriteTo(ref output, _repeated_objs_codec);
    if (TickId != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(TickId);
    }
    if (KUid.Length != 0) {
      // Field 99 with wire type 2 gives tag 794, too large for one varint byte. The low seven bits
      // 794 & 127 = 26, plus the continuation bit 128, give 154; then 794 >> 7 = 6 gives the
      // second byte.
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
    int size = 0;
    // The codec's size covers each element's tag, length prefix and body, so it stays in step with
    // the WriteTo call above.
    size += objs_.CalculateSize(_repeated_objs_codec);
    if (TickId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TickId);
    }
    if (KUid.Length != 0) {
      // The 2 is the two-byte tag above. ComputeStringSize adds the length prefix and the UTF-8
      // bytes, so KUid = "ab" sizes as 2 + 1 + 2 = 5.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_SC_ObjAdditional other) {
    if (other == null) {
      return;
    }
    // Other's elements are appended after the existing ones rather than replacing the list. TickId
    // and KUid follow the rule that only non-default values overwrite.
    objs_.Add(other.objs_);
    if (other.TickId != 0) {
      TickId = other.TickId;
    }
    if (other.KUid.Length != 0) {
      KUid = other.KUid;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage lands in InternalMergeFrom, so parsed elements add to whatever Objs already
    // holds.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Each tag 10 carries one element, and AddEntriesFrom appends it. Repeated occurrences
          // therefore accumulate in arrival order.
          objs_.AddEntriesFrom(ref input, _repeated_objs_codec);
          break;
        }
        case 16: {
          TickId = input.ReadUInt32();
          break;
        }
        // ReadTag returns the whole decoded varint, so field 99 appears here as 794 rather than as
        // the two raw bytes used when writing.
        case 794: {
          KUid = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
