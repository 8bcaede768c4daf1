/*
 * Records a partly downloaded file's progress in a side file whose path is the file's path plus
 * ".meta": the expected MD5, stage, save type, CDN size and bytes already received. The
 * constructor reads these five values back only when exist is 1 and the file is present; otherwise
 * they keep their defaults. Save writes them in the same order, so the constructor and Save must
 * change together.
 */
using System.IO;

/// <summary>下载中文件的进度状态（记在.meta里，断点续传用）</summary>
public enum EDowningFileState
{
    None = 0,
    Loading = 1,
    /// <summary>下载完成</summary>
    hasLoadComplete = 2,
    /// <summary>压缩包下载完成，等待解压</summary>
    hasCompressComplete = 3,
    /// <summary>已校验完整</summary>
    hasCheckComplete = 4,
}

/// <summary>
/// 下载中文件的.meta：md5、状态、保存方式、CDN上的大小（MB）、已下载的字节数
/// </summary>
public class MetaFile
{
    public readonly string metaPath;
    public string fileMd5 = "";
    public EDowningFileState fileState;
    public EFileSaveType fileSaveType;
    public float webFileSize;
    public long loadedSize;

    /// <summary>文件本身的路径（.meta之前的部分）</summary>
    public string filePath
    {
        // Strips the last five characters, so metaPath must end in ".meta"; for example,
        // "res/a.ab.meta" gives "res/a.ab".
        get { return metaPath.Substring(0, metaPath.Length - ".meta".Length); }
    }

    /// <param name="exist">1：.meta在磁盘上，读取它；其他：新建</param>
    public MetaFile(string path, int exist)
    {
        metaPath = path;
        if (exist != 1 || !File.Exists(path))
        {
            return;
        }
        using (var reader = new BinaryReader(File.OpenRead(path)))
        {
            fileMd5 = reader.ReadString();
            fileState = (EDowningFileState)reader.ReadByte();
            fileSaveType = (EFileSaveType)reader.ReadByte();
            webFileSize = reader.ReadSingle();
            loadedSize = reader.ReadInt64();
        }
    }

    public void Save()
    {
        using (var stream = new MemoryStream())
        using (var writer = new BinaryWriter(stream))
        {
            writer.Write(fileMd5 ?? "");
            writer.Write((byte)fileState);
            writer.Write((byte)fileSaveType);
            writer.Write(webFileSize);
            writer.Write(loadedSize);
            writer.Flush();
            FileUtil.SaveFile(metaPath, stream.ToArray());
        }
    }
}
