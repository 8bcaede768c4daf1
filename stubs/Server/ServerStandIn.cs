// Stand-in for the game's servers (the real ones are not part of this repository): the account web
// service that NetManager.SendWeb posts its forms to (GameSetting.ServerUrl) and the game server that
// NetworkClient connects to (the line's ip/port in the server list the web login returns).
// It listens on 127.0.0.1 only, prints each message the client sends, answers the login, role list,
// role creation and enter-game requests from what the client sent, and sends typed messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Elravex.Client;
using Google.Protobuf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ServerStandIn
{
    public class Role
    {
        public string cdkey;
        public string pass;
        public string name = "";
        public int face;
        public int lv;
        public int job;
        public int regtime;
        public string kUid;
        public bool locked;
        public int lockCode;
        public long deleteAt; // unix time the role is deleted at; 0: not being deleted
    }

    public class Account
    {
        public string phone;
        public string pass;
        public string qq;
        public int token;
        public List<Role> roles = new List<Role>();
    }

    public const int RoleSlots = 5;

    public readonly int WebPort;
    public readonly int GamePort;
    public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
    public TextWriter Out = Console.Out;
    public string NoticeFile; // the notices the web service lists (a JSON array of {type, title, information}), read on each request

    private readonly object m_Lock = new object();
    private readonly Dictionary<string, string> m_Codes = new Dictionary<string, string>();
    private readonly List<Session> m_Sessions = new List<Session>();
    private readonly Random m_Random = new Random();
    private HttpListener m_Http;
    private TcpListener m_Tcp;

    public ServerStandIn(int webPort, int gamePort)
    {
        WebPort = webPort;
        GamePort = gamePort;
    }

    public void Start()
    {
        m_Tcp = new TcpListener(IPAddress.Loopback, GamePort);
        m_Tcp.Start();
        m_Http = new HttpListener();
        m_Http.Prefixes.Add($"http://127.0.0.1:{WebPort}/");
        m_Http.Start();
        new Thread(AcceptLoop) { IsBackground = true, Name = "game" }.Start();
        new Thread(WebLoop) { IsBackground = true, Name = "web" }.Start();
        Print($"web service on http://127.0.0.1:{WebPort}/, game server on 127.0.0.1:{GamePort}");
    }

    public void Stop()
    {
        try { m_Http?.Stop(); } catch { }
        try { m_Tcp?.Stop(); } catch { }
        lock (m_Lock)
        {
            foreach (var s in m_Sessions) s.Socket.Close();
            m_Sessions.Clear();
        }
    }

    private void Print(string line)
    {
        lock (Out) Out.WriteLine(line);
    }

    public Account AddAccount(string phone, string pass)
    {
        lock (m_Lock)
        {
            var acc = new Account { phone = phone, pass = pass };
            // each slot is registered with the account, one after another: the client lists them by this time
            int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            for (int i = 0; i < RoleSlots; i++)
                acc.roles.Add(new Role { cdkey = phone + (i + 1), pass = RandomDigits(8), regtime = now + i });
            Accounts[phone] = acc;
            return acc;
        }
    }

    private string RandomDigits(int n)
    {
        lock (m_Random)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < n; i++) sb.Append((char)('0' + m_Random.Next(10)));
            return sb.ToString();
        }
    }

    #region web service

    private void WebLoop()
    {
        while (m_Http.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = m_Http.GetContext(); }
            catch { return; }
            string answer;
            try
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                answer = JsonConvert.SerializeObject(HandleWeb(body));
            }
            catch (Exception e)
            {
                answer = JsonConvert.SerializeObject(new Dictionary<string, string> { { "state", "0" }, { "msg", e.Message } });
            }
            Print("[web] -> " + answer);
            var bytes = Encoding.UTF8.GetBytes(answer);
            try
            {
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { } // stopped, or the client went away: nobody to answer
        }
    }

    private static Dictionary<string, string> Fail(string msg) => new Dictionary<string, string> { { "state", "0" }, { "msg", msg } };
    private static Dictionary<string, string> Ok(string msg) => new Dictionary<string, string> { { "state", "1" }, { "msg", msg } };

    /// <summary>Answers one web form: {"context": {"method": ...}, "data": {...}}.</summary>
    public object HandleWeb(string body)
    {
        var form = JObject.Parse(body);
        string method = (string)form["context"]?["method"] ?? "";
        var data = (form["data"] as JObject)?.ToObject<Dictionary<string, string>>() ?? new Dictionary<string, string>();
        string Get(string key) => data.TryGetValue(key, out var v) ? v ?? "" : "";
        Print($"[web] <- {method} {JsonConvert.SerializeObject(data.ToDictionary(p => p.Key, p => p.Key == "pass" ? "***" : p.Value))}");

        lock (m_Lock)
        {
            switch (method)
            {
                case "telCode":
                {
                    string code = RandomDigits(6);
                    m_Codes[Get("type") + ":" + Get("phone")] = code;
                    Print($"[web] verification code for {Get("phone")} ({Get("type")}): {code}");
                    return Ok("验证码已发送");
                }
                case "reg":
                {
                    string phone = Get("phone");
                    if (!TakeCode("createAccount", phone, Get("code"))) return Fail("验证码错误");
                    if (Accounts.ContainsKey(phone)) return Fail("该手机号已注册");
                    var acc = AddAccount(phone, Get("pass"));
                    acc.qq = Get("QQ");
                    return Ok("注册成功");
                }
                case "changepass":
                {
                    string phone = Get("phone");
                    if (!TakeCode("changePasswd", phone, Get("code"))) return Fail("验证码错误");
                    if (!Accounts.TryGetValue(phone, out var acc)) return Fail("账号不存在");
                    acc.pass = Get("pass");
                    return Ok("密码已修改");
                }
                case "login":
                case "logincode":
                {
                    string phone = Get("cdkey");
                    if (!Accounts.TryGetValue(phone, out var acc)) return Fail("账号不存在");
                    bool ok = method == "login" ? acc.pass == Get("pass") : TakeCode("messageCodeLogin", phone, Get("pass"));
                    if (!ok) return Fail(method == "login" ? "账号或密码错误" : "验证码错误");
                    acc.token = int.Parse(RandomDigits(8));
                    return SignIn(acc);
                }
                case "GatePort":
                    return new Dictionary<string, int> { { "gate_port", GamePort } };
                case "QQ":
                    return new Dictionary<string, string>
                    {
                        { "qq_group", $"http://127.0.0.1:{WebPort}/qq_group" },
                        { "qq_support", $"http://127.0.0.1:{WebPort}/qq_support" },
                        { "qq_guide", $"http://127.0.0.1:{WebPort}/qq_guide" },
                    };
                case "notice":
                    return new { state = 1, msg = "", noticeVOList = NoticeFile != null ? JArray.Parse(File.ReadAllText(NoticeFile)) : new JArray() };
                case "DelRole":
                case "Restore":
                {
                    if (method == "DelRole" && !TakeCode("scrw", Get("phone"), Get("code"))) return Fail("验证码错误");
                    var role = Accounts.Values.SelectMany(a => a.roles).FirstOrDefault(r => r.cdkey == Get("cdkey") && r.pass == Get("pass"));
                    if (role == null) return Fail("角色不存在");
                    var answer = Ok("");
                    answer["cdkey"] = role.cdkey;
                    if (method == "DelRole") answer["deltime"] = "86400";
                    role.deleteAt = method == "DelRole" ? DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 86400 : 0;
                    return answer;
                }
                case "createPayOrder": // the payment: no order is ever paid here
                    return Fail("订单未支付");
                default:
                    return Fail("未知请求:" + method);
            }
        }
    }

    private bool TakeCode(string type, string phone, string code)
    {
        string key = type + ":" + phone;
        if (!m_Codes.TryGetValue(key, out var sent) || sent != code) return false;
        m_Codes.Remove(key);
        return true;
    }

    private object SignIn(Account acc)
    {
        return new
        {
            state = 1,
            msg = "",
            token = acc.token,
            role = acc.roles.Select(r => new { r.cdkey, r.pass, r.name, r.face, r.lv, r.job, online = 0, r.regtime, deleteTime = r.deleteAt > 0 ? (int)(r.deleteAt - DateTimeOffset.UtcNow.ToUnixTimeSeconds()) : 0, head_id = r.face }).ToArray(),
            server = new[]
            {
                new
                {
                    id = 1, name = "本机", gate_port = GamePort,
                    list = new[] { new { id = 1, name = "1线", ip = "127.0.0.1", port = GamePort, type = 1, mobi = 0 } },
                },
            },
        };
    }

    #endregion

    #region game server

    private class Session
    {
        public Socket Socket;
        public Account Account;
        public Role Role;
        public int Line = 1;
        public readonly object SendLock = new object();
    }

    private void AcceptLoop()
    {
        while (true)
        {
            Socket socket;
            try { socket = m_Tcp.AcceptSocket(); }
            catch { return; }
            var session = new Session { Socket = socket };
            lock (m_Lock) m_Sessions.Add(session);
            Print("[game] client connected " + socket.RemoteEndPoint);
            new Thread(() => ReceiveLoop(session)) { IsBackground = true }.Start();
        }
    }

    private void ReceiveLoop(Session session)
    {
        var reader = new FrameReader();
        var buffer = new byte[64 * 1024];
        try
        {
            int n;
            while ((n = session.Socket.Receive(buffer)) > 0)
                reader.Feed(buffer, n, (id, body) => HandleGame(session, id, body));
        }
        catch (Exception e)
        {
            if (!(e is SocketException || e is ObjectDisposedException)) Print("[game] error: " + e);
        }
        lock (m_Lock) m_Sessions.Remove(session);
        session.Socket.Close();
        Print("[game] client disconnected");
    }

    /// <summary>The request types this server reads, by message id.</summary>
    public static readonly Dictionary<LSSPROTO, Type> Requests = new Dictionary<LSSPROTO, Type>
    {
        { LSSPROTO.LSSPROTO_LOGIN_FUNC, typeof(Proto_CS_Login) },
        { LSSPROTO.LSSPROTO_CREATECHAR_FUNC, typeof(Proto_CS_CreateChar) },
        { LSSPROTO.LSSPROTO_CHARLOGIN_FUNC, typeof(Proto_CS_CharLogin) },
        { LSSPROTO.LSSPROTO_CHARLOGOUT_FUNC, typeof(Proto_CS_CharLogout) },
        { LSSPROTO.LSSPROTO_ECHO_FUNC, typeof(Proto_CS_Echo) },
        { LSSPROTO.LSSPROTO_LOCK_FUNC, typeof(Proto_CS_Lock) },
        { LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC, typeof(Proto_CS_OnLineInfo) },
        { LSSPROTO.LSSPROTO_MULTI_FUNC, typeof(Proto_CS_Multi) },
    };

    /// <summary>The answer types this server sends, by message id (typed commands may name them).</summary>
    public static readonly Dictionary<Type, LSSPROTO> Answers = new Dictionary<Type, LSSPROTO>
    {
        { typeof(Proto_SC_Login), LSSPROTO.LSSPROTO_LOGIN_FUNC },
        { typeof(Proto_SC_CreateChar), LSSPROTO.LSSPROTO_CREATECHAR_FUNC },
        { typeof(Proto_SC_CharLogin), LSSPROTO.LSSPROTO_CHARLOGIN_FUNC },
        { typeof(Proto_SC_Echo), LSSPROTO.LSSPROTO_ECHO_FUNC },
        { typeof(Proto_SC_Lock), LSSPROTO.LSSPROTO_LOCK_FUNC },
        { typeof(Proto_SC_OnLineInfo), LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC },
        { typeof(Proto_SC_UpdatePlayer), LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC },
        { typeof(Proto_SC_Multi), LSSPROTO.LSSPROTO_MULTI_FUNC },
        { typeof(Proto_SC_SelectPlayerNo), LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC },
        { typeof(Proto_SC_MissionEx), LSSPROTO.LSSPROTO_MISSIONEX_FUNC },
        { typeof(Proto_SC_AutoBattleConfig), LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC },
    };

    /// <summary>The lines of the game behind the gate port: a role enters on line 1 and may switch.</summary>
    public const int GameLines = 2;

    private void SendLines(Session session)
    {
        var info = new Proto_SC_OnLineInfo { LineId = session.Line };
        for (int line = 1; line <= GameLines; line++)
            info.LineInfos.Add(new LineInfo { LineId = line, PlayerCnt = m_Sessions.Count(s => s.Role != null && s.Line == line) });
        Send(session, info);
    }

    /// <summary>The roles of the session's account that the client may control (multi control): its created roles.</summary>
    private void SendMulti(Session session, string type)
    {
        var multi = new Proto_SC_Multi { Type = type, KUid = session.Role.kUid };
        foreach (var r in session.Account.roles.Where(r => r.face != 0))
            multi.Players.Add(new Proto_PlayerInfo { Uid = r.kUid, Name = r.name, Level = r.lv, CreateTime = r.regtime,
                Online = m_Sessions.Any(s => s.Role == r) ? 1 : 0 });
        Send(session, multi);
    }

    private void HandleGame(Session session, short rawId, byte[] body)
    {
        if (rawId == EncryptionManager.ConnectPacketId)
        {
            HandleConnectPacket(session, body);
            return;
        }
        var id = (LSSPROTO)rawId;
        if (!Requests.TryGetValue(id, out var type))
        {
            Print($"[game] <- {rawId} {id} (unread) {DescribeFields(body)}");
            return;
        }
        var msg = (IMessage)Activator.CreateInstance(type);
        msg.MergeFrom(body);
        Print($"[game] <- {rawId} {id} {type.Name} {msg}");

        lock (m_Lock)
        {
            if (session.Account == null)
            {
                Print("[game] refused: no connect packet with a valid token");
                session.Socket.Close();
                return;
            }
            switch (msg)
            {
                case Proto_CS_Login login:
                {
                    var role = session.Account.roles.FirstOrDefault(r => r.cdkey == login.Cdkey);
                    if (role == null || role.pass != login.Passwd)
                    {
                        Send(session, new Proto_SC_Login { Result = 1, Msg = "账号或密码错误" });
                        return;
                    }
                    session.Role = role;
                    Send(session, new Proto_SC_Login { Result = 0, HasChar = role.face != 0 });
                    break;
                }
                case Proto_CS_CreateChar create:
                {
                    if (session.Role == null) { Send(session, new Proto_SC_CreateChar { Result = 1, Msg = "请先登录" }); return; }
                    if (session.Role.face != 0) { Send(session, new Proto_SC_CreateChar { Result = 1, Msg = "角色已存在" }); return; }
                    if (string.IsNullOrWhiteSpace(create.Name) || create.Face == 0) { Send(session, new Proto_SC_CreateChar { Result = 1, Msg = "角色信息不完整" }); return; }
                    session.Role.name = create.Name;
                    session.Role.face = (int)create.Face;
                    session.Role.lv = 1;
                    session.Role.kUid = session.Role.cdkey;   // one id: the slot's key is the role's uid (the client's CDKEY update, its SelectPlayerNo)
                    Send(session, new Proto_SC_CreateChar { Result = 0 });
                    break;
                }
                case Proto_CS_CharLogin _:
                {
                    if (session.Role == null || session.Role.face == 0)
                    {
                        Send(session, new Proto_SC_CharLogin { Result = 1, Msg = "请先创建角色" });
                        return;
                    }
                    Send(session, new Proto_SC_CharLogin { Result = 0, KUid = session.Role.kUid, Name = session.Role.name });
                    SendLines(session);
                    Send(session, new Proto_SC_SelectPlayerNo { Uid = session.Role.kUid });   // the role entered: the client sets up its player (RoleManager)
                    // on entering, the role's own data (its name and account id, level and bars, its missions) and the account's multi-control roles
                    var update = new Proto_SC_UpdatePlayer { KUid = session.Role.kUid };
                    update.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_NAME, Name = session.Role.name });
                    update.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CDKEY, Cdkey = session.Role.cdkey });
                    update.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_LEVEL, Level = session.Role.lv });
                    // its plain figures: exp 0 of 100 to the next level, hp and mp full at 100
                    update.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAPEXP, MaxExp = 100 });
                    update.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HP, Hp = 100 });
                    update.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAXHP, Maxhp = 100 });
                    update.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MP, Mp = 100 });
                    update.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAXMP, MaxMp = 100 });
                    Send(session, update);
                    Send(session, new Proto_SC_MissionEx { KUid = session.Role.kUid });   // the role's missions: none done
                    // its auto fight settings, plain: the role's two actions attack, a pet in each of its 5 slots uses its first technique
                    var autos = new Proto_SC_AutoBattleConfig { KUid = session.Role.kUid };
                    autos.Autos.Add(new Proto_AutoBattle { Type = 0, Config = { new Proto_BattleConfig(), new Proto_BattleConfig() } });
                    for (int i = 0; i < CharacterDefine.MAX_PET; i++) autos.Autos.Add(new Proto_AutoBattle { Type = 1, Index = i, Config = { new Proto_BattleConfig() } });
                    Send(session, autos);
                    SendMulti(session, "获取多控");
                    break;
                }
                case Proto_CS_Multi multi when multi.Type == "获取多控" && session.Role != null:
                    SendMulti(session, multi.Type);
                    break;
                case Proto_CS_CharLogout _:
                    session.Socket.Close();
                    break;
                case Proto_CS_Echo _:
                    Send(session, new Proto_SC_Echo { Time = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
                    break;
                case Proto_CS_OnLineInfo switchLine:
                    if (switchLine.LineId >= 1 && switchLine.LineId <= GameLines) session.Line = switchLine.LineId;
                    SendLines(session);
                    break;
                case Proto_CS_Lock lockMsg:
                {
                    var role = session.Account.roles.FirstOrDefault(r => r.kUid == lockMsg.KUid);
                    if (role == null) return;
                    if (lockMsg.Type == "设置安全码" && (role.lockCode == 0 || TakeCode("ejmj", session.Account.phone, lockMsg.Code)))
                    {
                        role.lockCode = lockMsg.PassWd;
                        role.locked = true;
                        var update = new Proto_SC_UpdatePlayer { KUid = role.kUid };
                        update.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_LOCKFLAG, LockFlag = 1 });
                        Send(session, update);
                    }
                    else if (lockMsg.Type == "开启安全状态" && role.lockCode != 0) role.locked = true;
                    else if (lockMsg.Type == "关闭安全状态" && lockMsg.PassWd == role.lockCode) role.locked = false;
                    Send(session, new Proto_SC_Lock { KUid = role.kUid, Flag = role.locked });
                    break;
                }
            }
        }
    }

    private void HandleConnectPacket(Session session, byte[] body)
    {
        string account = "";
        int token = 0;
        var ids = new List<int>();
        var input = new CodedInputStream(body);
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (WireFormat.GetTagFieldNumber(tag))
            {
                case 1: account = input.ReadString(); break;
                case 2: token = input.ReadInt32(); break;
                case 3: ids.Add(input.ReadInt32()); break;
                default: input.SkipLastField(); break;
            }
        }
        Print($"[game] <- {EncryptionManager.ConnectPacketId} connect packet account={account} token={token} ids=[{string.Join(",", ids)}]");
        lock (m_Lock)
        {
            if (Accounts.TryGetValue(account, out var acc) && acc.token != 0 && acc.token == token)
                session.Account = acc;
            else
            {
                Print("[game] refused: bad token");
                session.Socket.Close();
            }
        }
    }

    /// <summary>Fields of a message this server does not read: number and value.</summary>
    public static string DescribeFields(byte[] body)
    {
        var sb = new StringBuilder("{");
        try
        {
            var input = new CodedInputStream(body);
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if (sb.Length > 1) sb.Append(", ");
                sb.Append(WireFormat.GetTagFieldNumber(tag)).Append(": ");
                switch (WireFormat.GetTagWireType(tag))
                {
                    case WireFormat.WireType.Varint: sb.Append(input.ReadInt64()); break;
                    case WireFormat.WireType.Fixed32: sb.Append(input.ReadFixed32()); break;
                    case WireFormat.WireType.Fixed64: sb.Append(input.ReadFixed64()); break;
                    case WireFormat.WireType.LengthDelimited:
                        var bytes = input.ReadBytes();
                        sb.Append('"').Append(bytes.ToStringUtf8()).Append('"');
                        break;
                    default: input.SkipLastField(); break;
                }
            }
        }
        catch (InvalidProtocolBufferException)
        {
            sb.Append("…");
        }
        return sb.Append('}').ToString();
    }

    private void Send(Session session, IMessage msg)
    {
        Send(session, (short)Answers[msg.GetType()], msg);
    }

    private void Send(Session session, short id, IMessage msg)
    {
        Print($"[game] -> {id} {(LSSPROTO)id} {msg.GetType().Name} {msg}");
        var frame = NetworkClient.Pack(id, msg.ToByteArray());
        try
        {
            lock (session.SendLock) session.Socket.Send(frame);
        }
        catch (Exception e)
        {
            Print("[game] send failed: " + e.Message);
        }
    }

    // the first commit's message classes mark their properties [CompilerGenerated], which Json.NET passes over by default
    static readonly JsonSerializerSettings TypedJson = new JsonSerializerSettings
    {
        ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver { SerializeCompilerGeneratedMembers = true },
        Converters = { new ByteStringJson() },
    };

    // a bytes field (e.g. an exchange good's serialized item) typed as base64, as protobuf's JSON form writes it
    sealed class ByteStringJson : JsonConverter<ByteString>
    {
        public override ByteString ReadJson(JsonReader reader, Type objectType, ByteString existingValue, bool hasExistingValue, JsonSerializer serializer) =>
            ByteString.FromBase64((string)reader.Value);
        public override void WriteJson(JsonWriter writer, ByteString value, JsonSerializer serializer) => writer.WriteValue(value.ToBase64());
    }

    /// <summary>
    /// A typed command: "TypeName {json}" or "LSSPROTO_NAME TypeName {json}" (or a number for the id).
    /// The message is sent to every connected client.
    /// </summary>
    public string SendTyped(string line)
    {
        const string usage = "usage: [LSSPROTO_NAME|id] TypeName {json}";
        var parts = line.Trim().Split(new[] { ' ' }, 2);
        short? id = null;
        if (short.TryParse(parts[0], out var num)) id = num;
        else if (Enum.TryParse<LSSPROTO>(parts[0], out var named)) id = (short)named;
        if (id != null)
        {
            if (parts.Length < 2) return usage;
            parts = parts[1].Trim().Split(new[] { ' ' }, 2);
        }
        string typeName = parts[0];
        string json = parts.Length > 1 ? parts[1] : "";
        var type = typeof(Proto_SC_Login).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName && typeof(IMessage).IsAssignableFrom(t));
        if (type == null) return "no message type " + typeName;
        if (id == null)
        {
            if (!Answers.TryGetValue(type, out var known)) return "give the id: LSSPROTO_NAME " + typeName + " {json}";
            id = (short)known;
        }
        var msg = (IMessage)Activator.CreateInstance(type);
        if (!string.IsNullOrWhiteSpace(json))
            JsonConvert.PopulateObject(json, msg, TypedJson);
        List<Session> sessions;
        lock (m_Lock) sessions = m_Sessions.ToList();
        if (sessions.Count == 0) return "no client connected";
        foreach (var s in sessions) Send(s, id.Value, msg);
        return "sent";
    }

    #endregion
}
