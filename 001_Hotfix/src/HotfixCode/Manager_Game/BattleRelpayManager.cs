/*
 * Records a battle round by round, saves it to a tagged binary file, reads it back, and replays it
 * by feeding the stored payloads into the battle processor's network callbacks as if they had just
 * arrived. BattleManager events drive the replay. A BATTLE_RUN start advances replayRound and
 * loads that round's player and character data. A later REPLAY_NEXT_ACTION event plays the round's
 * action payload once, sometimes after a three-second countdown. The previous and next buttons
 * stop the running command and rewind the counters, throttled by a click timer fed from the update
 * beat. A second part indexes saved report files on disk by date and player and keeps a text list
 * of reports already opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DG.Tweening;
using Hotfix.Core;
using UniRx;
using UnityEngine;

public class BattleRelpayManager : Manager<BattleRelpayManager>
{
    //存储战斗生成数据
    public byte[] createBattleInfo;

    //回合相关
    public int nowRound = 0;
    /// <summary>
    /// Round being replayed; starting at -1 means the first BATTLE_RUN start brings it to 0, and
    /// NextRound with enterBattle also resets it to 0.
    /// </summary>
    public int replayRound = -1;
    /// <summary>
    /// Compared with replayRound so repeated REPLAY_NEXT_ACTION events within one round don't feed
    /// the action payload again; -1 means no action has been played yet.
    /// </summary>
    private int nowActionRound = -1; //执行过的最后的回合

    //存储对应回合的人物数据
    public Dictionary<int, byte[]> roundCharInfo;

    //存储对应回合的战斗指令
    public Dictionary<int, byte[]> roundActionInfo;

    //存储对应回合的玩家战斗队伍信息
    public Dictionary<int, byte[]> roundBattlePlayerInfo;

    //存储所有命令
    public List<string> battleCommondList;
    /// <summary>
    /// One fixed path shared by SaveBattleData, SendBattleData and the parameterless
    /// LoadBattleData, so each save overwrites the previous one.
    /// </summary>
    public string m_BattleDataTempFile = FileUtil.TempPath + "BattleDataTempFile.dat"; //临时路径

    //回放战斗需要的字段
    public bool rePlayBattle = false;

    /// <summary>
    /// Written as the last tag of the saved file and restored by LoadBattleData.
    /// </summary>
    public int isBattleEnd = 0; //是否正常关闭，避免编辑客户端录制战报时点了退出，导致没记录战斗结束

    /// <summary>
    /// PrintBattleCommont advances this by up to two per call; NextRound resets it to 0 on entering
    /// a battle and PlayPreviousRound steps it back by two.
    /// </summary>
    private int commondIndex = 0; //读取命令的位置
    private MEventHandle mEvent; //战斗状态监听委托
    private MEventHandle updateHandle; //Update监听句柄

    /// <summary>
    /// Seconds accumulated by OnUpdate since the last accepted round-button click; both buttons
    /// require at least 1.
    /// </summary>
    private float m_ClickTime = 0f; //用于记录上一次点击按钮的时间
    /// <summary>
    /// Set by both round buttons and blocks further clicks while set; CleanReplayData clears it.
    /// </summary>
    public bool stopCommand; //等待播放完当前回合动画
    /// <summary>
    /// Server time of the last sent repair request; it starts at 0, so the first request normally
    /// passes the throttle.
    /// </summary>
    private int repareTime;

    /// <summary>
    /// Interval subscription behind the countdown; disposed when the count reaches zero or by
    /// CleanReplayData.
    /// </summary>
    private IDisposable m_CountDown; //回放倒计时管理
    public int countDown;

    /// <summary>
    /// Set when PlayPreviousRound rewinds to round 0 and cleared once the next action event is
    /// handled.
    /// </summary>
    public bool ignoreStopState; //第一回合跳过

    /// <summary>
    /// Whether a command was running when a round button was pressed; decides whether the next
    /// action waits for the countdown.
    /// </summary>
    public bool isPlaying;
    
    /// <summary>
    /// Set by NextRound when the requested round has no player-team payload.
    /// </summary>
    public bool faceQuiteBattle;
    public BATTLE_TYPE realBattleType;//用于回合播完之后 环原真实战斗模式 若坐着，则需还原坐着状态
    
    /// <summary>
    /// The stores are created before subscribing to battle events and the update beat, because
    /// OnNextRoundEvent and OnUpdate use them as soon as they are called.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        
        roundCharInfo = new Dictionary<int, byte[]>();
        roundActionInfo = new Dictionary<int, byte[]>();
        roundBattlePlayerInfo = new Dictionary<int, byte[]>();
        battleCommondList = new List<string>();

        // m_FlyOut is declared further down; SaveFlyOut and CheckFlyOut depend on it being created
        // here.
        m_FlyOut = new Dictionary<int, int>();
        
        
        mEvent = Manager<BattleManager>.Instance.OnEvent.Add(OnNextRoundEvent);
        updateHandle = SingletonExt<EventCenter>.Instance.UpdateBeat.Add(OnUpdate);
        InitBattleBugFileList();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        // OnUpdate is detached first, then every store and the report index are emptied, down to
        // their inner lists, and dropped.
        SingletonExt<EventCenter>.Instance.UpdateBeat.Remove(updateHandle);
        updateHandle = null;

        roundCharInfo.Clear();
        roundCharInfo = null;
        roundActionInfo.Clear();
        roundActionInfo = null;
        roundBattlePlayerInfo.Clear();
        roundBattlePlayerInfo = null;

        m_ClickTime = 0; //用于记录上一次点击按钮的时间
        
        if (m_BugFilePathDict != null)
        {
            foreach (KeyValuePair<string, Dictionary<string, List<string>>> pair in m_BugFilePathDict)
            {
                foreach (KeyValuePair<string, List<string>> kv in pair.Value)
                {
                    kv.Value.Clear();
                }

                pair.Value.Clear();
            }

            m_BugFilePathDict.Clear();
            m_BugFilePathDict = null;
        }

        if (m_CheckedFileList != null)
        {
            m_CheckedFileList.Clear();
            m_CheckedFileList = null;
        }

        if (m_AllDate != null)
        {
            m_AllDate.Clear();
            m_AllDate = null;
        }

        if (m_AllPlayerName != null)
        {
            m_AllPlayerName.Clear();
            m_AllPlayerName = null;
        }

        if (m_AllFile != null)
        {
            m_AllFile.Clear();
            m_AllFile = null;
        }
    }

    //监听收到战斗消息
    public void OnNextRoundEvent(BATTLE_TYPE_EVENT type, object obj)
    {
        // Live battles raise the same events, so everything below is skipped unless a replay is
        // running.
        if (!rePlayBattle)
        {
            return;
        }

        switch (type)
        {
            case BATTLE_TYPE_EVENT.BATTLE_RUN:
                bool bRun = (bool)obj;
                // The payload is a bool; false does nothing here.
                if (bRun) // 战斗开始
                {
                    // Advancing before loading means a rewind that left replayRound at 2 loads
                    // round 3 on the next start.
                    replayRound++;
                    NextRound(replayRound);
                }

                break;
            case BATTLE_TYPE_EVENT.REPLAY_NEXT_ACTION:
                if (nowActionRound != replayRound)
                {
                    //期望该动作播放，战斗指令还没执行的情况
                    //判断该动作播放时间
                    if (isPlaying)
                    {
                        // The countdown sends 3 at once, then 2, 1 and 0 at one-second intervals,
                        // and the action plays on the 0 tick, three seconds after the event.
                        countDown = 3;
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, countDown);
        
                        m_CountDown = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(time =>
                        {
                            countDown--;
                            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, countDown);
                            if (countDown <= 0)
                            {
                                nextAction();
                                m_CountDown.Dispose();
                            }
                        });
                    }
                    else
                    {
                        // With no command running, the UI is told the countdown is 0 and the
                        // action plays at once.
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, 0);
                        nextAction();
                    }

                    // These reset right away, before a pending countdown fires.
                    ignoreStopState = false;
                    isPlaying = false;
                }

                break;
        }
    }

    /// <summary>
    /// Marks the current round's action as played, then feeds its stored action payload to the
    /// battle processor; a round with no stored action is only marked.
    /// </summary>
    private void nextAction()
    {
        nowActionRound = replayRound;
        //发回合动作
        BattleProcesser bp = MonoSingleton<GameManagerHotfix>.instance.battleProcesser;
        if (roundActionInfo.ContainsKey(replayRound))
        {
            // Each replayed payload is preceded by setting NetManager.MsgType to the protocol id
            // of the matching live message.
            NetManager.MsgType = LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC;
            bp.OnCommandActionCallback(roundActionInfo[replayRound]);
        }
    }

    /// <summary>
    /// Feeds one round's stored data into the processor, player teams first and then character
    /// changes. With enterBattle it first creates the battle from createBattleInfo and resets the
    /// round, action and command counters, but the round argument is still what the lookups below
    /// use.
    /// </summary>
    public void NextRound(int round, bool enterBattle = false)
    {
        BattleProcesser bp = MonoSingleton<GameManagerHotfix>.instance.battleProcesser;
        //生成战斗
        if (enterBattle)
        {
            NetManager.MsgType = LSSPROTO.LSSPROTO_CREATE_BATTLE_FUNC;
            bp.OnCreateBattleCallback(createBattleInfo);
            replayRound = 0;
            nowActionRound = -1;
            commondIndex = 0;
            Debug.Log($"action数量={roundActionInfo.Count}");
        }
        //发玩家队伍消息
        if (roundBattlePlayerInfo.ContainsKey(round))
        {
            NetManager.MsgType = LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC;
            bp.OnCommandPlayerCallback(roundBattlePlayerInfo[round]);
        }
        else
        {
            // CleanReplayData clears this flag again.
            faceQuiteBattle = true;
        }

        //发人物变化消息
        if (roundCharInfo.ContainsKey(round))
        {
            NetManager.MsgType = LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC;
            bp.OnCommandCharCallback(roundCharInfo[round]);
        }
    }

    /// <summary>
    /// Logs the next recorded commands, up to two per call, advancing commondIndex once per line
    /// printed; with message logging off it returns without advancing.
    /// </summary>
    public void PrintBattleCommont()
    {
        if (!GameManager.IsMsgLog)
            return;
        if (commondIndex >= battleCommondList.Count)
            return;
        Log.Debug(string.Format("<color=#00FF18>MSG>>>>>>发送消息：{0}</color> 消息体==\n{1} {2}",
            LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC.ToString(), battleCommondList[commondIndex], Time.time));
        commondIndex++;
        if (commondIndex >= battleCommondList.Count)
            return;
        Log.Debug(string.Format("<color=#00FF18>MSG>>>>>>发送消息：{0}</color> 消息体==\n{1} {2}",
            LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC.ToString(), battleCommondList[commondIndex], Time.time));

        commondIndex++;
    }

    #region 保存战斗记录

    /// <summary>
    /// Writes all recorded data to m_BattleDataTempFile, replacing any earlier file. Each section
    /// opens with a BinaryWriter length-prefixed tag string. Dictionaries then hold an entry count
    /// and, per entry, the round key, byte length and bytes. The command list holds a count and
    /// length-prefixed strings, and isBattleEnd closes the file. Returns false after a tip when
    /// there is no creation payload.
    /// </summary>
    public bool SaveBattleData()
    {
        if (createBattleInfo == null || createBattleInfo.Length == 0)
        {
            Manager<NotifyManager>.Instance.Tip("没有战斗数据可以存储");
            return false;
        }

        using (FileStream fs = new FileStream(m_BattleDataTempFile, FileMode.Create))
        {
            using (BinaryWriter bw = new BinaryWriter(fs))
            {
                bw.Write("createBattleInfo");
                bw.Write(createBattleInfo.Length);
                bw.Write(createBattleInfo);

                bw.Write("roundCharInfo");
                bw.Write(roundCharInfo.Count);
                foreach (var kv in roundCharInfo)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value.Length);
                    bw.Write(kv.Value);
                }

                bw.Write("roundActionInfo");
                bw.Write(roundActionInfo.Count);
                foreach (var kv in roundActionInfo)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value.Length);
                    bw.Write(kv.Value);
                }

                bw.Write("roundBattlePlayerInfo");
                bw.Write(roundBattlePlayerInfo.Count);
                foreach (var kv in roundBattlePlayerInfo)
                {
                    bw.Write(kv.Key);
                    bw.Write(kv.Value.Length);
                    bw.Write(kv.Value);
                }

                bw.Write("battleCommondList");
                bw.Write(battleCommondList.Count);
                for (int i = 0; i < battleCommondList.Count; i++)
                {
                    string str = battleCommondList[i];
                    bw.Write(str);
                }

                bw.Write("isBattleEnd");
                bw.Write(isBattleEnd);
            }
        }

        return true;
    }

    #endregion

    /// <summary>
    /// Clears the stores and reads tagged sections until the end of the stream; tags are matched by
    /// name, so section order does not matter as long as each tag is followed by its data.
    /// createBattleInfo is not cleared first, so a file without that tag keeps the previous value.
    /// A missing file only shows a tip.
    /// </summary>
    public void LoadBattleData(string path)
    {
        if (File.Exists(path))
        {
            roundCharInfo.Clear();
            roundActionInfo.Clear();
            roundBattlePlayerInfo.Clear();
            battleCommondList.Clear();
            
            using(FileStream fs = new FileStream(path, FileMode.Open))
            {
                using (BinaryReader br = new BinaryReader(fs))
                {
                    while (br.BaseStream.Position < br.BaseStream.Length)
                    {
                        //读取一个标签字符串
                        string str = br.ReadString();

                        if (str == "createBattleInfo")
                        {
                            try
                            {
                                int createBattleLength = br.ReadInt32();
                                byte[] bData = br.ReadBytes(createBattleLength);
                                createBattleInfo = bData;
                            }
                            //已经读取超过上限了
                            catch (EndOfStreamException)
                            {
                                // ReadInt32 throws at the end of a truncated stream, and here that
                                // ends the whole read loop; ReadBytes itself returns fewer bytes
                                // instead of throwing.
                                break;
                            }
                        }
                        else if (str == "roundCharInfo")
                        {
                            int count = br.ReadInt32();
                            for (int i = 0; i < count; i++)
                            {
                                try
                                {
                                    int tagKey = br.ReadInt32();
                                    int dataLen = br.ReadInt32();
                                    byte[] bData = br.ReadBytes(dataLen);

                                    // Entries go through Add, so a round key repeated within one
                                    // file throws; the stores were cleared above, so keys from an
                                    // earlier load cannot collide.
                                    roundCharInfo.Add(tagKey, bData);
                                }
                                //已经读取超过上限了
                                catch (EndOfStreamException)
                                {
                                    // Here break only leaves the entry loop; the outer loop
                                    // carries on if bytes remain.
                                    break;
                                }
                            }
                        }
                        else if (str == "roundActionInfo")
                        {
                            int count = br.ReadInt32();
                            for (int i = 0; i < count; i++)
                            {
                                try
                                {
                                    int tagKey = br.ReadInt32();
                                    int dataLen = br.ReadInt32();
                                    byte[] bData = br.ReadBytes(dataLen);

                                    roundActionInfo.Add(tagKey, bData);
                                }
                                //已经读取超过上限了
                                catch (EndOfStreamException)
                                {
                                    break;
                                }
                            }
                        }
                        else if (str == "roundBattlePlayerInfo")
                        {
                            int count = br.ReadInt32();
                            for (int i = 0; i < count; i++)
                            {
                                try
                                {
                                    int tagKey = br.ReadInt32();
                                    int dataLen = br.ReadInt32();
                                    byte[] bData = br.ReadBytes(dataLen);
                                    
                                    roundBattlePlayerInfo.Add(tagKey, bData);
                                }
                                //已经读取超过上限了
                                catch (EndOfStreamException)
                                {
                                    break;
                                }
                            }
                        }
                        else if (str == "battleCommondList")
                        {
                            int count = br.ReadInt32();
                            for (int i = 0; i < count; i++)
                            {
                                try
                                {
                                    var cmd = br.ReadString();
                                    battleCommondList.Add(cmd);
                                }
                                //已经读取超过上限了
                                catch (EndOfStreamException)
                                {
                                    break;
                                }
                            }
                        }
                        else if (str == "isBattleEnd")
                        {
                            isBattleEnd = br.ReadInt32();
                        }
                    }
                }
            }

            Manager<NotifyManager>.Instance.Tip("读取战斗数据完成");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("没有战斗数据可以读取");
        }
    }

    /// <summary>
    /// Saves first, so the sent bytes are exactly what SaveBattleData just wrote; a failed save
    /// sends nothing.
    /// </summary>
    public void SendBattleData()
    {
        if (!SaveBattleData())
        {
            return;
        }

        using (FileStream fs = new FileStream(m_BattleDataTempFile, FileMode.Open))
        {
            // 读取文件的全部内容到一个字节数组
            long len = fs.Length;
            byte[] fileByt = new byte[len];
            // The length is cast to int for a single Read call, and a short read throws instead of
            // sending a partial file.
            int bytesRead = fs.Read(fileByt, 0, (int)len);

            if (bytesRead != len)
            {
                throw new Exception($"无法读取文件的全部内容。期望读取 {len} 字节，但只读取了 {bytesRead} 字节。");
            }

            Manager<BattleManager>.Instance.SendWebBattle(fileByt);
        }
    }

    #region 修复战斗

    /// <summary>
    /// Sends a repair request for the main player. It is refused while spectating, and also when
    /// less than 2 units of TimeManager.GetServerTime() have passed since the last sent request.
    /// </summary>
    public void RepareBattle()
    {
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
        {
            Manager<NotifyManager>.Instance.Tip("观战时不能修复战斗，请退出观战");
            return;
        }

        //限制修复战斗频率
        if (TimeManager.GetServerTime() - repareTime < 2)
        {
            Manager<NotifyManager>.Instance.Tip("你操作太频繁了，休息一下吧");
            return;
        }

        // Recorded only when the request is actually sent, so rejected clicks do not extend the
        // wait.
        repareTime = TimeManager.GetServerTime();

        Proto_CS_RepairBattle info = new Proto_CS_RepairBattle();
        info.KUid = PlayerDataHolder.MainPlayerUid;
        Manager<NetManager>.Instance.SendMessage(global::LSSPROTO.LSSPROTO_REPAIRBATTLE_FUNC, info);
    }

    #endregion
    
    /// <summary>
    /// 初始化战报文件列表信息
    /// </summary>
    private void InitBattleBugFileList()
    {
        //清理已经管理的路径数据
        FormatFile();

        // The index is rebuilt first, then the opened-report list is replaced by a fresh read of
        // the checked file.
        if (m_CheckedFileList != null)
        {
            m_CheckedFileList.Clear();
            m_CheckedFileList = null;
        }

        m_CheckedFileList = GetAllCheckedFileID();
    }

    public void PlayPreviousRound()
    {
        // Shared throttle for both round buttons: at least one second of OnUpdate time since the
        // last accepted click, and no stop still pending.
        if (m_ClickTime < 1f || stopCommand)
        {
            Manager<NotifyManager>.Instance.Tip("你操作太快了，休息一下吧！");
            return;
        }

        if (replayRound == 1)
        {
            Manager<NotifyManager>.Instance.Tip("已经是第一回合了！");
            return;
        }

        m_ClickTime = 0f;
        stopCommand = true;
        isPlaying = Manager<BattleManager>.Instance.CmdRunningFlag;
        BattleProcesser bp = MonoSingleton<GameManagerHotfix>.instance.battleProcesser;
        // Steps back over the two entries one PrintBattleCommont call advances.
        commondIndex -= 2;

        // Going back two leaves replayRound one before the target, e.g. from 4 to 2. NextRound
        // below loads round 2's state, and the following BATTLE_RUN start adds one and loads round
        // 3.
        replayRound -= 2;

        // From round 2 the rewind lands on 0, which is flagged through ignoreStopState.
        if (replayRound == 0)
        {
            ignoreStopState = true;
        }

        // Pending status entries are cleared before the older round's data is fed, and the running
        // command is stopped last.
        bp.CleanBattleStatusQueue();
        NextRound(replayRound);
        bp.StopBattleCommand();
    }


    /// <summary>
    /// Only stops the running command; the round moves on when the next BATTLE_RUN start increments
    /// replayRound.
    /// </summary>
    public void PlayNextRound()
    {
        if (m_ClickTime < 1f || stopCommand)
        {
            Manager<NotifyManager>.Instance.Tip("你操作太快了，休息一下吧！");

            return;
        }

        m_ClickTime = 0f;
        stopCommand = true;
        // Captured before stopping, so a command that was mid-run makes the next action wait for
        // the countdown.
        isPlaying = Manager<BattleManager>.Instance.CmdRunningFlag;
        BattleProcesser bp = MonoSingleton<GameManagerHotfix>.instance.battleProcesser;
        bp.StopBattleCommand();
    }

    //飞出检测数据
    private Dictionary<int,int> m_FlyOut;
    
    /// <summary>
    /// 记录战斗飞出玩家
    /// </summary>
    public void SaveFlyOut(int index)
    {
        // Only the first round an index flies out in is kept; later calls for the same index don't
        // overwrite it.
        if (!m_FlyOut.ContainsKey(index))
        {
            m_FlyOut.Add(index, nowRound);
        }
    }

    /// <summary>
    /// 检测战斗飞出玩家
    /// </summary>
    public bool CheckFlyOut(int index)
    {
        // True only during the recorded round, e.g. saved in round 3 means true while nowRound is
        // 3 and false afterwards.
        if (m_FlyOut.ContainsKey(index) && m_FlyOut[index] == nowRound)
        {
            return true;
        }

        return false;
    }
    
    public void CleanReplayData()
    {
        // Nothing is reset when no replay is running, including the fly-out records.
        if (rePlayBattle)
        {
            realBattleType = BATTLE_TYPE.NONE;
            stopCommand = false;
            m_FlyOut.Clear();
            m_CountDown?.Dispose();
            countDown = 0;
            isPlaying = false;
            faceQuiteBattle = false;
            ignoreStopState = false;
        }
    }

    private void OnUpdate()
    {
        m_ClickTime += Timer.deltaTime;
    }
    
    #region 战报管理器

    private const string m_BugPath = "CrossProto/BattleBug/";
    private const string m_CheckedFile = "CrossProto/BattleBug/Checked.txt";
    /// <summary>
    /// 存储已经打开过的战斗
    /// </summary>
    public List<string> m_CheckedFileList;
    /// <summary>
    /// 主结构 Key:日期 <Key:玩家名 Value:战斗文件名字及完成路径>
    /// </summary>
    public Dictionary<string, Dictionary<string, List<string>>> m_BugFilePathDict; 
    /// <summary>
    /// 所有战报的日期
    /// </summary>
    public List<string> m_AllDate;
    /// <summary>
    /// 某一天的所有玩家名
    /// </summary>
    public List<string> m_AllPlayerName;
    /// <summary>
    /// 某日的某玩家的所有战报
    /// </summary>
    public List<string> m_AllFile;
    
    /// <summary>
    /// 获取所有战报文件
    /// </summary>
    private List<string> GetAllFileNames(string folderPath)
    {
        // 检查文件夹是否存在
        if (!Directory.Exists(folderPath))
        {
            return new List<string>();
        }

        // 获取 `folderPath` 目录下的所有文件名列表
        List<string> fileNames = new List<string>();

        // 添加当前目录下的所有文件
        foreach (string filePath in Directory.GetFiles(folderPath))
        {
            // Only files whose path ends with BattleDataTempFile.dat are collected, and
            // backslashes become forward slashes so FormatFile can split on '/'.
            if (filePath.EndsWith("BattleDataTempFile.dat"))
            {
                //往列表储存使用/
                string fileName = filePath.Replace("\\", "/");
                fileNames.Add(fileName);
            }
        }

        // 递归获取子文件夹中的文件名
        foreach (string subFolderPath in Directory.GetDirectories(folderPath))
        {
            // Recurses into every subfolder, so files at any depth are found.
            fileNames.AddRange(GetAllFileNames(subFolderPath));
        }

        return fileNames;
    }
    
    /// <summary>
    /// 格式化记录文件
    /// </summary>
    /// <returns></returns>
    private void FormatFile()
    {
        List<string> fileNames = GetAllFileNames(m_BugPath);

        if (m_BugFilePathDict != null)
        {
            m_BugFilePathDict.Clear();
            m_BugFilePathDict = null;
        }

        m_BugFilePathDict = new Dictionary<string, Dictionary<string, List<string>>>();
        for (int i = 0; i < fileNames.Count; i++)
        {
            var file = fileNames[i];
            string[] str = file.Split('/');
            //正确命名的文件 CrossProto/BattleBug/日期（8位）/玩家（字符）/战报（0）.dat
            if (str.Length == 6)
            {
                Dictionary<string, List<string>> pair;
                // Only paths that split into exactly six segments are indexed, with segment 2 as
                // the date key and segment 3 as the player key:
                // CrossProto/BattleBug/A/B/C/BattleDataTempFile.dat is filed under date A, player
                // B. Other paths are dropped.
                if (!m_BugFilePathDict.TryGetValue(str[2], out pair))
                {
                    pair = new Dictionary<string, List<string>>();
                    m_BugFilePathDict.Add(str[2], pair);
                }

                if (!pair.ContainsKey(str[3]))
                {
                    List<string> ss = new List<string>();
                    pair.Add(str[3], ss);
                }

                // The full path is stored, not just the file name.
                pair[str[3]].Add(file);
            }
        }

        if (m_AllDate != null)
        {
            m_AllDate.Clear();
            m_AllDate = null;
        }

        // Dates sort by their ToInt values, larger first, e.g. keys "3" and "10" become "10", "3".
        m_AllDate = new List<string>(m_BugFilePathDict.Keys);
        // 自定义比较函数，将字符串转换为整数进行比较
        m_AllDate.Sort((x, y) => x.ToInt() > y.ToInt() ? -1 : 1);
    }

    /// <summary>
    /// 添加玩家名
    /// </summary>
    /// <param name="key"></param>
    public void GetAllPlay(string key)
    {
        // Replaces m_AllPlayerName with the player keys of one date; for an unknown date the list
        // stays as it was.
        if (m_AllPlayerName == null)
        {
            m_AllPlayerName = new List<string>();
        }

        if (m_BugFilePathDict.TryGetValue(key, out var playerList))
        {
            List<string> name = new List<string>(playerList.Keys);

            m_AllPlayerName = name;
        }
    }
    
    /// <summary>
    /// 获取某一玩家所有战报
    /// </summary>
    public void GetAllFileByPlayer(int dateIndex, string playerName)
    {
        // dateIndex indexes the sorted m_AllDate list built by FormatFile.
        string dateKey = m_AllDate[dateIndex];

        if (m_AllFile == null)
        {
            m_AllFile = new List<string>();
        }

        if (m_BugFilePathDict.TryGetValue(dateKey, out var playerList))
        {
            // TryGetValue writes straight into m_AllFile, so an unknown player leaves it null; an
            // unknown date keeps the previous list.
            playerList.TryGetValue(playerName, out m_AllFile);
        }
    }
    //------------------------------------------以下为已检查战报记录----------------------------       
    
    private List<string> GetAllCheckedFileID()
    {
        // Each line of the checked file becomes one entry; if reading fails, lines already read
        // are kept and the error is only logged.
        List<string> path = new List<string>();
        if (File.Exists(m_CheckedFile))
        {
            try
            {
                using (StreamReader reader = new StreamReader(m_CheckedFile))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // 处理每行数据
                        path.Add(line);
                    }
                }
            }
            catch (Exception)
            {
                Debug.Log("读取已检查的文件出错");
            }
        }
        
        return path;
    }
    
    /// <summary>
    /// 保存检查过的战报数据
    /// </summary>
    /// <param name="index"></param>
    public void SaveCheckedFileName(int index)
    {
        // Only the file name, without folders, is recorded; a name already listed is neither
        // written nor added again.
        string name = Path.GetFileName(m_AllFile[index]);
        if (m_CheckedFileList.Contains(name))
        {
            return;
        }
        
        using (StreamWriter writer = new StreamWriter(m_CheckedFile, true))
        {
            // The file and the in-memory list are updated together, so they stay in step.
            writer.Write(name + "\n");
            m_CheckedFileList.Add(name);
        }
    }

    #endregion

    public void LoadBattleData()
    {
        LoadBattleData(m_BattleDataTempFile);
    }
}
