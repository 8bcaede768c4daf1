/*
 * Holds one message of seven fields and converts it to and from protobuf wire bytes. The fields
 * are four int32s (Func, Haveitemindex, Objindex, Num) and three strings (Type, Pass, KUid).
 * Parsing runs from the static Parser into InternalMergeFrom, which reads tags until the input
 * ends and routes each one to a property setter. Writing goes from WriteTo to InternalWriteTo, and
 * CalculateSize predicts the same byte count. Zero and the empty string count as unset: they are
 * not written, hashed or merged. Tags with no matching case are kept in _unknownFields and written
 * back after the known fields, so a round trip keeps them.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Hotfix
{

	#region Messages
	[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
	public sealed partial class Proto_CS_Backpack : pb::IMessage<Proto_CS_Backpack>, pb::IBufferMessage {
		/// <summary>
		/// Shared parser whose factory creates an empty message for each parse, which
		/// InternalMergeFrom then fills.
		/// </summary>
		private static readonly pb::MessageParser<Proto_CS_Backpack> _parser = new pb::MessageParser<Proto_CS_Backpack>(() => new Proto_CS_Backpack());
		/// <summary>
		/// Stays null until a tag with no matching case is read or merged, and every method here
		/// either checks it for null or hands it straight to the UnknownFieldSet helpers.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;
		/// <summary>Field number for the "func" field.</summary>
		public const int FuncFieldNumber = 1;
		private int func_;

		/// <summary>Field number for the "type" field.</summary>
		public const int TypeFieldNumber = 2;
		/// <summary>
		/// Strings start as "" rather than null so the .Length checks in the serialization methods
		/// never see null, and the setters keep it that way by rejecting null.
		/// </summary>
		private string type_ = "";

		/// <summary>Field number for the "haveitemindex" field.</summary>
		public const int HaveitemindexFieldNumber = 3;
		private int haveitemindex_;

		/// <summary>Field number for the "objindex" field.</summary>
		public const int ObjindexFieldNumber = 4;
		private int objindex_;

		/// <summary>Field number for the "num" field.</summary>
		public const int NumFieldNumber = 5;
		private int num_;

		/// <summary>Field number for the "pass" field.</summary>
		public const int PassFieldNumber = 6;
		private string pass_ = "";

		/// <summary>Field number for the "k_uid" field.</summary>
		public const int KUidFieldNumber = 99;
		/// <summary>
		/// Field number 99 needs a two-byte tag on the wire, unlike fields 1 to 6; see
		/// InternalWriteTo.
		/// </summary>
		private string kUid_ = "";

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pb::MessageParser<Proto_CS_Backpack> Parser => _parser;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pbr::MessageDescriptor Descriptor {
			// Looks the descriptor up by position in the reflection descriptor's message list, so
			// the index has to follow the order of message definitions there.
			get { return global::GameReflection.Descriptor.MessageTypes[310]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_CS_Backpack() {
			OnConstruction();
		}

		partial void OnConstruction();

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_CS_Backpack(Proto_CS_Backpack other) : this() {
			func_ = other.func_;
			type_ = other.type_;
			haveitemindex_ = other.haveitemindex_;
			objindex_ = other.objindex_;
			num_ = other.num_;
			pass_ = other.pass_;
			kUid_ = other.kUid_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_CS_Backpack Clone() {
			return new Proto_CS_Backpack(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Func {
			get { return func_; }
			set {
				func_ = value;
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
		public int Haveitemindex {
			get { return haveitemindex_; }
			set {
				haveitemindex_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Objindex {
			get { return objindex_; }
			set {
				objindex_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Num {
			get { return num_; }
			set {
				num_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string Pass {
			get { return pass_; }
			set {
				pass_ = pb::ProtoPreconditions.CheckNotNull(value, nameof(value));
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
			return Equals(other as Proto_CS_Backpack);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(Proto_CS_Backpack other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Strings compare with ==, which is ordinal, and unknown fields are compared as well,
			// so two messages that differ only in an unrecognized tag are unequal.
			if (Func != other.Func) return false;
			if (Type != other.Type) return false;
			if (Haveitemindex != other.Haveitemindex) return false;
			if (Objindex != other.Objindex) return false;
			if (Num != other.Num) return false;
			if (Pass != other.Pass) return false;
			if (KUid != other.KUid) return false;
		return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode() {
			// Starts at 1 and XORs in only the non-default fields, so a default field contributes
			// nothing, which matches Equals. Example: with Func = 3 and every other field default,
			// hash = 1 ^ 3 = 2.
			int hash = 1;
			if (Func != 0) hash ^= Func.GetHashCode();
			if (Type.Length != 0) hash ^= Type.GetHashCode();
			if (Haveitemindex != 0) hash ^= Haveitemindex.GetHashCode();
			if (Objindex != 0) hash ^= Objindex.GetHashCode();
			if (Num != 0) hash ^= Num.GetHashCode();
			if (Pass.Length != 0) hash ^= Pass.GetHashCode();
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
			// Each field is written only when it is non-default, in field-number order. The tag
			// byte is the field number × 8 plus the wire type: Func gives 1×8+0 = 8, and Type
			// gives 2×8+2 = 18.
			if (Func != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(Func);
			}
			if (Type.Length != 0) {
				output.WriteRawTag(18);
				output.WriteString(Type);
			}
			if (Haveitemindex != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(Haveitemindex);
			}
			if (Objindex != 0) {
				output.WriteRawTag(32);
				output.WriteInt32(Objindex);
			}
			if (Num != 0) {
				output.WriteRawTag(40);
				output.WriteInt32(Num);
			}
			if (Pass.Length != 0) {
				output.WriteRawTag(50);
				output.WriteString(Pass);
			}
			if (KUid.Length != 0) {
				// Field 99 with wire type 2 gives tag 794, which as a varint is 154 (the low seven
				// bits, 26, plus the continuation bit 128) followed by 6 (794 >> 7).
				output.WriteRawTag(154, 6);
				output.WriteString(KUid);
			}
			// Unknown fields are appended after all known ones.
			if (_unknownFields != null) {
				_unknownFields.WriteTo(ref output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize() {
			// Must mirror InternalWriteTo field by field: one tag byte plus the value for fields 1
			// to 6, and two tag bytes for KUid. Example: Num = 300 needs a two-byte varint and
			// adds 1 + 2 = 3. Type = "ab" adds 1 + (1 length byte + 2 UTF-8 bytes) = 4. A negative
			// int32 costs ten bytes because it is sign-extended.
			int size = 0;
			if (Func != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Func);
			}
			if (Type.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
			}
			if (Haveitemindex != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Haveitemindex);
			}
			if (Objindex != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Objindex);
			}
			if (Num != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
			}
			if (Pass.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Pass);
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
		public void MergeFrom(Proto_CS_Backpack other) {
			// A null other does nothing. A zero or empty value in other cannot clear a field: with
			// Num = 5 and other.Num = 0, Num stays 5.
			if (other == null) {
				return;
			}
			if (other.Func != 0) {
				Func = other.Func;
			}
			if (other.Type.Length != 0) {
				Type = other.Type;
			}
			if (other.Haveitemindex != 0) {
				Haveitemindex = other.Haveitemindex;
			}
			if (other.Objindex != 0) {
				Objindex = other.Objindex;
			}
			if (other.Num != 0) {
				Num = other.Num;
			}
			if (other.Pass.Length != 0) {
				Pass = other.Pass;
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
			// ReadTag returns 0 at the end of input, which ends the loop. A field seen twice keeps
			// its last value. A known field number that arrives with another wire type (for
			// example tag 10 for field 1) falls to default and is kept as unknown.
			while ((tag = input.ReadTag()) != 0) {
			switch(tag) {
					default:
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 8: {
						Func = input.ReadInt32();
						break;
					}
					case 18: {
						Type = input.ReadString();
						break;
					}
					case 24: {
						Haveitemindex = input.ReadInt32();
						break;
					}
					case 32: {
						Objindex = input.ReadInt32();
						break;
					}
					case 40: {
						Num = input.ReadInt32();
						break;
					}
					case 50: {
						Pass = input.ReadString();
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
}
