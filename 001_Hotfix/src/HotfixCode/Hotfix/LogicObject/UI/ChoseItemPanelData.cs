/*
 * Holds no logic; it is a plain bag of fields read when the panel opens. action receives a single
 * Proto_ItemData, and position is a 2D Vector2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ChoseItemPanel的打开参数：服务器下发的道具列表(info)，或listType不为-1时由调用方给出的道具列表(itemListData)
/// </summary>
public class ChoseItemPanelData
{
    public Proto_SC_ItemList info;
    public int listType = -1;
    public List<Proto_ItemData> itemListData;
    public Action<Proto_ItemData> action;
    public Vector2 position;
    public string title;
}
