/*
 * Static relay between the Launcher's frame calls and the delegates the hotfix code registers.
 * Before registration only Update does anything, running AppManager.Update. After registration
 * each call also forwards to the matching hotfix delegate. LauncherDestroy runs the hotfix
 * teardown and then drops all six delegates, so later calls reach only AppManager.Update.
 */
using System;
using UnityEngine;

namespace ElravexAssembly
{
    /// <summary>
    /// 主工程入口：Launcher把每帧的调用转给这里，Hotfix启动后通过RegistHotfixAction注册自己的帧回调
    /// </summary>
    public static class ElravexEntry
    {
        private static Action<float, float, int> hotfixUpdate;
        private static Action hotfixFixedUpdate;
        private static Action hotfixLateUpdate;
        private static Action<bool> hotfixApplicationPause;
        private static Action hotfixApplicationQuit;
        private static Action hotfixLauncherDestroy;

        public static void Start(Action startGame)
        {
            startGame();
        }

        public static void RegistHotfixAction(Action<float, float, int> update, Action fixedUpdate, Action lateUpdate,
            Action<bool> applicationPause, Action applicationQuit, Action launcherDestroy)
        {
            // All six are replaced together; passing null for one silences that hook.
            hotfixUpdate = update;
            hotfixFixedUpdate = fixedUpdate;
            hotfixLateUpdate = lateUpdate;
            hotfixApplicationPause = applicationPause;
            hotfixApplicationQuit = applicationQuit;
            hotfixLauncherDestroy = launcherDestroy;
            Log.Debug("Hotfix registered its frame actions");
        }

        public static void Update()
        {
            // App manager work runs before the hotfix update in each frame.
            AppManager.Update();
            // The hotfix update gets scaled delta, unscaled delta and the frame count, in that
            // order.
            hotfixUpdate?.Invoke(Time.deltaTime, Time.unscaledDeltaTime, Time.frameCount);
        }

        public static void FixedUpdate()
        {
            hotfixFixedUpdate?.Invoke();
        }

        public static void LateUpdate()
        {
            hotfixLateUpdate?.Invoke();
        }

        public static void OnApplicationPause(bool pauseStatus)
        {
            hotfixApplicationPause?.Invoke(pauseStatus);
        }

        public static void ApplicationQuit()
        {
            hotfixApplicationQuit?.Invoke();
        }

        public static void LauncherDestroy()
        {
            // Teardown is invoked first; clearing afterwards means a registration made inside it
            // is dropped too.
            hotfixLauncherDestroy?.Invoke();
            hotfixUpdate = null;
            hotfixFixedUpdate = null;
            hotfixLateUpdate = null;
            hotfixApplicationPause = null;
            hotfixApplicationQuit = null;
            hotfixLauncherDestroy = null;
        }
    }
}
