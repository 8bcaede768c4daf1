/*
 * Keeps the set of resource files known to be on disk, loaded from and saved to one binary file,
 * plus an in-memory set of files still waiting to download. Each method body holds one lock, so
 * calls from several threads do not interleave on the dictionaries. A successful finish moves a
 * head into the on-disk set and marks it dirty. FlushAll serializes the whole set under the lock
 * only when it is dirty, then writes the file outside the lock.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 本地资源文件结构（filestructure.bin）：本地已有的文件，和等待下载的文件。
/// 资源加载遇到等待下载的文件时，通过LoadAsSoonRequester请求优先下载
/// </summary>
public class LocalFileStructure
{
    private const ushort FormatVersion = 1;

    private readonly string savePath;
    private readonly object locker = new object();
    private readonly Dictionary<string, FileHead> files;
    private readonly Dictionary<string, FileHead> waitLoadFiles = new Dictionary<string, FileHead>();
    private bool dirty;

    /// <summary>请求优先下载（相对路径），返回是否已受理</summary>
    public Func<string, bool> LoadAsSoonRequester;
    /// <summary>取消优先下载</summary>
    public Action<string> CancelAsSoonLoadRequester;

    public LocalFileStructure(string path)
    {
        savePath = path;
        ushort fmtv = 0;
        // The format version that is read is discarded; a missing file starts an empty set.
        files = File.Exists(path)
            ? FileHead.ReadAll(File.ReadAllBytes(path), ref fmtv, true)
            : new Dictionary<string, FileHead>();
    }

    public bool TryGetValue(string path, out FileHead head)
    {
        lock (locker)
        {
            return files.TryGetValue(path, out head);
        }
    }

    /// <summary>文件（相对路径）还在等待下载</summary>
    public bool IsWaitLoad(string path)
    {
        lock (locker)
        {
            return waitLoadFiles.ContainsKey(path);
        }
    }

    public void AddWaitLoadFile(FileHead head)
    {
        lock (locker)
        {
            waitLoadFiles[head.path] = head;
        }
    }

    /// <summary>一个文件下载结束：成功的记入本地结构</summary>
    public void FinishFileLoad(bool isSuccess, FileHead head)
    {
        lock (locker)
        {
            waitLoadFiles.Remove(head.path);
            if (isSuccess)
            {
                files[head.path] = head;
                dirty = true;
            }
        }
    }

    public void FlushAll()
    {
        byte[] bytes;
        lock (locker)
        {
            if (!dirty)
            {
                return;
            }
            bytes = FileHead.WriteAll(files.Values, FormatVersion, true);
            dirty = false;
        }
        FileUtil.SaveFile(savePath, bytes);
    }
}
