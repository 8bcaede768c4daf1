/*
 * Lists a player's skins, previews the selected skin as that player's character, shows its
 * attribute bonuses and expiry, and equips or unequips it after confirmation. Open or
 * RefreshUI(uid, info) copies the frame's Skin entries into m_InfoList. The private RefreshUI
 * resets the preview to the player's current look and loads the grid. One frame later the first
 * row is clicked, and OnClickItemCallabck fills the details and the button. The panel also listens
 * for player data changes on its uid and refreshes itself, so the equipped state follows the
 * server.
 */
using cfg.Item;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Proto;

public class SkinChildPanel : UIChild, IUIGeneral
{
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tr = collectorObj.GetComponent<ReferenceCollector>();
        if (tr != null)
        {
            InitGeneralObjects(tr);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uDic = collector.ReferenceMap;


        this.m_GRoll_ScrollView = uDic[0] as LoopGridScroll;
        this.m_Com_SkinPrefabs = new Com_SkinPrefabs();
        this.m_Com_SkinPrefabs.InitGeneralObjects(uDic[1] as ExportUI);
        this.m_Rollv_SkinAttr = uDic[2] as ScrollRect;
        this.m_Txt_SkinAttr = uDic[3] as TMPro.TextMeshProUGUI;
        this.m_Com_UICharacterDisplay = new Com_UICharacterDisplay();
        this.m_Com_UICharacterDisplay.InitGeneralObjects(uDic[4] as ExportUI);
        this.m_Txt_SkinName = uDic[5] as TMPro.TextMeshProUGUI;
        this.m_Txt_SkinDetial = uDic[6] as TMPro.TextMeshProUGUI;
        this.m_Txt_SkinObtain = uDic[7] as TMPro.TextMeshProUGUI;
        this.m_Txt_SkinTime = uDic[8] as TMPro.TextMeshProUGUI;
        this.m_Btn_SkinSubmit = uDic[9] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_GRoll_ScrollView = null;
        this.m_Com_SkinPrefabs.ClearGeneralObjects();
        this.m_Com_SkinPrefabs = null;
        this.m_Rollv_SkinAttr = null;
        this.m_Txt_SkinAttr = null;
        this.m_Com_UICharacterDisplay.ClearGeneralObjects();
        this.m_Com_UICharacterDisplay = null;
        this.m_Txt_SkinName = null;
        this.m_Txt_SkinDetial = null;
        this.m_Txt_SkinObtain = null;
        this.m_Txt_SkinTime = null;
        this.m_Btn_SkinSubmit = null;
    }
    public ReferenceCollector collector;
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/skinchildpanel.prefab";
    public LoopGridScroll m_GRoll_ScrollView;
    public Com_SkinPrefabs m_Com_SkinPrefabs;
    public ScrollRect m_Rollv_SkinAttr;
    public TMPro.TextMeshProUGUI m_Txt_SkinAttr;
    public Com_UICharacterDisplay m_Com_UICharacterDisplay;
    public TMPro.TextMeshProUGUI m_Txt_SkinName;
    public TMPro.TextMeshProUGUI m_Txt_SkinDetial;
    public TMPro.TextMeshProUGUI m_Txt_SkinObtain;
    public TMPro.TextMeshProUGUI m_Txt_SkinTime;
    public CustomButton m_Btn_SkinSubmit;



    private string m_Uid;
    private Proto_SC_Frame m_Info;

    private Dictionary<int, Com_SkinPrefabs> m_ItemDic;
    private List<Proto_SkinData> m_InfoList;
    private PlayerData m_playerData;
    private UICharacterDisplay objSkinAnimSys;
    /// <summary>
    /// Pool of cloned attribute text objects, reused by position across selections.
    /// </summary>
    private List<GameObject> m_attrStrs;

    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        m_InfoList = new List<Proto_SkinData>(m_Info.Skin);
        this.Open(ui, trans);
    }

    protected override void OnShow()
    {
        // Subscribes on show and unsubscribes in OnDestroy, so a destroyed panel no longer
        // refreshes.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        objSkinAnimSys = UICharacterDisplay.Create(m_Com_UICharacterDisplay, true);
        m_Btn_SkinSubmit.onClick.AddListener(OnClickSkinCallback);
        m_ItemDic = new Dictionary<int, Com_SkinPrefabs>();
        m_attrStrs = new List<GameObject>();
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        objSkinAnimSys?.Destroy();
        objSkinAnimSys = null;
        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
        m_playerData = null;
        m_attrStrs.Clear();
        m_attrStrs = null;
    }

    /// <summary>
    /// Changes for other players are ignored. A change for this uid reloads the grid and reselects
    /// the first row.
    /// </summary>
    private void OnPlayerDataChanged(string uid)
    {
        if (m_Uid == uid)
        {
            RefreshUI();
        }
    }

    /// <summary>
    /// Used by RoleEffectsChildPanel to swap in a new frame while the panel stays open.
    /// </summary>
    public void RefreshUI(string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        m_InfoList = new List<Proto_SkinData>(m_Info.Skin);
        RefreshUI();
    }

    private void RefreshUI()
    {
        m_playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        // Shows the player's own character and head accessory until a row is selected. Selecting a
        // row then replaces the character with the skin's Grano.
        objSkinAnimSys.SetCharacter(m_playerData.animationDataID, 0, 0, "");
        objSkinAnimSys.SetAccessory(m_playerData.headDress);
        // Rebuilds the grid for m_InfoList.Count rows, and bound cells report back through
        // OnCellValidCallback.
        m_GRoll_ScrollView.Load(m_InfoList.Count, 0);
        // Waits one frame so the grid can bind row 0 and record m_firstId before it is clicked.
        Timer.AddFrameInvoke(1, OnFrameCallback);
    }


    private int m_firstId = 0;
    private void OnFrameCallback()
    {
        if (m_InfoList.Count == 0 || !m_ItemDic.ContainsKey(m_firstId))
        {
            return;
        }
        m_ItemDic[m_firstId].m_Button.onClick?.Invoke();
    }

    /// <summary>
    /// Wrappers are keyed by the cell GameObject's instance id, because the grid reuses cells for
    /// different rows.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var insId = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(insId))
        {
            var com = new Com_SkinPrefabs();
            com.InitGeneralObjects(rObj);
            m_ItemDic.Add(insId, com);
        }
        var item = m_InfoList[rIndex];
        m_ItemDic[insId].SetData(item, rIndex, m_Uid, OnClickItemCallabck);
        // Reapplies the highlight on each rebind, so a recycled cell shows the correct state for
        // its new row.
        m_ItemDic[insId].SetSelect(rIndex == selectIndex);
        if (rIndex == 0)
        {
            m_firstId = insId;
        }
    }


    private int selectIndex = -1;
    /// <summary>
    /// Selection is matched on each wrapper's m_Index, which is the row passed to SetData.
    /// </summary>
    private void OnClickItemCallabck(int index)
    {
        selectIndex = index;
        foreach (var item in m_ItemDic.Values)
        {
            item.SetSelect(item.m_Index == index);
        }
        var info = m_InfoList[selectIndex];
        // Previews the skin by swapping the character to the skin's Grano, cast to uint.
        objSkinAnimSys.SetCharacter((uint)info.Grano, 0, 0, "");
        m_Txt_SkinObtain.text = info.Source;
        m_Txt_SkinName.text = info.Name;
        var arrtList = new List<Proto_AttrList>(info.ArrtList);
        SetSkinAttr(arrtList);
        string timeStr = "到期时间：";
        // A Type of 2 is a timed skin whose Time is formatted as a date, and a Type of 1 is
        // permanent. Any other type shows only the label.
        if(info.Type == 2)
        {
            timeStr += TimeFormat.GetDateTime(info.Time.ToString()).ToString("yyyy/MM/dd hh:mm");
        }
        else if (info.Type == 1)
        {
            timeStr += "永久";
        }
        m_Txt_SkinTime.text = timeStr;
        // Flg enables the button. It shows unequip when the player's skinId equals this skin's Id,
        // and equip otherwise.
        if (info.Flg)
        {
            m_Btn_SkinSubmit.SetNormal();
            if (m_playerData.skinId == info.Id)
            {
                m_Btn_SkinSubmit.Title.text = "卸 下";
            }
            else
            {
                m_Btn_SkinSubmit.Title.text = "装 备";
            }
        }
        else
        {
            m_Btn_SkinSubmit.SetGray();
        }
    }

    private void SetSkinAttr(List<Proto_AttrList> arrtList)
    {
        if (arrtList.Count > 0)
        {
            for (int i = 0; i < arrtList.Count; i++)
            {
                GameObject attrObj;
                if (m_attrStrs.Count > i)
                {
                    attrObj = m_attrStrs[i];
                }
                else
                {
                    // Clones the template text under the scroll view's content, so the new line
                    // takes the template's style and sits in the scrolling list.
                    attrObj = GameObject.Instantiate(m_Txt_SkinAttr.gameObject, m_Rollv_SkinAttr.content);
                    m_attrStrs.Add(attrObj);
                }
                attrObj.SetActive(true);
                var attrTxt = attrObj.GetComponent<TMPro.TextMeshProUGUI>();
                // Each line reads as the localized attribute name, a colon, then +value.
                attrTxt.text = string.Format("{0}: +{1}", GetAttrStrByType(arrtList[i].AttrType), arrtList[i].AttrValue);
            }
        }
        for (int i = arrtList.Count; i < m_attrStrs.Count; i++)
        {
            m_attrStrs[i].SetActive(false);
        }
    }

    /// <summary>
    /// Maps server attribute keys to display names. An unlisted key returns an empty string, so the
    /// line starts directly with the colon.
    /// </summary>
    private string GetAttrStrByType(string type)
    {
        string typeStr = "";
        switch (type)
        {
            case "atk":
                typeStr = "攻击";
                break;
            case "def":
                typeStr = "防御";
                break;
            case "quick":
                typeStr = "敏捷";
                break;
            case "magic":
                typeStr = "精神";
                break;
            case "recovery":
                typeStr = "回复";
                break;
            case "poison":
                typeStr = "中毒";
                break;
            case "sleep":
                typeStr = "昏睡";
                break;
            case "stone":
                typeStr = "石化";
                break;
            case "drunk":
                typeStr = "醉酒";
                break;
            case "confusion":
                typeStr = "混乱";
                break;
            case "amnesia":
                typeStr = "遗忘";
                break;
            case "critical":
                typeStr = "必杀";
                break;
            case "counter":
                typeStr = "反击";
                break;
            case "hit":
                typeStr = "命中";
                break;
            case "avoid":
                typeStr = "闪躲";
                break;
            case "hp":
                typeStr = "生命";
                break;
            case "fp":
                typeStr = "魔法";
                break;
            default:
                break;
        }
        return typeStr;
    }

    private void OnClickSkinCallback()
    {
        var timeStr = "";
        // Only a timed skin (Type 2) gets a formatted date. A Type 1 skin shows the permanent text
        // in the dialog instead.
        if(m_InfoList[selectIndex].Type == 2)
        {
            timeStr = TimeFormat.GetDateTime(m_InfoList[selectIndex].Time.ToString()).ToString("yyyy/MM/dd hh:mm");
        }
        // The branch follows the button title set in OnClickItemCallabck, so the title strings
        // must match exactly.
        if (m_Btn_SkinSubmit.Title.text == "卸 下")
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("是否取消皮肤显示\n该皮肤到期时间：" + (m_InfoList[selectIndex].Type == 1 ? "永久" : timeStr), "", () =>
            {
                // Unequipping sends only the uid. Equipping also sends the skin id, read from
                // selectIndex when the dialog is confirmed.
                Manager<SkinManager>.Instance.SendFrame("卸下皮肤", m_Uid);
            });
        }
        else
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("是否装备该皮肤？\n该皮肤到期时间：" + (m_InfoList[selectIndex].Type == 1 ? "永久" : timeStr), "", () =>
            {
                Manager<SkinManager>.Instance.SendFrame("装备皮肤", m_Uid, m_InfoList[selectIndex].Id);
            });
        }
    }
}
