/*
 * Carries six fields and encodes them as protobuf wire bytes: four int32s (Id, Petid, RankId,
 * Index) and two strings (Type, KUid). The static Parser creates an instance and feeds the input
 * to InternalMergeFrom, which loops over tags and assigns each value through its property setter.
 * WriteTo hands the message to the library, which calls back into InternalWriteTo, and
 * CalculateSize must report exactly the byte count that path writes. Zero and the empty string
 * count as unset throughout: they are skipped on write, in the hash and when merging. Unrecognized
 * tags are stored in _unknownFields and written out again, so they survive a parse and write.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Hotfix
{
	[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
	public sealed partial class Proto_CS_GetRank : pb::IMessage<Proto_CS_GetRank>, pb::IBufferMessage {
		private static readonly pb::MessageParser<Proto_CS_GetRank> _parser = new pb::MessageParser<Proto_CS_GetRank>(() => new Proto_CS_GetRank());
		/// <summary>
		/// Null until an unrecognized tag is read or merged in; the code checks it for null or
		/// passes it as-is to the UnknownFieldSet helpers.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;
		/// <summary>Field number for the "id" field.</summary>
		public const int IdFieldNumber = 1;
		private int id_;

		/// <summary>Field number for the "petid" field.</summary>
		public const int PetidFieldNumber = 2;
		private int petid_;

		/// <summary>Field number for the "rankId" field.</summary>
		public const int RankIdFieldNumber = 3;
		private int rankId_;

		/// <summary>Field number for the "type" field.</summary>
		public const int TypeFieldNumber = 4;
		/// <summary>
		/// The "" default keeps Type non-null, which the .Length checks below rely on, and the
		/// setter enforces this by throwing on null.
		/// </summary>
		private string type_ = "";

		/// <summary>Field number for the "index" field.</summary>
		public const int IndexFieldNumber = 5;
		private int index_;

		/// <summary>Field number for the "k_uid" field.</summary>
		public const int KUidFieldNumber = 99;
		private string kUid_ = "";

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pb::MessageParser<Proto_CS_GetRank> Parser => _parser;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pbr::MessageDescriptor Descriptor {
			// Index 309 selects this message's descriptor by its position in the reflection list,
			// and nothing here checks that the entry matches this type.
			get { return global::GameReflection.Descriptor.MessageTypes[309]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_CS_GetRank() {
			OnConstruction();
		}

		partial void OnConstruction();

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_CS_GetRank(Proto_CS_GetRank other) : this() {
			id_ = other.id_;
			petid_ = other.petid_;
			rankId_ = other.rankId_;
			type_ = other.type_;
			index_ = other.index_;
			kUid_ = other.kUid_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_CS_GetRank Clone() {
			return new Proto_CS_GetRank(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Id {
			get { return id_; }
			set {
				id_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Petid {
			get { return petid_; }
			set {
				petid_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int RankId {
			get { return rankId_; }
			set {
				rankId_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string Type {
			get { return type_; }
			set {
				type_ = pb::ProtoPreconditions.CheckNotNull(value, nameof(value));
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Index {
			get { return index_; }
			set {
				index_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string KUid {
			get { return kUid_; }
			set {
				kUid_ = pb::ProtoPreconditions.CheckNotNull(value, nameof(value));
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other) {
			// The as cast yields null for any other type, which the typed overload turns into
			// false.
			return Equals(other as Proto_CS_GetRank);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(Proto_CS_GetRank other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Compares field by field, returning at the first mismatch; unknown fields are
			// compared last.
			if (Id != other.Id) return false;
			if (Petid != other.Petid) return false;
			if (RankId != other.RankId) return false;
			if (Type != other.Type) return false;
			if (Index != other.Index) return false;
			if (KUid != other.KUid) return false;
		return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode() {
			// XORs each non-default field into a seed of 1. Example: with Id = 2 and every other
			// field default, hash = 1 ^ 2 = 3.
			int hash = 1;
			if (Id != 0) hash ^= Id.GetHashCode();
			if (Petid != 0) hash ^= Petid.GetHashCode();
			if (RankId != 0) hash ^= RankId.GetHashCode();
			if (Type.Length != 0) hash ^= Type.GetHashCode();
			if (Index != 0) hash ^= Index.GetHashCode();
			if (KUid.Length != 0) hash ^= KUid.GetHashCode();
			if (_unknownFields != null) {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString() {
			// Produces the JSON text that the class's debugger display attribute shows.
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
			// The tag is the field number × 8 plus the wire type: Petid gives 2×8+0 = 16, Type
			// gives 4×8+2 = 34 (length-delimited), and Index gives 5×8+0 = 40.
			if (Id != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(Id);
			}
			if (Petid != 0) {
				output.WriteRawTag(16);
				output.WriteInt32(Petid);
			}
			if (RankId != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(RankId);
			}
			if (Type.Length != 0) {
				output.WriteRawTag(34);
				output.WriteString(Type);
			}
			if (Index != 0) {
				output.WriteRawTag(40);
				output.WriteInt32(Index);
			}
			if (KUid.Length != 0) {
				// 99 × 8 + 2 = 794 needs two varint bytes: 794 & 127 = 26 plus the continuation
				// bit gives 154, then 794 >> 7 = 6.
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
			// Adds up exactly what InternalWriteTo emits, so the two must change together.
			// Example: RankId = 1 adds 1 + 1 = 2 bytes, and KUid = "abc" adds 2 tag bytes + (1
			// length byte + 3) = 6.
			int size = 0;
			if (Id != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
			}
			if (Petid != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Petid);
			}
			if (RankId != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankId);
			}
			if (Type.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
			}
			if (Index != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
			}
			if (KUid.Length != 0) {
				size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(Proto_CS_GetRank other) {
			// Non-default values in other overwrite this message's values, while defaults leave
			// them unchanged, so a merge cannot reset Index to 0. Unknown fields from both
			// messages are combined.
			if (other == null) {
				return;
			}
			if (other.Id != 0) {
				Id = other.Id;
			}
			if (other.Petid != 0) {
				Petid = other.Petid;
			}
			if (other.RankId != 0) {
				RankId = other.RankId;
			}
			if (other.Type.Length != 0) {
				Type = other.Type;
			}
			if (other.Index != 0) {
				Index = other.Index;
			}
			if (other.KUid.Length != 0) {
				KUid = other.KUid;
			}
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(pb::CodedInputStream input) {
			input.ReadRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
			uint tag;
			// Reads until ReadTag returns 0 at the end of input, and a repeated tag overwrites the
			// earlier value. Tags that match no case, including a known field number sent with a
			// different wire type, go to the default branch and are kept.
			while ((tag = input.ReadTag()) != 0) {
			switch(tag) {
					default:
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 8: {
						Id = input.ReadInt32();
						break;
					}
					case 16: {
						Petid = input.ReadInt32();
						break;
					}
					case 24: {
						RankId = input.ReadInt32();
						break;
					}
					case 34: {
						Type = input.ReadString();
						break;
					}
					case 40: {
						Index = input.ReadInt32();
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
