/*
 * Starts the hotfix layer and drives its per-frame work. Start caches the EventCenter update beats
 * and registers the frame and lifecycle callbacks with ElravexEntry. It then initialises the
 * managers, loads the login scene and fills two lookup tables from config. Each frame, Update runs
 * Timer.Update before it dispatches the update beat.
 */
using cfg.AnimSeConfig;
using cfg.Other;
using Hotfix.Core;
using Elravex;
using ElravexAssembly;


/// <summary>
/// Hotfix程序入口，Hotfix启动后会自动调用这个类里定义的静态方法Start
/// </summary>
public class HotfixEntry
{
    static int index = -1;
    private static MEvent updateBeat;
    private static MEvent fixedUpdateBeat;
    private static MEvent lateUpdateBeat;
    private static bool isInit = false;

    public static void Start()
    {
        isInit = true;

        // The beats are cached before registration so the registered callbacks never dispatch on
        // null fields.
        updateBeat = SingletonExt<EventCenter>.Instance.UpdateBeat;
        fixedUpdateBeat = SingletonExt<EventCenter>.Instance.FixedUpdateBeat;
        lateUpdateBeat = SingletonExt<EventCenter>.Instance.LateUpdateBeat;

        ElravexEntry.RegistHotfixAction(Update, FixedUpdate, LateUpdate, OnApplicationPause, OnApplicationQuit, OnLauncherDestroy);
        Manager<HotKeyCallBack>.Instance.Init();
        ExternalAbManager.Init();
        SceneLoaderManager.LoadScene("assets/res/art/scenes/login.unity", true, true);
        Manager<HotfixUpdateManager>.Instance.Init();
        Manager<HotfixUpdateManager>.Instance.PauseLoad();
        UIManager.Init();
        Manager<ResourceManagerHotfix>.Instance.Init();
        Manager<LoginManager>.Instance.Init();
        InitChangeColorAnimData();
        InitLoadAnimSeConfig();
    }

    static void Update(float deltaTime, float unscaledDeltaTime, int frameCount)
    {
        // Timer runs first, so its delta times and frame count are already current for update beat
        // listeners such as HotKeyCallBack, and due delay calls fire before those listeners.
        Timer.Update(deltaTime, unscaledDeltaTime, frameCount);
        updateBeat.Dispatch();
    }

    private static void InitChangeColorAnimData()
    {
        var changeColors = Manager<cfg.ConfigManager>.Instance.GetTbAnimChangeColor().DataList;
        for (var i = 0; i < changeColors.Count; i++)
        {
            var changeColor = changeColors[i];

            // Each config row becomes a cache entry keyed by its target animation id, holding the
            // colour-change animation id, its material and the expand texture.
            var colorAnimData = new ChangeColorAnimData
            {
                changeColorAnimID = (uint)changeColor.ChangeColorAnimID,
                changeColorMat = changeColor.ChangeColorMat,
                expandTexture = changeColor.Expand
            };

            ClientResourceLoader.ChangeColorAnimCache.Add((uint)changeColor.TargetAnimID, colorAnimData);
        }
    }

    private static void InitLoadAnimSeConfig()
    {
        var tbAnimSeConfig = Manager<cfg.ConfigManager>.Instance.GetTbAnimSeConfig().DataList;
        for (int i = 0; i < tbAnimSeConfig.Count; i++)
        {
            cfg.AnimSeConfig.xlsx value = tbAnimSeConfig[i];
            // Maps each sound effect config id to its file name in AppManager.SeDic.
            AppManager.SeDic.Add(value.Id, value.FileName);
        }
    }


    static void FixedUpdate()
    {
        fixedUpdateBeat.Dispatch();
    }

    static void LateUpdate()
    {
        lateUpdateBeat.Dispatch();
    }

    static void OnApplicationPause(bool pauseState)
    {

    }

    static void OnApplicationQuit()
    {
    }


    static void OnLauncherDestroy()
    {
        // Disposes every web request through WebRequestManager when the launcher is destroyed.
        WebRequestManager.DisposeAll();
    }
}
