using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

#pragma warning disable 61
public sealed class Proto_CS_OfflineTrade : Google.Protobuf.IMessage<Proto_CS_OfflineTrade>, IMessage, IEquatable<Proto_CS_OfflineTrade>, IDeepCloneable<Proto_CS_OfflineTrade>, IBufferMessage
{
    //数据包结构
    private static readonly MessageParser<Proto_CS_OfflineTrade> _parser = new MessageParser<Proto_CS_OfflineTrade>(() => new Proto_CS_OfflineTrade());
    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<Proto_CS_OfflineTrade> Parser { get { return _parser; } }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor
    {
        get { return GameReflection.Descriptor.MessageTypes[471]; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Proto_CS_OfflineTrade()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Proto_CS_OfflineTrade(Proto_CS_OfflineTrade other) : this()
    {
        type_ = other.type_;
        price_ = other.price_;
        items_ = other.items_.Clone();
        pets_ = other.pets_.Clone();
        crystalCoin_ = other.crystalCoin_;
        qq_ = other.qq_;
        playerName_ = other.playerName_;
        alipayAccount_ = other.alipayAccount_;
        token_ = other.token_;
        orderId_ = other.orderId_;
        kUid_ = other.kUid_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Proto_CS_OfflineTrade Clone()
    {
        return new Proto_CS_OfflineTrade(this);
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

    public const int PriceFieldNumber = 2;
    private int price_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int Price
    {
        get { return price_; }
        set { price_ = value; }
    }

    public const int ItemsFieldNumber = 3;
    private static readonly FieldCodec<int> _repeated_items_codec = FieldCodec.ForInt32(26);
    private readonly RepeatedField<int> items_ = new RepeatedField<int>();
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RepeatedField<int> Items
    {
        get { return items_; }
    }

    public const int PetsFieldNumber = 4;
    private static readonly FieldCodec<int> _repeated_pets_codec = FieldCodec.ForInt32(34);
    private readonly RepeatedField<int> pets_ = new RepeatedField<int>();
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RepeatedField<int> Pets
    {
        get { return pets_; }
    }

    public const int CrystalCoinFieldNumber = 5;
    private int crystalCoin_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CrystalCoin
    {
        get { return crystalCoin_; }
        set { crystalCoin_ = value; }
    }

    public const int QqFieldNumber = 8;
    private string qq_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Qq
    {
        get { return qq_; }
        set { qq_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int PlayerNameFieldNumber = 9;
    private string playerName_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string PlayerName
    {
        get { return playerName_; }
        set { playerName_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int AlipayAccountFieldNumber = 10;
    private string alipayAccount_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string AlipayAccount
    {
        get { return alipayAccount_; }
        set { alipayAccount_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int TokenFieldNumber = 11;
    private string token_ = "";
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Token
    {
        get { return token_; }
        set { token_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int OrderIdFieldNumber = 12;
    private long orderId_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public long OrderId
    {
        get { return orderId_; }
        set { orderId_ = value; }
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
        return Equals(other as Proto_CS_OfflineTrade);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(Proto_CS_OfflineTrade other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        if (Type != other.Type) return false;
        if (Price != other.Price) return false;
        if (!items_.Equals(other.items_)) return false;
        if (!pets_.Equals(other.pets_)) return false;
        if (CrystalCoin != other.CrystalCoin) return false;
        if (Qq != other.Qq) return false;
        if (PlayerName != other.PlayerName) return false;
        if (AlipayAccount != other.AlipayAccount) return false;
        if (Token != other.Token) return false;
        if (OrderId != other.OrderId) return false;
        if (KUid != other.KUid) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Type.Length != 0) hash ^= Type.GetHashCode();
        if (Price != 0) hash ^= Price.GetHashCode();
        hash ^= items_.GetHashCode();
        hash ^= pets_.GetHashCode();
        if (CrystalCoin != 0) hash ^= CrystalCoin.GetHashCode();
        if (Qq.Length != 0) hash ^= Qq.GetHashCode();
        if (PlayerName.Length != 0) hash ^= PlayerName.GetHashCode();
        if (AlipayAccount.Length != 0) hash ^= AlipayAccount.GetHashCode();
        if (Token.Length != 0) hash ^= Token.GetHashCode();
        if (OrderId != 0L) hash ^= OrderId.GetHashCode();
        if (KUid.Length != 0) hash ^= KUid.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
        if (Price != 0)
        {
            output.WriteRawTag(16);
            output.WriteInt32(Price);
        }
        items_.WriteTo(ref output, _repeated_items_codec);
        pets_.WriteTo(ref output, _repeated_pets_codec);
        if (CrystalCoin != 0)
        {
            output.WriteRawTag(40);
            output.WriteInt32(CrystalCoin);
        }
        if (Qq.Length != 0)
        {
            output.WriteRawTag(66);
            output.WriteString(Qq);
        }
        if (PlayerName.Length != 0)
        {
            output.WriteRawTag(74);
            output.WriteString(PlayerName);
        }
        if (AlipayAccount.Length != 0)
        {
            output.WriteRawTag(82);
            output.WriteString(AlipayAccount);
        }
        if (Token.Length != 0)
        {
            output.WriteRawTag(90);
            output.WriteString(Token);
        }
        if (OrderId != 0L)
        {
            output.WriteRawTag(96);
            output.WriteInt64(OrderId);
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
        if (Type.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Type);
        if (Price != 0) size += 1 + CodedOutputStream.ComputeInt32Size(Price);
        size += items_.CalculateSize(_repeated_items_codec);
        size += pets_.CalculateSize(_repeated_pets_codec);
        if (CrystalCoin != 0) size += 1 + CodedOutputStream.ComputeInt32Size(CrystalCoin);
        if (Qq.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Qq);
        if (PlayerName.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(PlayerName);
        if (AlipayAccount.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(AlipayAccount);
        if (Token.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Token);
        if (OrderId != 0L) size += 1 + CodedOutputStream.ComputeInt64Size(OrderId);
        if (KUid.Length != 0) size += 2 + CodedOutputStream.ComputeStringSize(KUid);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(Proto_CS_OfflineTrade other)
    {
        if (other == null) return;
        if (other.Type.Length != 0) Type = other.Type;
        if (other.Price != 0) Price = other.Price;
        items_.Add(other.items_);
        pets_.Add(other.pets_);
        if (other.CrystalCoin != 0) CrystalCoin = other.CrystalCoin;
        if (other.Qq.Length != 0) Qq = other.Qq;
        if (other.PlayerName.Length != 0) PlayerName = other.PlayerName;
        if (other.AlipayAccount.Length != 0) AlipayAccount = other.AlipayAccount;
        if (other.Token.Length != 0) Token = other.Token;
        if (other.OrderId != 0L) OrderId = other.OrderId;
        if (other.KUid.Length != 0) KUid = other.KUid;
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
                case 16:
                    Price = input.ReadInt32();
                    break;
                case 24:
                case 26:
                    items_.AddEntriesFrom(ref input, _repeated_items_codec);
                    break;
                case 32:
                case 34:
                    pets_.AddEntriesFrom(ref input, _repeated_pets_codec);
                    break;
                case 40:
                    CrystalCoin = input.ReadInt32();
                    break;
                case 66:
                    Qq = input.ReadString();
                    break;
                case 74:
                    PlayerName = input.ReadString();
                    break;
                case 82:
                    AlipayAccount = input.ReadString();
                    break;
                case 90:
                    Token = input.ReadString();
                    break;
                case 96:
                    OrderId = input.ReadInt64();
                    break;
                case 794:
                    KUid = input.ReadString();
                    break;
            }
        }
    }
}
