#region Messages

namespace Hotfix.Core.NetProtobuf
{
	public sealed class Proto_PetResetInfo : Google.Protobuf.IMessage<Proto_PetResetInfo>, Google.Protobuf.IBufferMessage
	{
		private static readonly Google.Protobuf.MessageParser<Proto_PetResetInfo> _parser = new Google.Protobuf.MessageParser<Proto_PetResetInfo>(() => new Proto_PetResetInfo());
		private Google.Protobuf.UnknownFieldSet _unknownFields;

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static Google.Protobuf.MessageParser<Proto_PetResetInfo> Parser { get { return _parser; } }

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
		{
			get { return GameReflection.Descriptor.MessageTypes[9]; }
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
		{
			get { return Descriptor; }
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_PetResetInfo()
		{
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_PetResetInfo(Proto_PetResetInfo other) : this()
		{
			vitalbase_ = other.vitalbase_;
			strbase_ = other.strbase_;
			tghbase_ = other.tghbase_;
			quickbase_ = other.quickbase_;
			magicbase_ = other.magicbase_;
			luck_ = other.luck_;
			gold_ = other.gold_;
			crystal_ = other.crystal_;
			useFlag_ = other.useFlag_;
			vitalLock_ = other.vitalLock_;
			strLock_ = other.strLock_;
			tghLock_ = other.tghLock_;
			quickLock_ = other.quickLock_;
			magicLock_ = other.magicLock_;
			unlockNum_ = other.unlockNum_;
			isReset_ = other.isReset_;
			vitalAuto_ = other.vitalAuto_;
			strAuto_ = other.strAuto_;
			tghAuto_ = other.tghAuto_;
			quickAuto_ = other.quickAuto_;
			magicAuto_ = other.magicAuto_;
			stoneItem_ = other.stoneItem_;
			stoneItemid_ = other.stoneItemid_;
			_unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public Proto_PetResetInfo Clone()
		{
			return new Proto_PetResetInfo(this);
		}

		public const int VitalbaseFieldNumber = 1;
		private int vitalbase_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Vitalbase
		{
			get { return vitalbase_; }
			set { vitalbase_ = value; }
		}

		public const int StrbaseFieldNumber = 2;
		private int strbase_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Strbase
		{
			get { return strbase_; }
			set { strbase_ = value; }
		}

		public const int TghbaseFieldNumber = 3;
		private int tghbase_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Tghbase
		{
			get { return tghbase_; }
			set { tghbase_ = value; }
		}

		public const int QuickbaseFieldNumber = 4;
		private int quickbase_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Quickbase
		{
			get { return quickbase_; }
			set { quickbase_ = value; }
		}

		public const int MagicbaseFieldNumber = 5;
		private int magicbase_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Magicbase
		{
			get { return magicbase_; }
			set { magicbase_ = value; }
		}

		public const int LuckFieldNumber = 6;
		private int luck_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Luck
		{
			get { return luck_; }
			set { luck_ = value; }
		}

		public const int GoldFieldNumber = 7;
		private int gold_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Gold
		{
			get { return gold_; }
			set { gold_ = value; }
		}

		public const int CrystalFieldNumber = 8;
		private int crystal_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Crystal
		{
			get { return crystal_; }
			set { crystal_ = value; }
		}

		public const int UseFlagFieldNumber = 9;
		private bool useFlag_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool UseFlag
		{
			get { return useFlag_; }
			set { useFlag_ = value; }
		}

		public const int VitalLockFieldNumber = 10;
		private bool vitalLock_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool VitalLock
		{
			get { return vitalLock_; }
			set { vitalLock_ = value; }
		}

		public const int StrLockFieldNumber = 11;
		private bool strLock_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool StrLock
		{
			get { return strLock_; }
			set { strLock_ = value; }
		}

		public const int TghLockFieldNumber = 12;
		private bool tghLock_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool TghLock
		{
			get { return tghLock_; }
			set { tghLock_ = value; }
		}

		public const int QuickLockFieldNumber = 13;
		private bool quickLock_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool QuickLock
		{
			get { return quickLock_; }
			set { quickLock_ = value; }
		}

		public const int MagicLockFieldNumber = 14;
		private bool magicLock_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool MagicLock
		{
			get { return magicLock_; }
			set { magicLock_ = value; }
		}

		public const int UnlockNumFieldNumber = 15;
		private int unlockNum_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int UnlockNum
		{
			get { return unlockNum_; }
			set { unlockNum_ = value; }
		}

		public const int IsResetFieldNumber = 16;
		private bool isReset_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool IsReset
		{
			get { return isReset_; }
			set { isReset_ = value; }
		}

		public const int VitalAutoFieldNumber = 17;
		private int vitalAuto_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int VitalAuto
		{
			get { return vitalAuto_; }
			set { vitalAuto_ = value; }
		}

		public const int StrAutoFieldNumber = 18;
		private int strAuto_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int StrAuto
		{
			get { return strAuto_; }
			set { strAuto_ = value; }
		}

		public const int TghAutoFieldNumber = 19;
		private int tghAuto_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int TghAuto
		{
			get { return tghAuto_; }
			set { tghAuto_ = value; }
		}

		public const int QuickAutoFieldNumber = 20;
		private int quickAuto_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int QuickAuto
		{
			get { return quickAuto_; }
			set { quickAuto_ = value; }
		}

		public const int MagicAutoFieldNumber = 21;
		private int magicAuto_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int MagicAuto
		{
			get { return magicAuto_; }
			set { magicAuto_ = value; }
		}

		public const int StoneItemFieldNumber = 22;
		private int stoneItem_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int StoneItem
		{
			get { return stoneItem_; }
			set { stoneItem_ = value; }
		}

		public const int StoneItemidFieldNumber = 23;
		private int stoneItemid_;
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int StoneItemid
		{
			get { return stoneItemid_; }
			set { stoneItemid_ = value; }
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other)
		{
			return Equals(other as Proto_PetResetInfo);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(Proto_PetResetInfo other)
		{
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(other, this)) return true;
			if (Vitalbase != other.Vitalbase) return false;
			if (Strbase != other.Strbase) return false;
			if (Tghbase != other.Tghbase) return false;
			if (Quickbase != other.Quickbase) return false;
			if (Magicbase != other.Magicbase) return false;
			if (Luck != other.Luck) return false;
			if (Gold != other.Gold) return false;
			if (Crystal != other.Crystal) return false;
			if (UseFlag != other.UseFlag) return false;
			if (VitalLock != other.VitalLock) return false;
			if (StrLock != other.StrLock) return false;
			if (TghLock != other.TghLock) return false;
			if (QuickLock != other.QuickLock) return false;
			if (MagicLock != other.MagicLock) return false;
			if (UnlockNum != other.UnlockNum) return false;
			if (IsReset != other.IsReset) return false;
			if (VitalAuto != other.VitalAuto) return false;
			if (StrAuto != other.StrAuto) return false;
			if (TghAuto != other.TghAuto) return false;
			if (QuickAuto != other.QuickAuto) return false;
			if (MagicAuto != other.MagicAuto) return false;
			if (StoneItem != other.StoneItem) return false;
			if (StoneItemid != other.StoneItemid) return false;
			return Equals(_unknownFields, other._unknownFields);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode()
		{
			int hash = 1;
			if (Vitalbase != 0) hash ^= Vitalbase.GetHashCode();
			if (Strbase != 0) hash ^= Strbase.GetHashCode();
			if (Tghbase != 0) hash ^= Tghbase.GetHashCode();
			if (Quickbase != 0) hash ^= Quickbase.GetHashCode();
			if (Magicbase != 0) hash ^= Magicbase.GetHashCode();
			if (Luck != 0) hash ^= Luck.GetHashCode();
			if (Gold != 0) hash ^= Gold.GetHashCode();
			if (Crystal != 0) hash ^= Crystal.GetHashCode();
			if (UseFlag != false) hash ^= UseFlag.GetHashCode();
			if (VitalLock != false) hash ^= VitalLock.GetHashCode();
			if (StrLock != false) hash ^= StrLock.GetHashCode();
			if (TghLock != false) hash ^= TghLock.GetHashCode();
			if (QuickLock != false) hash ^= QuickLock.GetHashCode();
			if (MagicLock != false) hash ^= MagicLock.GetHashCode();
			if (UnlockNum != 0) hash ^= UnlockNum.GetHashCode();
			if (IsReset != false) hash ^= IsReset.GetHashCode();
			if (VitalAuto != 0) hash ^= VitalAuto.GetHashCode();
			if (StrAuto != 0) hash ^= StrAuto.GetHashCode();
			if (TghAuto != 0) hash ^= TghAuto.GetHashCode();
			if (QuickAuto != 0) hash ^= QuickAuto.GetHashCode();
			if (MagicAuto != 0) hash ^= MagicAuto.GetHashCode();
			if (StoneItem != 0) hash ^= StoneItem.GetHashCode();
			if (StoneItemid != 0) hash ^= StoneItemid.GetHashCode();
			if (_unknownFields != null)
			{
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString()
		{
			return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			output.WriteRawMessage(this);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
		{
			if (Vitalbase != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Vitalbase);
			}
			if (Strbase != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(Strbase);
			}
			if (Tghbase != 0)
			{
				output.WriteRawTag(24);
				output.WriteInt32(Tghbase);
			}
			if (Quickbase != 0)
			{
				output.WriteRawTag(32);
				output.WriteInt32(Quickbase);
			}
			if (Magicbase != 0)
			{
				output.WriteRawTag(40);
				output.WriteInt32(Magicbase);
			}
			if (Luck != 0)
			{
				output.WriteRawTag(48);
				output.WriteInt32(Luck);
			}
			if (Gold != 0)
			{
				output.WriteRawTag(56);
				output.WriteInt32(Gold);
			}
			if (Crystal != 0)
			{
				output.WriteRawTag(64);
				output.WriteInt32(Crystal);
			}
			if (UseFlag != false)
			{
				output.WriteRawTag(72);
				output.WriteBool(UseFlag);
			}
			if (VitalLock != false)
			{
				output.WriteRawTag(80);
				output.WriteBool(VitalLock);
			}
			if (StrLock != false)
			{
				output.WriteRawTag(88);
				output.WriteBool(StrLock);
			}
			if (TghLock != false)
			{
				output.WriteRawTag(96);
				output.WriteBool(TghLock);
			}
			if (QuickLock != false)
			{
				output.WriteRawTag(104);
				output.WriteBool(QuickLock);
			}
			if (MagicLock != false)
			{
				output.WriteRawTag(112);
				output.WriteBool(MagicLock);
			}
			if (UnlockNum != 0)
			{
				output.WriteRawTag(120);
				output.WriteInt32(UnlockNum);
			}
			if (IsReset != false)
			{
				output.WriteRawTag(128, 1);
				output.WriteBool(IsReset);
			}
			if (VitalAuto != 0)
			{
				output.WriteRawTag(136, 1);
				output.WriteInt32(VitalAuto);
			}
			if (StrAuto != 0)
			{
				output.WriteRawTag(144, 1);
				output.WriteInt32(StrAuto);
			}
			if (TghAuto != 0)
			{
				output.WriteRawTag(152, 1);
				output.WriteInt32(TghAuto);
			}
			if (QuickAuto != 0)
			{
				output.WriteRawTag(160, 1);
				output.WriteInt32(QuickAuto);
			}
			if (MagicAuto != 0)
			{
				output.WriteRawTag(168, 1);
				output.WriteInt32(MagicAuto);
			}
			if (StoneItem != 0)
			{
				output.WriteRawTag(176, 1);
				output.WriteInt32(StoneItem);
			}
			if (StoneItemid != 0)
			{
				output.WriteRawTag(184, 1);
				output.WriteInt32(StoneItemid);
			}
			if (_unknownFields != null)
			{
				_unknownFields.WriteTo(ref output);
			}
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize()
		{
			int size = 0;
			if (Vitalbase != 0) size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Vitalbase);
			if (Strbase != 0) size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Strbase);
			if (Tghbase != 0) size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Tghbase);
			if (Quickbase != 0) size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Quickbase);
			if (Magicbase != 0) size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Magicbase);
			if (Luck != 0) size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Luck);
			if (Gold != 0) size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Gold);
			if (Crystal != 0) size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Crystal);
			if (UseFlag != false) size += 1 + 1;
			if (VitalLock != false) size += 1 + 1;
			if (StrLock != false) size += 1 + 1;
			if (TghLock != false) size += 1 + 1;
			if (QuickLock != false) size += 1 + 1;
			if (MagicLock != false) size += 1 + 1;
			if (UnlockNum != 0) size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(UnlockNum);
			if (IsReset != false) size += 2 + 1;
			if (VitalAuto != 0) size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(VitalAuto);
			if (StrAuto != 0) size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(StrAuto);
			if (TghAuto != 0) size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(TghAuto);
			if (QuickAuto != 0) size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(QuickAuto);
			if (MagicAuto != 0) size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(MagicAuto);
			if (StoneItem != 0) size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(StoneItem);
			if (StoneItemid != 0) size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(StoneItemid);
			if (_unknownFields != null)
			{
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(Proto_PetResetInfo other)
		{
			if (other == null)
			{
				return;
			}
			if (other.Vitalbase != 0) Vitalbase = other.Vitalbase;
			if (other.Strbase != 0) Strbase = other.Strbase;
			if (other.Tghbase != 0) Tghbase = other.Tghbase;
			if (other.Quickbase != 0) Quickbase = other.Quickbase;
			if (other.Magicbase != 0) Magicbase = other.Magicbase;
			if (other.Luck != 0) Luck = other.Luck;
			if (other.Gold != 0) Gold = other.Gold;
			if (other.Crystal != 0) Crystal = other.Crystal;
			if (other.UseFlag != false) UseFlag = other.UseFlag;
			if (other.VitalLock != false) VitalLock = other.VitalLock;
			if (other.StrLock != false) StrLock = other.StrLock;
			if (other.TghLock != false) TghLock = other.TghLock;
			if (other.QuickLock != false) QuickLock = other.QuickLock;
			if (other.MagicLock != false) MagicLock = other.MagicLock;
			if (other.UnlockNum != 0) UnlockNum = other.UnlockNum;
			if (other.IsReset != false) IsReset = other.IsReset;
			if (other.VitalAuto != 0) VitalAuto = other.VitalAuto;
			if (other.StrAuto != 0) StrAuto = other.StrAuto;
			if (other.TghAuto != 0) TghAuto = other.TghAuto;
			if (other.QuickAuto != 0) QuickAuto = other.QuickAuto;
			if (other.MagicAuto != 0) MagicAuto = other.MagicAuto;
			if (other.StoneItem != 0) StoneItem = other.StoneItem;
			if (other.StoneItemid != 0) StoneItemid = other.StoneItemid;
			_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			input.ReadRawMessage(this);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 8:
						Vitalbase = input.ReadInt32();
						break;
					case 16:
						Strbase = input.ReadInt32();
						break;
					case 24:
						Tghbase = input.ReadInt32();
						break;
					case 32:
						Quickbase = input.ReadInt32();
						break;
					case 40:
						Magicbase = input.ReadInt32();
						break;
					case 48:
						Luck = input.ReadInt32();
						break;
					case 56:
						Gold = input.ReadInt32();
						break;
					case 64:
						Crystal = input.ReadInt32();
						break;
					case 72:
						UseFlag = input.ReadBool();
						break;
					case 80:
						VitalLock = input.ReadBool();
						break;
					case 88:
						StrLock = input.ReadBool();
						break;
					case 96:
						TghLock = input.ReadBool();
						break;
					case 104:
						QuickLock = input.ReadBool();
						break;
					case 112:
						MagicLock = input.ReadBool();
						break;
					case 120:
						UnlockNum = input.ReadInt32();
						break;
					case 128:
						IsReset = input.ReadBool();
						break;
					case 136:
						VitalAuto = input.ReadInt32();
						break;
					case 144:
						StrAuto = input.ReadInt32();
						break;
					case 152:
						TghAuto = input.ReadInt32();
						break;
					case 160:
						QuickAuto = input.ReadInt32();
						break;
					case 168:
						MagicAuto = input.ReadInt32();
						break;
					case 176:
						StoneItem = input.ReadInt32();
						break;
					case 184:
						StoneItemid = input.ReadInt32();
						break;
				}
			}
		}
	}
}

#endregion Designer generated code
