using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The Launcher object as the first scene holds it, started by the engine stand-in's frames. Launcher loads its own
// copy of Hotfix from the bytes; what that start leaves in the shared engine is taken away afterwards.
public class LauncherFixture : IDisposable
{
    public readonly Launcher Launcher;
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
        foreach (GameObject go in EngineLoop.GetRootGameObjects().Except(rootsBefore))
        {
            Object.Destroy(go);
        }
        EngineLoop.RunFrame();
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
            Assert.Equal(0, passedLauncher);
            Assert.False(MainThreadDispatcher.canQuit);
            GameObject box = MessageBox();
            Assert.NotNull(box);

            Click(box, "m_Btn_Cancel");
            Assert.Null(MessageBox());
            Assert.Equal(0, passedLauncher);
            Assert.False(EngineLoop.HasQuit);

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
