/*
 * Holds one record of twenty protobuf fields (five strings, thirteen 32-bit integers, one bool and
 * one byte string) and converts it to and from the protobuf wire format. Parsing runs from Parser,
 * which creates an empty instance, through MergeFrom(CodedInputStream) into InternalMergeFrom,
 * which reads tags until the input ends. Writing runs from WriteTo into InternalWriteTo, and
 * CalculateSize predicts the exact byte count of that output. All members share the private
 * backing fields plus _unknownFields, which keeps tags this type does not recognise so they are
 * written back out. A field holding its default (0, false or empty) is skipped by hashing,
 * writing, sizing and merging alike.
 */
#pragma warning disable 1591, 0612, 3021, 9999
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Proto_Log_Item : pb::IMessage<Proto_Log_Item>, pb::IBufferMessage {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Proto_Log_Item> Parser { get { return _parser; } }
  /// <summary>
  /// Factory used by the shared parser: each parse starts from a fresh instance with every field at
  /// its default and then merges the input into it.
  /// </summary>
  private static readonly pb::MessageParser<Proto_Log_Item> _parser = new pb::MessageParser<Proto_Log_Item>(() => new Proto_Log_Item());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Selects this message's descriptor by its position in GameReflection's list of message types,
    // so reflection and the JSON text from ToString depend on that position pointing at this type.
    get { return global::GameReflection.Descriptor.MessageTypes[476]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // The explicit interface member returns the same static descriptor, so callers that hold only
    // an IMessage get identical metadata.
    get { return Descriptor; }
  }

  /// <summary>
  /// Stays null until an unrecognised tag is read or another message's unknown fields are merged
  /// in; every use below checks for null or goes through UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_Log_Item() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_Log_Item(Proto_Log_Item other) : this() {
    // Direct assignment is enough for every field because strings and ByteString are immutable and
    // the rest are value types, so the copy and the original cannot change each other's data.
    cdkey_ = other.cdkey_;
    name_ = other.name_;
    level_ = other.level_;
    mapid_ = other.mapid_;
    floor_ = other.floor_;
    x_ = other.x_;
    y_ = other.y_;
    id_ = other.id_;
    uuid_ = other.uuid_;
    leak_ = other.leak_;
    show_ = other.show_;
    origin_ = other.origin_;
    opt_ = other.opt_;
    count_ = other.count_;
    old_ = other.old_;
    new_ = other.new_;
    aid_ = other.aid_;
    time_ = other.time_;
    make_ = other.make_;
    data_ = other.data_;
    // The unknown-field set is mutable, so it is cloned rather than shared; otherwise merging into
    // the copy could alter the original.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Proto_Log_Item Clone() {
    // Returns an independent copy through the copy constructor above.
    return new Proto_Log_Item(this);
  }

  /// <summary>Field number for the "cdkey" field.</summary>
  public const int CdkeyFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string rather than null; with the null check in the setter this keeps the
  /// Length tests in the hashing, writing and merging code free of null checks.
  /// </summary>
  private string cdkey_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Cdkey {
    get { return cdkey_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, so to clear this field assign an empty
      // string instead.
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
  /// Zero is the default, so a value of 0 is not written to the wire and reads back as 0 whether or
  /// not it was ever sent.
  /// </summary>
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Level {
    get { return level_; }
    set {
      // Any int is accepted, including negatives; a negative value is written as a sign-extended
      // varint and costs ten bytes on the wire.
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

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 8;
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "uuid" field.</summary>
  public const int UuidFieldNumber = 9;
  private string uuid_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Uuid {
    get { return uuid_; }
    set {
      uuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "leak" field.</summary>
  public const int LeakFieldNumber = 10;
  private int leak_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Leak {
    get { return leak_; }
    set {
      leak_ = value;
    }
  }

  /// <summary>Field number for the "show" field.</summary>
  public const int ShowFieldNumber = 11;
  private string show_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Show {
    get { return show_; }
    set {
      show_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "origin" field.</summary>
  public const int OriginFieldNumber = 12;
  private string origin_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Origin {
    get { return origin_; }
    set {
      origin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "opt" field.</summary>
  public const int OptFieldNumber = 13;
  private int opt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Opt {
    get { return opt_; }
    set {
      opt_ = value;
    }
  }

  /// <summary>Field number for the "count" field.</summary>
  public const int CountFieldNumber = 14;
  private int count_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Count {
    get { return count_; }
    set {
      count_ = value;
    }
  }

  /// <summary>Field number for the "old" field.</summary>
  public const int OldFieldNumber = 15;
  private int old_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Old {
    get { return old_; }
    set {
      old_ = value;
    }
  }

  /// <summary>Field number for the "new" field.</summary>
  public const int NewFieldNumber = 16;
  private int new_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int New {
    get { return new_; }
    set {
      new_ = value;
    }
  }

  /// <summary>Field number for the "aid" field.</summary>
  public const int AidFieldNumber = 17;
  private int aid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Aid {
    get { return aid_; }
    set {
      aid_ = value;
    }
  }

  /// <summary>Field number for the "time" field.</summary>
  public const int TimeFieldNumber = 18;
  private int time_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Time {
    get { return time_; }
    set {
      time_ = value;
    }
  }

  /// <summary>Field number for the "make" field.</summary>
  public const int MakeFieldNumber = 19;
  /// <summary>
  /// False is the default and, like the numeric zeros, is left out of the encoded output.
  /// </summary>
  private bool make_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Make {
    get { return make_; }
    set {
      make_ = value;
    }
  }

  /// <summary>Field number for the "data" field.</summary>
  public const int DataFieldNumber = 20;
  /// <summary>
  /// Starts as the shared empty ByteString so Data.Length can be read at any time without a null
  /// check.
  /// </summary>
  private pb::ByteString data_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pb::ByteString Data {
    get { return data_; }
    set {
      // Rejects null just as the string setters do; an empty ByteString is how the field is left
      // unset.
      data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as cast yields null for any other type, which the typed overload below turns into false.
    return Equals(other as Proto_Log_Item);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Proto_Log_Item other) {
    // Null never equals a live instance.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // Same reference short-circuits before the twenty field comparisons.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String comparison here is by value and ordinal, not by reference.
    if (Cdkey != other.Cdkey) return false;
    if (Name != other.Name) return false;
    if (Level != other.Level) return false;
    if (Mapid != other.Mapid) return false;
    if (Floor != other.Floor) return false;
    if (X != other.X) return false;
    if (Y != other.Y) return false;
    if (Id != other.Id) return false;
    if (Uuid != other.Uuid) return false;
    if (Leak != other.Leak) return false;
    if (Show != other.Show) return false;
    if (Origin != other.Origin) return false;
    if (Opt != other.Opt) return false;
    if (Count != other.Count) return false;
    if (Old != other.Old) return false;
    if (New != other.New) return false;
    if (Aid != other.Aid) return false;
    if (Time != other.Time) return false;
    if (Make != other.Make) return false;
    // ByteString's == operator compares contents byte by byte, so two separately read but
    // identical payloads count as equal.
    if (Data != other.Data) return false;
    // Unknown fields also take part, so two records with identical known fields but different
    // unrecognised data are not equal; the static Equals handles either side being null.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field; leaving out defaults keeps the
    // hash consistent with Equals, since a zero field and a field never set are indistinguishable.
    int hash = 1;
    if (Cdkey.Length != 0) hash ^= Cdkey.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (Mapid != 0) hash ^= Mapid.GetHashCode();
    if (Floor != 0) hash ^= Floor.GetHashCode();
    if (X != 0) hash ^= X.GetHashCode();
    if (Y != 0) hash ^= Y.GetHashCode();
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
    if (Leak != 0) hash ^= Leak.GetHashCode();
    if (Show.Length != 0) hash ^= Show.GetHashCode();
    if (Origin.Length != 0) hash ^= Origin.GetHashCode();
    if (Opt != 0) hash ^= Opt.GetHashCode();
    if (Count != 0) hash ^= Count.GetHashCode();
    if (Old != 0) hash ^= Old.GetHashCode();
    if (New != 0) hash ^= New.GetHashCode();
    if (Aid != 0) hash ^= Aid.GetHashCode();
    if (Time != 0) hash ^= Time.GetHashCode();
    if (Make != false) hash ^= Make.GetHashCode();
    if (Data.Length != 0) hash ^= Data.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces JSON text for logs and debugging through the descriptor, not the binary form.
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
    // Fields are written in ascending field number and only when non-default. Each tag is the
    // field number shifted left three bits ORed with the wire type: 10 is field 1 with wire type
    // 2, a length-delimited string.
    if (Cdkey.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Cdkey);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (Level != 0) {
      // 24 is field 3 with wire type 0, a varint.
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
    if (Id != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Id);
    }
    if (Uuid.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(Uuid);
    }
    if (Leak != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Leak);
    }
    if (Show.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(Show);
    }
    if (Origin.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(Origin);
    }
    if (Opt != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(Opt);
    }
    if (Count != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(Count);
    }
    if (Old != 0) {
      output.WriteRawTag(120);
      output.WriteInt32(Old);
    }
    if (New != 0) {
      // From field 16 onward the tag no longer fits in one varint byte: 16 shifted left three bits
      // is 128, encoded as 128 with the continuation bit set and then 1.
      output.WriteRawTag(128, 1);
      output.WriteInt32(New);
    }
    if (Aid != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(Aid);
    }
    if (Time != 0) {
      output.WriteRawTag(144, 1);
      output.WriteInt32(Time);
    }
    if (Make != false) {
      output.WriteRawTag(152, 1);
      output.WriteBool(Make);
    }
    if (Data.Length != 0) {
      // 162 is field 20 shifted left three bits plus wire type 2 (20 times 8 plus 2), encoded as
      // the two bytes 162 and 1.
      output.WriteRawTag(162, 1);
      output.WriteBytes(Data);
    }
    if (_unknownFields != null) {
      // Unknown fields go last, so data from tags this type does not know survives a
      // read-then-write round trip.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must match InternalWriteTo field for field; the leading 1 or 2 in each term is the tag's
    // byte length, and any mismatch makes the predicted length differ from the bytes actually
    // written.
    int size = 0;
    if (Cdkey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Cdkey);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Level != 0) {
      // ComputeInt32Size gives the varint length, for example 1 byte for 100, 2 bytes for 150 and
      // 10 bytes for any negative value.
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
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Uuid.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
    }
    if (Leak != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Leak);
    }
    if (Show.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Show);
    }
    if (Origin.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Origin);
    }
    if (Opt != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Opt);
    }
    if (Count != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
    }
    if (Old != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Old);
    }
    if (New != 0) {
      // Two tag bytes from here on, matching the two-byte tags written for fields 16 to 20.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(New);
    }
    if (Aid != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Aid);
    }
    if (Time != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Time);
    }
    if (Make != false) {
      // Two tag bytes plus one byte for the encoded true.
      size += 2 + 1;
    }
    if (Data.Length != 0) {
      // ComputeBytesSize includes the length prefix as well as the payload bytes.
      size += 2 + pb::CodedOutputStream.ComputeBytesSize(Data);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Proto_Log_Item other) {
    // Merging from null leaves this instance unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a zero or empty value in other cannot clear a field
    // here: with Level 5 here and Level 0 in other, Level stays 5.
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
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Uuid.Length != 0) {
      Uuid = other.Uuid;
    }
    if (other.Leak != 0) {
      Leak = other.Leak;
    }
    if (other.Show.Length != 0) {
      Show = other.Show;
    }
    if (other.Origin.Length != 0) {
      Origin = other.Origin;
    }
    if (other.Opt != 0) {
      Opt = other.Opt;
    }
    if (other.Count != 0) {
      Count = other.Count;
    }
    if (other.Old != 0) {
      Old = other.Old;
    }
    if (other.New != 0) {
      New = other.New;
    }
    if (other.Aid != 0) {
      Aid = other.Aid;
    }
    if (other.Time != 0) {
      Time = other.Time;
    }
    if (other.Make != false) {
      Make = other.Make;
    }
    if (other.Data.Length != 0) {
      Data = other.Data;
    }
    // Unknown fields from both sides are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage calls back into InternalMergeFrom with a parse context over the stream.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not matched below is kept, including a known field number arriving with an
          // unexpected wire type, such as tag 26 (field 3 as wire type 2), which lands here
          // instead of in Level.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Goes through the property setter; if the same tag appears more than once, the last
          // value read wins.
          Cdkey = input.ReadString();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 24: {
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
          Id = input.ReadInt32();
          break;
        }
        case 74: {
          Uuid = input.ReadString();
          break;
        }
        case 80: {
          Leak = input.ReadInt32();
          break;
        }
        case 90: {
          Show = input.ReadString();
          break;
        }
        case 98: {
          Origin = input.ReadString();
          break;
        }
        case 104: {
          Opt = input.ReadInt32();
          break;
        }
        case 112: {
          Count = input.ReadInt32();
          break;
        }
        case 120: {
          Old = input.ReadInt32();
          break;
        }
        // Matches the decoded tag value 128, not the raw bytes, so the two-byte tags of fields 16
        // to 20 appear here as single numbers.
        case 128: {
          New = input.ReadInt32();
          break;
        }
        case 136: {
          Aid = input.ReadInt32();
          break;
        }
        case 144: {
          Time = input.ReadInt32();
          break;
        }
        case 152: {
          // Read as a varint, where any nonzero value is taken as true.
          Make = input.ReadBool();
          break;
        }
        case 162: {
          // Reads the length prefix and then that many bytes into a new ByteString.
          Data = input.ReadBytes();
          break;
        }
      }
    }
  }
}

#endregion

#endregion Designer generated code
