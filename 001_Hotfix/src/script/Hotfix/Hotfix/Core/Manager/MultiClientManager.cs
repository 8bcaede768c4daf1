/*
 * Keeps a shared SQLite file under the user's application data folder, where each running client,
 * identified by its process window handle, records the online player uids from TeamManager and its
 * login time. OnInit writes this client's row once. After that, OnUpdate refreshes the row every
 * 30 seconds and deletes rows not refreshed within the last 60 seconds. Every 180 seconds it sends
 * all recent rows to the server as a client limit message. The connection is opened and disposed
 * around each batch of work, and writes are skipped when creating the table fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using cfg.Item;
using Hotfix.Core;
using SQLite4Unity3d;
using UnityEngine;

public class MultiClientManager : Manager<MultiClientManager>
{
    /// <summary>
    /// One row per client window. Uid1 to Uid5 hold the uids from the first five positions of
    /// TeamManager.MultiInfo.Players, and UpdateTime and LoginTime are server times.
    /// </summary>
    protected class MultiClientData
    {
        [PrimaryKey] public string Window { get; set; }
        public string Uid1 { get; set; }
        public string Uid2 { get; set; }
        public string Uid3 { get; set; }
        public string Uid4 { get; set; }
        public string Uid5 { get; set; }
        public int UpdateTime { get; set; }
        public int LoginTime { get; set; }
    }
    
    private MEventHandle updateHandle;
    private float m_TimeUpdateData = 0;
    private float m_SendTime;
    private string m_DBPath;
    private SQLiteConnection m_DBConnection;
    private string m_WidnowHandle;
    private int m_LoginTime;
    /// <summary>
    /// Set by OpenDB and false when CreateTable throws. While it is false, insert, update, clean-up
    /// and the existence check do nothing until the next open.
    /// </summary>
    private bool m_CanWrite = false;
    private int updateTime = 30;
    protected override void OnInit()
    {
        base.OnInit();
        updateHandle = EventCenter.Instance.UpdateBeat.Add(OnUpdate);
        string cacheFullDirPath = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "zc78123v");
        if (!System.IO.Directory.Exists(cacheFullDirPath))
        {
            System.IO.Directory.CreateDirectory(cacheFullDirPath);
        }

        // The file name depends on AppManager.IsAdvancedVerSion, so the two kinds of client write
        // to separate databases.
        var fileName = AppManager.IsAdvancedVerSion ? "MultiClient60.db" : "MultiClient37.db";
        m_DBPath = System.IO.Path.Combine(cacheFullDirPath, fileName);
        IntPtr ptr = AppManager.GetProcessWnd();
        // This string is the primary key, so each client process owns one row.
        m_WidnowHandle = ptr.ToString();
        // Fixed for the life of the manager and sent to the server as this client's login time.
        m_LoginTime = TimeManager.GetServerTime();
        OpenDB();
        if (!CheckSelfExist())
        {
            InsertData();
        }
        else
        {
            UpdateData();
        }
        CloseDB();
    }

    protected override void OnDisConnect()
    {
       
    }

    protected override void OnDestroy()
    {
        EventCenter.Instance.UpdateBeat.Remove(updateHandle);
        updateHandle = null;
        m_TimeUpdateData = 0;
        m_WidnowHandle = "";
        m_SendTime = 0;
    }

    private void OnUpdate()
    {
        // While the kick flag is set, neither timer advances, so both cycles pause.
        if (Manager<NetManager>.Instance.IsKickFlag)
        {
            return;
        }
        
        m_TimeUpdateData += Timer.deltaTime;
        m_SendTime += Timer.deltaTime;
        // Rows are refreshed every 30 seconds and removed once they are 60 seconds old, so a
        // client that stops updating disappears after missing about two refreshes.
        if (m_TimeUpdateData >= 30f)
        {
            OpenDB();
            if (!CheckSelfExist())
            {
                InsertData();
            }
            else
            {
                UpdateData();
            }
            CleanDeadData();
            m_TimeUpdateData = 0;
            CloseDB();
        }
        // This timer is reset before its work, whereas the 30 second timer is reset after its
        // work.
        if (m_SendTime >= 180f)
        {
            m_SendTime = 0f;
            OpenDB();
            SendToServer();
            CloseDB();
        }
    }

    private void OpenDB()
    {
        // FullMutex serializes access on this connection; other clients reach the same file
        // through their own connections.
        m_DBConnection = new SQLiteConnection(m_DBPath, SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex,false);
        try
        {
            m_DBConnection.CreateTable<MultiClientData>();
            m_CanWrite = true;
        }
        catch (SQLiteException)
        {
            m_CanWrite = false;
            updateTime++;
        }
    }

    private void CloseDB()
    {
        if (m_DBConnection != null)
        {
            m_DBConnection.Dispose();
        }
      
        m_DBConnection = null;
    }

    private void InsertData()
    {
        if (!m_CanWrite)
        {
            return;
        }
        MultiClientData data = CreateData();
        // Inserting a Window key that already exists would break the primary key, which is why
        // callers check CheckSelfExist first.
        m_DBConnection.Insert(data);
    }

    private void UpdateData()
    {
        if (!m_CanWrite)
        {
            return;
        }
        MultiClientData data = CreateData();
        // SQLite-net's Update finds the row by its primary key, Window.
        m_DBConnection.Update(data);
    }

    private void CleanDeadData()
    {
        if (!m_CanWrite)
        {
            return;
        }
        string statement = "delete from MultiClientData where UpdateTime < ?";
        // For example, at server time 1000 every row with UpdateTime below 940 is deleted. This
        // client's own row is removed only if it had gone stale.
        m_DBConnection.Execute(statement, TimeManager.GetServerTime() - 60);
    }

    private bool CheckSelfExist()
    {
        if (!m_CanWrite)
        {
            // With no writable table this returns false, and the InsertData call that follows also
            // returns at once.
            return false;
        }
        string statement = "select count(*) from MultiClientData where Window == ?";
        int count = m_DBConnection.ExecuteScalar<int>(statement, m_WidnowHandle);
        return count > 0;
    }

    private MultiClientData CreateData()
    {
        MultiClientData data = new MultiClientData();
        data.Window = m_WidnowHandle;
        if (Manager<TeamManager>.Instance.MultiInfo != null)
        {
            for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
            {
                Proto_PlayerInfo player = Manager<TeamManager>.Instance.MultiInfo.Players[i];
                // A skipped position leaves its field null, so gaps can occur: if position 1 is
                // offline, Uid2 stays null while Uid3 may still be set. Players past position 4
                // are never recorded.
                if(string.IsNullOrEmpty(player.Uid)){continue;}
                if(player.Online < 1){continue;}
                switch (i)
                {
                    case 0:
                        data.Uid1 = player.Uid;
                        break;
                    case 1:
                        data.Uid2 = player.Uid;
                        break;
                    case 2:
                        data.Uid3 = player.Uid;
                        break;
                    case 3:
                        data.Uid4 = player.Uid;
                        break;
                    case 4:
                        data.Uid5 = player.Uid;
                        break;
                }
            }
        }

        data.LoginTime = m_LoginTime;
        data.UpdateTime = TimeManager.GetServerTime();
        return data;
    }

    private void SendToServer()
    {
        string statement = "select * from MultiClientData where UpdateTime >= ?";
        // Uses the same 60 second window as CleanDeadData, so only recently refreshed rows are
        // reported; at time 1000, rows with UpdateTime 940 or later are read.
        List<MultiClientData> datas = m_DBConnection.Query<MultiClientData>(statement, TimeManager.GetServerTime()- 60);
        // Nothing is sent when no row is recent.
        if (datas.Count > 0)
        {
            Proto_CS_ClientLimit proto = new Proto_CS_ClientLimit();
            for (int i = 0; i < datas.Count; i++)
            {
                Proto_ClientLimit limit = new Proto_ClientLimit();
                // Empty uid fields are left out, so each entry lists only the online players of
                // one client, followed by that client's login time.
                if (!string.IsNullOrEmpty(datas[i].Uid1))
                {
                    limit.Players.Add(datas[i].Uid1);
                }
                if (!string.IsNullOrEmpty(datas[i].Uid2))
                {
                    limit.Players.Add(datas[i].Uid2);
                }
                if (!string.IsNullOrEmpty(datas[i].Uid3))
                {
                    limit.Players.Add(datas[i].Uid3);
                }
                if (!string.IsNullOrEmpty(datas[i].Uid4))
                {
                    limit.Players.Add(datas[i].Uid4);
                }
                if (!string.IsNullOrEmpty(datas[i].Uid5))
                {
                    limit.Players.Add(datas[i].Uid5);
                }

                limit.Time = datas[i].LoginTime;
                proto.List.Add(limit);
            }
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CLIENTLIMIT_FUNC,proto);
        }
    }
}
