/*
 * Fills one row of an offline-trade order list. SetData writes the trade code, local creation
 * time, state text and lock icons. It sizes the goods scroll and shows the seller or buyer red-dot
 * flag, chosen by comparing the viewer uid with RoleCdkey. The scroll calls OnCellValid for each
 * visible cell, reusing one Com_PetAndItem per cell object to show an item, pet or currency with a
 * matching click tip. ViewOrder opens OfflineTradeBuyPanel for the same order, asks the server to
 * clear the red dot if it is showing, then runs the callback given to SetData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System;

public partial class Com_OfflineTradeRecord
{
    /// <summary>
    /// Keyed by the cell GameObject's instance id, so a recycled cell keeps its wrapper; OnClear
    /// releases every entry.
    /// </summary>
    private Dictionary<int, Com_PetAndItem> m_ItemDict;

    private OfflineTradeOrderInfo m_Info;
    private TMP_Outline m_StateOutline;
    private Action m_Callback;
    /// <summary>
    /// Indexed by State - 1, so State 1 shows the first entry and only States 1 to 5 have one.
    /// </summary>
    private readonly string[] OrderState =
    {
        "<color=#2C656F>未锁定</color>",
        "<color=#E14E27>已锁定</color>",
        "<color=#F18F10>已付款</color>",
        "<color=#5BA028>已完成</color>",
        "<color=#2C656F>订单异常</color>",
    };

    private string m_Uid;
    /// <summary>
    /// 红点
    /// </summary>
    private GameObject redDot;

    void OnInit()
    {
        m_ItemDict = new Dictionary<int, Com_PetAndItem>();
        m_StateOutline = m_Txt_State.gameObject.GetComponent<TMP_Outline>();

        m_GRoll_ScrollView.OnCellValid = OnCellValid;
        m_Btn_ViewOrder.onClick.AddListener(ViewOrder);
        // Expects a child named "dot" under the view-order button.
        redDot = m_Btn_ViewOrder.transform.Find("dot").gameObject;
    }

    void OnClear()
    {
        m_Info = null;

        foreach (Com_PetAndItem comItem in m_ItemDict.Values)
        {
            comItem.ClearGeneralObjects();
        }
        m_ItemDict.Clear();
        m_ItemDict = null;
    }

    public void SetData(OfflineTradeOrderInfo info, string uid, Action closeCallback)
    {
        m_Info = info;
        m_Uid = uid;
        m_Callback = closeCallback;

        m_Txt_Code.text = "交易码:<color=#8E460F>" + info.Token + "</color>";
        var time = DateTimeOffset.FromUnixTimeSeconds(info.CreateTime).ToLocalTime();
        m_Txt_TradeTime.text = $"交易时间:<color=#8E460F>{time:yyyy-MM-dd HH:mm:ss}</color>";

        // For example State 2 shows the second entry and, below, only m_Obj_Lock; States 3 to 5
        // hide both icons.
        m_Txt_State.text = OrderState[info.State - 1];
        m_Obj_UnLock.gameObject.SetActive(info.State == 1);
        m_Obj_Lock.gameObject.SetActive(info.State == 2);

        // Cells are filled later through OnCellValid, which reads m_Info, so m_Info is assigned
        // above before Load.
        m_GRoll_ScrollView.Load(m_Info.Goods.Count);

        if (info.RoleCdkey == m_Uid)//出售者Uid
        {
            redDot.SetActive(info.SellerRedpoint);
        }
        else //购买者uid
        {
            redDot.SetActive(info.BuyerRedpoint);
        }
    }

    void OnCellValid(int index, GameObject obj)
    {
        var id = obj.GetInstanceID();
        Com_PetAndItem commodityPetors;
        if (m_ItemDict.ContainsKey(id))
        {
            commodityPetors = m_ItemDict[id];
        }
        else
        {
            commodityPetors = new Com_PetAndItem();
            commodityPetors.InitGeneralObjects(obj);
            m_ItemDict.Add(id, commodityPetors);
        }

        // A recycled cell still carries the handler from its previous index, so it is removed
        // before a new one is added.
        commodityPetors.button.onClick.RemoveAllListeners();
        var data = m_Info.Goods[index];
        //显示道具信息
        if (data.Tp == 1)
        {
            Proto_ItemData itemData;
            // With Asbyte set the goods arrive as serialized bytes in Bitem and are decoded with
            // NetManager.ReadMsg; otherwise the structured Item field is used.
            if (data.Asbyte)
            {
                itemData = NetManager.ReadMsg<Proto_ItemData>(data.Bitem.ToByteArray());
            }
            else
            {
                itemData = data.Item;
            }
            commodityPetors.SetData(itemData);
            // The lambda captures this itemData, so a click shows whatever the cell held when it
            // was last filled.
            commodityPetors.button.onClick.AddListener(() =>
            {
                Manager<ItemManager>.Instance.ShowItem(itemData, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
            });
        }
        //显示宠物信息
        else if (data.Tp == 2)
        {
            Proto_PetInfo petData;
            if (data.Asbyte)
            {
                petData = NetManager.ReadMsg<Proto_PetInfo>(data.Bpet.ToByteArray());
            }
            else
            {
                petData = data.Pet;
            }
            commodityPetors.SetData(petData);
            commodityPetors.button.onClick.AddListener(() =>
            {
                Manager<PetManager>.Instance.ShowPet(petData, Vector2.zero);
            });
        }
        //货币
        else if (data.Tp == 3)
        {
            // Id is cast to the currency enum and Count is the amount; any other Tp leaves the
            // cell's display unchanged and its button without a listener.
            var currType = (PROTO_CURRENCY)data.Id;
            commodityPetors.SetData(currType, data.Count);
            commodityPetors.button.onClick.AddListener(() =>
            {
                Manager<RoleManager>.Instance.ShowMoneyTips(currType);
            });
        }
    }


    private void ViewOrder()
    {
        // The redDot check below reads the flag set in SetData, not a fresh server value.
        UIManager.GetUIPanel<OfflineTradeBuyPanel>().Open(m_Info, m_Uid);
        if (redDot.activeSelf)
        {
            // Sent with an empty token; only the order id identifies which record's red dot to
            // clear.
            Manager<TradeManager>.Instance.SendOfflineTradeMsg("消除红点", m_Uid, "", m_Info.OrderId);
        }
        m_Callback?.Invoke();

    }
}
