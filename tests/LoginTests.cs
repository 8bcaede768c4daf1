/*
 * Covers message framing and the connect packet, then walks through the login and in-game screens
 * end to end against ServerStandIn. NetworkClient frames each message as a two-byte id, a
 * four-byte length and the protobuf body, and FrameReader splits a byte stream back into such
 * frames. LoginFlowTests share one LoginFixture, so their steps form a single session:
 * ByNameOrderer runs them in name order, and each starts from the screens and server state the
 * step before it left. Steps act as a player would through Find, Click and Input on the live UI
 * tree, push server messages with SendTyped, and check results against the server's log and
 * account records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Elravex.Client;
using ElravexAssembly;
using Google.Protobuf;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Each test here uses its own NetworkClient and loopback socket.
/// </summary>
public class NetworkClientFramingTests
{
    /// <summary>
    /// Listening on port 0 lets the OS pick a free port. The method accepts the single connection,
    /// stops listening, then pumps the client until its connect callback has reported. It returns
    /// the server-side socket so the test can read and write raw bytes.
    /// </summary>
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

    /// <summary>
    /// Polls for at most five seconds, sleeping 5 ms between Update calls. On timeout it returns
    /// quietly, so the caller's own assert reports the failure.
    /// </summary>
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
        // Flush pushes the queued frame onto the socket before the server side reads.
        client.Flush();

        byte[] body = msg.ToByteArray();
        var got = new byte[6 + body.Length];
        int n = 0;
        // TCP may deliver the frame in pieces, so the loop below keeps receiving until the 6
        // header bytes and the whole body have arrived. The 5 s timeout ends a stalled read.
        server.ReceiveTimeout = 5000;
        while (n < got.Length) n += server.Receive(got, n, got.Length - n, SocketFlags.None);
        // The header holds the id in two big-endian bytes (0, 54 for the login id), then the body
        // length in four. Only the last length byte is compared, so this check holds only for
        // bodies under 256 bytes.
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
        // Pack builds the same frame layout the client sends. Both frames go out in one Send, so
        // they may arrive in a single read, which the client must split while keeping their order.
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
        var frame = NetworkClient.Pack((short)LSSPROTO.LSSPROTO_ECHO_FUNC, new Proto_SC_Echo { Time = 12345 }.ToByteArray());
        // Only 4 of the 6 header bytes arrive first, so no frame can be produced yet. Feed's
        // second argument says how many bytes of the array are valid.
        reader.Feed(frame[..4], 4, (id, _) => frames.Add(id));
        Assert.Empty(frames);
        var rest = frame[4..];
        reader.Feed(rest, rest.Length, (id, _) => frames.Add(id));
        // The remaining bytes complete the frame, which comes out once with the echo id, 59.
        Assert.Equal(new short[] { 59 }, frames);
    }
}

/// <summary>
/// Kept in a separate collection because this test drives the shared NetworkManager.Client and the
/// NetSend singleton rather than a client of its own.
/// </summary>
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
        // The connect packet carries the phone, 4242 and a list of ids. StartSend must put it on
        // the wire ahead of the login already queued on the client.
        EncryptionManager.Instance.InitConnectPacket("13800000000", 4242, new[] { 54 });
        MonoSingleton<NetSend>.instance.StartSend();

        var reader = new FrameReader();
        var frames = new List<(short id, byte[] body)>();
        var buffer = new byte[4096];
        server.ReceiveTimeout = 5000;
        // Whatever arrives is fed in until two whole frames have been split out, since one read
        // may end inside a frame or hold both frames.
        while (frames.Count < 2)
        {
            int n = server.Receive(buffer);
            reader.Feed(buffer, n, (id, body) => frames.Add((id, body)));
        }
        Assert.Equal(EncryptionManager.ConnectPacketId, frames[0].id);
        // The connect packet body is read as protobuf by hand: field 1 is the phone as a string,
        // and field 2 is the number as an int32.
        var packet = new CodedInputStream(frames[0].body);
        Assert.Equal(1, WireFormat.GetTagFieldNumber(packet.ReadTag()));
        Assert.Equal("13800000000", packet.ReadString());
        Assert.Equal(2, WireFormat.GetTagFieldNumber(packet.ReadTag()));
        Assert.Equal(4242, packet.ReadInt32());
        Assert.Equal((short)LSSPROTO.LSSPROTO_LOGIN_FUNC, frames[1].id);
        // After StartSend, EncryptionManager reports itself as authenticated.
        Assert.True(EncryptionManager.IsAuth);
        client.Close();
        server.Close();
    }
}

// The start of the hotfix copy the tests reference (HotfixEntry.Start, as Launcher calls it) against the server
// stand-in on free ports of this machine: the web forms go to its web service, the server list it answers points
// at its game port. A frame runs the engine stand-in and the frame actions that HotfixEntry registered.
public class LoginFixture : IDisposable
{
    /// <summary>
    /// The only account the server knows at start; later steps log in with it.
    /// </summary>
    public const string Phone = "13800000000", Password = "123456";
    public readonly ServerStandIn Server;
    /// <summary>
    /// Collects everything the server prints. Steps search it for forms received, messages sent and
    /// verification codes.
    /// </summary>
    public readonly StringWriter ServerLog = new StringWriter();
    /// <summary>
    /// Field initialisers run before the constructor body, so these capture the URL and Launcher in
    /// force before the fixture changes them; Dispose puts them back.
    /// </summary>
    private readonly string urlBefore = GameSetting.Instance.ServerUrl;
    private readonly Launcher launcherBefore = GameManager.Launcher;

    public LoginFixture()
    {
        // the object the hotfix runs its coroutines on, kept across the login scene's load as Launcher keeps itself;
        // disabled, so that it does not start a second hotfix copy
        GameManager.Launcher = new GameObject("Launcher").AddComponent<Launcher>();
        GameManager.Launcher.enabled = false;
        UnityEngine.Object.DontDestroyOnLoad(GameManager.Launcher.gameObject);
        // Both ports come from FreePort. The account is added before Start, so it exists from the
        // first request.
        Server = new ServerStandIn(FreePort(), FreePort()) { Out = ServerLog };
        Server.AddAccount(Phone, Password);
        Server.Start();
        // The hotfix's web forms go to this URL, which points at the server's web port.
        GameSetting.Instance.ServerUrl = $"http://127.0.0.1:{Server.WebPort}/";
        HotfixEntry.Start();
        // Runs frames until the login button is active, then records the login panel as found at
        // that moment, for Step1.
        LoginFlowTests.RunUntil(() => LoginFlowTests.Find("LoginPanel/m_Com_Login/m_Btn_Login") != null);
        LoginScreenAtStart = LoginFlowTests.Find("Canvas/Bottom/LoginPanel");
    }

    public readonly GameObject LoginScreenAtStart;

    /// <summary>
    /// Runs one frame in the order Update, the engine loop's frame, then LateUpdate.
    /// </summary>
    public static void Frame()
    {
        ElravexEntry.Update();
        EngineLoop.RunFrame();
        ElravexEntry.LateUpdate();
    }

    /// <summary>
    /// Lets the OS choose a loopback port, then releases it so the server can bind it.
    /// </summary>
    private static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// Closes the client and clears both reconnect flags before stopping the server, then restores
    /// the URL and the Launcher captured at construction.
    /// </summary>
    public void Dispose()
    {
        NetworkManager.Client.Close();
        // a reconnect given up on leaves it set until the next login clears it
        NetworkManager.Client.IsReConnectFlag = false;
        BattleDataHolder.IsReConnectFlag = false;
        Server.Stop();
        GameSetting.Instance.ServerUrl = urlBefore;
        UnityEngine.Object.Destroy(GameManager.Launcher.gameObject);
        GameManager.Launcher = launcherBefore;
    }
}

// The steps run in the order of their names: each goes on from the screens the one before left.
public class ByNameOrderer : Xunit.Sdk.ITestCaseOrderer
{
    /// <summary>
    /// Names compare as strings, so steps that share a prefix are ordered by the rest of the name.
    /// For example, Step3c_ChoosingThe37Version runs before Step3c_SwitchingTheVersion, and
    /// Step5d_TheMapsLineButtonLists runs before Step5d_TheMapsLineButtonNames.
    /// </summary>
    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : Xunit.Abstractions.ITestCase
        => testCases.OrderBy(t => t.TestMethod.Method.Name);
}

/// <summary>
/// One LoginFixture is shared by every step in the class, so all steps continue one session. The
/// Game collection keeps them from running alongside the core and config tests, and ByNameOrderer,
/// located by its type and assembly name, fixes their order.
/// </summary>
[Collection("Game")]
[TestCaseOrderer("ByNameOrderer", "Tests")]
public class LoginFlowTests : IClassFixture<LoginFixture>
{
    private readonly LoginFixture fixture;

    public LoginFlowTests(LoginFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// Unlike the frame-count version in the core tests, this one runs against a wall-clock
    /// deadline, 10 s by default. It sleeps 5 ms per frame so socket and web replies can arrive,
    /// and asserts the condition once more at the end.
    /// </summary>
    public static void RunUntil(Func<bool> done, double seconds = 10)
    {
        for (var deadline = DateTime.UtcNow.AddSeconds(seconds); !done() && DateTime.UtcNow < deadline;)
        {
            LoginFixture.Frame();
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    // The active object under the UI root whose path ends with the given one, as the Player's commands find it.
    public static GameObject Find(string path)
    {
        // Only the root object named UIRoot is searched, and null is returned when it does not
        // exist. A match needs its full path from the scene root to end with "/" plus the given
        // path, so whole names are compared: a path ending in Bottom/LoginPanel matches
        // LoginPanel, while one ending in XLoginPanel does not. The first active match wins.
        var root = EngineLoop.GetRootGameObjects().FirstOrDefault(g => g.name == "UIRoot");
        return root?.GetComponentsInChildren<Transform>().Select(t => t.gameObject)
            .FirstOrDefault(g => g.activeInHierarchy && PathOf(g.transform).EndsWith("/" + path));
    }

    // a text on the screen (a tip's text, say)
    private static bool Shown(string text) => EngineLoop.GetRootGameObjects().First(g => g.name == "UIRoot")
        .GetComponentsInChildren<TMP_Text>().Any(t => t.gameObject.activeInHierarchy && t.text == text);

    /// <summary>
    /// Joins the names from the scene root down to the object, separated by "/".
    /// </summary>
    private static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    /// <summary>
    /// Invokes onClick directly, without pointer events; it throws when nothing matches the path.
    /// </summary>
    private static void Click(string path) => Find(path).GetComponent<CustomButton>().onClick.Invoke();

    /// <summary>
    /// Sets the text, then raises onEndEdit, so handlers that read the field when editing ends see
    /// the new value.
    /// </summary>
    private static void Input(string path, string text)
    {
        var field = Find(path).GetComponent<TMP_InputField>();
        field.text = text;
        field.onEndEdit.Invoke(text);
    }

    /// <summary>
    /// Reopens the login panel when an earlier step left another screen showing, fills both fields
    /// and presses login. It does not wait for the result.
    /// </summary>
    private void LogIn(string phone, string password)
    {
        if (UIManager.IsPanleOpen<LoginPanel>() == false)
        {
            UIManager.GetUIPanel<LoginPanel>().Open();
            RunUntil(() => Find("LoginPanel/m_Com_Login/m_Btn_Login") != null);
        }
        Input("LoginPanel/m_Com_Login/m_ITxt_PhoneAccount", phone);
        Input("LoginPanel/m_Com_Login/m_ITxt_PhonePasswd", password);
        Click("LoginPanel/m_Com_Login/m_Btn_Login");
    }

    [Fact]
    public void Step1_HotfixEntryStartRunsToTheLoginScreenAndItsFrameActionsDriveTheTimers()
    {
        Assert.NotNull(fixture.LoginScreenAtStart);
        bool ran = false;
        // A zero-delay timer fires within one second of frames only if the frame actions
        // HotfixEntry registered drive Timer.
        Timer.AddTimeInvoke(0f, () => ran = true);
        RunUntil(() => ran, 1);
    }

    [Fact]
    public void Step2_LoggingInOpensTheLoadingMaskThenTheRouteScreenWithTheAccount()
    {
        LogIn(LoginFixture.Phone, LoginFixture.Password);

        // the loading mask that the web form opens, on the top layer (it closes itself after its 5 s)
        RunUntil(() => UIManager.GetUIPanel<LoadingPanel>().eUIState == EUIState.Open);
        Assert.Equal("Top", UIManager.GetUIPanel<LoadingPanel>().gameObject.transform.parent.name);
        // the route screen, with the account the web answer logged in
        RunUntil(() => Find("RouteSelectPanel/m_Txt_LoginNumber")?.GetComponent<TMP_Text>().text == "138*****0000 已登录");
        // The server log must show the login form with the phone as its cdkey.
        Assert.Contains("[web] <- login {\"cdkey\":\"13800000000\"", fixture.ServerLog.ToString());
    }

    [Fact]
    public void Step3_AnEmptyAccountAndAMalformedPhoneNumberAreRefusedBeforeAnyWebForm()
    {
        // Splitting the log on "<- login" gives one more piece than there are login forms, so an
        // unchanged count proves neither refused attempt reached the web service.
        int before = fixture.ServerLog.ToString().Split("<- login").Length;
        LogIn("", LoginFixture.Password);
        RunUntil(() => Shown("账号名或密码不能为空"));
        // Ten digits, one short of a phone number, are refused with the format tip.
        LogIn("1380000000", LoginFixture.Password);
        RunUntil(() => Shown("手机号格式不正确"));
        Assert.Equal(before, fixture.ServerLog.ToString().Split("<- login").Length);
        // The two numbers differ only in their second digit; only the one with 3 in that place is
        // valid.
        Assert.True(Manager<LoginManager>.Instance.ValidateMobileNumber("13800000000"));
        Assert.False(Manager<LoginManager>.Instance.ValidateMobileNumber("12800000000"));
    }

    // the last verification code the server stand-in printed for the phone and form type
    private string CodeSent(string phone, string type)
    {
        RunUntil(() => fixture.ServerLog.ToString().Contains($"verification code for {phone} ({type})"));
        // Waits for the code line, then takes the last match, so a code sent again for the same
        // phone and form replaces an older one. The parentheses around the form type are escaped
        // for the regex.
        return Regex.Matches(fixture.ServerLog.ToString(), $@"verification code for {phone} \({type}\): (\d+)").Last().Groups[1].Value;
    }

    /// <summary>
    /// Returns null when the object is not on screen, so waits can compare the result directly.
    /// </summary>
    private string Text(string path) => Find(path)?.GetComponent<TMP_Text>().text;

    [Fact]
    public void Step3b_RegisteringThenChangingThePasswordWithTheCodesTheServerSentReturnsToTheLoginForm()
    {
        const string phone = "13900000000";
        // The verification button makes the server send a createAccount code, which is read back
        // from its log.
        Click("LoginPanel/m_Com_Login/m_Btn_Register");
        Input("m_Com_Register/m_ITxt_Phone", phone);
        Click("m_Com_Register/m_Btn_Verification");
        Input("m_Com_Register/m_ITxt_Code", CodeSent(phone, "createAccount"));
        Input("m_Com_Register/m_ITxt_Password", "abcdef");
        Click("m_Com_Register/m_Btn_Register");
        // A first submit without a QQ number is refused with a tip, and the form stays open until
        // it is filled in.
        RunUntil(() => Shown("QQ号不能为空"));
        Input("m_Com_Register/m_ITxt_QQInfo", "123456789");
        Click("m_Com_Register/m_Btn_Register");
        RunUntil(() => Find("LoginPanel/m_Com_Register") == null);
        Assert.Equal("123456789", fixture.Server.Accounts[phone].qq);
        // Back on the login form, the phone field holds the new number in masked form.
        Assert.Equal("139*****000", Find("m_Com_Login/m_ITxt_PhoneAccount").GetComponent<TMP_InputField>().text);

        // The password change follows the same pattern: a changePasswd code, the new password
        // entered twice, and then a check that the server's record changed.
        Click("LoginPanel/m_Com_Login/m_Btn_ForgotPassword");
        Input("m_Com_ChangePasswd/m_ITxt_Phone", phone);
        Click("m_Com_ChangePasswd/m_Btn_Verification");
        Input("m_Com_ChangePasswd/m_ITxt_Code", CodeSent(phone, "changePasswd"));
        Input("m_Com_ChangePasswd/m_ITxt_Password1", "newpass");
        Input("m_Com_ChangePasswd/m_ITxt_Password2", "newpass");
        Click("m_Com_ChangePasswd/m_Btn_Submit");
        RunUntil(() => Find("LoginPanel/m_Com_ChangePasswd") == null && Find("LoginPanel/m_Com_Login") != null);
        Assert.Equal("newpass", fixture.Server.Accounts[phone].pass);
    }

    [Fact]
    public void Step3c_ChoosingThe37VersionLeavesTheAdvancedVersionOff()
    {
        // Two steps share the Step3c prefix. This one runs first by name and picks the 37 version,
        // zone 1; the next one switches to the 60 version, zone 2.
        Click("LoginPanel/m_Btn_SwitchVer");
        // The version panel replaces the login panel, so the wait also requires the login panel to
        // be closed.
        RunUntil(() => Find("ChoseVersionPanel/m_Btn_Ver37") != null && !UIManager.IsPanleOpen<LoginPanel>());
        Click("ChoseVersionPanel/m_Btn_Ver37");
        RunUntil(() => Find("LoginPanel/m_Com_Login/m_Btn_Login") != null);
        // The chosen zone is kept in PlayerPrefs under ZoneId.
        Assert.Equal("1", PlayerPrefs.GetString("ZoneId"));
        Assert.False(AppManager.IsAdvancedVerSion);
    }

    [Fact]
    public void Step3c_SwitchingTheVersionReopensTheLoginScreenForTheZoneChosen()
    {
        Click("LoginPanel/m_Btn_SwitchVer");
        RunUntil(() => Find("ChoseVersionPanel/m_Btn_Ver60") != null && !UIManager.IsPanleOpen<LoginPanel>());
        Click("ChoseVersionPanel/m_Btn_Ver60");
        RunUntil(() => Find("LoginPanel/m_Com_Login/m_Btn_Login") != null);
        Assert.False(UIManager.IsPanleOpen<ChoseVersionPanel>());
        Assert.Equal("2", PlayerPrefs.GetString("ZoneId"));
    }

    [Fact]
    public void Step3d_LoggingInWithTheCodeSentToThePhoneOpensTheRouteScreen()
    {
        const string phone = "13900000000"; // registered in Step3b
        // Turning the toggle on switches to the code-login fields. The code comes from a
        // messageCodeLogin line in the log.
        Find("LoginPanel/m_Com_Login/m_UTog_Code").GetComponent<CustomToggle>().onValueChanged.Invoke(true);
        Input("m_Com_Login/m_ITxt_MessageAccount", phone);
        Click("m_Com_Login/m_Btn_MessageCode");
        Input("m_Com_Login/m_ITxt_MessagePasswd", CodeSent(phone, "messageCodeLogin"));
        Click("LoginPanel/m_Com_Login/m_Btn_Login");
        // the route screen with the account's roles (its "logged in" tip plays once a screen: it may show the account before)
        RunUntil(() => Find("RouteSelectPanel/m_Btn_EnteyGame") != null && Singleton<DataCenterHotfix>.Instance.Account.FirstOrDefault()?.cdkey == phone + "1");
        // This login goes to a separate logincode form rather than the password form.
        Assert.Contains("[web] <- logincode {\"cdkey\":\"13900000000\"", fixture.ServerLog.ToString());
    }

    [Fact]
    public void Step4_ChoosingTheLineThenAnEmptySlotCreatesARoleAndEntersTheMainUI()
    {
        LogIn(LoginFixture.Phone, LoginFixture.Password);
        // Select opens the server list, and its first head leads to role creation for this
        // account.
        RunUntil(() => Find("RouteSelectPanel/m_Btn_Select") != null);
        Click("RouteSelectPanel/m_Btn_Select");
        RunUntil(() => Find("SelectServerPanel/m_Com_ServerRoot1/m_Com_PlayerSeverHead1") != null);
        Click("SelectServerPanel/m_Com_ServerRoot1/m_Com_PlayerSeverHead1");
        RunUntil(() => Find("CreateRolePanel/m_Btn_Confirm") != null);

        Input("CreateRolePanel/m_Com_CreateRoleMode/m_ITxt_Name", "Hero");
        // All property points go to the second attribute and all element points to the third
        // element. The creation message in the log must show 20 at index 1 of points and 10 at
        // index 2 of elements.
        for (int i = 0; i < Com_CreateRoleInfo.TotalPropertyPoint; i++) Click("m_Com_CreateRoleInfo/m_Com_CreateAttributes2/m_Btn_Add");
        for (int i = 0; i < Com_CreateRoleInfo.TotalElementsPoint; i++) Click("m_Com_CreateRoleInfo/m_Com_Element3/m_Btn_Add");
        Click("CreateRolePanel/m_Btn_Confirm");

        RunUntil(() => UIManager.IsPanleOpen<ToolbarPanel>());
        var role = fixture.Server.Accounts[LoginFixture.Phone].roles[0];
        Assert.Equal("Hero", role.name);
        // The role the server created is the one the client now plays.
        Assert.Equal(role.kUid, PlayerDataHolder.MainPlayerUid);
        Assert.Contains("\"points\": [ 0, 20, 0, 0, 0 ], \"elements\": [ 0, 0, 10, 0 ]", fixture.ServerLog.ToString());
        Assert.False(UIManager.IsPanleOpen<CreateRolePanel>());
        Assert.False(UIManager.IsPanleOpen<RouteSelectPanel>());
        Assert.NotNull(Find("Canvas/Middle/ToolbarPanel"));
    }

    [Fact]
    public void Step4b_TheRoleKeyOpensTheRoleScreenOnTheRolesNameLevelAndBarsTheServerSentOnEntering()
    {
        // Ctrl+C is held for a single frame to trigger the role key, then cleared so the following
        // frames do not see the keys still pressed.
        UnityEngine.Input.PressedKeys.UnionWith(new[] { KeyCode.LeftControl, KeyCode.C });
        LoginFixture.Frame();
        UnityEngine.Input.PressedKeys.Clear();
        RunUntil(() => Text("RoleChildPanel/m_Txt_Name") == "Hero");
        // A new role's bars: level 1, 0 of 100 experience, and HP and MP both at 100 of 100.
        Assert.Equal(("LV.1", "0/100", "100/100", "100/100"), (Text("m_Com_RoleLevelBar/m_Txt_Title"), Text("m_Com_RoleLevelBar/m_Txt_Value"),
            Text("m_Com_RoleHpBar/m_Txt_Value"), Text("m_Com_RoleMpBar/m_Txt_Value")));
        Click("RoleInfoPanel/m_Btn_Close");
    }

    [Fact]
    public void Step4c_AutoFightWithAPetInBattlePlaysThePetsAutoSettingsTheServerSentOnEntering()
    {
        // uid is the current role. Every battle unit shares the same fields and differs only in
        // its index.
        string uid = PlayerDataHolder.MainPlayerUid, unit = "\"animationId\":100002,\"hp\":9,\"maxHp\":9,\"bcflag\":1";
        // Each typed line gives the message id name, the protobuf type and a JSON body. The lines
        // push pet data with one technique, then a battle with the player and three units at
        // indexes 0 (left unset), 5 and 10. SendTyped returns "sent" for each.
        foreach (var line in new[] {
            "LSSPROTO_UPDATE_PET_FUNC Proto_SC_UpdatePet {\"kUid\":\"" + uid + "\",\"useflg\":true,\"pets\":[{\"type\":1,\"pet\":{\"id\":101}},{\"type\":25,\"pet\":{\"departureBattleStatus\":2}}]}",
            "LSSPROTO_PET_TECH_FUNC Proto_SC_PetTech {\"KUid\":\"" + uid + "\",\"Skills\":[{\"use\":true,\"skillId\":73,\"target\":97}]}",
            "LSSPROTO_CREATE_BATTLE_FUNC Proto_SC_CreateBattle {\"result\":1,\"field\":1}",
            "LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC Proto_SC_BattlePlayer {\"player\":[{\"uid\":\"" + uid + "\"}]}",
            "LSSPROTO_BATTLE_COMMAND_CHAR_FUNC Proto_SC_BattleChar {\"chars\":[{" + unit + "},{\"index\":5," + unit + "},{\"index\":10," + unit + "}]}" })
            Assert.Equal("sent", fixture.Server.SendTyped(line));
        // The battle UI is given 20 s rather than the default 10.
        RunUntil(() => Find("m_Com_PlayerOperation/m_Btn_Guard") != null, 20);
        // Guard uses up the player's turn, which brings up the pet's operations.
        Click("m_Com_PlayerOperation/m_Btn_Guard");
        RunUntil(() => Find("m_Com_PetOperation/m_Btn_AutoFight") != null);
        Click("m_Com_PetOperation/m_Btn_AutoFight");
        RunUntil(() => fixture.ServerLog.ToString().Contains("4: \"W|0|A\""));   // the pet's first technique on the foe
        // An exit message ends the battle; the toolbar's settings button comes back once the
        // client has left battle.
        fixture.Server.SendTyped("LSSPROTO_BATTLE_COMMAND_EXIT_FUNC Proto_SC_BattleExit {}");
        RunUntil(() => !BattleDataHolder.IsInBattle && Find("ToolbarPanel/m_Btn_Setup") != null);
    }

    [Fact]
    public void Step5_AMessageTheServerPushesReachesItsManagerAndAnIdNobodyListensForIsDropped()
    {
        // An id nobody listens for is pushed first and must be dropped without breaking the echo
        // that follows. The second line names only the type, with no id.
        Assert.Equal("sent", fixture.Server.SendTyped("9999 Proto_SC_Echo {\"Time\": 1}"));
        Assert.Equal("sent", fixture.Server.SendTyped("Proto_SC_Echo {\"Time\": 1234567}"));
        // The server time starts at 1234567 and then advances, so the check allows a small window
        // above it.
        RunUntil(() => TimeManager.GetServerTime() >= 1234567 && TimeManager.GetServerTime() < 1234600);
    }

    // job: lock the screen — the settings' lock button shows the lock screen; its handle dragged 200 to the right unlocks it
    [Fact]
    public void Step5a_TheSettingsLockScreenIsUnlockedByDraggingItsHandle()
    {
        Click("ToolbarPanel/m_Btn_Setup");
        RunUntil(() => Find("SystemSettingPanel/m_Btn_LockScreeen") != null);
        Click("SystemSettingPanel/m_Btn_LockScreeen");
        RunUntil(() => Find("ScreenLocker/m_Obj_LockHandle/lockSelectable") != null);
        var handle = Find("ScreenLocker/m_Obj_LockHandle/lockSelectable");
        // The 250 horizontal delta exceeds the 200 required. Begin, drag and end are sent in that
        // order, as a real drag would send them, and the lock screen closes at once.
        var drag = new PointerEventData(EventSystem.current) { delta = new Vector2(250f, 0f) };
        ExecuteEvents.Execute(handle, drag, ExecuteEvents.beginDragHandler);
        ExecuteEvents.Execute(handle, drag, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(handle, drag, ExecuteEvents.endDragHandler);
        Assert.False(UIManager.IsPanleOpen<ScreenLocker>());
    }

    [Fact]
    public void Step5b_TheSettingsSecurityPageSetsTheRolesSecurityCodeOnTheServer()
    {
        Click("ToolbarPanel/m_Btn_Setup");
        RunUntil(() => Find("SystemSettingPanel/m_Tog_Tab_3") != null);
        // Setting IsOn switches to the third tab, the security page. Its state text moves between
        // the two rich-text forms checked here as the code is set and cleared.
        Find("SystemSettingPanel/m_Tog_Tab_3").GetComponent<CustomToggle>().IsOn = true;
        RunUntil(() => Text("Com_SecurityCode/m_Txt_State") == "安全状态：<color=#FF7E56>关闭</color>");
        Click("Com_SecurityCode/m_Btn_Lock");
        RunUntil(() => Text("SecurityCodePanel/m_Txt_Message") == "设置二级安全密码");
        Input("SecurityCodePanel/m_ITxt_SecurityCode", "123456");
        Click("SecurityCodePanel/m_Btn_Submit");
        RunUntil(() => Text("Com_SecurityCode/m_Txt_State") == "安全状态：<color=#FFD73E>开启</color>");
        // The server stores the code on the account's first role.
        Assert.Equal(123456, fixture.Server.Accounts[LoginFixture.Phone].roles[0].lockCode);

        // with a code set (the server's lock flag), the unlock button asks for it to close the security state
        Click("Com_SecurityCode/m_Btn_UnLock");
        RunUntil(() => Text("SecurityCodePanel/m_Txt_Message") == "关闭安全状态");
        Input("SecurityCodePanel/m_ITxt_SecurityCode", "123456");
        Click("SecurityCodePanel/m_Btn_Submit");
        RunUntil(() => Text("Com_SecurityCode/m_Txt_State") == "安全状态：<color=#FF7E56>关闭</color>");
    }

    [Fact]
    public void Step5c_WhenTheServerDropsTheConnectionTheClientReconnectsAndLogsTheRoleBackIn()
    {
        // The CHARLOGIN lines already in the log are counted first, so a higher count later proves
        // the reconnect sent a new one.
        int logins = Regex.Matches(fixture.ServerLog.ToString(), "<- 56 LSSPROTO_CHARLOGIN_FUNC").Count;
        // the server closes the session of a role that logs out
        NetworkManager.Client.SendMessageData((short)LSSPROTO.LSSPROTO_CHARLOGOUT_FUNC, new Proto_CS_CharLogout());
        // The client notices the dropped session and sets the reconnect flag. It then logs the
        // role back in and clears the flag once connected.
        RunUntil(() => Manager<NetManager>.Instance.IsReConnectFlag());
        RunUntil(() => Regex.Matches(fixture.ServerLog.ToString(), "<- 56 LSSPROTO_CHARLOGIN_FUNC").Count > logins);
        RunUntil(() => !Manager<NetManager>.Instance.IsReConnectFlag() && NetworkManager.Client.isConnected);
        Assert.True(Manager<NetManager>.Instance.IsClientLogin);
    }

    [Fact]
    public void Step5d_TheMapsLineButtonListsTheGamesLinesAndSwitchesToTheOneChosen()
    {
        Click("MapSidebarPanel/m_Btn_Server");
        // Submitting with no line chosen only shows a tip.
        RunUntil(() => Find("LineSelectPanel/m_URollv_Line/Viewport/Content/Com_LineSelect") != null);
        Click("LineSelectPanel/m_Btn_Submit");
        RunUntil(() => Shown("您尚未选择线路！"));
        var list = Find("LineSelectPanel/m_URollv_Line").GetComponent<UnityEngine.UI.ScrollRect>();
        list.verticalNormalizedPosition = 0; // down to the second line
        // Searches the list content for the toggle whose cell label reads the given name; it
        // returns null until that cell exists.
        CustomToggle Line(string name) => list.content.GetComponentsInChildren<CustomToggle>()
            .FirstOrDefault(t => t.transform.Find("m_Txt_LineNum").GetComponent<TMP_Text>().text == name);
        RunUntil(() => Line("二线") != null);
        Line("二线").onValueChanged.Invoke(true);
        Click("LineSelectPanel/m_Btn_Submit");
        RunUntil(() => Text("MapSidebarPanel/m_Txt_Server") == "二线");
        // The line switch reaches the server as an OnLineInfo message with lineId 2.
        Assert.Contains("Proto_CS_OnLineInfo { \"kUid\": \"" + PlayerDataHolder.MainPlayerUid + "\", \"lineId\": 2 }", fixture.ServerLog.ToString());
    }

    [Fact]
    public void Step5d_TheMapsLineButtonNamesTheLinesPastTheNinthToo()
    {
        // the server runs ten lines and puts the role on the tenth
        var lines = string.Join(", ", Enumerable.Range(1, 10).Select(i => "{\"lineId\": " + i + "}"));
        Assert.Equal("sent", fixture.Server.SendTyped("LSSPROTO_ONLINE_INFO_FUNC Proto_SC_OnLineInfo {\"lineId\": 10, \"lineInfos\": [" + lines + "]}"));
        RunUntil(() => Text("MapSidebarPanel/m_Txt_Server") == "10线");
        // The panel is opened only when it is not already open.
        if (!UIManager.IsPanleOpen<LineSelectPanel>()) Click("MapSidebarPanel/m_Btn_Server");
        var list = Find("LineSelectPanel/m_URollv_Line").GetComponent<UnityEngine.UI.ScrollRect>();
        list.verticalNormalizedPosition = 0;
        RunUntil(() => list.content.GetComponentsInChildren<TMP_Text>().Any(t => t.name == "m_Txt_LineNum" && t.text == "10线"));
        Click("LineSelectPanel/m_Btn_Close");
        // back to the server's own two lines
        fixture.Server.SendTyped("LSSPROTO_ONLINE_INFO_FUNC Proto_SC_OnLineInfo {\"lineId\": 2, \"lineInfos\": [{\"lineId\": 1}, {\"lineId\": 2}]}");
        RunUntil(() => Text("MapSidebarPanel/m_Txt_Server") == "二线");
    }

    [Fact]
    public void Step5e_TheChatsDownloadButtonOpensTheResourcePanelWhichClaimsTheDownloadRewardOnce()
    {
        // The chat's download button is a plain Button, so its onClick is invoked directly instead
        // of going through Click.
        Find("m_Com_DownloadBtn").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        RunUntil(() => Text("DownloadResPanel/m_Txt_Status") == "100%");
        // At 100%, the start button carries the reward title checked here.
        Assert.Equal("领取奖励", Find("DownloadResPanel/m_Btn_Start").GetComponent<CustomButton>().Title.text);
        Click("DownloadResPanel/m_Btn_Start");
        // The claim goes to the server as a player point message. The button changes only after
        // the server pushes the download flag back, which swaps the start button for the disabled
        // one.
        RunUntil(() => fixture.ServerLog.ToString().Contains("LSSPROTO_PLAYER_POING_FUNC (unread) {9: \"资源下载\""));
        fixture.Server.SendTyped("LSSPROTO_UPDATE_PLAYER_FUNC Proto_SC_UpdatePlayer {\"kUid\": \"" + PlayerDataHolder.MainPlayerUid
            + "\", \"players\": [{\"type\": \"PROTO_PLAYER_TYPE_DOWNLOAD\", \"download\": 1}]}");
        RunUntil(() => Find("DownloadResPanel/m_Btn_CanNotClick") != null && Find("DownloadResPanel/m_Btn_Start") == null);
        Click("DownloadResPanel/m_Btn_CloseEx");
    }

    [Fact]
    public void Step5f_TheMultiClientManagerReportsThisMachinesClientsToTheServerEveryThreeMinutes()
    {
        // Three 60 s frames advance 180 s, the three minutes the report waits for. Each frame is
        // followed by the hotfix update and late update.
        for (int i = 0; i < 3; i++)
        {
            EngineLoop.RunFrame(60f);
            ElravexEntry.Update();
            ElravexEntry.LateUpdate();
        }
        RunUntil(() => fixture.ServerLog.ToString().Contains("LSSPROTO_CLIENTLIMIT_FUNC"));
    }

    [Fact]
    public void Step6_LoggingOutFromTheSettingsCleansTheGameAwayAndBringsBackTheLoginScreen()
    {
        // GameManagerHotfix exists while in game, and logging out must destroy it.
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<GameManagerHotfix>());
        // the settings that the security step left open
        Click("SystemSettingPanel/m_Btn_LogOut");
        RunUntil(() => Find("MessageBoxPanel/m_Btn_Confirm") != null);
        Click("MessageBoxPanel/m_Btn_Confirm");
        RunUntil(() => Find("LoginPanel/m_Com_Login/m_Btn_Login") != null);
        // The logout reaches the server with the role's kUid.
        Assert.Contains("LSSPROTO_CHARLOGOUT_FUNC Proto_CS_CharLogout { \"kUid\"", fixture.ServerLog.ToString());
        Assert.Null(UnityEngine.Object.FindObjectOfType<GameManagerHotfix>());
        Assert.False(UIManager.IsPanleOpen<ToolbarPanel>());
    }

    [Fact]
    public void Step7_LoggingInAgainEntersTheGameWithTheRoleOfTheFirstSlot()
    {
        // The account now has a role, so the route screen offers to enter the game directly.
        LogIn(LoginFixture.Phone, LoginFixture.Password);
        RunUntil(() => Find("RouteSelectPanel/m_Btn_EnteyGame") != null);
        Click("RouteSelectPanel/m_Btn_EnteyGame");
        RunUntil(() => UIManager.IsPanleOpen<ToolbarPanel>());
        Assert.Equal(fixture.Server.Accounts[LoginFixture.Phone].roles[0].kUid, PlayerDataHolder.MainPlayerUid);
        Assert.False(UIManager.IsPanleOpen<CreateRolePanel>());

        // logging out again from the settings (their hotkey page reads HotKeyCallBack, started again on login)
        Click("ToolbarPanel/m_Btn_Setup");
        RunUntil(() => Find("SystemSettingPanel/m_Btn_LogOut") != null);
        Click("SystemSettingPanel/m_Btn_LogOut");
        RunUntil(() => Find("MessageBoxPanel/m_Btn_Confirm") != null);
        Click("MessageBoxPanel/m_Btn_Confirm");
        RunUntil(() => Find("LoginPanel/m_Com_Login/m_Btn_Login") != null);
    }

    [Fact]
    public void Step7b_AGameServerThatRefusesTheConnectionIsToldOnTheRouteScreen()
    {
        // Each login replaces the server list, so waiting for a new list makes sure this login's
        // reply has arrived before the port is changed.
        var listBefore = DataCenterHotfix.serverList;
        LogIn(LoginFixture.Phone, LoginFixture.Password);
        RunUntil(() => Find("RouteSelectPanel/m_Btn_EnteyGame") != null && DataCenterHotfix.serverList != listBefore);
        // A port that was listened on and then released has nothing behind it, so the gate
        // connection is refused.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        PlayerDataHolder.currentServerGroupInfo.GatePort = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        Click("RouteSelectPanel/m_Btn_EnteyGame");
        // The route screen reports the failure with a tip carrying the connect-failure prefix, and
        // the game is not entered.
        RunUntil(() => EngineLoop.GetRootGameObjects().First(g => g.name == "UIRoot").GetComponentsInChildren<TMP_Text>()
            .Any(t => t.gameObject.activeInHierarchy && t.text.StartsWith("连接服务器失败:")));
        Assert.False(UIManager.IsPanleOpen<ToolbarPanel>());
    }

    [Fact]
    public void Step8_DeletingARoleFromTheRouteScreenTakesTheCodeTheServerSentToThePhone()
    {
        LogIn(LoginFixture.Phone, LoginFixture.Password);
        RunUntil(() => Find("RouteSelectPanel/m_Com_PlayerLoginHead1") != null);
        // Pressing the head selects its role. The press is held until the role name shows, then
        // released.
        var head = Find("RouteSelectPanel/m_Com_PlayerLoginHead1").GetComponent<CustomButton>();
        var pointer = new PointerEventData(EventSystem.current);
        head.OnPointerDown(pointer);
        RunUntil(() => Text("RouteSelectPanel/m_Txt_RoleName") == "Hero");
        head.OnPointerUp(pointer);
        // Delete asks for a code of type scrw, sent to the account's phone.
        Click("RouteSelectPanel/m_Btn_Detele");
        RunUntil(() => Text("LoginCodePanel/m_Txt_SubTitle") == "删除角色");
        Click("LoginCodePanel/m_Btn_GetCode");
        Input("LoginCodePanel/m_ITxt_CodeNumber", CodeSent(LoginFixture.Phone, "scrw"));
        Click("LoginCodePanel/m_Btn_Submit");
        RunUntil(() => Find("RouteSelectPanel/m_Btn_Restore") != null);
        // A role pending deletion shows Restore instead of Delete, and both the client and the
        // server record a deletion time.
        Assert.Null(Find("RouteSelectPanel/m_Btn_Detele"));
        Assert.True(Singleton<DataCenterHotfix>.Instance.Account[0].deleteTime > 0);
        Assert.True(fixture.Server.Accounts[LoginFixture.Phone].roles[0].deleteAt > 0);

        // restoring it, after the box's confirmation
        Click("RouteSelectPanel/m_Btn_Restore");
        RunUntil(() => Find("MessageBoxPanel/m_Btn_Confirm") != null);
        Click("MessageBoxPanel/m_Btn_Confirm");
        // Restoring after the confirmation clears the deletion time on both sides.
        RunUntil(() => fixture.Server.Accounts[LoginFixture.Phone].roles[0].deleteAt == 0 && Singleton<DataCenterHotfix>.Instance.Account[0].deleteTime == 0);
    }

    [Fact]
    public void Step9_WhenTheServerIsGoneTheReconnectGivesUpAndItsBoxReturnsToTheLoginScreen()
    {
        // Starts from the route screen Step8 left, enters the game, then stops the server
        // underneath it.
        Click("RouteSelectPanel/m_Btn_EnteyGame");
        RunUntil(() => UIManager.IsPanleOpen<ToolbarPanel>());
        fixture.Server.Stop();
        // Reconnect attempts fail until the client gives up and shows the failure box; the wait
        // allows 15 s.
        RunUntil(() => Text("MessageBoxPanel/m_Txt_ContentClient") == "重连失败，请重新登录。", 15);
        // Cancel on that box leads back to the login screen and destroys GameManagerHotfix.
        Click("MessageBoxPanel/m_Btn_Cancel");
        RunUntil(() => Find("LoginPanel/m_Com_Login/m_Btn_Login") != null);
        Assert.Null(UnityEngine.Object.FindObjectOfType<GameManagerHotfix>());
    }
}
