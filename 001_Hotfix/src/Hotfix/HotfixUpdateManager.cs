/*
 * Runs the in-game resource update. It compares the file heads stored locally against the local
 * file structure and queues files that are missing or only partly present. Each file's .meta
 * record is used to resume partial work, and the queue is handed to a multi-threaded DownLoadTask.
 * Progress, speed and messages are written into one shared HotfixUpdateState and re-published
 * through StateChangeEvent on every change. The local structure can ask for a waiting file to be
 * fetched early. Each finished file is decompressed if archived and checked by MD5, with a small
 * retry budget. On completion the structure is flushed and all per-update data is released.
 */
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;
using Hotfix.Core;

/// <summary>
/// Snapshot given to StateChangeEvent listeners; the same instance is changed and dispatched again
/// on every update. Sizes are in MB, and LoadSpeed is the byte count gained over the last sampling
/// window of just over one second.
/// </summary>
public class HotfixUpdateState
{
    public float CurProgress;//当前进度
    public long LoadSpeed;//下载速度
    public string CurMsg = "";
    public float TotalUpdateFileSize ;//本次预计下载的总大小，单位M
    public float CurFinishFileSize;//当前下载完成的大小，单位M
    /// <summary>
    /// Counts only files whose state was below HasLoad at check time; this is the size shown in the
    /// mobile-data prompt.
    /// </summary>
    public float TotalWaitUpdateFileSize;//单位MB
    public EInnerUpdateState State = EInnerUpdateState.Complete;
}

public class HotfixUpdateManager : Manager<HotfixUpdateManager>
{
    /// <summary>
    /// Optional prompt override that receives the text and a yes/no callback. When it is null,
    /// NotifyManager's confirm box is used instead.
    /// </summary>
    public Action<string, Action<bool>> onMessageBoxFunc;

    public HotfixUpdateState curState { get; private set; }
    public MEvent<HotfixUpdateState> StateChangeEvent { get; private set; }

    const string DownLoadingTip = "已下载{0}MB/{1}MB";
    const string GameLoadDownStatusFileError = "结构文件:{0}不存在，无法更新...";
    const string PauseDownLoadTip = "暂停下载";
    const string PauseDecompressTip = "暂停解压";
    const string PauseVerifyTip = "暂停校验";
    const string DownLoadFailTip = "文件下载失败";
    const string DownLoadSizeTip = "更新文件总计{0}MB,你目前正在使用移动网络，是否继续更新？";
    const string NoNetWorkTip = "没有网络!";
    const string DecompressingTip = "正在解压资源，请稍等...";
    const string VerifingTip = "正在校验资源完整性...";
    /// <summary>
    /// Worker count handed to DownLoadTask.
    /// </summary>
    const int THREAD_COUNT = 3;
    const float LIMIT_SPEED = 2f;

    /// <summary>
    /// Seconds since the last speed sample. It starts at 1 so the first progress callback samples
    /// at once.
    /// </summary>
    float LoadSpeedDeltaTime= 1f;

    /// <summary>
    /// The presence of this file on disk is what marks an inner update as pending.
    /// </summary>
    private string pathLocalFileHead = FileUtil.AssetPath + "filehead.bin";
    private string pathLocalStruct = FileUtil.AssetPath + "filestructure.bin";
   
    private string cdnURL;

    private LocalFileStructure localFileStructure;
    private Dictionary<string, FileHead> dicServerAllFileHead;
    /// <summary>
    /// Format value filled by FileUtil.ReadFileHead through ref.
    /// </summary>
    private ushort serverFileHeadFmtv = 0;

    private Dictionary<string, FileHead> dicServerInnerFileHead;
    /// <summary>
    /// Every inner file, including those already verified, goes to the task along with its starting
    /// state.
    /// </summary>
    private List<DownLoadFileInfo> innerLoadFiles;
    /// <summary>
    /// Files still to fetch, keyed by relative path; used to serve urgent load requests.
    /// </summary>
    private Dictionary<string, DownLoadFileInfo> dicWaitLoadFiles;

    /// <summary>
    /// LoadedSize at the last speed sample.
    /// </summary>
    private long curLoadedSize = 0;
    private DownLoadTask assetLoader;

    /// <summary>
    /// True only from beginLoadAssets until loadComplete; urgent requests are ignored outside that
    /// window.
    /// </summary>
    private bool isCanLoad;
    private bool isDestroyed = false;

    /// <summary>
    /// The urgent-load requesters are hooked into the local structure before the check, because the
    /// check may start downloading.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        isDestroyed = false;
        curState = new HotfixUpdateState();
        StateChangeEvent = MEvent<HotfixUpdateState>.Create();
        isCanLoad = false;

        localFileStructure = ResourceManager.LocalFileStructure as LocalFileStructure;
      
        localFileStructure.LoadAsSoonRequester = requestUrgentLoad;
        localFileStructure.CancelAsSoonLoadRequester = cancelUrgentLoad;

        checkGameInnerUpdate();

    }

    #region over

    /// <summary>
    /// Only an active download can be paused. The paused state also makes loadProgress ignore
    /// callbacks.
    /// </summary>
    public void PauseLoad()
    {
        if (curState.State != EInnerUpdateState.DownLoading)
        {
            return;
        }

        curState.State = EInnerUpdateState.PauseDownLoading;
        curState.CurMsg = PauseDownLoadTip;

        if (assetLoader != null)
        {
            assetLoader.Pause();
        }

        StateChangeEvent.Dispatch(curState);
    }

    /// <summary>
    /// From WaitDownLoad this starts the task for the first time; from PauseDownLoading it resumes
    /// the task; any other state is ignored.
    /// </summary>
    public void ResumeLoad()
    {
        if (curState.State == EInnerUpdateState.WaitDownLoad)
        {
            beginLoadAssets();
            return;
        }

        if (curState.State != EInnerUpdateState.PauseDownLoading)
        {
            return;
        }
        curState.State = EInnerUpdateState.DownLoading;
        curState.CurMsg = string.Format(DownLoadingTip, curState.CurFinishFileSize.ToString("0.00"), curState.TotalUpdateFileSize.ToString("0.00"));

        if (assetLoader != null)
        {
            assetLoader.Resume();
        }
        StateChangeEvent.Dispatch(curState);
    }

    /// <summary>
    /// Asks the task to fetch one waiting file ahead of the others at priority 1. Returns false
    /// when downloading has not started or has finished, or when the path is not on the wait list.
    /// </summary>
    private bool requestUrgentLoad(string releativeFilePath)
    {
        if (!isCanLoad)
        {
            return false;
        }

        if (dicWaitLoadFiles.TryGetValue(releativeFilePath, out DownLoadFileInfo fileInfo))
        {
            assetLoader.UrgentLoad(fileInfo, 1);
            return true;
        }

        return false;
    }

    private void cancelUrgentLoad(string releativeFilePath)
    {
        if (!isCanLoad)
        {
            return;
        }

        if (dicWaitLoadFiles.TryGetValue(releativeFilePath, out DownLoadFileInfo fileInfo))
        {
            assetLoader.CancelUrgentLoad(fileInfo);
        }
    }

    #endregion

    #region Second(Game Inner Update)

    /// <summary>
    /// Files already in the local structure only copy their StructureType. Zero-size files are
    /// written at once through FileUtil.SaveFile and never queued. For the rest, the .meta record
    /// beside the target decides the starting state: with a matching MD5, a compressed-complete
    /// record resumes at decompression and a check-complete or later record counts as loaded;
    /// otherwise the file starts over.
    /// </summary>
    private void checkGameInnerUpdate()
    {
        if (!File.Exists(FileUtil.AssetPath + "filehead.bin"))
        {
            Debug.Log("客户端资源已是完整状态~！");
            return;
        }
        if (!File.Exists(pathLocalStruct))
        {
            Debug.LogError(string.Format(GameLoadDownStatusFileError, pathLocalStruct));
            return;
        }

        cdnURL = GameSetting.Instance.CDNUrl;
        Log.Debug("The inner CdnUrl:" + cdnURL);

        byte[] infoBytes = File.ReadAllBytes(pathLocalFileHead);
        dicServerAllFileHead = FileUtil.ReadFileHead(infoBytes, ref serverFileHeadFmtv);

        dicServerInnerFileHead = new Dictionary<string, FileHead>();
        innerLoadFiles = new List<DownLoadFileInfo>();
        dicWaitLoadFiles = new Dictionary<string, DownLoadFileInfo>();

        curState.CurProgress = 0f;
        curState.TotalUpdateFileSize = 0f;
        curState.TotalWaitUpdateFileSize = 0f;
        curState.CurFinishFileSize = 0f;
        Dictionary<string, bool> persistentDic = null;
        bool hasInitPersistentDic = false;
        foreach (var item in dicServerAllFileHead)
        {
            var fileHead = item.Value;

            if (localFileStructure.TryGetValue(item.Key, out FileHead oldFileHead))
            {
                fileHead.StructureType = oldFileHead.StructureType;
                continue;
            }

            string path = FileUtil.AssetPath + item.Key;
            if (fileHead.fileSize == 0)
            {
                FileUtil.SaveFile(path, null);
                continue;
            }

            // The persistent file list is scanned once, when the first file needing a meta check
            // appears. Keys are relative, use forward slashes and are lower-cased, so they match
            // only lower-case file head keys.
            if (!hasInitPersistentDic)
            {
                string pedistentRootPath = FileUtil.AssetPath;
                string[] persitentFilePath = Directory.GetFiles(pedistentRootPath, "*.*", SearchOption.AllDirectories);
                persistentDic = new Dictionary<string, bool>(persitentFilePath.Length);
                for (int i = 0, len = persitentFilePath.Length; i < len; i++)
                {
                    string filePath = Path.GetRelativePath(pedistentRootPath, persitentFilePath[i]).Replace("\\", "/").ToLower();
                    persistentDic[filePath] = true;
                }
                hasInitPersistentDic = true;
            }

            fileHead.StructureType = EFileStructure.Inner;
            EDownLoadFileState downState = EDownLoadFileState.WaitLoad;

            // The second argument is 1 when a .meta file exists on disk and -1 otherwise.
            MetaFile metaFile = new MetaFile(path + ".meta", persistentDic.ContainsKey(item.Key + ".meta") ? 1 : -1);
            if (metaFile.fileMd5 == fileHead.md5Code)
            {
                if (metaFile.fileState == EDowningFileState.hasCompressComplete)
                {
                    downState = EDownLoadFileState.Decompressing;
                }
                else if (metaFile.fileState >= EDowningFileState.hasCheckComplete)
                {
                    downState = EDownLoadFileState.HasLoad;
                }
            }

            // Starting over deletes any partial data and rewrites the meta record from the server
            // head, so progress is tracked against the new MD5 and size.
            if (downState < EDownLoadFileState.HasLoad)
            {
                if (persistentDic.ContainsKey(item.Key))
                {
                    File.Delete(path);
                }
                metaFile.fileMd5 = fileHead.md5Code;
                metaFile.fileSaveType = fileHead.fileSaveType;
                metaFile.webFileSize = fileHead.fileSize;
            }

            dicServerInnerFileHead.Add(item.Key, fileHead);
            var fileInfo = new DownLoadFileInfo(cdnURL + item.Key, path, metaFile, downState);
            fileInfo.needEncryptUrl = true;
            // signInt is the retry budget used by singleFileDownFail. Starting at 3, a file is
            // fetched again after its first and second failures and given up on after the third.
            fileInfo.signInt = 3;
            fileInfo.signStr = item.Key;
            // Head sizes are in MB; for example, 2.5 becomes 2621440 bytes.
            fileInfo.fileSize = (long)(fileHead.fileSize * 1048576.0);
            fileInfo.maxTryLoadTimes = 5;
            fileInfo.onLoadComplete = onSingleFileLoadComplete;
            innerLoadFiles.Add(fileInfo);

            // Files below Decompressing go on the wait list. Every inner file adds to
            // TotalUpdateFileSize, so the displayed total includes files already fetched.
            if (downState < EDownLoadFileState.Decompressing)
            {
                if (downState < EDownLoadFileState.HasLoad)
                {
                    curState.TotalWaitUpdateFileSize += fileHead.fileSize;
                }
                dicWaitLoadFiles[item.Key] = fileInfo;
                localFileStructure.AddWaitLoadFile(fileHead);
            }
            curState.TotalUpdateFileSize += fileHead.fileSize;
        }

        curLoadedSize = 0;

        if (dicWaitLoadFiles.Count > 0)
        {
            // HaveAssetMiss stays true until loadComplete succeeds.
            ResourceManager.HaveAssetMiss = true;
            assetLoader = new DownLoadTask(innerLoadFiles, loadComplete, loadProgress, THREAD_COUNT, 2097152, increaseToMainThread: false);
            cdnURL = GameSetting.Instance.CDNUrl;

            curState.State = EInnerUpdateState.WaitDownLoad;

            // With no network the state stays WaitDownLoad with a message, and TryFullDownLoad or
            // ResumeLoad must be called later.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                curState.CurMsg = NoNetWorkTip;
                StateChangeEvent.Dispatch(curState);
                return;
            }

            beginLoadAssets();
        }
        else
        {
            Debug.Log("提示有内部更新文件，但并未找到需要更新的文件(这种情况本不应该存在！)");
            ResourceManager.HaveAssetMiss = false;
            curState.State = EInnerUpdateState.Complete;
            curState.CurMsg = "已是最新！";
            StateChangeEvent.Dispatch(curState);
        }
    }

    /// <summary>
    /// On a local-area network the download resumes directly. On carrier data the user is first
    /// asked, with the remaining size shown. Otherwise only a no-network message is published.
    /// </summary>
    public void TryFullDownLoad()
    {
        var internetReachability = Application.internetReachability;
        if (internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            ResumeLoad();
            return;
        }

        if (internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            string info = curState.TotalWaitUpdateFileSize.ToString("0.00");
            curState.CurMsg = string.Format(DownLoadSizeTip, info);
            showAllowLoadTipBox(curState.CurMsg);
            return;
        }

        curState.CurMsg = NoNetWorkTip;
        StateChangeEvent.Dispatch(curState);
    }

    /// <summary>
    /// Resets the speed window and enables urgent requests before starting the task.
    /// </summary>
    private void beginLoadAssets()
    {
        curState.State = EInnerUpdateState.DownLoading;
        StateChangeEvent.Dispatch(curState);
        LoadSpeedDeltaTime = 1f;
        curLoadedSize = 0;
        isCanLoad = true;
        assetLoader.Start();
    }

    private void showAllowLoadTipBox(string tip)
    {
        if (onMessageBoxFunc != null)
        {
            onMessageBoxFunc(tip, allowDownResult);
        }
        else
        {
            Manager<NotifyManager>.Instance.ShowMessageBox(tip, null, onBoxOk, null, null, MessageBoxType.Confirm, onBoxCancel);
        }
    }

    private void allowDownResult(bool Bl)
    {
        if (Bl)
        {
            onBoxOk();
            return;
        }
        onBoxCancel();
    }

    /// <summary>
    /// Returns to WaitDownLoad, so a later ResumeLoad goes through beginLoadAssets.
    /// </summary>
    private void onBoxCancel()
    {
        curState.State = EInnerUpdateState.WaitDownLoad;
        curState.CurMsg = PauseDownLoadTip;
        StateChangeEvent.Dispatch(curState);
    }

    private void onBoxOk()
    {
        ResumeLoad();
    }

    /// <summary>
    /// isCanLoad is cleared first so urgent requests stop reaching the disposed task. On success
    /// the local structure is flushed. Listeners receive the final state before clear() unhooks
    /// everything.
    /// </summary>
    private void loadComplete(bool isSuccess, DownLoadTask task)
    {
        isCanLoad = false;
        assetLoader.Dispose();
        assetLoader = null;

        if (!isSuccess)
        {
            curState.State = EInnerUpdateState.Exception;
            curState.CurMsg = DownLoadFailTip;
        }
        else
        {
            ResourceManager.HaveAssetMiss = false;
            localFileStructure.FlushAll();
            curState.State = EInnerUpdateState.Complete;
            curState.CurMsg = "更新完成！";
            curState.CurProgress = 1f;
            curState.LoadSpeed = 0;
        }
        StateChangeEvent.Dispatch(curState);

        clear();
    }

    /// <summary>
    /// Speed is sampled once more than one second has accumulated; for example, LoadedSize rising
    /// from 3000000 to 4500000 gives a LoadSpeed of 1500000. Callbacks that arrive while paused or
    /// after completion are ignored.
    /// </summary>
    private void loadProgress(float progress)
    {
        if (curState.State != EInnerUpdateState.DownLoading)
        {
            return;
        }

        curState.CurProgress = progress;
        curState.CurFinishFileSize = (float)(assetLoader.LoadedSize / 1048576.0);
        curState.CurMsg = string.Format(DownLoadingTip, curState.CurFinishFileSize.ToString("0.00"), curState.TotalUpdateFileSize.ToString("0.00"));

        LoadSpeedDeltaTime += Timer.deltaTime;
        if (LoadSpeedDeltaTime > 1f)
        {
            curState.LoadSpeed = assetLoader.LoadedSize - curLoadedSize;
            curLoadedSize = assetLoader.LoadedSize;
            LoadSpeedDeltaTime = 0;
        }

        StateChangeEvent.Dispatch(curState);
    }

    /// <summary>
    /// Archive files are decompressed first, then the saved file's MD5 is checked against the meta
    /// record. A match removes the .meta file and reports success to the local structure. A
    /// mismatch takes the same retry path as a failed download.
    /// </summary>
    private void onSingleFileLoadComplete(bool isSuccess, DownLoadFileInfo fileInfo)
    {
        if (!isSuccess || fileInfo == null)
        {
            Debug.Log($"onSingleFileLoadComplete::isSuccess={isSuccess};;fileInfo={(fileInfo==null?"Null":fileInfo.savePath)}");
        }

        if (!isSuccess)
        {
            singleFileDownFail(fileInfo);
            return;
        }

        if (fileInfo.metaFile.fileSaveType == EFileSaveType.Archive7z)
        {
            var item = new SeventZipDecompressItem(fileInfo.metaFile, 3);
            item.Start();
        }

        CalculateMd5FileInfo calculateMd5FileInfo = new CalculateMd5FileInfo(fileInfo.savePath, fileInfo.signStr, fileInfo.metaFile.fileMd5);
        calculateMd5FileInfo.StartTask();
        if (calculateMd5FileInfo.isFullFile)
        {
            File.Delete(fileInfo.savePath + ".meta");

            if (dicServerAllFileHead.TryGetValue(fileInfo.signStr, out FileHead fileHead))
            {
                fileHead.StructureType = EFileStructure.Inner;
                localFileStructure.FinishFileLoad(true, fileHead);
            }
        }
        else
        {
            singleFileDownFail(fileInfo);
        }
    }

    /// <summary>
    /// While signInt is above 1, one retry is spent and ForceReload is queued through
    /// SynchToMainThread. Once the budget is spent, the file is reported as failed to the local
    /// structure, and IncreaseProgress counts it so the task can still finish.
    /// </summary>
    private void singleFileDownFail(DownLoadFileInfo fileInfo)
    {
        if (fileInfo.signInt > 1)
        {
            fileInfo.signInt--;
            Debug.LogError(fileInfo.savePath + " 文件不正确，重新下载~！");
            fileInfo.onLoadComplete = onSingleFileLoadComplete;
            SynchToMainThread.Instance.Post(assetLoader.ForceReload, fileInfo);
            return;
        }

        if (dicServerAllFileHead.TryGetValue(fileInfo.signStr, out FileHead fileHead))
        {
            fileHead.StructureType = EFileStructure.Inner;
            localFileStructure.FinishFileLoad(false, fileHead);
        }

        assetLoader.IncreaseProgress(fileInfo);

        Debug.LogError(fileInfo.savePath + " 文件不是完整的文件~！");
    }
    #endregion

    /// <summary>
    /// The null check lets this run after loadComplete has already disposed the task. The
    /// requesters are unhooked from the shared structure and all per-update data is dropped.
    /// </summary>
    private void clear()
    {
        if (assetLoader != null)
        {
            assetLoader.Dispose();
            assetLoader = null;
        }

        if (localFileStructure != null)
        {
            localFileStructure.LoadAsSoonRequester = null;
            localFileStructure.CancelAsSoonLoadRequester = null;
            localFileStructure = null;
        }

        onMessageBoxFunc = null;
        dicServerAllFileHead = null;
        dicServerInnerFileHead = null;
        innerLoadFiles = null;
        dicWaitLoadFiles = null;
    }

    protected override void OnDisConnect()
    {
    }

    /// <summary>
    /// The flag stops a second destroy from touching the already-destroyed event.
    /// </summary>
    protected override void OnDestroy()
    {
        if (isDestroyed)
        {
            return;
        }
        isDestroyed = true;

        Debug.Log("HotfixUpdateManager was Destroyed~!!!!!");
        StateChangeEvent.Destroy();
        StateChangeEvent = null;
        clear();
        curState = null;
    }
}
