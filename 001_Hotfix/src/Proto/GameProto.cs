/*
 * Two auction message classes use the protobuf wire format: Proto_Auction, which nests an item and
 * a pet submessage, and Proto_CS_Auction, a flat set of strings and ints. Each class writes a
 * field only when it holds a non-default value, in field-number order. CalculateSize must predict
 * exactly the bytes that InternalWriteTo emits. InternalMergeFrom loops over wire tags and
 * dispatches each one to a field setter. Any tag it does not recognise is kept in _unknownFields,
 * which takes part in cloning, merging, equality, hashing and writing, so unrecognised data
 * survives a read-then-write round trip.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Proto
{
	#region Messages
	/// <summary>
	/// Holds seven fields. The two message-typed fields, Item and Pet, are cloned in the copy
	/// constructor and merged recursively in MergeFrom, instead of being overwritten.
	/// </summary>
	public sealed class Proto_Auction : pb::IMessage<Proto_Auction>, pb::IBufferMessage
	{
		/// <summary>
		/// One parser is shared by all callers. Its factory lambda makes a fresh empty instance for
		/// each parse, so parsed results never share state with one another.
		/// </summary>
		private static readonly pb::MessageParser<Proto_Auction> _parser = new pb::MessageParser<Proto_Auction>(() => new Proto_Auction());
		/// <summary>
		/// Stays null until a tag without a case in InternalMergeFrom is read. Every method below
		/// checks for null before using it.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;

		/// <summary>Field number for the "itemUid" field.</summary>
		public const int ItemUidFieldNumber = 1;
		/// <summary>
		/// String fields start as "" and their setters reject null, so the Length checks in
		/// hashing, writing, sizing and merging never see null.
		/// </summary>
		private string itemUid_ = "";

		/// <summary>Field number for the "ownerCdKey" field.</summary>
		public const int OwnerCdKeyFieldNumber = 2;
		private string ownerCdKey_ = "";

		/// <summary>Field number for the "type" field.</summary>
		public const int TypeFieldNumber = 3;
		private int type_;

		/// <summary>Field number for the "item" field.</summary>
		public const int ItemFieldNumber = 4;
		/// <summary>
		/// Null here means the field is absent, which is not the same as present but empty.
		/// Writing, sizing, hashing and merging all branch on this null check.
		/// </summary>
		private global::Proto_ItemData item_;

		/// <summary>Field number for the "pet" field.</summary>
		public const int PetFieldNumber = 5;
		private global::Proto_PetInfo pet_;

		/// <summary>Field number for the "pric" field.</summary>
		public const int PricFieldNumber = 6;
		private int pric_;

		/// <summary>Field number for the "pricType" field.</summary>
		public const int PricTypeFieldNumber = 7;
		private int pricType_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pb::MessageParser<Proto_Auction> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pbr::MessageDescriptor Descriptor {
			// Looks up the descriptor by position in the message list of
			// GameReflection.Descriptor, so this index ties the class to that list's order.
			get { return global::GameReflection.Descriptor.MessageTypes[344]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_Auction() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_Auction(Proto_Auction other) : this() {
			itemUid_ = other.itemUid_;
			ownerCdKey_ = other.ownerCdKey_;
			type_ = other.type_;
			item_ = other.item_ != null ? other.item_.Clone() : null;
			pet_ = other.pet_ != null ? other.pet_.Clone() : null;
			pric_ = other.pric_;
			pricType_ = other.pricType_;
			// Unknown fields are cloned too, so the copy writes the same extra bytes as the
			// source.
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_Auction Clone() {
			return new Proto_Auction(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string ItemUid {
			get { return itemUid_; }
			set {
				// CheckNotNull throws for null, which enforces the non-null string rule that the
				// Length checks rely on.
				itemUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string OwnerCdKey {
			get { return ownerCdKey_; }
			set {
				ownerCdKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Type {
			get { return type_; }
			set {
				type_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public global::Proto_ItemData Item {
			get { return item_; }
			set {
				item_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public global::Proto_PetInfo Pet {
			get { return pet_; }
			set {
				pet_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Pric {
			get { return pric_; }
			set {
				pric_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int PricType {
			get { return pricType_; }
			set {
				pricType_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other) {
			// The as cast yields null for any other type, and the typed overload returns false for
			// null, so a foreign object is never equal.
			return Equals(other as Proto_Auction);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(Proto_Auction other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Strings are compared by value with the string != operator. Ints are compared
			// directly.
			if (ItemUid != other.ItemUid) return false;
			if (OwnerCdKey != other.OwnerCdKey) return false;
			if (Type != other.Type) return false;
			// object.Equals treats two nulls as equal and exactly one null as unequal, before it
			// defers to the submessage's own Equals.
			if (!object.Equals(Item, other.Item)) return false;
			if (!object.Equals(Pet, other.Pet)) return false;
			if (Pric != other.Pric) return false;
			if (PricType != other.PricType) return false;
			// Unknown fields count as well: two messages with identical known fields but different
			// unrecognised data are unequal.
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode() {
			// Starts at 1 and XORs in the hash of each non-default field, skipping defaults just
			// as Equals treats default equal to default. Because int hashes are their values and
			// XOR cancels, Type 5 with Pric 5 gives 1 ^ 5 ^ 5 = 1, the same as an empty message.
			// This is allowed, since equal hashes need not mean equal messages.
			int hash = 1;
			if (ItemUid.Length != 0) hash ^= ItemUid.GetHashCode();
			if (OwnerCdKey.Length != 0) hash ^= OwnerCdKey.GetHashCode();
			if (Type != 0) hash ^= Type.GetHashCode();
			if (item_ != null) hash ^= Item.GetHashCode();
			if (pet_ != null) hash ^= Pet.GetHashCode();
			if (Pric != 0) hash ^= Pric.GetHashCode();
			if (PricType != 0) hash ^= PricType.GetHashCode();
			if (_unknownFields != null) {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString() {
			// Produces a JSON rendering for logs and debugging. It is not the wire format.
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void WriteTo(pb::CodedOutputStream output) {
			// WriteRawMessage routes into InternalWriteTo below, which does the actual encoding.
			output.WriteRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
			// Each tag is (field number << 3) | wire type. Here 10 = (1 << 3) | 2, a
			// length-delimited string. 18 is field 2 the same way, and 24 = (3 << 3) | 0 is a
			// varint int.
			if (ItemUid.Length != 0) {
				output.WriteRawTag(10);
				output.WriteString(ItemUid);
			}
			if (OwnerCdKey.Length != 0) {
				output.WriteRawTag(18);
				output.WriteString(OwnerCdKey);
			}
			if (Type != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(Type);
			}
			// Tag 34 = (4 << 3) | 2. WriteMessage adds a length prefix, and it writes even an
			// empty submessage, so a present-but-empty Item comes back present after parsing.
			if (item_ != null) {
				output.WriteRawTag(34);
				output.WriteMessage(Item);
			}
			if (pet_ != null) {
				output.WriteRawTag(42);
				output.WriteMessage(Pet);
			}
			// Tag 48 = (6 << 3) | 0 for Pric and 56 = (7 << 3) | 0 for PricType. Negative ints
			// encode as ten-byte varints.
			if (Pric != 0) {
				output.WriteRawTag(48);
				output.WriteInt32(Pric);
			}
			if (PricType != 0) {
				output.WriteRawTag(56);
				output.WriteInt32(PricType);
			}
			// Unknown fields go last, after all known fields, exactly as they were collected.
			if (_unknownFields != null) {
				_unknownFields.WriteTo(ref output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize() {
			// Must match InternalWriteTo field for field. Each tag in this class fits in one byte,
			// hence the 1 added per field. For example, ItemUid "ab" costs 1 tag + 1 length byte +
			// 2 bytes = 4.
			int size = 0;
			if (ItemUid.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(ItemUid);
			}
			if (OwnerCdKey.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(OwnerCdKey);
			}
			if (Type != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
			}
			// ComputeMessageSize counts the nested message's length prefix as well as its body,
			// matching WriteMessage.
			if (item_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(Item);
			}
			if (pet_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pet);
			}
			if (Pric != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pric);
			}
			if (PricType != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(PricType);
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(Proto_Auction other) {
			// A null source is ignored. Scalars overwrite only when the source's value is
			// non-default, so a merge can never reset a field back to 0 or "".
			if (other == null) {
				return;
			}
			if (other.ItemUid.Length != 0) {
				ItemUid = other.ItemUid;
			}
			if (other.OwnerCdKey.Length != 0) {
				OwnerCdKey = other.OwnerCdKey;
			}
			if (other.Type != 0) {
				Type = other.Type;
			}
			// A submessage present in the source is merged into this one. An empty target is
			// created first when absent, so existing nested fields not set in the source survive.
			if (other.item_ != null) {
				if (item_ == null) {
					Item = new global::Proto_ItemData();
				}
				Item.MergeFrom(other.Item);
			}
			if (other.pet_ != null) {
				if (pet_ == null) {
					Pet = new global::Proto_PetInfo();
				}
				Pet.MergeFrom(other.Pet);
			}
			if (other.Pric != 0) {
				Pric = other.Pric;
			}
			if (other.PricType != 0) {
				PricType = other.PricType;
			}
			// Unknown fields from both sides are combined rather than replaced.
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(pb::CodedInputStream input) {
			// ReadRawMessage drives InternalMergeFrom with the stream's parse context, so both
			// entry points share one decoding path.
			input.ReadRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop. If a tag repeats,
			// the last scalar value wins, while submessages merge into what is already there.
			while ((tag = input.ReadTag()) != 0) {
			switch(tag) {
					default:
						// Any tag without a case, including a known field number with an
						// unexpected wire type, is kept as an unknown field instead of being
						// dropped.
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 10: {
						ItemUid = input.ReadString();
						break;
					}
					case 18: {
						OwnerCdKey = input.ReadString();
						break;
					}
					case 24: {
						Type = input.ReadInt32();
						break;
					}
					case 34: {
						// The submessage is created only if absent, so repeated occurrences of tag
						// 34 merge into one object instead of each replacing the last.
						if (item_ == null) {
							Item = new global::Proto_ItemData();
						}
						input.ReadMessage(Item);
						break;
					}
					case 42: {
						if (pet_ == null) {
							Pet = new global::Proto_PetInfo();
						}
						input.ReadMessage(Pet);
						break;
					}
					case 48: {
						Pric = input.ReadInt32();
						break;
					}
					case 56: {
						PricType = input.ReadInt32();
						break;
					}
				}
			}
		}

	}

	//C2S查询拍卖行物品
	public sealed class Proto_CS_Auction : pb::IMessage<Proto_CS_Auction>, pb::IBufferMessage
	{
		/// <summary>
		/// Shared parser, as in the class above. Every parse starts from a new empty
		/// Proto_CS_Auction.
		/// </summary>
		private static readonly pb::MessageParser<Proto_CS_Auction> _parser = new pb::MessageParser<Proto_CS_Auction>(() => new Proto_CS_Auction());
		private pb::UnknownFieldSet _unknownFields;

		/// <summary>Field number for the "Type" field.</summary>
		public const int TypeFieldNumber = 1;
		/// <summary>
		/// Unlike type_ in Proto_Auction, which is an int, this field is a string and is written
		/// with wire type 2.
		/// </summary>
		private string type_ = "";

		/// <summary>Field number for the "mainType" field.</summary>
		public const int MainTypeFieldNumber = 2;
		private int mainType_;

		/// <summary>Field number for the "subType" field.</summary>
		public const int SubTypeFieldNumber = 3;
		private int subType_;

		/// <summary>Field number for the "keyWord" field.</summary>
		public const int KeyWordFieldNumber = 4;
		private string keyWord_ = "";

		/// <summary>Field number for the "ownerCdKey" field.</summary>
		public const int OwnerCdKeyFieldNumber = 5;
		private string ownerCdKey_ = "";

		/// <summary>Field number for the "itemUid" field.</summary>
		public const int ItemUidFieldNumber = 6;
		private string itemUid_ = "";

		/// <summary>Field number for the "num" field.</summary>
		public const int NumFieldNumber = 7;
		private int num_;

		/// <summary>Field number for the "pageIndex" field.</summary>
		public const int PageIndexFieldNumber = 8;
		private int pageIndex_;

		/// <summary>Field number for the "kUid" field.</summary>
		public const int KUidFieldNumber = 99;
		/// <summary>
		/// Field number 99 is too large for a one-byte tag, so this field's tag takes two bytes in
		/// writing, sizing and reading.
		/// </summary>
		private string kUid_ = "";

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pb::MessageParser<Proto_CS_Auction> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pbr::MessageDescriptor Descriptor {
			// Uses the position right after Proto_Auction's descriptor in the same GameReflection
			// list.
			get { return global::GameReflection.Descriptor.MessageTypes[345]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_CS_Auction() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_CS_Auction(Proto_CS_Auction other) : this() {
			// Every field here is a string or an int, so plain assignment copies the whole message
			// state. Only the unknown fields need a Clone call.
			type_ = other.type_;
			mainType_ = other.mainType_;
			subType_ = other.subType_;
			keyWord_ = other.keyWord_;
			ownerCdKey_ = other.ownerCdKey_;
			itemUid_ = other.itemUid_;
			num_ = other.num_;
			pageIndex_ = other.pageIndex_;
			kUid_ = other.kUid_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_CS_Auction Clone() {
			return new Proto_CS_Auction(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string Type {
			get { return type_; }
			set {
				type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int MainType {
			get { return mainType_; }
			set {
				mainType_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int SubType {
			get { return subType_; }
			set {
				subType_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string KeyWord {
			get { return keyWord_; }
			set {
				keyWord_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string OwnerCdKey {
			get { return ownerCdKey_; }
			set {
				ownerCdKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string ItemUid {
			get { return itemUid_; }
			set {
				itemUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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
		public int PageIndex {
			get { return pageIndex_; }
			set {
				pageIndex_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string KUid {
			get { return kUid_; }
			set {
				kUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other) {
			return Equals(other as Proto_CS_Auction);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(Proto_CS_Auction other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Fields are compared in field-number order. The first difference returns false
			// without checking the rest.
			if (Type != other.Type) return false;
			if (MainType != other.MainType) return false;
			if (SubType != other.SubType) return false;
			if (KeyWord != other.KeyWord) return false;
			if (OwnerCdKey != other.OwnerCdKey) return false;
			if (ItemUid != other.ItemUid) return false;
			if (Num != other.Num) return false;
			if (PageIndex != other.PageIndex) return false;
			if (KUid != other.KUid) return false;
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode() {
			// The same XOR scheme as Proto_Auction: defaults are skipped, and equal int values
			// such as MainType 2 with SubType 2 cancel out.
			int hash = 1;
			if (Type.Length != 0) hash ^= Type.GetHashCode();
			if (MainType != 0) hash ^= MainType.GetHashCode();
			if (SubType != 0) hash ^= SubType.GetHashCode();
			if (KeyWord.Length != 0) hash ^= KeyWord.GetHashCode();
			if (OwnerCdKey.Length != 0) hash ^= OwnerCdKey.GetHashCode();
			if (ItemUid.Length != 0) hash ^= ItemUid.GetHashCode();
			if (Num != 0) hash ^= Num.GetHashCode();
			if (PageIndex != 0) hash ^= PageIndex.GetHashCode();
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
			// Tags follow (field << 3) | wire type: 10 and 34, 42, 50 are strings for fields 1, 4,
			// 5 and 6. 16, 24, 56 and 64 are varints for fields 2, 3, 7 and 8.
			if (Type.Length != 0) {
				output.WriteRawTag(10);
				output.WriteString(Type);
			}
			if (MainType != 0) {
				output.WriteRawTag(16);
				output.WriteInt32(MainType);
			}
			if (SubType != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(SubType);
			}
			if (KeyWord.Length != 0) {
				output.WriteRawTag(34);
				output.WriteString(KeyWord);
			}
			if (OwnerCdKey.Length != 0) {
				output.WriteRawTag(42);
				output.WriteString(OwnerCdKey);
			}
			if (ItemUid.Length != 0) {
				output.WriteRawTag(50);
				output.WriteString(ItemUid);
			}
			if (Num != 0) {
				output.WriteRawTag(56);
				output.WriteInt32(Num);
			}
			if (PageIndex != 0) {
				output.WriteRawTag(64);
				output.WriteInt32(PageIndex);
			}
			if (KUid.Length != 0) {
				// 99 << 3 | 2 = 794, which as a varint is two bytes. The low seven bits are 26,
				// plus 128 for continuation, giving 154. Then 794 >> 7 = 6.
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
			if (Type.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
			}
			if (MainType != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(MainType);
			}
			if (SubType != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(SubType);
			}
			if (KeyWord.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(KeyWord);
			}
			if (OwnerCdKey.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(OwnerCdKey);
			}
			if (ItemUid.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(ItemUid);
			}
			if (Num != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
			}
			if (PageIndex != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageIndex);
			}
			if (KUid.Length != 0) {
				// Adds 2 rather than 1 because of the two-byte tag written above. Changing this
				// field number means changing this line, the WriteRawTag bytes and case 794
				// together.
				size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(Proto_CS_Auction other) {
			// Same merge rule as Proto_Auction: only non-empty strings and non-zero ints from the
			// source overwrite, so merging a default message changes nothing except unknown
			// fields.
			if (other == null) {
				return;
			}
			if (other.Type.Length != 0) {
				Type = other.Type;
			}
			if (other.MainType != 0) {
				MainType = other.MainType;
			}
			if (other.SubType != 0) {
				SubType = other.SubType;
			}
			if (other.KeyWord.Length != 0) {
				KeyWord = other.KeyWord;
			}
			if (other.OwnerCdKey.Length != 0) {
				OwnerCdKey = other.OwnerCdKey;
			}
			if (other.ItemUid.Length != 0) {
				ItemUid = other.ItemUid;
			}
			if (other.Num != 0) {
				Num = other.Num;
			}
			if (other.PageIndex != 0) {
				PageIndex = other.PageIndex;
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
			while ((tag = input.ReadTag()) != 0) {
			// Dispatch on the full tag value. A string tag whose number matches no case falls into
			// the default branch and is preserved.
			switch(tag) {
					default:
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 10: {
						Type = input.ReadString();
						break;
					}
					case 16: {
						MainType = input.ReadInt32();
						break;
					}
					case 24: {
						SubType = input.ReadInt32();
						break;
					}
					case 34: {
						KeyWord = input.ReadString();
						break;
					}
					case 42: {
						OwnerCdKey = input.ReadString();
						break;
					}
					case 50: {
						ItemUid = input.ReadString();
						break;
					}
					case 56: {
						Num = input.ReadInt32();
						break;
					}
					case 64: {
						PageIndex = input.ReadInt32();
						break;
					}
					// ReadTag returns the decoded varint 794, not the raw bytes 154 and 6, so the
					// case uses the combined value.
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

#endregion Designer generated code
