/*
 * Downloads a list of files on several background threads with resume support. Each worker takes
 * the waiting file with the highest urgent priority, downloads it in blockSize chunks from where
 * the saved meta state says it stopped, and puts it back in the queue when paused or disposed.
 * Finished files go into doneFiles; a tick registered with SynchToMainThread reports progress and
 * calls onComplete once, after every file is done or given up. All shared state is guarded by
 * locker, which workers also wait on. Call Start after constructing the task, and Dispose to stop
 * the workers and the tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;

/// <summary>
/// 多线程下载一组文件：断点续传（.meta记录进度）、暂停/继续、优先下载、失败重试。
/// 文件完成在下载线程回调onLoadComplete；进度和整体完成在主线程每帧回调
/// </summary>
public class DownLoadTask
{
    /// <summary>
    /// One client shared by every task and worker thread.
    /// </summary>
    private static readonly HttpClient httpClient = new HttpClient();

    private enum ELoadResult { Done, Failed, Paused }

    private readonly List<DownLoadFileInfo> files;
    private readonly Action<bool, DownLoadTask> onComplete;
    private readonly Action<float> onProgress;
    private readonly int threadCount;
    private readonly int blockSize;
    /// <summary>
    /// When true, byte counts from the copy loop are added through SynchToMainThread.Post; when
    /// false, they are added directly.
    /// </summary>
    private readonly bool increaseToMainThread;

    /// <summary>
    /// Guards the queue, doneFiles, the flags, failedCount and urgentPriority, and is the monitor
    /// that idle workers wait on.
    /// </summary>
    private readonly object locker = new object();
    private readonly List<DownLoadFileInfo> waitQueue = new List<DownLoadFileInfo>();
    /// <summary>
    /// Files that finished or were given up; the task completes when this holds as many files as
    /// the list. A set means a repeated add counts once.
    /// </summary>
    private readonly HashSet<DownLoadFileInfo> doneFiles = new HashSet<DownLoadFileInfo>();
    private readonly List<Thread> workers = new List<Thread>();
    private readonly long totalSize;
    private long loadedSize;
    private int failedCount;
    private bool paused;
    private bool disposed;
    /// <summary>
    /// Set by tick so onComplete runs only once.
    /// </summary>
    private bool completed;

    /// <summary>已下载的字节数</summary>
    public long LoadedSize
    {
        // Interlocked.Read gives an atomic read of the 64-bit counter from any thread.
        get { return Interlocked.Read(ref loadedSize); }
    }

    public DownLoadTask(List<DownLoadFileInfo> files, Action<bool, DownLoadTask> onComplete, Action<float> onProgress,
        int threadCount, int blockSize, bool increaseToMainThread = true)
    {
        this.files = files;
        this.onComplete = onComplete;
        this.onProgress = onProgress;
        // At least one worker thread, so 0 becomes 1.
        this.threadCount = Math.Max(1, threadCount);
        this.blockSize = blockSize;
        this.increaseToMainThread = increaseToMainThread;
        // Files already loaded count as done in full, e.g. sizes 100, 200 and 300 with the first
        // loaded give total 600, loaded 100 and two files waiting.
        foreach (DownLoadFileInfo info in files)
        {
            totalSize += info.fileSize;
            if (info.state == EDownLoadFileState.HasLoad)
            {
                doneFiles.Add(info);
                loadedSize += info.fileSize;
            }
            else
            {
                waitQueue.Add(info);
            }
        }
    }

    public void Start()
    {
        // Background threads don't keep the process alive.
        SynchToMainThread.Instance.AddTick(tick);
        for (int i = 0; i < threadCount; i++)
        {
            var worker = new Thread(work) { IsBackground = true, Name = "DownLoadTask" + i };
            workers.Add(worker);
            worker.Start();
        }
    }

    public void Pause()
    {
        // Downloading workers stop after their current block and requeue the file; idle workers
        // stay waiting.
        lock (locker)
        {
            paused = true;
        }
    }

    public void Resume()
    {
        lock (locker)
        {
            paused = false;
            // PulseAll wakes every worker blocked in Monitor.Wait so it can check the flags again.
            Monitor.PulseAll(locker);
        }
    }

    /// <summary>优先下载：优先级高的先下</summary>
    public void UrgentLoad(DownLoadFileInfo info, int priority)
    {
        lock (locker)
        {
            // Read only when a worker chooses its next file, so it never interrupts a download
            // already running.
            info.urgentPriority = priority;
        }
    }

    public void CancelUrgentLoad(DownLoadFileInfo info)
    {
        lock (locker)
        {
            info.urgentPriority = 0;
        }
    }

    /// <summary>文件不完整：删掉重新下载</summary>
    public void ForceReload(DownLoadFileInfo info)
    {
        lock (locker)
        {
            if (disposed)
            {
                return;
            }
            // A file that was already counted as done has its bytes taken back out of the progress
            // before it is reset, its file deleted and it is queued again.
            if (doneFiles.Remove(info))
            {
                Interlocked.Add(ref loadedSize, -info.loadedSize);
            }
            info.loadedSize = 0;
            info.tryLoadTimes = 0;
            info.state = EDownLoadFileState.WaitLoad;
            if (File.Exists(info.savePath))
            {
                File.Delete(info.savePath);
            }
            info.metaFile.fileState = EDowningFileState.None;
            info.metaFile.loadedSize = 0;
            if (!waitQueue.Contains(info))
            {
                waitQueue.Add(info);
            }
            Monitor.PulseAll(locker);
        }
    }

    /// <summary>放弃一个下载失败的文件，计入进度</summary>
    public void IncreaseProgress(DownLoadFileInfo info)
    {
        lock (locker)
        {
            // Only the first call for a file counts; it raises failedCount, so completion reports
            // false, and adds the bytes still missing, e.g. size 500 with 120 loaded adds 380, so
            // progress can reach 1.
            if (doneFiles.Add(info))
            {
                failedCount++;
                increaseLoaded(Math.Max(0, info.fileSize - info.loadedSize));
            }
        }
    }

    public void Dispose()
    {
        lock (locker)
        {
            // Waking the workers lets the idle ones exit, and downloading ones stop at their next
            // block check.
            disposed = true;
            Monitor.PulseAll(locker);
        }
        SynchToMainThread.Instance.RemoveTick(tick);
    }

    private void tick()
    {
        if (disposed || completed)
        {
            return;
        }
        // Clamped to at most 1, and an empty list reports 1; e.g. 300 of 600 bytes reports 0.5.
        onProgress?.Invoke(totalSize > 0 ? Math.Min(1f, LoadedSize / (float)totalSize) : 1f);
        bool allDone;
        bool success;
        lock (locker)
        {
            allDone = doneFiles.Count == files.Count;
            success = failedCount == 0;
        }
        // onComplete is called outside the lock.
        if (allDone)
        {
            completed = true;
            onComplete?.Invoke(success, this);
        }
    }

    private void work()
    {
        while (true)
        {
            DownLoadFileInfo info;
            lock (locker)
            {
                // Monitor.Wait releases the lock while waiting; a worker sleeps while paused or
                // while the queue is empty, until Resume, ForceReload or Dispose wakes it.
                while (!disposed && (paused || waitQueue.Count == 0))
                {
                    Monitor.Wait(locker);
                }
                if (disposed)
                {
                    return;
                }
                info = waitQueue[0];
                // Strict greater-than keeps the earliest file on ties, e.g. priorities [0, 2, 2]
                // pick index 1.
                for (int i = 1; i < waitQueue.Count; i++)
                {
                    if (waitQueue[i].urgentPriority > info.urgentPriority)
                    {
                        info = waitQueue[i];
                    }
                }
                waitQueue.Remove(info);
            }

            // A file already in the Decompressing state counts as done without downloading.
            ELoadResult result = info.state == EDownLoadFileState.Decompressing ? ELoadResult.Done : load(info);
            // A paused file goes back to the end of the queue, and its meta state keeps its
            // progress.
            if (result == ELoadResult.Paused)
            {
                lock (locker)
                {
                    waitQueue.Add(info);
                }
                continue;
            }
            bool isSuccess = result == ELoadResult.Done;
            // A failed file isn't added to doneFiles, so the task can't complete until
            // IncreaseProgress or ForceReload deals with it.
            if (isSuccess)
            {
                lock (locker)
                {
                    info.state = EDownLoadFileState.HasLoad;
                    doneFiles.Add(info);
                }
            }
            // The callback runs on this worker thread; its exceptions are logged so the worker
            // keeps running.
            try
            {
                info.onLoadComplete?.Invoke(isSuccess, info);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        }
    }

    private bool shouldStop()
    {
        lock (locker)
        {
            return paused || disposed;
        }
    }

    private void increaseLoaded(long size)
    {
        if (increaseToMainThread)
        {
            SynchToMainThread.Instance.Post(() => Interlocked.Add(ref loadedSize, size));
        }
        else
        {
            Interlocked.Add(ref loadedSize, size);
        }
    }

    // 下载一个文件，已有部分从断点继续
    private ELoadResult load(DownLoadFileInfo info)
    {
        // tryLoadTimes is kept across calls, so retries add up over pauses; a paused attempt is
        // given back.
        MetaFile meta = info.metaFile;
        info.state = EDownLoadFileState.Loading;
        while (info.tryLoadTimes < info.maxTryLoadTimes)
        {
            info.tryLoadTimes++;
            try
            {
                // Resumes from the length of the partial file only when the meta state says a
                // download was in progress and the file exists; otherwise it starts from 0.
                long offset = meta.fileState == EDowningFileState.Loading && File.Exists(info.savePath) ? new FileInfo(info.savePath).Length : 0;
                var request = new HttpRequestMessage(HttpMethod.Get, info.url);
                if (offset > 0)
                {
                    request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(offset, null);
                }
                using (HttpResponseMessage response = httpClient.Send(request, HttpCompletionOption.ResponseHeadersRead))
                {
                    // A status outside the 2xx range throws and is handled by the catch below as a
                    // failed attempt.
                    response.EnsureSuccessStatusCode();
                    // A server that ignores the Range header answers 200 with the whole file, so
                    // the offset drops to 0 and the file is recreated.
                    if (response.StatusCode != HttpStatusCode.PartialContent)
                    {
                        offset = 0;
                    }
                    meta.fileState = EDowningFileState.Loading;
                    meta.Save();
                    // Moves the shared counter from what was counted before to the real offset,
                    // e.g. 400 counted with a 350-byte file subtracts 50, and a restart from 0
                    // subtracts all 400.
                    Interlocked.Add(ref loadedSize, offset - info.loadedSize);
                    info.loadedSize = offset;
                    using (Stream input = response.Content.ReadAsStream())
                    using (FileStream output = new FileStream(info.savePath, offset > 0 ? FileMode.Append : FileMode.Create))
                    {
                        byte[] buffer = new byte[blockSize];
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, read);
                            info.loadedSize += read;
                            increaseLoaded(read);
                            // Checked after each block; on a stop, the meta state saves the byte
                            // count so far and the attempt is refunded.
                            if (shouldStop())
                            {
                                meta.loadedSize = info.loadedSize;
                                meta.Save();
                                info.tryLoadTimes--;
                                return ELoadResult.Paused;
                            }
                        }
                    }
                }
                meta.loadedSize = info.loadedSize;
                // 7z archives are marked as a finished compressed file, and other files as
                // finished downloads.
                meta.fileState = meta.fileSaveType == EFileSaveType.Archive7z ? EDowningFileState.hasCompressComplete : EDowningFileState.hasLoadComplete;
                meta.Save();
                return ELoadResult.Done;
            }
            catch (Exception e)
            {
                // The error is logged and the loop tries again while attempts remain.
                UnityEngine.Debug.LogError("下载失败:" + info.url + " " + e.Message);
            }
        }
        return ELoadResult.Failed;
    }
}
