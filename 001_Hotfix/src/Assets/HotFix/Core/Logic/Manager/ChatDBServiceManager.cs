/*
 * Keeps friend chat history in a separate SQLite database for each account and the friend list in
 * one shared database, and uses both to rebuild ChatManager's in-memory friend map. The chat
 * connection is reopened only when the account uid changes, closing the previous one. The friend
 * connection is opened once and kept until OnDestroy. SaveChatFriendByUid uses the friend
 * connection without opening it, so InitChatDataByUid must have run first. Messages and friend
 * lists are stored as protobuf byte arrays, and each friend's history is trimmed once it grows
 * past MaxMessageCount.
 */
using System.Collections.Generic;
using Google.Protobuf;
using SQLite4Unity3d;

public class ChatDBServiceManager : Manager<ChatDBServiceManager>
{
    public class ChatDBData
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int index { get; set; }

        /// <summary>
        ///  房间ID
        /// </summary>
        public string FriendUid { get; set; }

        [Indexed]
        public uint SendTime { get; set; }
        /// <summary>
        /// 消息内容protobuf序列化
        /// </summary>
        public byte[] MessageData { get; set; }
    }
    public class FrneidDBData
    {
        [PrimaryKey]
        public string uid { get; set; }
        /// <summary>
        /// 消息内容protobuf序列化
        /// </summary>
        public byte[] Players { get; set; }
    }


    /// <summary>
    /// Once a friend has more than 200 stored rows, the oldest 100 are deleted, so 201 rows drop to
    /// 101.
    /// </summary>
    const int MaxMessageCount = 200;
    /// <summary>
    /// Also caps how many messages are loaded per friend.
    /// </summary>
    const int MaxReadCount = 100;
    SQLiteConnection m_ChatConnection;
    SQLiteConnection m_FriendConnection;
    string m_Uid;
    int m_MaxFriendCount;
    int m_CurrentCount;
    protected override void OnInit()
    {

    }
    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        // Both connections are disposed and nulled, so OpenFriendDb will open a new friend
        // connection on its next call.
        m_ChatConnection?.Dispose();
        m_ChatConnection = null;
        m_FriendConnection?.Dispose();
        m_FriendConnection = null;
    }
    void OpenFriendDb()
    {
        if (m_FriendConnection == null)
        {
            var dbPath = FileUtil.TempPath + "/Friend2.db";
            m_FriendConnection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.ProtectionComplete, false);
            m_FriendConnection.CreateTable<FrneidDBData>();
        }
    }
    void OpenChatDbByUid(string uid)
    {
        // m_Uid starts null, so the first call always opens a connection. A repeated uid reuses
        // the open one.
        if (m_Uid != uid)
        {
            m_ChatConnection?.Dispose();
            m_ChatConnection = null;
            if (m_ChatConnection == null)
            {
                var dbPath = FileUtil.TempPath + "/Chat2_" + uid + ".db";
                m_ChatConnection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.ProtectionComplete, false);
                m_ChatConnection.CreateTable<ChatDBData>();
                m_Uid = uid;
            }
        }
    }
    public void InitChatDataByUid(string uid)
    {

        OpenFriendDb();
        OpenChatDbByUid(uid);
        // The map for this uid is cleared in place before refilling, so friends missing from the
        // stored list are dropped from memory.
        var data = Manager<ChatManager>.Instance.GetFriendMessageByUid(uid);
        data.Clear();
        var datas = GetFriends(uid);
        // GetFriends returns null when no row exists for this uid, which leaves the cleared map
        // empty.
        if (datas != null)
        {
            var proto = new Proto_SC_Friend();
            proto.MergeFrom(datas.Players);
            for (int i = 0; i < proto.Friend.Count; ++i)
            {
                FriendInfo info = new FriendInfo();
                var player = proto.Friend[i];

                info.player = player;
                info.FriendMessage.Clear();
                var globalMrssages = GetChatHistory(player.Uid);
                // GetChatHistory returns messages newest first. Walking it backwards adds them
                // oldest first, so the latest message ends up last in FriendMessage.
                for (int j = globalMrssages.Count - 1; j >= 0; --j)
                {
                    var globalMrssage = globalMrssages[j];
                    var proto_Talk = new Proto_SC_TalkEx();
                    proto_Talk.MergeFrom(globalMrssage.MessageData);
                    ChatMessageInfo chatInfo = new ChatMessageInfo();
                    chatInfo.talk = proto_Talk;
                    info.FriendMessage.Add(chatInfo);
                }
                data.Add(player.Uid, info);
            }
        }
    }
    public void SaveChatFriendMessage(string uid, string friendUid, Proto_SC_TalkEx info)
    {
        OpenChatDbByUid(uid);
        // info.Time is cast to uint for the indexed SendTime column that ordering and trimming
        // rely on.
        var messageData = new ChatDBData() { FriendUid = friendUid, SendTime = (uint)info.Time, MessageData = info.ToByteArray() };
        m_ChatConnection.Insert(messageData);
        // The count is taken after the insert, so the new row is included. For example, a friend
        // with 200 stored rows reaches 201 here and is trimmed.
        if (m_ChatConnection.ExecuteScalar<int>("SELECT COUNT(*) FROM ChatDBData WHERE FriendUid = ?", friendUid) > MaxMessageCount)
        {
            //排序，本地日期取最新的，删除第-100的数据
            m_ChatConnection.Execute("DELETE FROM ChatDBData WHERE ROWID IN (SELECT ROWID FROM ChatDBData WHERE FriendUid = ? ORDER BY SendTime ASC LIMIT ?);", friendUid, MaxReadCount);
        }
    }
    public void SaveChatFriendByUid(string uid)
    {
        Proto_SC_Friend proto = new Proto_SC_Friend();
        foreach (var info in Manager<ChatManager>.Instance.GetFriendMessageByUid(uid))
        {
            proto.Friend.Add(info.Value.player);
        }
        var messageData = new FrneidDBData();
        messageData.uid = uid;
        messageData.Players = proto.ToByteArray();
        // A lookup by primary key picks between Insert and Update, so each uid keeps at most one
        // row.
        var data = m_FriendConnection.Find<FrneidDBData>(uid);
        if (data == null)
        {
            m_FriendConnection.Insert(messageData);
        }
        else
        {
            m_FriendConnection.Update(messageData);
        }
    }
    public void ClearFriendMessages(string uid, string friendUid)
    {
        OpenChatDbByUid(uid);
        m_ChatConnection.Execute("DELETE FROM ChatDBData WHERE FriendUid = ?;", friendUid);
    }
    List<ChatDBData> GetChatHistory(string friendUid)
    {
        // Reads the MaxReadCount rows with the highest SendTime, newest first, from whichever
        // account's chat database is currently open.
        var list= m_ChatConnection.Query<ChatDBData>("SELECT * FROM ChatDBData WHERE FriendUid = ? ORDER BY SendTime DESC LIMIT ?;", friendUid, MaxReadCount);
        return list;
    }
    FrneidDBData GetFriends(string uid)
    {
        var list = m_FriendConnection.Query<FrneidDBData>("SELECT * FROM FrneidDBData WHERE uid = ?;", uid);
        if (list.Count == 0)
            return null;
        return list[0];
    }
    public void RefReshFriendData()
    {

    }
    void ReadData(object param)
    {

    }

    /// <summary>
    /// 存储名片消息
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="info"></param>
    public void SaveMemberChat(string uid,ChatMessageInfo info)
    {

    }
}
