/*
 * Editor-created asset listing menu button entries, each with a name, display text, behaviour
 * flags and normal and pressed icons, plus the MenuButton prefab they are built from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "MenuConfig", menuName = "Config/UI/MenuConfig")]
public class MenuConfig : ScriptableObject
{
    public MenuButton menuButtonPrefab;
    public List<MenuButtonConfig> menuButtons;
}
[Serializable]
public class MenuButtonConfig
{
    public string name;
    public string displayName;
    public bool canToggle = true;
    public bool iconUseNativeSize;
    public bool isRotate;
    public bool isClickMove;
    public bool isGroup = true;
    public Sprite normalIcon_CN;
    public Sprite pressedIcon_CN;
}
