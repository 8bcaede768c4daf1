/*
 * TCP client that does its network work on one background thread per connection attempt, while
 * every outcome reaches handlers on the thread that calls Update. That thread connects with a 5 s
 * limit, then loops on Receive and cuts the bytes into frames with FrameReader. Results, frames
 * and losses are queued as actions for Update to run. Connect, Close and Lost each advance a
 * session counter, and a queued action does nothing once the counter has moved past its captured
 * copy. Outgoing frames wait in a locked list until Flush writes them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Google.Protobuf;

namespace Elravex.Client
{
    /// <summary>
    /// 连接结果
    /// </summary>
    public enum NetOperationResult
    {
        Succeed = 0,
        Failed = 1,
        ParseHost = 2,
        Timeout = 3,
    }

    /// <summary>
    /// 游戏服务器的TCP连接。
    /// 每个消息一帧：2字节消息id + 4字节消息体长度（均为网络字节序）+ 消息体(protobuf)。
    /// 收到的消息与连接事件在主线程（Update）里派发。
    /// </summary>
    public class NetworkClient
    {
        /// <summary>
        /// A 2-byte id plus a 4-byte length; Pack writes this header and FrameReader reads it.
        /// </summary>
        public const int HeadSize = 6;
        public const int ConnectTimeoutMs = 5000;

        public event Action OnConnected;
        public event Action<string> OnError;
        public event Action<CloseReason> OnDisconnected;

        /// <summary>收到消息（主线程）</summary>
        public Action<short, byte[]> receiveMsg;

        /// <summary>断线重连中：只有登录消息可发</summary>
        public bool IsReConnectFlag { get; set; }

        public bool isConnected
        {
            get { var s = m_Socket; return s != null && s.Connected; }
        }

        private Socket m_Socket;
        /// <summary>
        /// Queued actions compare their captured copy with this value; a mismatch means the socket
        /// they came from is gone.
        /// </summary>
        private int m_Session;
        /// <summary>
        /// Filled from background threads and drained in order by Update.
        /// </summary>
        private readonly ConcurrentQueue<Action> m_MainThreadActions = new ConcurrentQueue<Action>();
        private readonly List<byte[]> m_SendQueue = new List<byte[]>();
        private readonly object m_SendLock = new object();

        public void Connect(string ip, int port, Action<NetOperationResult> callback)
        {
            // The old socket and unsent frames are dropped, so nothing meant for the old link goes
            // out on the new one.
            CloseSocket();
            lock (m_SendLock) m_SendQueue.Clear();
            int session = ++m_Session;
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            m_Socket = socket;
            new Thread(() =>
            {
                NetOperationResult result;
                string error = null;
                try
                {
                    var ar = socket.BeginConnect(ip, port, null, null);
                    // WaitOne returns false after 5000 ms without a result; closing the socket
                    // then abandons the pending connect.
                    if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeoutMs))
                    {
                        result = NetOperationResult.Timeout;
                        error = "连接服务器超时";
                        socket.Close();
                    }
                    else
                    {
                        socket.EndConnect(ar);
                        result = NetOperationResult.Succeed;
                    }
                }
                catch (Exception e)
                {
                    result = NetOperationResult.Failed;
                    error = "连接服务器失败:" + e.Message;
                }
                m_MainThreadActions.Enqueue(() =>
                {
                    if (session != m_Session) return;
                    // On success, OnConnected handlers run before the caller's callback; on
                    // failure, the callback runs before OnError.
                    if (result == NetOperationResult.Succeed)
                    {
                        OnConnected?.Invoke();
                        callback?.Invoke(result);
                    }
                    else
                    {
                        m_Socket = null;
                        callback?.Invoke(result);
                        OnError?.Invoke(error);
                    }
                });
                // Frames are queued after the connect action in the same queue, so they dispatch
                // after OnConnected.
                if (result == NetOperationResult.Succeed)
                    ReceiveLoop(socket, session);
            }) { IsBackground = true, Name = "NetworkClient" }.Start();
        }

        private void ReceiveLoop(Socket socket, int session)
        {
            var reader = new FrameReader();
            var buffer = new byte[64 * 1024];
            try
            {
                while (true)
                {
                    // Returns 0 when the peer closes, which gives LOST. After a local Close, the
                    // loss that follows, 0 or an exception, is ignored by Lost because the session
                    // has already moved.
                    int n = socket.Receive(buffer);
                    if (n <= 0) break;
                    reader.Feed(buffer, n, (id, body) => m_MainThreadActions.Enqueue(() =>
                    {
                        // Rechecked at dispatch, so frames read before a reconnect or Close are
                        // dropped.
                        if (session == m_Session) receiveMsg?.Invoke(id, body);
                    }));
                }
                m_MainThreadActions.Enqueue(() => Lost(session, CloseReason.LOST, null));
            }
            catch (Exception e)
            {
                m_MainThreadActions.Enqueue(() => Lost(session, CloseReason.ERROR, e.Message));
            }
        }

        private void Lost(int session, CloseReason reason, string error)
        {
            if (session != m_Session) return; // 已主动关闭或已重连
            // Advancing first turns any other loss or frame queued from this socket into a no-op.
            m_Session++;
            CloseSocket();
            if (error != null) OnError?.Invoke(error);
            OnDisconnected?.Invoke(reason);
        }

        /// <summary>把一条消息放入发送队列，由 NetSend 发出</summary>
        public void SendMessageData(short msgId, IMessage message)
        {
            byte[] body = message == null ? Array.Empty<byte>() : message.ToByteArray();
            Enqueue(Pack(msgId, body), false);
        }

        public void Enqueue(byte[] frame, bool first)
        {
            lock (m_SendLock)
            {
                // First puts the frame ahead of all frames already waiting.
                if (first) m_SendQueue.Insert(0, frame);
                else m_SendQueue.Add(frame);
            }
        }

        /// <summary>发出队列里的全部消息</summary>
        public void Flush()
        {
            byte[][] frames;
            lock (m_SendLock)
            {
                if (m_SendQueue.Count == 0) return;
                // Snapshot and clear under the lock, then send outside it, so Enqueue never waits
                // on socket I/O.
                frames = m_SendQueue.ToArray();
                m_SendQueue.Clear();
            }
            var socket = m_Socket;
            if (socket == null || !socket.Connected) return;
            try
            {
                foreach (var frame in frames) socket.Send(frame);
            }
            catch (Exception e)
            {
                int session = m_Session;
                // Reported like a receive error; frames after the failing one in this batch are
                // not sent.
                m_MainThreadActions.Enqueue(() => Lost(session, CloseReason.ERROR, e.Message));
            }
        }

        /// <summary>主线程：派发连接结果、收到的消息与断线</summary>
        public void Update()
        {
            while (m_MainThreadActions.TryDequeue(out var action))
                action();
        }

        public void Close(CloseReason reason = CloseReason.NORMAL)
        {
            bool wasOpen = m_Socket != null;
            m_Session++;
            CloseSocket();
            lock (m_SendLock) m_SendQueue.Clear();
            // Fires synchronously only when a socket existed; the session bump discards the
            // receive thread's later error.
            if (wasOpen) OnDisconnected?.Invoke(reason);
        }

        private void CloseSocket()
        {
            var socket = m_Socket;
            m_Socket = null;
            if (socket == null) return;
            // Shutdown can throw on a socket that never connected; ignoring it lets Close still
            // run.
            try { socket.Shutdown(SocketShutdown.Both); } catch { }
            socket.Close();
        }

        public static byte[] Pack(short msgId, byte[] body)
        {
            // Example: id 60 with a 3-byte body gives 00 3C 00 00 00 03 followed by the body.
            var frame = new byte[HeadSize + body.Length];
            frame[0] = (byte)(msgId >> 8);
            frame[1] = (byte)msgId;
            int len = body.Length;
            frame[2] = (byte)(len >> 24);
            frame[3] = (byte)(len >> 16);
            frame[4] = (byte)(len >> 8);
            frame[5] = (byte)len;
            Buffer.BlockCopy(body, 0, frame, HeadSize, len);
            return frame;
        }
    }

    /// <summary>
    /// 从字节流里切出完整的消息帧（一次读取可能含半帧或多帧）
    /// </summary>
    public class FrameReader
    {
        private byte[] m_Buffer = new byte[1024];
        private int m_Count;

        public void Feed(byte[] data, int count, Action<short, byte[]> onFrame)
        {
            if (m_Count + count > m_Buffer.Length)
                Array.Resize(ref m_Buffer, Math.Max(m_Buffer.Length * 2, m_Count + count));
            Buffer.BlockCopy(data, 0, m_Buffer, m_Count, count);
            m_Count += count;

            int offset = 0;
            while (m_Count - offset >= NetworkClient.HeadSize)
            {
                short id = (short)((m_Buffer[offset] << 8) | m_Buffer[offset + 1]);
                // A first length byte of 0x80 or more makes len negative, and the throw ends
                // ReceiveLoop as ERROR.
                int len = (m_Buffer[offset + 2] << 24) | (m_Buffer[offset + 3] << 16) | (m_Buffer[offset + 4] << 8) | m_Buffer[offset + 5];
                if (len < 0) throw new InvalidOperationException("bad frame length " + len);
                // A partial frame stays buffered until later bytes complete it.
                if (m_Count - offset < NetworkClient.HeadSize + len) break;
                var body = new byte[len];
                Buffer.BlockCopy(m_Buffer, offset + NetworkClient.HeadSize, body, 0, len);
                offset += NetworkClient.HeadSize + len;
                onFrame(id, body);
            }
            if (offset > 0)
            {
                Buffer.BlockCopy(m_Buffer, offset, m_Buffer, 0, m_Count - offset);
                m_Count -= offset;
            }
        }
    }
}
