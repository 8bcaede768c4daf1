using System;
using UnityEngine;

/// <summary>
/// Carries the pet data, panel position, and the callbacks fired on a click or when the panel
/// hides.
/// </summary>
public class PetInfoData
{
    /// <summary>
    /// 玩家宠物除了寄存外的信息
    /// </summary>
    public Proto_PetInfo info;
    /// <summary>
    /// 点击类型
    /// </summary>
    public PET_INFO_CLICK_TYPE type;
    /// <summary>
    /// 点击回调
    /// </summary>
    public System.Action<PET_INFO_CLICK_TYPE, int> _callback;
    /// <summary>
    /// 隐藏回调
    /// </summary>
    public System.Action _hidecallback;
    /// <summary>
    /// 位置
    /// </summary>
    public Vector2 anchoredPosition;
}
