/*
 * Boots the game. Start registers a quit hook, keeps this object alive across scene loads,
 * initialises app services and passes startGame to ElravexEntry as a callback. startGame loads AOT
 * metadata, then hotfix assemblies, from byte files, and invokes HotfixEntry.Start from the one
 * named hotfix.dll. Unity's frame, pause, quit and destroy events are then forwarded to
 * ElravexEntry. A quit request opens a confirmation box unless GameManager.ProcessQuit is set, and
 * the box's buttons push the outcome to MainThreadDispatcher and GameManager.
 */
using System;
using System.Reflection;
using ElravexAssembly;
using UnityEngine;
using UnityEngine.SceneManagement;
using HybridCLR;
using Object = UnityEngine.Object;
using UniRx;
using UnityEngine.Events;

//加载Hotfix的程序集
public class Launcher : MonoBehaviour
{
    IntPtr curHwnd = IntPtr.Zero;
    /// <summary>
    /// Starts true. It is set by the quit hook and the dialog buttons, and OnApplicationQuit reads
    /// it to decide whether to run ElravexEntry.ApplicationQuit.
    /// </summary>
    private bool canQuit = true;
    /// <summary>
    /// Set only after the player confirms, so the quit started by GameManager.Quit is not stopped
    /// by the dialog a second time.
    /// </summary>
    private bool skipWantQuitCheck = false;
    // Start is called before the first frame update
    void Start()
    {
        Application.wantsToQuit += OnApplicationWantsToQuit;
        DontDestroyOnLoad(gameObject);
        AppManager.Init();
        GameManager.Launcher = this;
        AOTGenericReferencesDef.Init(null, false);
        // startGame runs only when ElravexEntry calls it back.
        ElravexEntry.Start(startGame);
    }

    void startGame()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        foreach (var assembly in GameSetting.Instance.AOTMetaAssemblyNames)
        {
            byte[] metaBytes =
                FileUtil.LoadBytesFromHotfixOrResources("hotfixdata/" + assembly.ToLower() + ".bytes");
            // 加载assembly对应的dll，会自动为它hook。一旦aot泛型函数的native函数不存在，用解释器版本代码
            if (metaBytes == null)
            {
                Log.Error("Can't find the dll:" + assembly.ToLower());
            }
            else
            {
                RuntimeApi.LoadMetadataForAOTAssembly(metaBytes, HomologousImageMode.SuperSet);
            }
        }
        bool tag = false;
        foreach (var hotfixAssemblyName in GameSetting.Instance.HotfixAssemblyNames)
        {
            string lowerAssemblyName = hotfixAssemblyName.ToLower();
            byte[] hotfixBytes =
                FileUtil.LoadBytesFromHotfixOrResources("hotfixdata/" + lowerAssemblyName + ".bytes");
            if (hotfixBytes == null)
            {
                Log.Error("Can't find the dll:" + lowerAssemblyName);
            }
            else
            {
                Assembly assembly = Assembly.Load(hotfixBytes);
                // Names are compared in lower case, so "Hotfix.dll" also matches. tag makes Start
                // run once even if the name is listed twice. Assemblies listed after it load only
                // after Start has returned.
                if(!tag && lowerAssemblyName == "hotfix.dll")
                {
                    tag = true;
                    Type type = assembly.GetType("HotfixEntry");
                    MethodInfo info = type.GetMethod("Start");
                    info.Invoke(null,null);
                }
            }
        }
        // Still false if hotfix.dll is not listed or its bytes were missing.
        if(!tag)
        {
            Log.Error("There is no HotfixEntry...");
        }
    }

    // Update is called once per frame
    void Update()
    {
        ElravexEntry.Update();
    }
    
    void FixedUpdate()
    {
        ElravexEntry.FixedUpdate();
    }

    void LateUpdate()
    {
        ElravexEntry.LateUpdate();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        ElravexEntry.OnApplicationPause(pauseStatus);
    }

    bool OnApplicationWantsToQuit()
    {
        if(skipWantQuitCheck)
        {
            canQuit = true;
            return true;
        }
        canQuit = true;
        if(!GameManager.ProcessQuit)
        {
            GameSeerUIManager.ShowMessageBox("确定要退出游戏?", onWinClose,onWinDontClose,"确定","取消","温馨提示");
            // Returning false cancels this quit. onWinClose or onWinDontClose settles it later.
            canQuit = false;
        }
        MainThreadDispatcher.canQuit = canQuit;
        GameManager.DispatchWantClose(canQuit);
        return canQuit;
    }

    void onWinClose()
    {
        canQuit = true;
        skipWantQuitCheck = true;
        MainThreadDispatcher.canQuit = canQuit;
        GameManager.DispatchWantClose(canQuit);
        GameManager.Quit();
    }

    void onWinDontClose()
    {
        canQuit = false;
        MainThreadDispatcher.canQuit = canQuit;
        GameManager.DispatchWantClose(canQuit);
    }

    private void OnApplicationQuit()
    {
        if (canQuit)
        {
            ElravexEntry.ApplicationQuit();
        }
    }

    private void OnDestroy()
    {
        ElravexEntry.LauncherDestroy();
    }
}
