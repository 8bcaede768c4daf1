using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Reflection;
using System.Threading;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in's object lists are the one engine of the process, as in Unity: test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The Launcher object as the first scene holds it, started by the engine stand-in's frames. Launcher loads its own
// copy of Hotfix from the bytes; what that start leaves in the shared engine is taken away afterwards.
public class LauncherFixture : IDisposable
{
    public readonly Launcher Launcher;
    /// <summary>
    /// Taken when the fixture is built, before the constructor adds Launcher, so Dispose removes
    /// only what this start left behind.
    /// </summary>
    private readonly GameObject[] rootsBefore = EngineLoop.GetRootGameObjects();
    private readonly Dictionary<int, string> seDicBefore = new Dictionary<int, string>(AppManager.SeDic);
    private readonly Launcher launcherBefore = GameManager.Launcher;

    public LauncherFixture()
    {
        Launcher = new GameObject("Launcher").AddComponent<Launcher>();
        EngineLoop.RunFrame();
    }

    public void Dispose()
    {
        // the loaded copy's managers go as the game's clean-up takes them (its NetManager listens on the shared network client)
        AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "Hotfix" && string.IsNullOrEmpty(a.Location))
            .GetType("ManagerMaster").GetMethod("DestroyAllManager").Invoke(null, null);
        // Anything rooted now and not before came from Launcher's start and the loaded Hotfix.
        foreach (GameObject go in EngineLoop.GetRootGameObjects().Except(rootsBefore))
        {
            Object.Destroy(go);
        }
        // Unity defers Object.Destroy, so this frame lets the destroys happen before the shared
        // state is put back.
        EngineLoop.RunFrame();
        // Refilled in place rather than reassigned, so AppManager keeps the same dictionary
        // instance.
        AppManager.SeDic.Clear();
        foreach (var pair in seDicBefore)
        {
            AppManager.SeDic.Add(pair.Key, pair.Value);
        }
        GameManager.Launcher = launcherBefore;
    }
}

[Collection("Game")]
public class StartTests : IClassFixture<LauncherFixture>
{
    private readonly LauncherFixture fixture;

    public StartTests(LauncherFixture fixture)
    {
        this.fixture = fixture;
    }

    // The copy of Hotfix that Launcher loaded from hotfixdata/hotfix.dll.bytes (no file behind it).
    private static Assembly LoadedHotfix()
    {
        return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Hotfix" && string.IsNullOrEmpty(a.Location));
    }

    private static GameObject MessageBox()
    {
        return EngineLoop.GetRootGameObjects().FirstOrDefault(g => g.name == GameSeerUIManager.MessageBoxName);
    }

    private static void Click(GameObject box, string button)
    {
        Assert.IsType<RectTransform>(box.transform.Find(button));   // a UI button: clicked, not taken for a world object under the game's camera
        box.transform.Find(button).GetComponent<Button>().onClick.Invoke();
        EngineLoop.RunFrame();
    }

    [Fact]
    public void LauncherLoadsTheHotfixBytesAndStartsHotfixEntry()
    {
        Assert.Same(fixture.Launcher, GameManager.Launcher);
        Assert.NotNull(LoadedHotfix());
    }

    [Fact]
    public void QuitAsksFirstCancelKeepsRunningOkQuits()
    {
        int passedLauncher = 0;
        // A handler after Launcher's: reached only when Launcher lets the quit through; it keeps this test process running.
        Func<bool> after = () => { passedLauncher++; return false; };
        Application.wantsToQuit += after;
        try
        {
            Application.Quit();
            EngineLoop.RunFrame();
            // Launcher refused the quit and showed its box, so the later handler was not reached.
            Assert.Equal(0, passedLauncher);
            Assert.False(MainThreadDispatcher.canQuit);
            GameObject box = MessageBox();
            Assert.NotNull(box);

            Click(box, "m_Btn_Cancel");
            Assert.Null(MessageBox());
            Assert.Equal(0, passedLauncher);
            Assert.False(EngineLoop.HasQuit);

            // A second quit reopens the box; Ok then lets it through to `after`, which returns
            // false so the process stays up.
            Application.Quit();
            EngineLoop.RunFrame();
            Click(MessageBox(), "m_Btn_Ok");
            Assert.Equal(1, passedLauncher);
            Assert.True(MainThreadDispatcher.canQuit);
        }
        finally
        {
            Application.wantsToQuit -= after;
        }
    }
}

// The in-game update's download (DownLoadTask), as HotfixUpdateManager drives it: files from a CDN on 127.0.0.1,
// a file cut off last time goes on from where it stopped, the task completes on a frame.
[Collection("Game")]
public class UpdateDownloadTests
{
    [Fact]
    public void DownloadsTheFilesAndGoesOnFromWhereACutOffFileStopped()
    {
        var files = new Dictionary<string, byte[]>
        {
            ["a.bin"] = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray(),
            ["b.bin"] = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray(),
        };
        var ranges = new List<string>();
        int port = FreePort();
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var server = new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // Stop on the listener makes GetContext throw, which ends this thread.
                try { ctx = listener.GetContext(); } catch (HttpListenerException) { return; }
                byte[] body = files[ctx.Request.Url.AbsolutePath.TrimStart('/')];
                string range = ctx.Request.Headers["Range"];
                lock (ranges) ranges.Add(range);
                // "bytes=1000-" gives 1000; without a Range header the whole body is sent from 0.
                int from = range == null ? 0 : int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
                // A resumed request gets 206 and, for a.bin, "bytes 1000-4999/5000"; a full one
                // keeps the default 200.
                if (from > 0) { ctx.Response.StatusCode = 206; ctx.Response.AddHeader("Content-Range", $"bytes {from}-{body.Length - 1}/{body.Length}"); }
                ctx.Response.OutputStream.Write(body, from, body.Length - from);
                ctx.Response.Close();
            }
        }) { IsBackground = true };
        server.Start();

        string dir = Path.Combine(Path.GetTempPath(), "update_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // a.bin was cut off after 1000 bytes: its .meta says it was loading
        File.WriteAllBytes(Path.Combine(dir, "a.bin"), files["a.bin"].Take(1000).ToArray());
        new MetaFile(Path.Combine(dir, "a.bin.meta"), -1) { fileState = EDowningFileState.Loading }.Save();

        var infos = files.Keys.Select(name =>
        {
            var meta = new MetaFile(Path.Combine(dir, name + ".meta"), File.Exists(Path.Combine(dir, name + ".meta")) ? 1 : -1);
            return new DownLoadFileInfo($"http://127.0.0.1:{port}/{name}", Path.Combine(dir, name), meta, EDownLoadFileState.WaitLoad)
            { fileSize = files[name].Length, maxTryLoadTimes = 2 };
        }).ToList();
        bool? result = null;
        var task = new DownLoadTask(infos, (ok, t) => result = ok, p => { }, 2, 1024, increaseToMainThread: false);
        task.Start();
        // Completion is reported on a frame, so frames must run; on the 10 s deadline result stays
        // null and Assert.True fails.
        for (var deadline = DateTime.UtcNow.AddSeconds(10); result == null && DateTime.UtcNow < deadline;)
        {
            EngineLoop.RunFrame();
            Thread.Sleep(5);
        }
        task.Dispose();
        listener.Stop();

        Assert.True(result);
        // 5000 + 3000: the 1000 bytes of a.bin already on disk count as loaded too.
        Assert.Equal(8000, task.LoadedSize);
        Assert.Equal(files["a.bin"], File.ReadAllBytes(Path.Combine(dir, "a.bin")));
        Assert.Equal(files["b.bin"], File.ReadAllBytes(Path.Combine(dir, "b.bin")));
        // Shows a.bin was resumed at its cut-off point and not fetched again whole.
        Assert.Contains("bytes=1000-", ranges);
        Assert.Equal(EDowningFileState.hasLoadComplete, new MetaFile(Path.Combine(dir, "a.bin.meta"), 1).fileState);
        Directory.Delete(dir, true);
    }

    private static int FreePort()
    {
        // Port 0 lets the OS pick a free port; it is released so HttpListener can bind it.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}
