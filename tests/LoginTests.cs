using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Elravex.Client;
using Google.Protobuf;
using Xunit;

public class NetworkClientFramingTests
{
    private static (NetworkClient client, Socket server) Connect()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var client = new NetworkClient();
        NetOperationResult? result = null;
        client.Connect("127.0.0.1", port, r => result = r);
        var server = listener.AcceptSocket();
        listener.Stop();
        Pump(client, () => result != null);
        Assert.Equal(NetOperationResult.Succeed, result);
        return (client, server);
    }

    private static void Pump(NetworkClient client, Func<bool> until)
    {
        var deadline = DateTime.UtcNow.AddSeconds(5);
        while (!until() && DateTime.UtcNow < deadline)
        {
            client.Update();
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void SendsAMessageAsIdLengthAndBody()
    {
        var (client, server) = Connect();
        var msg = new Proto_CS_Login { Cdkey = "138000000001", Passwd = "pw", Version = 7 };
        client.SendMessageData((short)LSSPROTO.LSSPROTO_LOGIN_FUNC, msg);
        client.Flush();

        byte[] body = msg.ToByteArray();
        var got = new byte[6 + body.Length];
        int n = 0;
        server.ReceiveTimeout = 5000;
        while (n < got.Length) n += server.Receive(got, n, got.Length - n, SocketFlags.None);
        Assert.Equal(new byte[] { 0, 54, 0, 0, 0, (byte)body.Length }, got[..6]);
        Assert.Equal(msg, Proto_CS_Login.Parser.ParseFrom(got[6..]));
        client.Close();
        server.Close();
    }

    [Fact]
    public void TwoMessagesInOneReadAreBothDispatchedInOrder()
    {
        var (client, server) = Connect();
        var received = new List<(short, byte[])>();
        client.receiveMsg = (id, data) => received.Add((id, data));
        var first = new Proto_SC_Login { Result = 0, HasChar = true };
        var second = new Proto_SC_CharLogin { KUid = "10001", Name = "tester" };
        var a = NetworkClient.Pack((short)LSSPROTO.LSSPROTO_LOGIN_FUNC, first.ToByteArray());
        var b = NetworkClient.Pack((short)LSSPROTO.LSSPROTO_CHARLOGIN_FUNC, second.ToByteArray());
        var both = new byte[a.Length + b.Length];
        a.CopyTo(both, 0);
        b.CopyTo(both, a.Length);
        server.Send(both);

        Pump(client, () => received.Count >= 2);
        Assert.Equal(2, received.Count);
        Assert.Equal((short)LSSPROTO.LSSPROTO_LOGIN_FUNC, received[0].Item1);
        Assert.Equal(first, Proto_SC_Login.Parser.ParseFrom(received[0].Item2));
        Assert.Equal((short)LSSPROTO.LSSPROTO_CHARLOGIN_FUNC, received[1].Item1);
        Assert.Equal(second, Proto_SC_CharLogin.Parser.ParseFrom(received[1].Item2));
        client.Close();
        server.Close();
    }

    [Fact]
    public void AFrameSplitAcrossReadsWaitsForItsBody()
    {
        var reader = new FrameReader();
        var frames = new List<short>();
        var frame = NetworkClient.Pack(59, new Proto_SC_Echo { Time = 12345 }.ToByteArray());
        reader.Feed(frame[..4], 4, (id, _) => frames.Add(id));
        Assert.Empty(frames);
        var rest = frame[4..];
        reader.Feed(rest, rest.Length, (id, _) => frames.Add(id));
        Assert.Equal(new short[] { 59 }, frames);
    }
}

[Collection("network")]
public class ConnectPacketTests
{
    [Fact]
    public void StartSendPutsTheConnectPacketBeforeTheQueuedLogin()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var client = NetworkManager.Client;
        NetOperationResult? result = null;
        client.Connect("127.0.0.1", port, r => result = r);
        var server = listener.AcceptSocket();
        listener.Stop();
        var deadline = DateTime.UtcNow.AddSeconds(5);
        while (result == null && DateTime.UtcNow < deadline) { client.Update(); Thread.Sleep(5); }
        Assert.Equal(NetOperationResult.Succeed, result);

        // the login is sent on connecting, before NetSend starts (NetManager.OnConnected, then the connect callback)
        client.SendMessageData((short)LSSPROTO.LSSPROTO_LOGIN_FUNC, new Proto_CS_Login { Cdkey = "138000000001" });
        EncryptionManager.Instance.InitConnectPacket("13800000000", 4242, new[] { 54 });
        MonoSingleton<NetSend>.instance.StartSend();

        var reader = new FrameReader();
        var frames = new List<(short id, byte[] body)>();
        var buffer = new byte[4096];
        server.ReceiveTimeout = 5000;
        while (frames.Count < 2)
        {
            int n = server.Receive(buffer);
            reader.Feed(buffer, n, (id, body) => frames.Add((id, body)));
        }
        Assert.Equal(EncryptionManager.ConnectPacketId, frames[0].id);
        var packet = new CodedInputStream(frames[0].body);
        Assert.Equal(1, WireFormat.GetTagFieldNumber(packet.ReadTag()));
        Assert.Equal("13800000000", packet.ReadString());
        Assert.Equal(2, WireFormat.GetTagFieldNumber(packet.ReadTag()));
        Assert.Equal(4242, packet.ReadInt32());
        Assert.Equal((short)LSSPROTO.LSSPROTO_LOGIN_FUNC, frames[1].id);
        Assert.True(EncryptionManager.IsAuth);
        client.Close();
        server.Close();
    }
}
