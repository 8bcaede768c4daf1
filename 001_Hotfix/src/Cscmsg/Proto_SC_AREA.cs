/*
 * Defines a protocol buffers message with fifteen fields: three repeated int lists, several int
 * and string scalars, four repeated Proto_ItemData lists and one optional nested Proto_ItemData.
 * Bytes come in through Parser or MergeFrom(CodedInputStream), which hand off to
 * InternalMergeFrom. They go out through WriteTo, which hands off to InternalWriteTo, and
 * CalculateSize must report exactly the byte count InternalWriteTo produces. Scalars at zero and
 * empty strings are treated as absent: they are not written, not hashed and not copied by
 * MergeFrom. Tags the parser does not recognise are kept in _unknownFields and written back out,
 * so a round trip preserves them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
#pragma warning disable 1591, 0612, 3021, 8981
namespace Cscmsg {
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
	public sealed class Proto_SC_AREA : pb::IMessage<Proto_SC_AREA>
		, pb::IBufferMessage
	{
		/// <summary>
		/// Shared parser whose factory makes a fresh empty instance for each parse, so parsed
		/// messages do not share field state.
		/// </summary>
		private static readonly pb::MessageParser<Proto_SC_AREA> _parser = new pb::MessageParser<Proto_SC_AREA>(() => new Proto_SC_AREA());
		/// <summary>
		/// Stays null until parsing meets an unrecognised tag or a merge brings some in;
		/// GetHashCode, InternalWriteTo and CalculateSize skip it while it is null.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pb::MessageParser<Proto_SC_AREA> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pbr::MessageDescriptor Descriptor {
			// Looked up by position in the reflection file's message list, so this index has to
			// match where this message sits in that list.
			get { return global::GameReflection.Descriptor.MessageTypes[151]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_SC_AREA() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_SC_AREA(Proto_SC_AREA other) : this() {
			// Repeated fields are cloned rather than shared, so editing the copy's lists does not
			// change the source's lists.
			level_ = other.level_.Clone();
			exp_ = other.exp_.Clone();
			nextexp_ = other.nextexp_.Clone();
			time_ = other.time_;
			num_ = other.num_;
			flg_ = other.flg_;
			item1_ = other.item1_.Clone();
			item2_ = other.item2_.Clone();
			item3_ = other.item3_.Clone();
			itemhave_ = other.itemhave_.Clone();
			// The nested message is cloned only when present; a null stays null, which means the
			// field is absent.
			needitem_ = other.needitem_ != null ? other.needitem_.Clone() : null;
			// Strings are immutable, so the copy can share them with the source.
			place_ = other.place_;
			cardtime_ = other.cardtime_;
			type_ = other.type_;
			kUid_ = other.kUid_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_SC_AREA Clone() {
			return new Proto_SC_AREA(this);
		}

		/// <summary>Field number for the "level" field.</summary>
		public const int LevelFieldNumber = 1;
		/// <summary>
		/// Tag 10 is field 1 with wire type 2, that is (1 &lt;&lt; 3) | 2, the packed form used
		/// when writing; parsing also accepts the unpacked tag 8.
		/// </summary>
		private readonly static pb::FieldCodec<int> _repeated_level_codec
            = pb::FieldCodec.ForInt32(10);
		/// <summary>
		/// Readonly and never null; with no setter, callers edit this list in place.
		/// </summary>
		private readonly pbc::RepeatedField<int> level_ = new pbc::RepeatedField<int>();
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public pbc::RepeatedField<int> Level {
			get { return level_; }
		}

		/// <summary>Field number for the "exp" field.</summary>
		public const int ExpFieldNumber = 2;
		/// <summary>
		/// Tag 18 = (2 &lt;&lt; 3) | 2, the packed form of field 2.
		/// </summary>
		private readonly static pb::FieldCodec<int> _repeated_exp_codec
            = pb::FieldCodec.ForInt32(18);
		private readonly pbc::RepeatedField<int> exp_ = new pbc::RepeatedField<int>();
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public pbc::RepeatedField<int> Exp {
			get { return exp_; }
		}

		/// <summary>Field number for the "nextexp" field.</summary>
		public const int NextexpFieldNumber = 3;
		/// <summary>
		/// Tag 26 = (3 &lt;&lt; 3) | 2, the packed form of field 3.
		/// </summary>
		private readonly static pb::FieldCodec<int> _repeated_nextexp_codec
            = pb::FieldCodec.ForInt32(26);
		private readonly pbc::RepeatedField<int> nextexp_ = new pbc::RepeatedField<int>();
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public pbc::RepeatedField<int> Nextexp {
			get { return nextexp_; }
		}

		/// <summary>Field number for the "time" field.</summary>
		public const int TimeFieldNumber = 4;
		private int time_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Time {
			get { return time_; }
			set {
				time_ = value;
			}
		}

		/// <summary>Field number for the "num" field.</summary>
		public const int NumFieldNumber = 5;
		private int num_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Num {
			get { return num_; }
			set {
				num_ = value;
			}
		}

		/// <summary>Field number for the "flg" field.</summary>
		public const int FlgFieldNumber = 6;
		private int flg_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Flg {
			get { return flg_; }
			set {
				flg_ = value;
			}
		}

		/// <summary>Field number for the "item1" field.</summary>
		public const int Item1FieldNumber = 7;
		/// <summary>
		/// Tag 58 = (7 &lt;&lt; 3) | 2; each Proto_ItemData element is written as its own
		/// length-delimited record under this tag rather than packed.
		/// </summary>
		private readonly static pb::FieldCodec<global::Proto_ItemData> _repeated_item1_codec
            = pb::FieldCodec.ForMessage(58, global::Proto_ItemData.Parser);
		private readonly pbc::RepeatedField<global::Proto_ItemData> item1_ = new pbc::RepeatedField<global::Proto_ItemData>();
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public pbc::RepeatedField<global::Proto_ItemData> Item1 {
			get { return item1_; }
		}

		/// <summary>Field number for the "item2" field.</summary>
		public const int Item2FieldNumber = 8;
		private readonly static pb::FieldCodec<global::Proto_ItemData> _repeated_item2_codec
            = pb::FieldCodec.ForMessage(66, global::Proto_ItemData.Parser);
		private readonly pbc::RepeatedField<global::Proto_ItemData> item2_ = new pbc::RepeatedField<global::Proto_ItemData>();
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public pbc::RepeatedField<global::Proto_ItemData> Item2 {
			get { return item2_; }
		}

		/// <summary>Field number for the "item3" field.</summary>
		public const int Item3FieldNumber = 9;
		private readonly static pb::FieldCodec<global::Proto_ItemData> _repeated_item3_codec
            = pb::FieldCodec.ForMessage(74, global::Proto_ItemData.Parser);
		private readonly pbc::RepeatedField<global::Proto_ItemData> item3_ = new pbc::RepeatedField<global::Proto_ItemData>();
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public pbc::RepeatedField<global::Proto_ItemData> Item3 {
			get { return item3_; }
		}

		/// <summary>Field number for the "itemhave" field.</summary>
		public const int ItemhaveFieldNumber = 10;
		private readonly static pb::FieldCodec<global::Proto_ItemData> _repeated_itemhave_codec
            = pb::FieldCodec.ForMessage(82, global::Proto_ItemData.Parser);
		private readonly pbc::RepeatedField<global::Proto_ItemData> itemhave_ = new pbc::RepeatedField<global::Proto_ItemData>();
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public pbc::RepeatedField<global::Proto_ItemData> Itemhave {
			get { return itemhave_; }
		}

		/// <summary>Field number for the "needitem" field.</summary>
		public const int NeeditemFieldNumber = 11;
		/// <summary>
		/// Null means the field is absent; the setter accepts null, and no instance is created here
		/// until a merge or parse needs one.
		/// </summary>
		private global::Proto_ItemData needitem_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public global::Proto_ItemData Needitem {
			get { return needitem_; }
			set {
				needitem_ = value;
			}
		}

		/// <summary>Field number for the "place" field.</summary>
		public const int PlaceFieldNumber = 12;
		private string place_ = "";
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string Place {
			get { return place_; }
			set {
				// CheckNotNull throws on null, so the string fields are never null and the .Length
				// checks in the other methods cannot fail on them.
				place_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "cardtime" field.</summary>
		public const int CardtimeFieldNumber = 13;
		private int cardtime_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Cardtime {
			get { return cardtime_; }
			set {
				cardtime_ = value;
			}
		}

		/// <summary>Field number for the "type" field.</summary>
		public const int TypeFieldNumber = 14;
		private string type_ = "";
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string Type {
			get { return type_; }
			set {
				type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "kUid" field.</summary>
		public const int KUidFieldNumber = 99;
		/// <summary>
		/// Field number 99 is above 15, so its tag needs two bytes on the wire; InternalWriteTo and
		/// CalculateSize both account for that.
		/// </summary>
		private string kUid_ = "";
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
			// An object of another type becomes null through the as cast, and the typed overload
			// answers null with false.
			return Equals(other as Proto_SC_AREA);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(Proto_SC_AREA other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// RepeatedField equality compares elements in order, so the same values in a different
			// order make the messages unequal.
			if(!level_.Equals(other.level_)) return false;
			if(!exp_.Equals(other.exp_)) return false;
			if(!nextexp_.Equals(other.nextexp_)) return false;
			if (Time != other.Time) return false;
			if (Num != other.Num) return false;
			if (Flg != other.Flg) return false;
			if(!item1_.Equals(other.item1_)) return false;
			if(!item2_.Equals(other.item2_)) return false;
			if(!item3_.Equals(other.item3_)) return false;
			if(!itemhave_.Equals(other.itemhave_)) return false;
			// object.Equals handles null on either side: two nulls are equal, while one null and
			// one instance are not.
			if (!object.Equals(Needitem, other.Needitem)) return false;
			if (Place != other.Place) return false;
			if (Cardtime != other.Cardtime) return false;
			if (Type != other.Type) return false;
			if (KUid != other.KUid) return false;
			// Unknown fields count too, so two messages that differ only in unrecognised data are
			// unequal.
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode() {
			// Combining by XOR keeps the hash consistent with Equals, and zero scalars and empty
			// strings are skipped because they are the defaults, just as the writer skips them.
			int hash = 1;
			hash ^= level_.GetHashCode();
			hash ^= exp_.GetHashCode();
			hash ^= nextexp_.GetHashCode();
			if (Time != 0) hash ^= Time.GetHashCode();
			if (Num != 0) hash ^= Num.GetHashCode();
			if (Flg != 0) hash ^= Flg.GetHashCode();
			hash ^= item1_.GetHashCode();
			hash ^= item2_.GetHashCode();
			hash ^= item3_.GetHashCode();
			hash ^= itemhave_.GetHashCode();
			if (needitem_ != null) hash ^= Needitem.GetHashCode();
			if (Place.Length != 0) hash ^= Place.GetHashCode();
			if (Cardtime != 0) hash ^= Cardtime.GetHashCode();
			if (Type.Length != 0) hash ^= Type.GetHashCode();
			if (KUid.Length != 0) hash ^= KUid.GetHashCode();
			if (_unknownFields != null) {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString() {
			// Renders the message as JSON text for debugging output.
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void WriteTo(pb::CodedOutputStream output) {
		  // WriteRawMessage calls back into InternalWriteTo below through IBufferMessage.
		  output.WriteRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
			// Fields go out in ascending field-number order, and a repeated field writes nothing
			// when it is empty.
			level_.WriteTo(ref output, _repeated_level_codec);
			exp_.WriteTo(ref output, _repeated_exp_codec);
			nextexp_.WriteTo(ref output, _repeated_nextexp_codec);
			// Tag 32 = (4 << 3) | 0, a varint. Zero is the default and is omitted, so a reader
			// sees an unset Time as 0.
			if (Time != 0) {
				output.WriteRawTag(32);
				output.WriteInt32(Time);
			}
			if (Num != 0) {
				output.WriteRawTag(40);
				output.WriteInt32(Num);
			}
			if (Flg != 0) {
				output.WriteRawTag(48);
				output.WriteInt32(Flg);
			}
			item1_.WriteTo(ref output, _repeated_item1_codec);
			item2_.WriteTo(ref output, _repeated_item2_codec);
			item3_.WriteTo(ref output, _repeated_item3_codec);
			itemhave_.WriteTo(ref output, _repeated_itemhave_codec);
			if (needitem_ != null) {
				// Tag 90 = (11 << 3) | 2; WriteMessage puts the nested message's length in front
				// of its body.
				output.WriteRawTag(90);
				output.WriteMessage(Needitem);
			}
			if (Place.Length != 0) {
				output.WriteRawTag(98);
				output.WriteString(Place);
			}
			if (Cardtime != 0) {
				output.WriteRawTag(104);
				output.WriteInt32(Cardtime);
			}
			if (Type.Length != 0) {
				output.WriteRawTag(114);
				output.WriteString(Type);
			}
			if (KUid.Length != 0) {
				// Tag 794 = (99 << 3) | 2 as a varint: 794 & 127 = 26, adding the continuation bit
				// gives 154, and 794 >> 7 gives 6.
				output.WriteRawTag(154, 6);
				output.WriteString(KUid);
			}
			// Unrecognised data read earlier goes out last, unchanged.
			if (_unknownFields != null) {
				_unknownFields.WriteTo(ref output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize() {
			// Must total exactly what InternalWriteTo writes, field for field, so a change to one
			// method needs the same change in the other.
			int size = 0;
			size += level_.CalculateSize(_repeated_level_codec);
			size += exp_.CalculateSize(_repeated_exp_codec);
			size += nextexp_.CalculateSize(_repeated_nextexp_codec);
			if (Time != 0) {
				// One tag byte plus the varint length; for example Time = 300 takes 2 varint
				// bytes, 3 in all, while any negative value takes 10 varint bytes.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Time);
			}
			if (Num != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
			}
			if (Flg != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Flg);
			}
			size += item1_.CalculateSize(_repeated_item1_codec);
			size += item2_.CalculateSize(_repeated_item2_codec);
			size += item3_.CalculateSize(_repeated_item3_codec);
			size += itemhave_.CalculateSize(_repeated_itemhave_codec);
			if (needitem_ != null) {
				// ComputeMessageSize counts the length prefix as well as the nested body.
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(Needitem);
			}
			if (Place.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Place);
			}
			if (Cardtime != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Cardtime);
			}
			if (Type.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
			}
			if (KUid.Length != 0) {
				// Two tag bytes, 154 and 6, because field 99's tag does not fit in one varint
				// byte.
				size += 2 + pb::CodedOutputStream.ComputeStringSize(KUid);
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(Proto_SC_AREA other) {
			// Merging null changes nothing.
			if (other == null) {
				return;
			}
			// Repeated fields append the other message's entries after the existing ones, with
			// nothing replaced or de-duplicated.
			level_.Add(other.level_);
			exp_.Add(other.exp_);
			nextexp_.Add(other.nextexp_);
			// Only non-zero values overwrite, so a merge never resets Time back to 0; the same
			// holds for the other ints and for empty strings below.
			if (other.Time != 0) {
				Time = other.Time;
			}
			if (other.Num != 0) {
				Num = other.Num;
			}
			if (other.Flg != 0) {
				Flg = other.Flg;
			}
			item1_.Add(other.item1_);
			item2_.Add(other.item2_);
			item3_.Add(other.item3_);
			itemhave_.Add(other.itemhave_);
			// A present nested message is merged field by field into this one rather than
			// replacing it, after an empty one is created if needed.
			if (other.needitem_ != null) {
				if (needitem_ == null) {
					Needitem = new global::Proto_ItemData();
				}
				Needitem.MergeFrom(other.Needitem);
			}
			if (other.Place.Length != 0) {
				Place = other.Place;
			}
			if (other.Cardtime != 0) {
				Cardtime = other.Cardtime;
			}
			if (other.Type.Length != 0) {
				Type = other.Type;
			}
			if (other.KUid.Length != 0) {
				KUid = other.KUid;
			}
			// Combines both unknown-field sets into this message's set.
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(pb::CodedInputStream input) {
		  // ReadRawMessage calls back into InternalMergeFrom below.
		  input.ReadRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
		{
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop; parsed data merges
			// into whatever the message already holds.
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						// Unrecognised tags are stored rather than dropped, so they survive being
						// written out again.
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					// Tag 8 is a single unpacked varint and tag 10 a packed run; AddEntriesFrom
					// reads either form, so both encodings of field 1 are accepted.
					case 8:
					case 10:
					{
						level_.AddEntriesFrom(ref input, _repeated_level_codec);
						break;
					}
					case 16:
					case 18:
					{
						exp_.AddEntriesFrom(ref input, _repeated_exp_codec);
						break;
					}
					case 24:
					case 26:
					{
						nextexp_.AddEntriesFrom(ref input, _repeated_nextexp_codec);
						break;
					}
					case 32: {
						// If a scalar tag appears more than once, each read overwrites the earlier
						// value, so the last occurrence wins.
						Time = input.ReadInt32();
						break;
					}
					case 40: {
						Num = input.ReadInt32();
						break;
					}
					case 48: {
						Flg = input.ReadInt32();
						break;
					}
					// Each occurrence of tag 58 appends one parsed Proto_ItemData to the list.
					case 58:
					{
						item1_.AddEntriesFrom(ref input, _repeated_item1_codec);
						break;
					}
					case 66:
					{
						item2_.AddEntriesFrom(ref input, _repeated_item2_codec);
						break;
					}
					case 74:
					{
						item3_.AddEntriesFrom(ref input, _repeated_item3_codec);
						break;
					}
					case 82:
					{
						itemhave_.AddEntriesFrom(ref input, _repeated_itemhave_codec);
						break;
					}
					case 90: {
						// When tag 90 appears more than once, later occurrences merge into the
						// same nested instance instead of replacing it.
						if (needitem_ == null) {
							Needitem = new global::Proto_ItemData();
						}
						input.ReadMessage(Needitem);
						break;
					}
					case 98: {
						// Tag 98 = (12 << 3) | 2, a length-prefixed string.
						Place = input.ReadString();
						break;
					}
					case 104: {
						Cardtime = input.ReadInt32();
						break;
					}
					case 114: {
						Type = input.ReadString();
						break;
					}
					// 794 is the varint value of the bytes 154 and 6 that InternalWriteTo writes
					// for field 99.
					case 794: {
						KUid = input.ReadString();
						break;
					}
				}
			}
		}

	}
}
