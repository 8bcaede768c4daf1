/*
 * Defines three protobuf message classes for the Google.Protobuf runtime, with hand-readable field
 * handling around the library's wire-format calls. The first class carries a string, a list of
 * ints and a second string. The second carries only the two strings. The third carries two
 * strings, an int and a list of award messages. All three end with the same string at field 99.
 * Each class writes through WriteTo → WriteRawMessage → InternalWriteTo and reads through Parser
 * or MergeFrom → ReadRawMessage → InternalMergeFrom. CalculateSize must predict exactly the bytes
 * InternalWriteTo emits, and unrecognised fields are kept in _unknownFields so a parse-then-write
 * round trip does not drop them.
 */
using UnityEngine;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Elravex
{
    /// <summary>
    /// Message with field 1 as a string, field 2 as a packed repeated int32 and field 99 as a
    /// string. Proto3-style defaults apply: an empty string or an empty list is simply not written.
    /// </summary>
    public sealed class Proto_SC_PetSelectWindows : pb::IMessage<Proto_SC_PetSelectWindows>, pb::IBufferMessage
    {
        /// <summary>
        /// Parser.ParseFrom uses this factory to create an empty instance and then fills it through
        /// the merge path below, so the parameterless constructor must leave every field at its
        /// default.
        /// </summary>
        private static readonly pb::MessageParser<Proto_SC_PetSelectWindows> _parser = new pb::MessageParser<Proto_SC_PetSelectWindows>(() => new Proto_SC_PetSelectWindows());
        /// <summary>
        /// Stays null until InternalMergeFrom meets a tag its switch does not handle. A null value
        /// means there is nothing extra to compare, hash, size or write.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<Proto_SC_PetSelectWindows> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Looks the descriptor up by position in the list GameReflection builds, so 409 must
            // match this message's place there. The next two classes use 410 and 411, so
            // reordering that list would mislink all three.
            get { return global::GameReflection.Descriptor.MessageTypes[409]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_SC_PetSelectWindows() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_SC_PetSelectWindows(Proto_SC_PetSelectWindows other) : this() {
            type_ = other.type_;
            // Strings are immutable, so sharing them is harmless, but the list is cloned so that
            // adding to the copy's List leaves the original unchanged.
            list_ = other.list_.Clone();
            kUid_ = other.kUid_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_SC_PetSelectWindows Clone() {
            return new Proto_SC_PetSelectWindows(this);
        }

        /// <summary>Field number for the "type" field.</summary>
        public const int TypeFieldNumber = 1;
        /// <summary>
        /// Starts as "" rather than null, and the setter rejects null, so the Length checks in the
        /// write, size and merge code never meet a null.
        /// </summary>
        private string type_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Type {
            get { return type_; }
            set {
                // CheckNotNull throws ArgumentNullException on null. To clear the field, assign
                // "", which is then left out on write.
                type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "List" field.</summary>
        public const int ListFieldNumber = 2;
        /// <summary>
        /// Tag 18 is field 2 shifted left three bits plus wire type 2 (2*8+2), so the list is
        /// written packed: one tag, one byte-length, then every int as a varint back to back.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_list_codec
            = pb::FieldCodec.ForInt32(18);
        /// <summary>
        /// Readonly and exposed without a setter, so callers change its contents in place with Add
        /// or Clear. The copy constructor and MergeFrom depend on the instance never being swapped.
        /// </summary>
        private readonly pbc::RepeatedField<int> list_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<int> List {
            get { return list_; }
        }

        /// <summary>Field number for the "k_uid" field.</summary>
        public const int KUidFieldNumber = 99;
        /// <summary>
        /// Field 99 needs a two-byte tag, which is why its size and write code differ from fields 1
        /// and 2.
        /// </summary>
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
            return Equals(other as Proto_SC_PetSelectWindows);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(Proto_SC_PetSelectWindows other) {
            // Returns false for null before any field is read. Strings compare by value, the list
            // compares element by element in order, and the static object.Equals on the unknown
            // sets also treats two nulls as equal.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Type != other.Type) return false;
            if(!list_.Equals(other.list_)) return false;
            if (KUid != other.KUid) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            // Starts from 1 and XORs in only non-default strings, so an instance with empty
            // strings and an empty list hashes to 1 ^ list_.GetHashCode(). Equal instances
            // therefore always hash alike.
            int hash = 1;
            if (Type.Length != 0) hash ^= Type.GetHashCode();
            hash ^= list_.GetHashCode();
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
            // Hands this instance to the stream, which calls back into InternalWriteTo below, so
            // encoding logic lives in one place.
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Empty strings are skipped, so a reader cannot tell an empty Type from an absent one
            // and gets "" either way.
            if (Type.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Type);
            }
            // Writes nothing for an empty list. Otherwise it writes tag 18, the total byte length
            // and the varints, e.g. [1, 300] gives 18, 3, 1, 172, 2.
            list_.WriteTo(ref output, _repeated_list_codec);
            if (KUid.Length != 0) {
                // These are the varint bytes of tag 794 (99*8+2). 794 & 127 = 26, and setting the
                // continuation bit gives 154. 794 >> 7 = 6.
                output.WriteRawTag(154, 6);
                output.WriteString(KUid);
            }
            // Unknown fields go after all known ones, in the order they were read, so a re-encoded
            // message keeps data this class cannot interpret.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            // Has to add up to exactly the bytes InternalWriteTo emits, because outer writers use
            // it for length prefixes. For example, Type "ab" costs 1 tag byte + 1 length byte + 2
            // = 4.
            int size = 0;
            if (Type.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
            }
            size += list_.CalculateSize(_repeated_list_codec);
            if (KUid.Length != 0) {
                // The 2 is the two-byte tag 154, 6. ComputeStringSize adds the length prefix and
                // the UTF-8 bytes.
                size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Proto_SC_PetSelectWindows other) {
            // A null source is a no-op rather than an error.
            if (other == null) {
                return;
            }
            // Strings are overwritten only when the source's value is non-empty, so merging cannot
            // clear a field: a current Type "a" merged with a source Type "" stays "a".
            if (other.Type.Length != 0) {
                Type = other.Type;
            }
            // Appends rather than replaces, so [1, 2] merged with [3] gives [1, 2, 3].
            list_.Add(other.list_);
            if (other.KUid.Length != 0) {
                KUid = other.KUid;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // Bytes reach InternalMergeFrom through ReadRawMessage, which adds values to what is
            // already set rather than resetting the instance first.
            input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. Fields may arrive in any
            // order or more than once, and a later string simply overwrites an earlier one.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // Any other tag, including a known field number with an unexpected wire type,
                    // is stored so that writing the message again preserves it.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    Type = input.ReadString();
                    break;
                }
                // Both the packed form (18) and the one-value-per-tag varint form (16) are
                // accepted. AddEntriesFrom reads the matching layout, and both forms append to
                // list_.
                case 18:
                case 16: {
                    list_.AddEntriesFrom(ref input, _repeated_list_codec);
                    break;
                }
                // 794 is field 99 with wire type 2, the same tag that InternalWriteTo writes as
                // bytes 154, 6.
                case 794: {
                    KUid = input.ReadString();
                    break;
                }
            }
            }
        }

    }
    /// <summary>
    /// Message with only a string at field 1 and a string at field 99. With both empty and no
    /// unknown fields it encodes to zero bytes.
    /// </summary>
    public sealed class Proto_CS_PetCodeWindows : pb::IMessage<Proto_CS_PetCodeWindows>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<Proto_CS_PetCodeWindows> _parser = new pb::MessageParser<Proto_CS_PetCodeWindows>(() => new Proto_CS_PetCodeWindows());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<Proto_CS_PetCodeWindows> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 410 must match this message's position in GameReflection's descriptor,
            // directly after the previous class.
            get { return global::GameReflection.Descriptor.MessageTypes[410]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_CS_PetCodeWindows() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_CS_PetCodeWindows(Proto_CS_PetCodeWindows other) : this() {
            // There is no repeated field here, so copying the two immutable strings and cloning
            // the unknown set makes the copy fully independent.
            type_ = other.type_;
            kUid_ = other.kUid_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_CS_PetCodeWindows Clone() {
            return new Proto_CS_PetCodeWindows(this);
        }

        /// <summary>Field number for the "type" field.</summary>
        public const int TypeFieldNumber = 1;
        private string type_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Type {
            get { return type_; }
            set {
                // Same null rule as every string setter in this document: null throws, and ""
                // means not set.
                type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "k_uid" field.</summary>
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
            return Equals(other as Proto_CS_PetCodeWindows);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(Proto_CS_PetCodeWindows other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Compares by value in field order, then the unknown sets. Two fresh instances are
            // equal because both unknown sets are null.
            if (Type != other.Type) return false;
            if (KUid != other.KUid) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            // For example, with Type "" and KUid "" and nothing unknown, the hash stays 1.
            int hash = 1;
            if (Type.Length != 0) hash ^= Type.GetHashCode();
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
            // Field order on the wire is 1 then 99 then unknown fields, the same order
            // CalculateSize counts them.
            if (Type.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Type);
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
            // Returns 0 for an all-default message, since nothing is written for default values.
            int size = 0;
            if (Type.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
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
        public void MergeFrom(Proto_CS_PetCodeWindows other) {
            if (other == null) {
                return;
            }
            // Non-empty source values win and empty ones leave the target as it is. Unknown fields
            // from both sides are combined.
            if (other.Type.Length != 0) {
                Type = other.Type;
            }
            if (other.KUid.Length != 0) {
                KUid = other.KUid;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            // Only tags 10 and 794 are recognised. A tag 18 from another message's field 2 would
            // end up in _unknownFields and be written back unchanged.
            switch(tag) {
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    Type = input.ReadString();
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
    /// <summary>
    /// Message with strings at fields 1 and 2, an int32 at field 3, repeated award messages at
    /// field 4 and a string at field 99.
    /// </summary>
    public sealed class Proto_SC_PetCodeWindows : pb::IMessage<Proto_SC_PetCodeWindows>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<Proto_SC_PetCodeWindows> _parser = new pb::MessageParser<Proto_SC_PetCodeWindows>(() => new Proto_SC_PetCodeWindows());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<Proto_SC_PetCodeWindows> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 411 ties this class to the next entry in GameReflection's descriptor list.
            get { return global::GameReflection.Descriptor.MessageTypes[411]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_SC_PetCodeWindows() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_SC_PetCodeWindows(Proto_SC_PetCodeWindows other) : this() {
            type_ = other.type_;
            title_ = other.title_;
            petIndex_ = other.petIndex_;
            // The award list is cloned so the copy gets its own list. Adding to or removing from
            // one list leaves the other unchanged.
            awards_ = other.awards_.Clone();
            kUid_ = other.kUid_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_SC_PetCodeWindows Clone() {
            return new Proto_SC_PetCodeWindows(this);
        }

        /// <summary>Field number for the "type" field.</summary>
        public const int TypeFieldNumber = 1;
        private string type_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Type {
            get { return type_; }
            set {
                type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "title" field.</summary>
        public const int TitleFieldNumber = 2;
        /// <summary>
        /// Here field 2 is a length-delimited string, so tag 18 means a string in this class rather
        /// than the packed ints of the first class.
        /// </summary>
        private string title_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Title {
            get { return title_; }
            set {
                title_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "PetIndex" field.</summary>
        public const int PetIndexFieldNumber = 3;
        /// <summary>
        /// Defaults to 0 and has no null check. Zero counts as unset, so it is never written or
        /// merged.
        /// </summary>
        private int petIndex_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int PetIndex {
            get { return petIndex_; }
            set {
                petIndex_ = value;
            }
        }

        /// <summary>Field number for the "awards" field.</summary>
        public const int AwardsFieldNumber = 4;
        /// <summary>
        /// Tag 34 is field 4 with wire type 2. Each award is written as its own tag, length and
        /// body, and read back through Proto_AwardData.Parser.
        /// </summary>
        private static readonly pb::FieldCodec<global::Proto_AwardData> _repeated_awards_codec
            = pb::FieldCodec.ForMessage(34, global::Proto_AwardData.Parser);
        /// <summary>
        /// Readonly like list_ in the first class, so awards are changed through the collection's
        /// own methods.
        /// </summary>
        private readonly pbc::RepeatedField<global::Proto_AwardData> awards_ = new pbc::RepeatedField<global::Proto_AwardData>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<global::Proto_AwardData> Awards {
            get { return awards_; }
        }

        /// <summary>Field number for the "k_uid" field.</summary>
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
            return Equals(other as Proto_SC_PetCodeWindows);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(Proto_SC_PetCodeWindows other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Type != other.Type) return false;
            if (Title != other.Title) return false;
            if (PetIndex != other.PetIndex) return false;
            // The lists must have the same length, and each pair of elements in order must be
            // equal by the element type's Equals.
            if(!awards_.Equals(other.awards_)) return false;
            if (KUid != other.KUid) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (Type.Length != 0) hash ^= Type.GetHashCode();
            if (Title.Length != 0) hash ^= Title.GetHashCode();
            // Zero is left out of the hash just as it is left out of the encoding, which keeps the
            // hash consistent with Equals.
            if (PetIndex != 0) hash ^= PetIndex.GetHashCode();
            hash ^= awards_.GetHashCode();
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
            if (Type.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Type);
            }
            if (Title.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(Title);
            }
            // Tag 24 is field 3 as a varint. For example, PetIndex 5 writes 24, 5. A negative
            // value is sign-extended by WriteInt32 to a 10-byte varint.
            if (PetIndex != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(PetIndex);
            }
            // Writes one tag-34 record per award and nothing for an empty list.
            awards_.WriteTo(ref output, _repeated_awards_codec);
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
            int size = 0;
            if (Type.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
            }
            if (Title.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
            }
            if (PetIndex != 0) {
                // ComputeInt32Size gives 1 for 0 to 127 and 10 for any negative value, which
                // matches what WriteInt32 emits.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(PetIndex);
            }
            // Includes each element's tag byte and length prefix along with its body size.
            size += awards_.CalculateSize(_repeated_awards_codec);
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
        public void MergeFrom(Proto_SC_PetCodeWindows other) {
            if (other == null) {
                return;
            }
            if (other.Type.Length != 0) {
                Type = other.Type;
            }
            if (other.Title.Length != 0) {
                Title = other.Title;
            }
            // A source PetIndex of 0 never overwrites, so merging cannot reset the index to 0.
            if (other.PetIndex != 0) {
                PetIndex = other.PetIndex;
            }
            // Awards accumulate: two awards merged with one award give three, in that order.
            awards_.Add(other.awards_);
            if (other.KUid.Length != 0) {
                KUid = other.KUid;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    Type = input.ReadString();
                    break;
                }
                case 18: {
                    Title = input.ReadString();
                    break;
                }
                // Tag 24 is read as a varint int32. Repeated occurrences keep the last value.
                case 24: {
                    PetIndex = input.ReadInt32();
                    break;
                }
                // Each tag-34 record adds one award, so awards spread across the input are
                // gathered in arrival order.
                case 34: {
                    awards_.AddEntriesFrom(ref input, _repeated_awards_codec);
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
}
