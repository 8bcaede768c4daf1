using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Proto
{
    public sealed class Proto_SC_Frame : IMessage<Proto_SC_Frame>, IMessage, IEquatable<Proto_SC_Frame>, IDeepCloneable<Proto_SC_Frame>, IBufferMessage
    {
        private static readonly MessageParser<Proto_SC_Frame> _parser = new MessageParser<Proto_SC_Frame>(() => new Proto_SC_Frame());
        private UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Proto_SC_Frame> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return GameReflection.Descriptor.MessageTypes[188]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Proto_SC_Frame()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Proto_SC_Frame(Proto_SC_Frame other) : this()
        {
            type_ = other.type_;
            data_ = other.data_.Clone();
            usedata_ = other.usedata_ != null ? other.usedata_.Clone() : null;
            skin_ = other.skin_.Clone();
            heads_ = other.heads_.Clone();
            headUseIndex_ = other.headUseIndex_;
            barras_ = other.barras_.Clone();
            barrasUseIndex_ = other.barrasUseIndex_;
            btchaboxs_ = other.btchaboxs_.Clone();
            battleChatBoxUseIndex_ = other.battleChatBoxUseIndex_;
            rideSkin_ = other.rideSkin_.Clone();
            rideUseIndex_ = other.rideUseIndex_;
            roleHalo_ = other.roleHalo_.Clone();
            haloUseIndex_ = other.haloUseIndex_;
            kUid_ = other.kUid_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Proto_SC_Frame Clone()
        {
            return new Proto_SC_Frame(this);
        }

        public const int TypeFieldNumber = 1;
        private string type_ = "";
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Type
        {
            get { return type_; }
            set { type_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int DataFieldNumber = 2;
        private static readonly FieldCodec<Proto_FrameData> _repeated_data_codec
            = FieldCodec.ForMessage(18, Proto_FrameData.Parser);
        private readonly RepeatedField<Proto_FrameData> data_ = new RepeatedField<Proto_FrameData>();
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<Proto_FrameData> Data
        {
            get { return data_; }
        }

        public const int UsedataFieldNumber = 3;
        private Proto_UseData usedata_;
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Proto_UseData Usedata
        {
            get { return usedata_; }
            set { usedata_ = value; }
        }

        public const int SkinFieldNumber = 4;
        private static readonly FieldCodec<Proto_SkinData> _repeated_skin_codec
            = FieldCodec.ForMessage(34, Proto_SkinData.Parser);
        private readonly RepeatedField<Proto_SkinData> skin_ = new RepeatedField<Proto_SkinData>();
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<Proto_SkinData> Skin
        {
            get { return skin_; }
        }

        public const int HeadsFieldNumber = 5;
        private static readonly FieldCodec<Proto_HeadGearData> _repeated_heads_codec
            = FieldCodec.ForMessage(42, Proto_HeadGearData.Parser);
        private readonly RepeatedField<Proto_HeadGearData> heads_ = new RepeatedField<Proto_HeadGearData>();
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<Proto_HeadGearData> Heads
        {
            get { return heads_; }
        }

        public const int HeadUseIndexFieldNumber = 6;
        private int headUseIndex_;
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int HeadUseIndex
        {
            get { return headUseIndex_; }
            set { headUseIndex_ = value; }
        }

        public const int BarrasFieldNumber = 7;
        private static readonly FieldCodec<Proto_BarrageData> _repeated_barras_codec
            = FieldCodec.ForMessage(58, Proto_BarrageData.Parser);
        private readonly RepeatedField<Proto_BarrageData> barras_ = new RepeatedField<Proto_BarrageData>();
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<Proto_BarrageData> Barras
        {
            get { return barras_; }
        }

        public const int BarrasUseIndexFieldNumber = 8;
        private int barrasUseIndex_;
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int BarrasUseIndex
        {
            get { return barrasUseIndex_; }
            set { barrasUseIndex_ = value; }
        }

        public const int BtchaboxsFieldNumber = 9;
        private static readonly FieldCodec<Proto_BattleChatBoxFrame> _repeated_btchaboxs_codec
            = FieldCodec.ForMessage(74, Proto_BattleChatBoxFrame.Parser);
        private readonly RepeatedField<Proto_BattleChatBoxFrame> btchaboxs_ = new RepeatedField<Proto_BattleChatBoxFrame>();
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<Proto_BattleChatBoxFrame> Btchaboxs
        {
            get { return btchaboxs_; }
        }

        public const int BattleChatBoxUseIndexFieldNumber = 10;
        private int battleChatBoxUseIndex_;
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int BattleChatBoxUseIndex
        {
            get { return battleChatBoxUseIndex_; }
            set { battleChatBoxUseIndex_ = value; }
        }

        public const int RideSkinFieldNumber = 11;
        private static readonly FieldCodec<Proto_RideSkinData> _repeated_rideSkin_codec
            = FieldCodec.ForMessage(90, Proto_RideSkinData.Parser);
        private readonly RepeatedField<Proto_RideSkinData> rideSkin_ = new RepeatedField<Proto_RideSkinData>();
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<Proto_RideSkinData> RideSkin
        {
            get { return rideSkin_; }
        }

        public const int RideUseIndexFieldNumber = 12;
        private int rideUseIndex_;
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int RideUseIndex
        {
            get { return rideUseIndex_; }
            set { rideUseIndex_ = value; }
        }

        public const int RoleHaloFieldNumber = 13;
        private static readonly FieldCodec<Proto_RoleHaloData> _repeated_roleHalo_codec
            = FieldCodec.ForMessage(106, Proto_RoleHaloData.Parser);
        private readonly RepeatedField<Proto_RoleHaloData> roleHalo_ = new RepeatedField<Proto_RoleHaloData>();
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<Proto_RoleHaloData> RoleHalo
        {
            get { return roleHalo_; }
        }

        public const int HaloUseIndexFieldNumber = 14;
        private int haloUseIndex_;
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int HaloUseIndex
        {
            get { return haloUseIndex_; }
            set { haloUseIndex_ = value; }
        }

        public const int KUidFieldNumber = 99;
        private string kUid_ = "";
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string KUid
        {
            get { return kUid_; }
            set { kUid_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as Proto_SC_Frame);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Proto_SC_Frame other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Type != other.Type) return false;
            if (!data_.Equals(other.data_)) return false;
            if (!object.Equals(Usedata, other.Usedata)) return false;
            if (!skin_.Equals(other.skin_)) return false;
            if (!heads_.Equals(other.heads_)) return false;
            if (HeadUseIndex != other.HeadUseIndex) return false;
            if (!barras_.Equals(other.barras_)) return false;
            if (BarrasUseIndex != other.BarrasUseIndex) return false;
            if (!btchaboxs_.Equals(other.btchaboxs_)) return false;
            if (BattleChatBoxUseIndex != other.BattleChatBoxUseIndex) return false;
            if (!rideSkin_.Equals(other.rideSkin_)) return false;
            if (RideUseIndex != other.RideUseIndex) return false;
            if (!roleHalo_.Equals(other.roleHalo_)) return false;
            if (HaloUseIndex != other.HaloUseIndex) return false;
            if (KUid != other.KUid) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Type.Length != 0) hash ^= Type.GetHashCode();
            hash ^= data_.GetHashCode();
            if (usedata_ != null) hash ^= Usedata.GetHashCode();
            hash ^= skin_.GetHashCode();
            hash ^= heads_.GetHashCode();
            if (HeadUseIndex != 0) hash ^= HeadUseIndex.GetHashCode();
            hash ^= barras_.GetHashCode();
            if (BarrasUseIndex != 0) hash ^= BarrasUseIndex.GetHashCode();
            hash ^= btchaboxs_.GetHashCode();
            if (BattleChatBoxUseIndex != 0) hash ^= BattleChatBoxUseIndex.GetHashCode();
            hash ^= rideSkin_.GetHashCode();
            if (RideUseIndex != 0) hash ^= RideUseIndex.GetHashCode();
            hash ^= roleHalo_.GetHashCode();
            if (HaloUseIndex != 0) hash ^= HaloUseIndex.GetHashCode();
            if (KUid.Length != 0) hash ^= KUid.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (Type.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Type);
            }
            data_.WriteTo(ref output, _repeated_data_codec);
            if (usedata_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Usedata);
            }
            skin_.WriteTo(ref output, _repeated_skin_codec);
            heads_.WriteTo(ref output, _repeated_heads_codec);
            if (HeadUseIndex != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(HeadUseIndex);
            }
            barras_.WriteTo(ref output, _repeated_barras_codec);
            if (BarrasUseIndex != 0)
            {
                output.WriteRawTag(64);
                output.WriteInt32(BarrasUseIndex);
            }
            btchaboxs_.WriteTo(ref output, _repeated_btchaboxs_codec);
            if (BattleChatBoxUseIndex != 0)
            {
                output.WriteRawTag(80);
                output.WriteInt32(BattleChatBoxUseIndex);
            }
            rideSkin_.WriteTo(ref output, _repeated_rideSkin_codec);
            if (RideUseIndex != 0)
            {
                output.WriteRawTag(96);
                output.WriteInt32(RideUseIndex);
            }
            roleHalo_.WriteTo(ref output, _repeated_roleHalo_codec);
            if (HaloUseIndex != 0)
            {
                output.WriteRawTag(112);
                output.WriteInt32(HaloUseIndex);
            }
            if (KUid.Length != 0)
            {
                output.WriteRawTag(154, 6);
                output.WriteString(KUid);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (Type.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Type);
            }
            size += data_.CalculateSize(_repeated_data_codec);
            if (usedata_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Usedata);
            }
            size += skin_.CalculateSize(_repeated_skin_codec);
            size += heads_.CalculateSize(_repeated_heads_codec);
            if (HeadUseIndex != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(HeadUseIndex);
            }
            size += barras_.CalculateSize(_repeated_barras_codec);
            if (BarrasUseIndex != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(BarrasUseIndex);
            }
            size += btchaboxs_.CalculateSize(_repeated_btchaboxs_codec);
            if (BattleChatBoxUseIndex != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(BattleChatBoxUseIndex);
            }
            size += rideSkin_.CalculateSize(_repeated_rideSkin_codec);
            if (RideUseIndex != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(RideUseIndex);
            }
            size += roleHalo_.CalculateSize(_repeated_roleHalo_codec);
            if (HaloUseIndex != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(HaloUseIndex);
            }
            if (KUid.Length != 0)
            {
                size += 2 + CodedOutputStream.ComputeStringSize(KUid);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Proto_SC_Frame other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Type.Length != 0)
            {
                Type = other.Type;
            }
            data_.Add(other.data_);
            if (other.usedata_ != null)
            {
                if (usedata_ == null)
                {
                    Usedata = new Proto_UseData();
                }
                Usedata.MergeFrom(other.Usedata);
            }
            skin_.Add(other.skin_);
            heads_.Add(other.heads_);
            if (other.HeadUseIndex != 0)
            {
                HeadUseIndex = other.HeadUseIndex;
            }
            barras_.Add(other.barras_);
            if (other.BarrasUseIndex != 0)
            {
                BarrasUseIndex = other.BarrasUseIndex;
            }
            btchaboxs_.Add(other.btchaboxs_);
            if (other.BattleChatBoxUseIndex != 0)
            {
                BattleChatBoxUseIndex = other.BattleChatBoxUseIndex;
            }
            rideSkin_.Add(other.rideSkin_);
            if (other.RideUseIndex != 0)
            {
                RideUseIndex = other.RideUseIndex;
            }
            roleHalo_.Add(other.roleHalo_);
            if (other.HaloUseIndex != 0)
            {
                HaloUseIndex = other.HaloUseIndex;
            }
            if (other.KUid.Length != 0)
            {
                KUid = other.KUid;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        Type = input.ReadString();
                        break;
                    case 18:
                        data_.AddEntriesFrom(ref input, _repeated_data_codec);
                        break;
                    case 26:
                        if (usedata_ == null)
                        {
                            Usedata = new Proto_UseData();
                        }
                        input.ReadMessage(Usedata);
                        break;
                    case 34:
                        skin_.AddEntriesFrom(ref input, _repeated_skin_codec);
                        break;
                    case 42:
                        heads_.AddEntriesFrom(ref input, _repeated_heads_codec);
                        break;
                    case 48:
                        HeadUseIndex = input.ReadInt32();
                        break;
                    case 58:
                        barras_.AddEntriesFrom(ref input, _repeated_barras_codec);
                        break;
                    case 64:
                        BarrasUseIndex = input.ReadInt32();
                        break;
                    case 74:
                        btchaboxs_.AddEntriesFrom(ref input, _repeated_btchaboxs_codec);
                        break;
                    case 80:
                        BattleChatBoxUseIndex = input.ReadInt32();
                        break;
                    case 90:
                        rideSkin_.AddEntriesFrom(ref input, _repeated_rideSkin_codec);
                        break;
                    case 96:
                        RideUseIndex = input.ReadInt32();
                        break;
                    case 106:
                        roleHalo_.AddEntriesFrom(ref input, _repeated_roleHalo_codec);
                        break;
                    case 112:
                        HaloUseIndex = input.ReadInt32();
                        break;
                    case 794:
                        KUid = input.ReadString();
                        break;
                }
            }
        }
    }
}
