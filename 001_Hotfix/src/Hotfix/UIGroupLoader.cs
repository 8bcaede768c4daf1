using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 界面组：进入游戏后常驻的主界面组（Main）与战斗界面组（Battle）。Start先打开战斗组并隐藏（进战斗时它已在收战斗与转场事件），
/// 再打开主界面组（同一自定义互斥组里后开的主界面压着它），
/// 进出战斗时按组隐藏/显示（未打开的先打开）。组内面板按类名登记，找不到的类跳过
/// </summary>
public class UIGroupLoader
{
    private static readonly Dictionary<string, string[]> groups = new Dictionary<string, string[]>
    {
        { "Main", new[] { "MapSidebarPanel", "MissionSidebarPanel", "ChatPanel", "MiddleBtnsPanel", "ToolbarPanel", "ScreenClickEffectPanel" } },
        { "Battle", new[] { "BattlePanel" } },
    };

    private static readonly MethodInfo getUIPanel = typeof(UIManager).GetMethod("GetUIPanel");

    public void Start()
    {
        ShowGroup("Battle");
        HideGroup("Battle");
        ShowGroup("Main");
    }

    public void OnDestroy()
    {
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
            yield return (UIPanel)getUIPanel.MakeGenericMethod(type).Invoke(null, null);
        }
    }
}
