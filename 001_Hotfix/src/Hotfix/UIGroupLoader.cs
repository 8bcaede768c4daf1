/*
 * Opens, hides and closes named sets of UI panels listed by class name. The constructor subscribes
 * to battle events, and Start opens the Main set. On entering battle, the Battle set is opened and
 * at once hidden. On leaving battle, each Battle panel whose name is not also in Main is closed,
 * so the shared ChatPanel stays. Panels are resolved by reflection: names missing from this
 * assembly or not naming a UIPanel subclass are skipped. OnDestroy unsubscribes and closes every
 * panel of every set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 界面组：进入游戏后常驻的主界面组（Main，Start打开）与战斗界面组（Battle）。战斗组在进入战斗时（ENTER_BATTEL，转场之前）
/// 隐藏着打开，先收到转场与切换角色等战斗事件；离开战斗时（OUT_BATTEL）关闭其中不属于主界面组的面板，同一自定义互斥组里被它压着的主界面随之恢复。
/// 进出战斗时按组隐藏/显示（未打开的先打开）。组内面板按类名登记，找不到的类跳过
/// </summary>
public class UIGroupLoader
{
    private static readonly Dictionary<string, string[]> groups = new Dictionary<string, string[]>
    {
        { "Main", new[] { "MapSidebarPanel", "MissionSidebarPanel", "ChatPanel", "MiddleBtnsPanel", "ToolbarPanel", "ScreenClickEffectPanel" } },
        { "Battle", new[] { "BattlePanel", "ChatPanel" } },   // 战斗中聊天小窗仍在（观战弹幕、挂机、血蓝详情按钮）
    };

    /// <summary>
    /// Found once by name. It must be a single public static generic method with no parameters,
    /// because it is invoked with a null target and no arguments. A second public overload would
    /// make this lookup throw.
    /// </summary>
    private static readonly MethodInfo getUIPanel = typeof(UIManager).GetMethod("GetUIPanel");

    private readonly Hotfix.Core.MEventHandle battleEvent;   // 由GameManagerHotfix在战斗管理器初始化之后创建

    public UIGroupLoader()
    {
        battleEvent = Manager<BattleManager>.Instance.OnEvent.Add(onBattleEvent);
    }

    public void Start()
    {
        ShowGroup("Main");
    }

    private void onBattleEvent(BATTLE_TYPE_EVENT type, object obj)
    {
        if (type == BATTLE_TYPE_EVENT.ENTER_BATTEL)
        {
            ShowGroup("Battle");
            HideGroup("Battle");
        }
        else if (type == BATTLE_TYPE_EVENT.OUT_BATTEL)
        {
            foreach (var panel in panelsOf("Battle"))
            {
                if (!Array.Exists(groups["Main"], name => name == panel.GetType().Name))
                {
                    panel.Close();
                }
            }
        }
    }

    public void OnDestroy()
    {
        Manager<BattleManager>.Instance.OnEvent.Remove(battleEvent);
        foreach (var group in groups.Keys)
        {
            foreach (var panel in panelsOf(group))
            {
                panel.Close();
            }
        }
    }

    public static void ShowGroup(string groupName)
    {
        foreach (var panel in panelsOf(groupName))
        {
            // Only destroyed panels are reopened; open ones are just unhidden.
            if (panel.eUIState == EUIState.Destroy)
            {
                panel.Open();
            }
            panel.SetHide(false);
        }
    }

    public static void HideGroup(string groupName)
    {
        foreach (var panel in panelsOf(groupName))
        {
            // Destroyed panels are skipped, so hiding never opens a panel.
            if (panel.eUIState != EUIState.Destroy)
            {
                panel.SetHide(true);
            }
        }
    }

    private static IEnumerable<UIPanel> panelsOf(string groupName)
    {
        string[] names;
        if (!groups.TryGetValue(groupName, out names))
        {
            yield break;
        }
        Assembly assembly = typeof(UIGroupLoader).Assembly;
        for (int i = 0; i < names.Length; i++)
        {
            Type type = assembly.GetType(names[i]);
            if (type == null || !typeof(UIPanel).IsAssignableFrom(type))
            {
                continue;
            }
            // Each name closes the generic GetUIPanel over its type, so the call returns whatever
            // panel UIManager holds for that class.
            yield return (UIPanel)getUIPanel.MakeGenericMethod(type).Invoke(null, null);
        }
    }
}
