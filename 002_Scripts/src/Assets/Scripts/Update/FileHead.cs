/*
 * Describes one resource file by its relative path, size, MD5, whether it ships as a 7z archive
 * and, optionally, which resource part it belongs to. It serializes lists of these with
 * BinaryWriter and BinaryReader: a ushort format version, an int count, then each head. Read and
 * Write must be given the same withStructure, because the structure byte is written only when that
 * flag is set and nothing in the bytes marks whether it is there.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>文件的保存方式</summary>
public enum EFileSaveType
{
    Normal = 0,
    /// <summary>CDN上是7z压缩包，下载后解压</summary>
    Archive7z = 1,
}

/// <summary>文件属于哪一部分资源</summary>
public enum EFileStructure
{
    /// <summary>随包发布</summary>
    Base = 0,
    /// <summary>游戏内下载</summary>
    Inner = 1,
}

/// <summary>
/// 资源文件头：相对路径、大小（MB）、md5、保存方式、所属结构
/// </summary>
public class FileHead
{
    public string path;
    public float fileSize;
    public string md5Code;
    public EFileSaveType fileSaveType;
    public EFileStructure StructureType;

    internal void Write(BinaryWriter writer, bool withStructure)
    {
        writer.Write(path);
        writer.Write(fileSize);
        // A null md5Code is written as an empty string because BinaryWriter.Write(string) throws
        // on null, so it reads back as "" rather than null.
        writer.Write(md5Code ?? "");
        writer.Write((byte)fileSaveType);
        if (withStructure)
        {
            writer.Write((byte)StructureType);
        }
    }

    internal static FileHead Read(BinaryReader reader, bool withStructure)
    {
        var head = new FileHead
        {
            path = reader.ReadString(),
            fileSize = reader.ReadSingle(),
            md5Code = reader.ReadString(),
            fileSaveType = (EFileSaveType)reader.ReadByte(),
        };
        if (withStructure)
        {
            head.StructureType = (EFileStructure)reader.ReadByte();
        }
        return head;
    }

    /// <summary>
    /// 文件头列表：格式版本(ushort)、数量(int)、逐个文件头
    /// </summary>
    internal static Dictionary<string, FileHead> ReadAll(byte[] bytes, ref ushort fmtv, bool withStructure)
    {
        using (var reader = new BinaryReader(new MemoryStream(bytes)))
        {
            fmtv = reader.ReadUInt16();
            int count = reader.ReadInt32();
            var heads = new Dictionary<string, FileHead>(count);
            for (int i = 0; i < count; i++)
            {
                FileHead head = Read(reader, withStructure);
                // A duplicate path keeps the last head read, so the dictionary can hold fewer
                // entries than count.
                heads[head.path] = head;
            }
            return heads;
        }
    }

    internal static byte[] WriteAll(ICollection<FileHead> heads, ushort fmtv, bool withStructure)
    {
        using (var stream = new MemoryStream())
        using (var writer = new BinaryWriter(stream))
        {
            writer.Write(fmtv);
            writer.Write(heads.Count);
            foreach (FileHead head in heads)
            {
                head.Write(writer, withStructure);
            }
            writer.Flush();
            return stream.ToArray();
        }
    }
}
