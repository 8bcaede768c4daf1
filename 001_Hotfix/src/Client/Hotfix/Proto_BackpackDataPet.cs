/*
 * Holds one backpack pet entry as a protobuf message with one string and nine int32 fields, and
 * converts it to and from the protobuf wire format. Output through WriteTo goes into
 * InternalWriteTo, and CalculateSize mirrors it; both count or write only fields that differ from
 * their default (empty string or zero), in field-number order, then any unknown fields kept from
 * parsing. Input through Parser or MergeFrom(CodedInputStream) goes into InternalMergeFrom, which
 * reads tags until the input ends and assigns each known field, so a field seen twice keeps its
 * last value. MergeFrom(other), Equals and GetHashCode follow the same rule that zero and empty
 * count as unset.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Client.Hotfix
{
    public sealed partial class Proto_BackpackDataPet : pb::IMessage<Proto_BackpackDataPet>, pb::IBufferMessage
    {
        /// <summary>
        /// Shared by all callers; its factory yields an empty message that parsing then fills, so
        /// every parsed instance starts from defaults.
        /// </summary>
        private static readonly pb::MessageParser<Proto_BackpackDataPet> _parser = new pb::MessageParser<Proto_BackpackDataPet>(() => new Proto_BackpackDataPet());
        /// <summary>
        /// Keeps fields whose tags this class doesn't know, so that data read from a newer sender
        /// is written back out unchanged; stays null until such a field is read or merged.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<Proto_BackpackDataPet> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // The descriptor is fetched by position from the GameReflection list of message types,
            // so the index must match this message's place in that list; if the order there
            // changed, this would point at another message.
            get { return global::GameReflection.Descriptor.MessageTypes[311]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_BackpackDataPet() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_BackpackDataPet(Proto_BackpackDataPet other) : this() {
            // Plain assignment is enough for the fields: the ints are values and the string is
            // immutable, so sharing it with the source can't let one copy change the other.
            name_ = other.name_;
            lv_ = other.lv_;
            hp_ = other.hp_;
            maxhp_ = other.maxhp_;
            fp_ = other.fp_;
            maxfp_ = other.maxfp_;
            injury_ = other.injury_;
            id_ = other.id_;
            animationDataID_ = other.animationDataID_;
            headid_ = other.headid_;
            // The unknown-field set is cloned rather than shared, so the new message holds its own
            // set.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Proto_BackpackDataPet Clone() {
            // Gives a separate copy by way of the copy constructor; compare copies with Equals,
            // not by reference.
            return new Proto_BackpackDataPet(this);
        }

        /// <summary>Field number for the "name" field.</summary>
        public const int NameFieldNumber = 1;
        /// <summary>
        /// Starts empty instead of null, which lets the Length checks below run without a null
        /// test; the setter keeps it non-null.
        /// </summary>
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Name {
            get { return name_; }
            set {
                // Assigning null throws here instead of failing later during size calculation or
                // writing; use an empty string to clear the name.
                name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "lv" field.</summary>
        public const int LvFieldNumber = 2;
        private int lv_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Lv {
            get { return lv_; }
            set {
                lv_ = value;
            }
        }

        /// <summary>Field number for the "hp" field.</summary>
        public const int HpFieldNumber = 3;
        private int hp_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Hp {
            get { return hp_; }
            set {
                hp_ = value;
            }
        }

        /// <summary>Field number for the "maxhp" field.</summary>
        public const int MaxhpFieldNumber = 4;
        private int maxhp_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Maxhp {
            get { return maxhp_; }
            set {
                maxhp_ = value;
            }
        }

        /// <summary>Field number for the "Fp" field.</summary>
        public const int FpFieldNumber = 5;
        private int fp_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Fp {
            get { return fp_; }
            set {
                fp_ = value;
            }
        }

        /// <summary>Field number for the "Maxfp" field.</summary>
        public const int MaxfpFieldNumber = 6;
        private int maxfp_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Maxfp {
            get { return maxfp_; }
            set {
                maxfp_ = value;
            }
        }

        /// <summary>Field number for the "injury" field.</summary>
        public const int InjuryFieldNumber = 7;
        private int injury_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Injury {
            get { return injury_; }
            set {
                injury_ = value;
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

        /// <summary>Field number for the "animationDataID" field.</summary>
        public const int AnimationDataIDFieldNumber = 9;
        private int animationDataID_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int AnimationDataID {
            get { return animationDataID_; }
            set {
                animationDataID_ = value;
            }
        }

        /// <summary>Field number for the "headid" field.</summary>
        public const int HeadidFieldNumber = 10;
        private int headid_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int Headid {
            get { return headid_; }
            set {
                headid_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            // A null argument or an object of another type becomes null through as, and the typed
            // overload then returns false.
            return Equals(other as Proto_BackpackDataPet);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(Proto_BackpackDataPet other) {
            // Null never equals; the same instance always does, without comparing any fields.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Fields are compared by value one by one in field-number order, returning at the
            // first difference; the string comparison is ordinal.
            if (Name != other.Name) return false;
            if (Lv != other.Lv) return false;
            if (Hp != other.Hp) return false;
            if (Maxhp != other.Maxhp) return false;
            if (Fp != other.Fp) return false;
            if (Maxfp != other.Maxfp) return false;
            if (Injury != other.Injury) return false;
            if (Id != other.Id) return false;
            if (AnimationDataID != other.AnimationDataID) return false;
            if (Headid != other.Headid) return false;
            // Unknown fields take part in equality, so two messages with the same known fields but
            // different leftover data from parsing are not equal.
            return Equals(_unknownFields, other._unknownFields);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            // XORs the hash of each non-default field onto a start value of 1; skipping zero and
            // empty fields means defaults add nothing, which keeps the hash in step with Equals.
            int hash = 1;
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Lv != 0) hash ^= Lv.GetHashCode();
            if (Hp != 0) hash ^= Hp.GetHashCode();
            if (Maxhp != 0) hash ^= Maxhp.GetHashCode();
            if (Fp != 0) hash ^= Fp.GetHashCode();
            if (Maxfp != 0) hash ^= Maxfp.GetHashCode();
            if (Injury != 0) hash ^= Injury.GetHashCode();
            if (Id != 0) hash ^= Id.GetHashCode();
            if (AnimationDataID != 0) hash ^= AnimationDataID.GetHashCode();
            if (Headid != 0) hash ^= Headid.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            // Produces JSON text of the fields for display in logs and the debugger.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // Hands the stream to the library, which calls InternalWriteTo below through
            // IBufferMessage, so both output paths share that one method.
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Fields holding default values are left out of the output, as proto3 does, so a
            // message with every int zero, an empty name and no unknown fields serializes to zero
            // bytes.
            if (Name.Length != 0) {
                // Each tag byte is the field number shifted left by three with the wire type in
                // the low bits: 10 is field 1 with type 2, a length-prefixed string.
                output.WriteRawTag(10);
                output.WriteString(Name);
            }
            if (Lv != 0) {
                // 16 is field 2 with wire type 0, a varint; the remaining int fields follow the
                // same pattern, 24 for field 3 up to 80 for field 10.
                output.WriteRawTag(16);
                output.WriteInt32(Lv);
            }
            if (Hp != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(Hp);
            }
            if (Maxhp != 0) {
                output.WriteRawTag(32);
                output.WriteInt32(Maxhp);
            }
            if (Fp != 0) {
                output.WriteRawTag(40);
                output.WriteInt32(Fp);
            }
            if (Maxfp != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(Maxfp);
            }
            if (Injury != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(Injury);
            }
            if (Id != 0) {
                output.WriteRawTag(64);
                output.WriteInt32(Id);
            }
            if (AnimationDataID != 0) {
                output.WriteRawTag(72);
                output.WriteInt32(AnimationDataID);
            }
            if (Headid != 0) {
                output.WriteRawTag(80);
                output.WriteInt32(Headid);
            }
            // Unknown fields go last, after the known ones, so a parse-and-write round trip keeps
            // data this class doesn't recognise.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            // Must agree byte for byte with InternalWriteTo, since this size is what buffers and
            // length prefixes are based on before writing.
            int size = 0;
            if (Name.Length != 0) {
                // The leading 1 is the tag byte, which fits in one byte for every field number
                // here. With Name "abc" this adds 1 + (1 length byte + 3) = 5.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
            }
            if (Lv != 0) {
                // For Lv = 5 this adds 2 bytes, one tag and one varint byte; a negative int32 is
                // encoded as a ten-byte varint, so a negative value costs 11 bytes.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lv);
            }
            if (Hp != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
            }
            if (Maxhp != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Maxhp);
            }
            if (Fp != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fp);
            }
            if (Maxfp != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Maxfp);
            }
            if (Injury != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Injury);
            }
            if (Id != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
            }
            if (AnimationDataID != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(AnimationDataID);
            }
            if (Headid != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Headid);
            }
            // Counts the same unknown fields that InternalWriteTo appends at the end.
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Proto_BackpackDataPet other) {
            // A null source merges nothing and leaves this message unchanged.
            if (other == null) {
                return;
            }
            // Only set fields of the source overwrite this one; because zero and empty count as
            // unset, a merge can never reset a field here to zero or an empty name. Merging a
            // source with Lv 0 and Hp 7 into a target with Lv 4 and Hp 2 gives Lv 4 and Hp 7.
            if (other.Name.Length != 0) {
                Name = other.Name;
            }
            if (other.Lv != 0) {
                Lv = other.Lv;
            }
            if (other.Hp != 0) {
                Hp = other.Hp;
            }
            if (other.Maxhp != 0) {
                Maxhp = other.Maxhp;
            }
            if (other.Fp != 0) {
                Fp = other.Fp;
            }
            if (other.Maxfp != 0) {
                Maxfp = other.Maxfp;
            }
            if (other.Injury != 0) {
                Injury = other.Injury;
            }
            if (other.Id != 0) {
                Id = other.Id;
            }
            if (other.AnimationDataID != 0) {
                AnimationDataID = other.AnimationDataID;
            }
            if (other.Headid != 0) {
                Headid = other.Headid;
            }
            // Unknown fields from both messages are combined instead of the source's replacing
            // these.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // Routes stream input through InternalMergeFrom; existing values stay unless the input
            // carries the field, so parse into a fresh instance to get only the input's data.
            input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 once the input is exhausted, which ends the loop; a field seen
            // more than once keeps the last value read.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // Any tag not listed below, including a known field number with an unexpected
                    // wire type, is stored in the unknown fields rather than dropped.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    // Goes through the Name setter, so the read string passes the same null check
                    // as assigned values.
                    Name = input.ReadString();
                    break;
                }
                case 16: {
                    Lv = input.ReadInt32();
                    break;
                }
                case 24: {
                    Hp = input.ReadInt32();
                    break;
                }
                case 32: {
                    Maxhp = input.ReadInt32();
                    break;
                }
                case 40: {
                    Fp = input.ReadInt32();
                    break;
                }
                case 48: {
                    Maxfp = input.ReadInt32();
                    break;
                }
                case 56: {
                    Injury = input.ReadInt32();
                    break;
                }
                case 64: {
                    Id = input.ReadInt32();
                    break;
                }
                case 72: {
                    AnimationDataID = input.ReadInt32();
                    break;
                }
                // Field 10 is the last known field; a new field needs a case here, a matching tag
                // in InternalWriteTo and a term in CalculateSize.
                case 80: {
                    Headid = input.ReadInt32();
                    break;
                }
                }
            }
        }
    }
}
