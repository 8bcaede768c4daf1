using System;
using UnityEngine;

/// <summary>
/// Bundles the player info with placement settings (pos, min/max, fixedpos, ismid), a click
/// callback, and kuid naming whose pets apply.
/// </summary>
public class PlayerInfoData
{
    /// <summary>
    /// 玩家信息
    /// </summary>
    public Proto_PlayerInfo info;
    /// <summary>
    /// 点击回调
    /// </summary>
    public System.Action _callback;
    /// <summary>
    /// 位置固定
    /// </summary>
    public bool fixedpos;
    /// <summary>
    /// 位置
    /// </summary>
    public Vector2 pos;
    /// <summary>
    /// 最小位置
    /// </summary>
    public Vector2 min;
    /// <summary>
    /// 最大位置
    /// </summary>
    public Vector2 max;
    /// <summary>
    /// 是否在中间
    /// </summary>
    public bool ismid;
    /// <summary>
    /// 那个uid的宠物
    /// </summary>
    public string kuid;
}
