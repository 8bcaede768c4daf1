/*
 * Decodes one record of two integers, Id then Mirror, from a config buffer. The read order must
 * match the serialized order, and Resolve and TranslateText have nothing to do.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class AnimatorMirrorConfig :  Bright.Config.BeanBase 
{
    public AnimatorMirrorConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Mirror = _buf.ReadInt();
    }

    public static AnimatorMirrorConfig DeserializeAnimatorMirrorConfig(ByteBuf _buf)
    {
        return new cfg.Other.AnimatorMirrorConfig(_buf);
    }

    public int Id { get; private set; }
    public int Mirror { get; private set; }

    public const int __ID__ = 152216774;
    /// <summary>
    /// GetTypeId returns the fixed __ID__ constant, which identifies this bean type rather than any
    /// single record.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Mirror:" + Mirror + ","
        + "}";
    }
}
}
