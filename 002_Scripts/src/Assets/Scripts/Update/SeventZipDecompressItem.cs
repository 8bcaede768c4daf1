/*
 * Unpacks a downloaded 7z archive in place. The first file entry is copied to a ".unzip" temp
 * file, which then replaces the archive at the same path, and the .meta is marked hasLoadComplete
 * and saved. Any exception is logged and the whole attempt repeats, up to maxTryTimes times; with
 * zero or fewer, no attempt is made and Start returns false.
 */
using System;
using System.IO;
using SharpCompress.Archives.SevenZip;

/// <summary>
/// 把下载好的7z包解压成它记录的文件（替换压缩包）
/// </summary>
public class SeventZipDecompressItem
{
    private readonly MetaFile metaFile;
    private readonly int maxTryTimes;

    public SeventZipDecompressItem(MetaFile metaFile, int maxTryTimes)
    {
        this.metaFile = metaFile;
        this.maxTryTimes = maxTryTimes;
    }

    /// <summary>返回是否解压成功</summary>
    public bool Start()
    {
        string filePath = metaFile.filePath;
        string tempPath = filePath + ".unzip";
        for (int i = 0; i < maxTryTimes; i++)
        {
            try
            {
                using (var archive = SevenZipArchive.OpenArchive(filePath, null))
                {
                    foreach (var entry in archive.Entries)
                    {
                        if (entry.IsDirectory)
                        {
                            continue;
                        }
                        using (Stream input = entry.OpenEntryStream())
                        using (FileStream output = File.Create(tempPath))
                        {
                            input.CopyTo(output);
                        }
                        break;
                    }
                }
                // If the archive has no file entry, the temp file does not exist, so Move throws
                // and the attempt counts as failed.
                File.Move(tempPath, filePath, true);
                metaFile.fileState = EDowningFileState.hasLoadComplete;
                metaFile.Save();
                return true;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("解压失败:" + filePath + " " + e.Message);
            }
        }
        return false;
    }
}
