/*
 * Field bag that callers fill and pass to BuyItemPanel: title and button texts, price, the item,
 * award or pet offered, a required item, and a callback.
 */
using System;

/// <summary>
/// BuyItemPanel的打开参数（NotifyManager.ShowBuyItemPanel / ShowBuyPetAndRideCard填写）
/// </summary>
public class BuyItemData
{
    public string title;
    public PROTO_CURRENCY currType;
    public int currNum;
    public string cancelname;
    public string submitname;
    public Proto_ItemData item;
    public Proto_AwardData awardItem;
    public int itemNum;
    public Proto_PetInfo petInfo;
    public bool showAppaisal;
    public bool isPet;
    public cfg.Item.ItemConfig needItemData;
    public int needItemNum;
    public Action _callback;
}
