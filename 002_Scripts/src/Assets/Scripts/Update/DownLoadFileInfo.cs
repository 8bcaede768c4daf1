/*
 * Plain data for download bookkeeping: an enum of a file's download stage, and a record of one
 * file's URL, save path, .meta progress, retry limit and completion callback. The constructor sets
 * only those four fields, so counters such as tryLoadTimes and loadedSize start at zero and
 * maxTryLoadTimes starts at 1.
 */
using System;

/// <summary>下载任务里一个文件的状态</summary>
public enum EDownLoadFileState
{
    WaitLoad = 0,
    Loading = 1,
    /// <summary>压缩包已下载，等待解压</summary>
    Decompressing = 2,
    HasLoad = 3,
}

/// <summary>
/// 一个要下载的文件：地址、保存路径、.meta、重试次数与完成回调
/// </summary>
public class DownLoadFileInfo
{
    public string url;
    public string savePath;
    public MetaFile metaFile;
    public EDownLoadFileState state;

    /// <summary>地址里的路径需要编码</summary>
    public bool needEncryptUrl;
    public int signInt;
    public string signStr;
    /// <summary>文件大小（字节）</summary>
    public long fileSize;
    public int maxTryLoadTimes = 1;
    /// <summary>下载结束（在下载线程上回调）</summary>
    public Action<bool, DownLoadFileInfo> onLoadComplete;

    internal int tryLoadTimes;
    internal int urgentPriority;
    internal long loadedSize;

    public DownLoadFileInfo(string url, string savePath, MetaFile metaFile, EDownLoadFileState state)
    {
        this.url = url;
        this.savePath = savePath;
        this.metaFile = metaFile;
        this.state = state;
    }
}
