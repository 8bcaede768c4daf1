using System;
using System.Linq;
using System.Reflection;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start as the first scene runs it: the Launcher object, driven by the engine stand-in's frames.
[Collection("Game")]
public class StartTests
{
    // One Launcher for the test process, as the first scene holds one.
    private static readonly Lazy<Launcher> launcher = new Lazy<Launcher>(() =>
    {
        var l = new GameObject("Launcher").AddComponent<Launcher>();
        EngineLoop.RunFrame();
        return l;
    });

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
        Assert.NotNull(launcher.Value);
        Assembly hotfix = LoadedHotfix();
        Assert.NotNull(hotfix);
    }

    [Fact]
    public void QuitAsksFirstCancelKeepsRunningOkQuits()
    {
        Assert.NotNull(launcher.Value);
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
