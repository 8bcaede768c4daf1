/*
 * Shows a bottom-layer popup that offers a one-tap equip for a pending record in
 * ItemManager.FastEquipDict, whose inner entries map an item index to a player uid. OnShow wires
 * the buttons, registers for item events and draws the first record. OnItemEventCallback picks the
 * first non-empty inner collection and its first entry, then displays the owner's name and the
 * item. It also points the item button at either a detail view or a comparison with what the main
 * player has equipped. Equipping or dismissing removes that record and reruns the callback so the
 * next one appears. Once none remain, the panel hides and closes.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FastEquipPanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/toolbarpanel/fastequippanel.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_FastEquip;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public Com_Item m_Com_Item;
    public CustomButton m_Btn_FastEquip;
    public CustomButton m_Btn_EquipClose;


    /// <summary>
    /// Index and uid of the record currently shown; set in OnItemEventCallback and read by the
    /// buttons and RemoveRecord.
    /// </summary>
    int m_FastEquipIndex;
    string m_Uid;
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        m_Obj_FastEquip = data[0] as UnityEngine.GameObject;
        m_Txt_Name = data[1] as TMPro.TextMeshProUGUI;
        m_Com_Item = new Com_Item();
        // The item slot is a nested widget bound from its own ExportUI reference, and
        // ClearGeneralObjects clears it before dropping it.
        m_Com_Item.InitGeneralObjects(data[2] as ExportUI); 
        m_Btn_FastEquip = data[3] as CustomButton;
        m_Btn_EquipClose = data[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Obj_FastEquip = null;
        m_Txt_Name = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Btn_FastEquip = null;
        m_Btn_EquipClose = null;

    }

    public FastEquipPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None)
    {

    }

    protected override void OnShow()
    {
        m_Btn_FastEquip.onClick.AddListener(OnClickFastEquip);
        m_Btn_EquipClose.onClick.AddListener(OnClickCloseFastEquip);
        TrustEventHandle(Manager<ItemManager>.Instance.OnEvent.Add(OnItemEventCallback));
        // Draws the current pending record immediately instead of waiting for a FAST_EQUIP event.
        OnItemEventCallback(ITEM_TYPE_EVENT.FAST_EQUIP, null);
    }

    protected override void OnDestroy()
    {
    }

    void OnClickFastEquip()
    {
        // Uses the player's current location with the stored index and uid, then moves to the next
        // record without waiting for a reply.
        Manager<ItemManager>.Instance.SendUseItem(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_FastEquipIndex, m_Uid);
        RemoveRecord();
        OnItemEventCallback(ITEM_TYPE_EVENT.FAST_EQUIP, null);
    }

    void OnClickCloseFastEquip()
    {
        RemoveRecord();
        OnItemEventCallback(ITEM_TYPE_EVENT.FAST_EQUIP, null);
    }

    void OnItemEventCallback(ITEM_TYPE_EVENT type, object obj)
    {
        if (type == ITEM_TYPE_EVENT.FAST_EQUIP)
        {
            var fastEquipDict = Manager<ItemManager>.Instance.FastEquipDict;
            bool flag = false;
            // Only one record is shown: the breaks at the end stop after the first entry of the
            // first non-empty collection.
            foreach (var uidDic in fastEquipDict.Values)
            {
                if (uidDic.Count > 0)
                {
                    flag = true;
                    foreach (var kv in uidDic)
                    {
                        m_Uid = kv.Value;
                        var name = PlayerDataHolder.GetPlayerFromUid(m_Uid).name;
                        m_Txt_Name.text = name;
                        var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);

                        m_FastEquipIndex = kv.Key;
                        var item = items[m_FastEquipIndex];
                        // A record whose item is missing, or whose useFlag is not 1, is dropped
                        // and the search restarts from the top.
                        if (item == null || item.useFlag != 1)
                        {
                            RemoveRecord();
                            OnItemEventCallback(type, obj);
                            return;
                        }
                        m_Com_Item.SetData(item);

                        // Clears earlier listeners so that repeated refreshes don't stack click
                        // handlers.
                        m_Com_Item.m_Button.onClick.RemoveAllListeners();
                        var equiped = Manager<ItemManager>.Instance.GetEuqipedItem(item.data.Type, PlayerDataHolder.MainPlayerUid);
                        // If the main player has nothing of this type equipped, clicking shows
                        // plain details; otherwise it opens a comparison with the equipped item.
                        if (equiped == null)
                            m_Com_Item.m_Button.onClick.AddListener(() => { Manager<ItemManager>.Instance.ShowItem(item.data, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE); });
                        else
                            m_Com_Item.m_Button.onClick.AddListener(() => { Manager<ItemManager>.Instance.ShowEuqipCompare(item.data, equiped.data, ITEM_INFO_PANEL_TYPE.NONE); });
                        break;
                    }
                    break;
                }
            }
            // flag stays false when every inner collection is empty, so the panel hides and
            // closes.
            m_Obj_FastEquip.SetActive(flag);
            if (!flag)
                Close();
        }
    }

    void RemoveRecord()
    {
        var fastEquipDict = Manager<ItemManager>.Instance.FastEquipDict;
        // Looks up the outer entry by the shown uid; if no such key exists, nothing is removed.
        if (fastEquipDict.ContainsKey(m_Uid))
            fastEquipDict[m_Uid].Remove(m_FastEquipIndex);
    }
}
