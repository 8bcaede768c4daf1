/*
 * Hand-encodes the connect packet as protobuf bytes, stores them in ConnectPacket, and exposes one
 * lazily created shared instance.
 */
using System.Collections.Generic;
using Google.Protobuf;

/// <summary>
/// 连接认证：网页登录得到令牌后生成连接包，每次连上游戏服务器时先发它
/// 连接包（protobuf 字段）：1 账号，2 令牌，3 协议id列表
/// </summary>
public class EncryptionManager
{
    /// <summary>连接包的消息id（LSSPROTO_LOGINGATE_FUNC）</summary>
    public const short ConnectPacketId = 60;

    private static EncryptionManager s_Instance;
    public static EncryptionManager Instance => s_Instance ??= new EncryptionManager();

    /// <summary>本次连接已发过连接包</summary>
    public static bool IsAuth;

    public byte[] ConnectPacket { get; private set; }

    public void InitConnectPacket(string account, int token, IEnumerable<int> protoIds)
    {
        using (var ms = new System.IO.MemoryStream())
        {
            var output = new CodedOutputStream(ms);
            // A tag is the field number shifted left 3 and OR-ed with the wire type: account "ab",
            // token 5 and ids [7] give 0A 02 61 62 10 05 18 07.
            output.WriteTag(1, WireFormat.WireType.LengthDelimited);
            output.WriteString(account ?? "");
            output.WriteTag(2, WireFormat.WireType.Varint);
            output.WriteInt32(token);
            if (protoIds != null)
            {
                // One tag per id, unpacked; null ids add nothing.
                foreach (var id in protoIds)
                {
                    output.WriteTag(3, WireFormat.WireType.Varint);
                    output.WriteInt32(id);
                }
            }
            // Flush pushes the stream's internal buffer into ms; without it ToArray could miss
            // bytes.
            output.Flush();
            ConnectPacket = ms.ToArray();
        }
    }
}
