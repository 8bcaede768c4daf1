/*
 * Defines a protobuf message for one shop sale entry, made of four int32 fields numbered 1 to 4:
 * Index, Price, MinNum and Pile. Reading runs MergeFrom(CodedInputStream) into InternalMergeFrom,
 * which matches each wire tag to a setter. Writing runs WriteTo into InternalWriteTo, which skips
 * zero-valued fields. CalculateSize must agree with InternalWriteTo, and Equals, GetHashCode,
 * MergeFrom and the copy constructor each list the same four fields, so a new field has to be
 * added to all of them. Unrecognised tags are kept in _unknownFields and written back out.
 */
using Elravex;

#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto {

  /// <summary>商店出售物品模板</summary>
  public sealed class Proto_ShopSellItemData : pb::IMessage<Proto_ShopSellItemData>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates a new empty instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<Proto_ShopSellItemData> _parser = new pb::MessageParser<Proto_ShopSellItemData>(() => new Proto_ShopSellItemData());
    /// <summary>
    /// Receives fields whose tags match no case in InternalMergeFrom; it stays null until the first
    /// such field is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pb::MessageParser<Proto_ShopSellItemData> Parser { get { return _parser; } }

    /// <summary>
    /// Looked up by position in the same GameReflection descriptor list that Proto_ShopBuyItemData
    /// indexes; ToString's JSON output reads field names from it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GameReflection.Descriptor.MessageTypes[100]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopSellItemData() {
    }

    /// <summary>
    /// All four fields are plain ints, so copying them one by one is a complete copy; only the
    /// unknown-field set needs its own clone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopSellItemData(Proto_ShopSellItemData other) : this() {
      index_ = other.index_;
      price_ = other.price_;
      minNum_ = other.minNum_;
      pile_ = other.pile_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopSellItemData Clone() {
      return new Proto_ShopSellItemData(this);
    }

    /// <summary>Field number for the "index" field.</summary>
    public const int IndexFieldNumber = 1;
    /// <summary>
    /// Like the other three fields, 0 doubles as absent: it is neither written, hashed nor merged.
    /// </summary>
    private int index_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Index {
      get { return index_; }
      set {
        index_ = value;
      }
    }

    /// <summary>Field number for the "price" field.</summary>
    public const int PriceFieldNumber = 2;
    private int price_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Price {
      get { return price_; }
      set {
        price_ = value;
      }
    }

    /// <summary>Field number for the "minNum" field.</summary>
    public const int MinNumFieldNumber = 3;
    private int minNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MinNum {
      get { return minNum_; }
      set {
        minNum_ = value;
      }
    }

    /// <summary>Field number for the "pile" field.</summary>
    public const int PileFieldNumber = 4;
    private int pile_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Pile {
      get { return pile_; }
      set {
        pile_ = value;
      }
    }

    /// <summary>
    /// Any argument that is not a Proto_ShopSellItemData becomes null through the as cast and
    /// compares unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Proto_ShopSellItemData);
    }

    /// <summary>
    /// Equal when all four ints match and the unknown-field sets are equal, with two null sets
    /// counting as equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_ShopSellItemData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Index != other.Index) return false;
      if (Price != other.Price) return false;
      if (MinNum != other.MinNum) return false;
      if (Pile != other.Pile) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // XOR of the non-zero fields into a seed of 1. Index = 3 and Price = 10 give 1 ^ 3 ^ 10 = 8.
      // Collisions are possible: Index = 2 with Price = 2 gives 1, the same as an empty message,
      // and Equals still tells them apart.
      int hash = 1;
      if (Index != 0) hash ^= Index.GetHashCode();
      if (Price != 0) hash ^= Price.GetHashCode();
      if (MinNum != 0) hash ^= MinNum.GetHashCode();
      if (Pile != 0) hash ^= Pile.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tags are (field number << 3) | 0 for varints, so fields 1 to 4 use 8, 16, 24 and 32; a
      // zero field writes nothing at all.
      if (Index != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Index);
      }
      if (Price != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Price);
      }
      if (MinNum != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(MinNum);
      }
      if (Pile != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Pile);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Each set field costs one tag byte plus its varint: Index = 1 adds 2, MinNum = 200 adds 3,
      // and any negative value adds 11 because int32 varints sign-extend to 10 bytes.
      int size = 0;
      if (Index != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
      }
      if (Price != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Price);
      }
      if (MinNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinNum);
      }
      if (Pile != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pile);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_ShopSellItemData other) {
      // Non-zero values in other overwrite ours and zero values leave ours alone, so other.MinNum
      // = 0 cannot clear an existing MinNum; a null other is ignored.
      if (other == null) {
        return;
      }
      if (other.Index != 0) {
        Index = other.Index;
      }
      if (other.Price != 0) {
        Price = other.Price;
      }
      if (other.MinNum != 0) {
        MinNum = other.MinNum;
      }
      if (other.Pile != 0) {
        Pile = other.Pile;
      }
      // Unknown fields from both messages are combined here.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges stream contents into the current values rather than resetting first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // Ends when ReadTag returns 0. A tag with a known field number but the wrong wire type, such
      // as 10 for field 1 sent as length-delimited, matches no case and is kept as unknown instead
      // of being read as Index. Repeated occurrences of a field leave the last value.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Index = input.ReadInt32();
            break;
          }
          case 16: {
            Price = input.ReadInt32();
            break;
          }
          case 24: {
            MinNum = input.ReadInt32();
            break;
          }
          case 32: {
            Pile = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
