/*
 * Plain holder for item info panel settings: item proto data, panel and show types, anchors,
 * callbacks and a mask flag.
 */
using System;
using UnityEngine;

public class ItemInfoData
{
	public Proto_ItemData   info;
    public int   id;
    public ITEM_INFO_PANEL_TYPE type;
    public  Action<ITEM_INFO_CLICK_TYPE,int>   _callback;
    public Action    _hidecallback;
    public Vector2 anchoredPosition;
    public Vector2 anchorMin;
    public Vector2 anchorMax;
    public Vector2 Poinv;
    public ITEM_INFO_SHOW_TYPE showType;
    public bool isOpenMask;
}
