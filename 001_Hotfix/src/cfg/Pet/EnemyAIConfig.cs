/*
 * Holds one read-only row of 41 integers decoded from a Bright.Serialization ByteBuf. The
 * constructor, called directly or through the static DeserializeEnemyAIConfig factory, reads every
 * value in one fixed sequence, so this class and whatever wrote the buffer must agree value for
 * value. Once built, the row can only be read. GetTypeId reports a fixed type constant, Resolve
 * and TranslateText have empty bodies, and ToString dumps every property for inspection. No range,
 * sign or relation between values is checked anywhere.
 */
namespace cfg.Pet
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class EnemyAIConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Compile-time type identifier returned by GetTypeId. Every instance reports the same value,
    /// whatever data it was built from.
    /// </summary>
    public const int __ID__ = -589432253;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each ReadInt takes the next value from the buffer's current position, so a property gets its
    /// value from where its read sits in this sequence, not from its name. After the last read the
    /// buffer is left just past this record.
    /// </summary>
    public EnemyAIConfig(ByteBuf _buf) 
    {
        ENEMYAIID = _buf.ReadInt();
        // The ten ATTRIBUTE slots are read as one contiguous block, followed by the OBJ, ACTION
        // and AVES blocks. The stream is grouped by kind, not by slot number.
        ENEMYAIATTRIBUTE1 = _buf.ReadInt();
        ENEMYAIATTRIBUTE2 = _buf.ReadInt();
        ENEMYAIATTRIBUTE3 = _buf.ReadInt();
        ENEMYAIATTRIBUTE4 = _buf.ReadInt();
        ENEMYAIATTRIBUTE5 = _buf.ReadInt();
        ENEMYAIATTRIBUTE6 = _buf.ReadInt();
        ENEMYAIATTRIBUTE7 = _buf.ReadInt();
        ENEMYAIATTRIBUTE8 = _buf.ReadInt();
        ENEMYAIATTRIBUTE9 = _buf.ReadInt();
        ENEMYAIATTRIBUTE10 = _buf.ReadInt();
        // Example: ENEMYAIOBJ1 is the 12th value read (1 id plus 10 attributes). Inserting a read
        // above it would shift it and every later property by one.
        ENEMYAIOBJ1 = _buf.ReadInt();
        ENEMYAIOBJ2 = _buf.ReadInt();
        ENEMYAIOBJ3 = _buf.ReadInt();
        ENEMYAIOBJ4 = _buf.ReadInt();
        ENEMYAIOBJ5 = _buf.ReadInt();
        ENEMYAIOBJ6 = _buf.ReadInt();
        ENEMYAIOBJ7 = _buf.ReadInt();
        ENEMYAIOBJ8 = _buf.ReadInt();
        ENEMYAIOBJ9 = _buf.ReadInt();
        ENEMYAIOBJ10 = _buf.ReadInt();
        // ENEMYAIACTION1 is the 22nd read and ENEMYAIAVES1 the 32nd, so same-numbered slots of
        // neighbouring blocks are always ten reads apart.
        ENEMYAIACTION1 = _buf.ReadInt();
        ENEMYAIACTION2 = _buf.ReadInt();
        ENEMYAIACTION3 = _buf.ReadInt();
        ENEMYAIACTION4 = _buf.ReadInt();
        ENEMYAIACTION5 = _buf.ReadInt();
        ENEMYAIACTION6 = _buf.ReadInt();
        ENEMYAIACTION7 = _buf.ReadInt();
        ENEMYAIACTION8 = _buf.ReadInt();
        ENEMYAIACTION9 = _buf.ReadInt();
        ENEMYAIACTION10 = _buf.ReadInt();
        ENEMYAIAVES1 = _buf.ReadInt();
        ENEMYAIAVES2 = _buf.ReadInt();
        ENEMYAIAVES3 = _buf.ReadInt();
        ENEMYAIAVES4 = _buf.ReadInt();
        ENEMYAIAVES5 = _buf.ReadInt();
        ENEMYAIAVES6 = _buf.ReadInt();
        ENEMYAIAVES7 = _buf.ReadInt();
        ENEMYAIAVES8 = _buf.ReadInt();
        ENEMYAIAVES9 = _buf.ReadInt();
        // ENEMYAIAVES10 is the 41st and final read. Nothing here checks whether the buffer holds
        // more data afterwards.
        ENEMYAIAVES10 = _buf.ReadInt();
    }

    /// <summary>
    /// Static entry point that only calls the constructor. It adds no caching or validation, so two
    /// calls on the same bytes give two separate objects.
    /// </summary>
    public static EnemyAIConfig DeserializeEnemyAIConfig(ByteBuf _buf)
    {
        return new EnemyAIConfig(_buf);
    }

    /// <summary>
    /// Private setters mean only the constructor assigns these properties, and other code sees each
    /// instance as read-only.
    /// </summary>
    public int ENEMYAIID { get; private set; }
    public int ENEMYAIATTRIBUTE1 { get; private set; }
    public int ENEMYAIATTRIBUTE2 { get; private set; }
    public int ENEMYAIATTRIBUTE3 { get; private set; }
    public int ENEMYAIATTRIBUTE4 { get; private set; }
    public int ENEMYAIATTRIBUTE5 { get; private set; }
    public int ENEMYAIATTRIBUTE6 { get; private set; }
    public int ENEMYAIATTRIBUTE7 { get; private set; }
    public int ENEMYAIATTRIBUTE8 { get; private set; }
    public int ENEMYAIATTRIBUTE9 { get; private set; }
    public int ENEMYAIATTRIBUTE10 { get; private set; }
    public int ENEMYAIOBJ1 { get; private set; }
    public int ENEMYAIOBJ2 { get; private set; }
    public int ENEMYAIOBJ3 { get; private set; }
    public int ENEMYAIOBJ4 { get; private set; }
    public int ENEMYAIOBJ5 { get; private set; }
    public int ENEMYAIOBJ6 { get; private set; }
    public int ENEMYAIOBJ7 { get; private set; }
    public int ENEMYAIOBJ8 { get; private set; }
    public int ENEMYAIOBJ9 { get; private set; }
    public int ENEMYAIOBJ10 { get; private set; }
    public int ENEMYAIACTION1 { get; private set; }
    public int ENEMYAIACTION2 { get; private set; }
    public int ENEMYAIACTION3 { get; private set; }
    public int ENEMYAIACTION4 { get; private set; }
    public int ENEMYAIACTION5 { get; private set; }
    public int ENEMYAIACTION6 { get; private set; }
    public int ENEMYAIACTION7 { get; private set; }
    public int ENEMYAIACTION8 { get; private set; }
    public int ENEMYAIACTION9 { get; private set; }
    public int ENEMYAIACTION10 { get; private set; }
    public int ENEMYAIAVES1 { get; private set; }
    public int ENEMYAIAVES2 { get; private set; }
    public int ENEMYAIAVES3 { get; private set; }
    public int ENEMYAIAVES4 { get; private set; }
    public int ENEMYAIAVES5 { get; private set; }
    public int ENEMYAIAVES6 { get; private set; }
    public int ENEMYAIAVES7 { get; private set; }
    public int ENEMYAIAVES8 { get; private set; }
    public int ENEMYAIAVES9 { get; private set; }
    public int ENEMYAIAVES10 { get; private set; }

    /// <summary>
    /// The body is empty and nothing is looked up in _tables. Calling this at any time leaves the
    /// object unchanged, and the argument may be anything.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// The translator is never invoked and no property is altered.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Builds name:value pairs in declaration order, each followed by a comma, the last one
        // included. Example: "{ ENEMYAIID:7,ENEMYAIATTRIBUTE1:0,...,ENEMYAIAVES10:3,}". The text
        // is for display only; this class has no code that parses it back.
        return "{ "
        + "ENEMYAIID:" + ENEMYAIID + ","
        + "ENEMYAIATTRIBUTE1:" + ENEMYAIATTRIBUTE1 + ","
        + "ENEMYAIATTRIBUTE2:" + ENEMYAIATTRIBUTE2 + ","
        + "ENEMYAIATTRIBUTE3:" + ENEMYAIATTRIBUTE3 + ","
        + "ENEMYAIATTRIBUTE4:" + ENEMYAIATTRIBUTE4 + ","
        + "ENEMYAIATTRIBUTE5:" + ENEMYAIATTRIBUTE5 + ","
        + "ENEMYAIATTRIBUTE6:" + ENEMYAIATTRIBUTE6 + ","
        + "ENEMYAIATTRIBUTE7:" + ENEMYAIATTRIBUTE7 + ","
        + "ENEMYAIATTRIBUTE8:" + ENEMYAIATTRIBUTE8 + ","
        + "ENEMYAIATTRIBUTE9:" + ENEMYAIATTRIBUTE9 + ","
        + "ENEMYAIATTRIBUTE10:" + ENEMYAIATTRIBUTE10 + ","
        + "ENEMYAIOBJ1:" + ENEMYAIOBJ1 + ","
        + "ENEMYAIOBJ2:" + ENEMYAIOBJ2 + ","
        + "ENEMYAIOBJ3:" + ENEMYAIOBJ3 + ","
        + "ENEMYAIOBJ4:" + ENEMYAIOBJ4 + ","
        + "ENEMYAIOBJ5:" + ENEMYAIOBJ5 + ","
        + "ENEMYAIOBJ6:" + ENEMYAIOBJ6 + ","
        + "ENEMYAIOBJ7:" + ENEMYAIOBJ7 + ","
        + "ENEMYAIOBJ8:" + ENEMYAIOBJ8 + ","
        + "ENEMYAIOBJ9:" + ENEMYAIOBJ9 + ","
        + "ENEMYAIOBJ10:" + ENEMYAIOBJ10 + ","
        + "ENEMYAIACTION1:" + ENEMYAIACTION1 + ","
        + "ENEMYAIACTION2:" + ENEMYAIACTION2 + ","
        + "ENEMYAIACTION3:" + ENEMYAIACTION3 + ","
        + "ENEMYAIACTION4:" + ENEMYAIACTION4 + ","
        + "ENEMYAIACTION5:" + ENEMYAIACTION5 + ","
        + "ENEMYAIACTION6:" + ENEMYAIACTION6 + ","
        + "ENEMYAIACTION7:" + ENEMYAIACTION7 + ","
        + "ENEMYAIACTION8:" + ENEMYAIACTION8 + ","
        + "ENEMYAIACTION9:" + ENEMYAIACTION9 + ","
        + "ENEMYAIACTION10:" + ENEMYAIACTION10 + ","
        + "ENEMYAIAVES1:" + ENEMYAIAVES1 + ","
        + "ENEMYAIAVES2:" + ENEMYAIAVES2 + ","
        + "ENEMYAIAVES3:" + ENEMYAIAVES3 + ","
        + "ENEMYAIAVES4:" + ENEMYAIAVES4 + ","
        + "ENEMYAIAVES5:" + ENEMYAIAVES5 + ","
        + "ENEMYAIAVES6:" + ENEMYAIAVES6 + ","
        + "ENEMYAIAVES7:" + ENEMYAIAVES7 + ","
        + "ENEMYAIAVES8:" + ENEMYAIAVES8 + ","
        + "ENEMYAIAVES9:" + ENEMYAIAVES9 + ","
        + "ENEMYAIAVES10:" + ENEMYAIAVES10 + ","
        + "}";
    }
}

}
