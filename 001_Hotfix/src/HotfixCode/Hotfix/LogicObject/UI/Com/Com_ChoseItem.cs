/*
 * Drives one selectable row in an item chooser, made of an item icon, a name, an optional message
 * line and a highlight image. InitGeneralObjects binds the prefab references and then calls
 * OnInit, which hooks the row's own Button to the stored action and the inner icon's button to an
 * item detail popup. SetData stores the item, the action and the list type. ChoseItemPanel calls
 * it on every refresh, so the stored callback is replaced each time.
 */
using TMPro;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Com_ChoseItem : IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/com_choseitem.prefab";

    public ReferenceCollector collector;
    public Image m_Img_Selected;
    public Com_Item m_Com_Item;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Msg;

    public Button button;

    Action m_Action;
    Proto_ItemData m_ItemInfo;
    int m_Type;

    /// <summary>
    /// Needs collector to be set, which is why it runs at the end of InitGeneralObjects; the icon
    /// popup is skipped until SetData has supplied an item.
    /// </summary>
    void OnInit() {
        button = this.collector.gameObject.GetComponent<Button>();
        button.onClick.AddListener(OnClickBtn);

        m_Com_Item.m_Button.onClick.AddListener(() => {
            if (m_ItemInfo != null) {
                Manager<ItemManager>.Instance.ShowItemTemplate(m_ItemInfo.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f),null);
            }
            
        });
    }

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        var col = collectorObj.GetComponent<ReferenceCollector>();
        if (col != null) {
            InitGeneralObjects(col);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] array = collector.ReferenceMap;
        m_Img_Selected = array[0] as Image;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(array[1] as ExportUI);
        m_Txt_Name = array[2] as TextMeshProUGUI;
        m_Txt_Msg = array[3] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects() {
        this.collector = null;
        m_Img_Selected = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_Name = null;
        m_Txt_Msg = null;
    }

    /// <summary>
    /// Type 5 shows the icon with count 0 and a plain name. Other types show the Pile count, and a
    /// Pile of 0 or less disables the button and colours the name red. For example, with Pile 0 the
    /// button is not interactable, OnClickBtn never fires, and the row cannot be selected.
    /// </summary>
    public void SetData(Proto_ItemData info,Action action,int type) {
        m_ItemInfo = info;
        m_Action = action;
        m_Type = type;
        
        m_Txt_Msg.gameObject.SetActive(false);
        if (type == 5) {
            m_Com_Item.SetDataById(info.Id, 0, false,false,true);
            m_Txt_Name.text = $"{info.Name}";
        } else {
            m_Com_Item.SetDataWithColor(info.Id, info.Pile,1, "#f7534b", "#04ed1a");
            if (info.Pile <= 0) {
                SetGray(true);
                m_Txt_Name.text = $"<color=#ff0000>{info.Name}</color>";
            } else {
                SetGray(false);
                m_Txt_Name.text = $"{info.Name}";
            }
        }
        

    }

    /// <summary>
    /// Unlike the other overload, this one leaves m_ItemInfo and m_Action unchanged and turns the
    /// message line on.
    /// </summary>
    public void SetData(int itemId,int num,string name,string msg) {
        var itemData = Manager<ItemManager>.Instance.ItemDic[itemId];
        m_Com_Item.SetDataById(itemId, num, false, false, true);
        m_Txt_Name.text = $"{name}";
        m_Txt_Msg.gameObject.SetActive(true);
        m_Txt_Msg.text = msg;

    }

    /// <summary>
    /// Only the Button's interactable flag changes here.
    /// </summary>
    void SetGray(bool isGary) {
        button.interactable = !isGary;
    }

    void OnClickBtn() {
        m_Action?.Invoke();
    }

}
