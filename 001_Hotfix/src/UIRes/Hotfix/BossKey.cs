/*
 * One global, writable key code that starts as F1 until reassigned.
 */
using UnityEngine;

/// <summary>
/// 老板键：HotKeyCallBack按玩家的快捷键记录设置按键
/// </summary>
public static class BossKey
{
    public static KeyCode bosskeyCode = KeyCode.F1;
}
