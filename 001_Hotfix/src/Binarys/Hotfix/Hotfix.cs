/*
 * Defines two protobuf message classes with the same shape: a string field numbered 1 and three
 * int32 fields numbered 2 to 4, plus a set of fields whose tags were not recognized. Writing
 * starts at WriteTo, which passes through the library's WriteRawMessage into InternalWriteTo.
 * Reading starts at Parser or MergeFrom(CodedInputStream), which pass through ReadRawMessage into
 * InternalMergeFrom. CalculateSize must give the same byte count that InternalWriteTo produces. A
 * field left at its default (empty string or zero) is neither written, sized, hashed nor merged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Random = System.Random;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Diagnostics;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;
using Newtonsoft.Json.Linq;

/// <summary>
/// Message with Name (1), Grano (2), Price (3) and Index (4); its reflection descriptor is entry
/// 101 of GameReflection's message list.
/// </summary>
public sealed class Proto_ShopAppraisalItemData : Google.Protobuf.IMessage<Proto_ShopAppraisalItemData>, Google.Protobuf.IMessage, System.IEquatable<Proto_ShopAppraisalItemData>, Google.Protobuf.IDeepCloneable<Proto_ShopAppraisalItemData>, Google.Protobuf.IBufferMessage
{
    /// <summary>
    /// Holds any wire fields this class does not recognize, so they survive a read and a later
    /// write. It is null until one is read or merged, and clone, equality, hashing, writing and
    /// sizing all carry it along.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.MessageParser<Proto_ShopAppraisalItemData> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor { get { return global::GameReflection.Descriptor.MessageTypes[101]; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor { get { return Descriptor; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopAppraisalItemData()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopAppraisalItemData(Proto_ShopAppraisalItemData other) : this()
    {
        name_ = other.name_;
        grano_ = other.grano_;
        price_ = other.price_;
        index_ = other.index_;
        _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopAppraisalItemData Clone()
    {
        return new Proto_ShopAppraisalItemData(this);
    }
    public const int NameFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, and the setter refuses null, so the Name.Length checks below
    /// never meet a null.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name
    {
        get { return name_; }
        set
        {
            // CheckNotNull throws ArgumentNullException for null, so a missing name must be stored
            // as "".
            name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    
    public const int GranoFieldNumber = 2;
    private int grano_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Grano
    {
        get { return grano_; }
        set
        {
            grano_ = value;
        }
    }
    
    public const int PriceFieldNumber = 3;
    private int price_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Price
    {
        get { return price_; }
        set
        {
            price_ = value;
        }
    }
    
    public const int IndexFieldNumber = 4;
    private int index_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Index
    {
        get { return index_; }
        set
        {
            index_ = value;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as Proto_ShopAppraisalItemData);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_ShopAppraisalItemData other)
    {
        // Null gives false and the same instance gives true. After that the four fields are
        // compared in order, and then the unknown fields. The static object.Equals treats two null
        // sets as equal.
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (Name != other.Name) return false;
        if (Grano != other.Grano) return false;
        if (Price != other.Price) return false;
        if (Index != other.Index) return false;
        return Equals(_unknownFields, other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode()
    {
        // Starts at 1 and XORs in only non-default fields, so an all-default message with no
        // unknown fields hashes to 1. Messages that Equals calls equal always get equal hashes.
        int hash = 1;
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Grano != 0) hash ^= Grano.GetHashCode();
        if (Price != 0) hash ^= Price.GetHashCode();
        if (Index != 0) hash ^= Index.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString()
    {
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output)
    {
        // WriteRawMessage calls back into InternalWriteTo below through IBufferMessage.
        output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
    {
        // Proto3 rule: a field equal to its default is skipped, so Price = 0 sends nothing and
        // reads back as 0 because the field starts at 0.
        if (Name.Length != 0) {
            // A tag is (field number << 3) | wire type, so 10 = (1 << 3) | 2 marks field 1 as
            // length-delimited.
            output.WriteRawTag(10);
            output.WriteString(Name);
        }
        if (Grano != 0) {
            // 16 = (2 << 3) | 0, which marks field 2 as a varint.
            output.WriteRawTag(16);
            output.WriteInt32(Grano);
        }
        if (Price != 0) {
            // 24 = (3 << 3) | 0, which marks field 3 as a varint.
            output.WriteRawTag(24);
            output.WriteInt32(Price);
        }
        if (Index != 0) {
            // 32 = (4 << 3) | 0, which marks field 4 as a varint.
            output.WriteRawTag(32);
            output.WriteInt32(Index);
        }
        // Unknown fields are written after the known ones, in the order they were stored.
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize()
    {
        // Mirrors InternalWriteTo step for step. Each tag costs 1 byte because tags below 128 fit
        // in one varint byte. For example, Price = 300 is the varint AC 02, so it costs 1 + 2 = 3
        // bytes, and Name = "abc" costs 1 tag + 1 length + 3 = 5 bytes. A negative int32 is
        // sign-extended and always takes 10 bytes.
        int size = 0;
        if (Name.Length != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
        }
        if (Grano != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Grano);
        }
        if (Price != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Price);
        }
        if (Index != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Index);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_ShopAppraisalItemData other)
    {
        // Merging from null leaves this message unchanged.
        if (other == null)
        {
            return;
        }
        // Only non-default values overwrite, so a merge can never reset a field back to "" or 0.
        if (other.Name.Length != 0) {
            Name = other.Name;
        }
        if (other.Grano != 0) {
            Grano = other.Grano;
        }
        if (other.Price != 0) {
            Price = other.Price;
        }
        if (other.Index != 0) {
            Index = other.Index;
        }
        // Appends the other message's unknown fields to this one's, creating the set if this one
        // had none.
        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Google.Protobuf.CodedInputStream input)
    {
        // Fields are merged onto the current values rather than replacing the whole message, so
        // read into a fresh instance when it should hold only the input.
        input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
    {
        uint tag;
        // ReadTag returns 0 at the end of the input or the current length limit, and that ends the
        // loop.
        while ((tag = input.ReadTag()) != 0)
        {
            switch(tag)
            {
                default:
                    // This catches any tag other than the four below. That includes a known field
                    // number with an unexpected wire type, such as 18 = (2 << 3) | 2. Such tags
                    // are kept in _unknownFields instead of failing.
                    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    // If a field occurs more than once, each occurrence overwrites the last, so
                    // the final value wins.
                    Name = input.ReadString();
                    break;
                }
                case 16: {
                    Grano = input.ReadInt32();
                    break;
                }
                case 24: {
                    Price = input.ReadInt32();
                    break;
                }
                case 32: {
                    Index = input.ReadInt32();
                    break;
                }
            }
        }
    }
    /// <summary>
    /// The factory makes an empty instance for each parse, so parsed messages share no state.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<Proto_ShopAppraisalItemData> _parser = new Google.Protobuf.MessageParser<Proto_ShopAppraisalItemData>(() => new Proto_ShopAppraisalItemData());
}
/// <summary>
/// Same four fields, tags, defaults and unknown-field handling as Proto_ShopAppraisalItemData; only
/// the type and the descriptor entry (102) differ. Editing one class does not change the other.
/// </summary>
public sealed class Proto_ShopRepairlItemData : Google.Protobuf.IMessage<Proto_ShopRepairlItemData>, Google.Protobuf.IMessage, System.IEquatable<Proto_ShopRepairlItemData>, Google.Protobuf.IDeepCloneable<Proto_ShopRepairlItemData>, Google.Protobuf.IBufferMessage
{
    /// <summary>
    /// Like the other class, this set is null until unrecognized input arrives and is then kept for
    /// round trips.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.MessageParser<Proto_ShopRepairlItemData> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor { get { return global::GameReflection.Descriptor.MessageTypes[102]; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor { get { return Descriptor; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopRepairlItemData()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopRepairlItemData(Proto_ShopRepairlItemData other) : this()
    {
        name_ = other.name_;
        grano_ = other.grano_;
        price_ = other.price_;
        index_ = other.index_;
        _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Proto_ShopRepairlItemData Clone()
    {
        return new Proto_ShopRepairlItemData(this);
    }
    public const int NameFieldNumber = 1;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name
    {
        get { return name_; }
        set
        {
            // The null check keeps the invariant that Name is "" at the least, which sizing,
            // hashing and writing all depend on.
            name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public const int GranoFieldNumber = 2;
    private int grano_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Grano
    {
        get { return grano_; }
        set
        {
            grano_ = value;
        }
    }
    public const int PriceFieldNumber = 3;
    private int price_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Price
    {
        get { return price_; }
        set
        {
            price_ = value;
        }
    }
    public const int IndexFieldNumber = 4;
    private int index_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Index
    {
        get { return index_; }
        set
        {
            index_ = value;
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as Proto_ShopRepairlItemData);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Proto_ShopRepairlItemData other)
    {
        // Unknown fields take part in equality, so two messages with identical known fields can
        // still differ if one carried extra wire data.
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (Name != other.Name) return false;
        if (Grano != other.Grano) return false;
        if (Price != other.Price) return false;
        if (Index != other.Index) return false;
        return Equals(_unknownFields, other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode()
    {
        // Zero-valued fields contribute nothing, so a message with Index = 0 hashes the same as
        // one where Index was never set.
        int hash = 1;
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Grano != 0) hash ^= Grano.GetHashCode();
        if (Price != 0) hash ^= Price.GetHashCode();
        if (Index != 0) hash ^= Index.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString()
    {
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output)
    {
        // Routes to InternalWriteTo through the library's buffer-message path.
        output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
    {
        // Skipping the empty Name keeps the output consistent with CalculateSize, which skips it
        // under the same condition.
        if (Name.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Name);
        }
        if (Grano != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(Grano);
        }
        if (Price != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(Price);
        }
        if (Index != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(Index);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize()
    {
        // Any change to the write conditions or tags must be repeated here, or the buffer sized
        // from this value would not match the bytes written.
        int size = 0;
        if (Name.Length != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
        }
        if (Grano != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Grano);
        }
        if (Price != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Price);
        }
        if (Index != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Index);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Proto_ShopRepairlItemData other)
    {
        // Null input is a no-op rather than an error.
        if (other == null)
        {
            return;
        }
        // Merging into a message is an overlay: only fields the other message has set to
        // non-default values replace this one's.
        if (other.Name.Length != 0) {
            Name = other.Name;
        }
        if (other.Grano != 0) {
            Grano = other.Grano;
        }
        if (other.Price != 0) {
            Price = other.Price;
        }
        if (other.Index != 0) {
            Index = other.Index;
        }
        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Google.Protobuf.CodedInputStream input)
    {
        // Values already present remain unless the input overwrites them.
        input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
    {
        uint tag;
        // The loop runs until ReadTag reports 0 at the end of the data.
        while ((tag = input.ReadTag()) != 0)
        {
            switch(tag)
            {
                default:
                    // Unexpected tags are stored rather than rejected, so input from a newer
                    // schema still parses.
                    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    // ReadString reads a length prefix followed by UTF-8 bytes.
                    Name = input.ReadString();
                    break;
                }
                case 16: {
                    Grano = input.ReadInt32();
                    break;
                }
                case 24: {
                    Price = input.ReadInt32();
                    break;
                }
                case 32: {
                    Index = input.ReadInt32();
                    break;
                }
            }
        }
    }
    /// <summary>
    /// A fresh empty instance is created for each message the parser reads.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<Proto_ShopRepairlItemData> _parser = new Google.Protobuf.MessageParser<Proto_ShopRepairlItemData>(() => new Proto_ShopRepairlItemData());
}
