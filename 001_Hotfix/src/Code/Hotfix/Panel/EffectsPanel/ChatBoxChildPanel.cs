/*
 * Shows the player's chat box frames in a recycling grid, with details of the selected one. Open
 * and RefreshUI(uid, info) copy Data into m_InfoList and reload the grid. One frame later the
 * row-0 cell's button is invoked, so the first entry starts selected. Selection loads the frame
 * image through ChatBoxConfig and sets the submit button by comparing the entry Id with the
 * player's chatID. Submit sends the use request, or shows a tip if that frame is already in use.
 */
using cfg;
using cfg.Chat;
using cfg.Item;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Proto;

public class ChatBoxChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/chatboxchildpanel.prefab";

    public ReferenceCollector collector;
    public LoopGridScroll m_GRoll_ScrollView;
    public Com_ChatBoxItem m_Com_ChatBoxItem;
    public Image m_Img_ChatBox;
    public TextMeshProUGUI m_Txt_ChatBoxName;
    public TextMeshProUGUI m_Txt_ChatBoxDetial;
    public TextMeshProUGUI m_Txt_ChatBoxObtain;
    public CustomButton m_Btn_ChatBoxSubmit;

    private string m_Uid;
    private Proto_SC_Frame m_Info;
    /// <summary>
    /// Wrappers keyed by cell instance id, so recycled cells keep their wrapper.
    /// </summary>
    private Dictionary<int, Com_ChatBoxItem> m_ItemDic;
    private List<Proto_FrameData> m_InfoList;
    /// <summary>
    /// A value of -1 means nothing is selected; each cell compares its row to this when bound.
    /// </summary>
    private int selectIndex = -1;

    /// <summary>
    /// Player data read in RefreshUI; selection compares its chatID, so it reflects the state at
    /// the last refresh.
    /// </summary>
    private PlayerData m_playerData;

    private int m_firstId;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) InitGeneralObjects(collector);
    }

    /// <summary>
    /// ReferenceMap entries 0 to 6 must be in the same order as the prefab's collector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        m_GRoll_ScrollView = objs[0] as LoopGridScroll;
        m_Com_ChatBoxItem = new Com_ChatBoxItem();
        m_Com_ChatBoxItem.InitGeneralObjects(objs[1] as ExportUI);
        m_Img_ChatBox = objs[2] as Image;
        m_Txt_ChatBoxName = objs[3] as TextMeshProUGUI;
        m_Txt_ChatBoxDetial = objs[4] as TextMeshProUGUI;
        m_Txt_ChatBoxObtain = objs[5] as TextMeshProUGUI;
        m_Btn_ChatBoxSubmit = objs[6] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_GRoll_ScrollView = null;
        m_Com_ChatBoxItem.ClearGeneralObjects();
        m_Com_ChatBoxItem = null;
        m_Img_ChatBox = null;
        m_Txt_ChatBoxName = null;
        m_Txt_ChatBoxDetial = null;
        m_Txt_ChatBoxObtain = null;
        m_Btn_ChatBoxSubmit = null;
    }

    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        // The list is copied before Open, so OnShow's RefreshUI has rows to load.
        m_InfoList = new List<Proto_FrameData>(m_Info.Data);
        Open(ui, trans);
    }


    protected override void OnShow()
    {
        m_Btn_ChatBoxSubmit.onClick.AddListener(OnClickChatBoxCallback);

        m_ItemDic = new Dictionary<int, Com_ChatBoxItem>();
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;

        RefreshUI();
    }

    protected override void OnDestroy()
    {
        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;

        m_playerData = null;
    }

    public void RefreshUI(string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        m_InfoList = new List<Proto_FrameData>(m_Info.Data);
        RefreshUI();
    }

    private void RefreshUI()
    {
        // Player data is fetched before the grid loads and before the delayed first-row click
        // reads it.
        m_playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_GRoll_ScrollView.Load(m_InfoList.Count);
        Timer.AddFrameInvoke(1, OnFrameCallback);
    }

    private void OnFrameCallback()
    {
        // Skips the click when there are no rows or no wrapper holds row 0; otherwise it selects
        // the first entry.
        if (m_InfoList.Count == 0 || !m_ItemDic.ContainsKey(m_firstId)) return;
        m_ItemDic[m_firstId].m_Button.onClick?.Invoke();
    }

    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        // A wrapper is created once per cell object; data and highlight are rebound each time the
        // cell shows a row.
        var id = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(id))
        {
            var item = new Com_ChatBoxItem();
            item.InitGeneralObjects(rObj);
            m_ItemDic.Add(id, item);
        }

        var dataId = m_InfoList[rIndex];
        m_ItemDic[id].SetData(dataId, rIndex, m_Uid, OnClickItemCallabck);
        m_ItemDic[id].SetSelect(rIndex == selectIndex);
        if (rIndex == 0) m_firstId = id;
    }

    private void OnClickItemCallabck(int index)
    {
        selectIndex = index;
        foreach (var item in m_ItemDic.Values)
        {
            item.SetSelect(item.Index == index);
        }

        var tid = m_InfoList[selectIndex];
        // Config is looked up by the entry's Image value, and the sprite path is built from that
        // row's Left field. Without a config row, the previous sprite stays.
        ChatBoxConfig itemInfo = Manager<ConfigManager>.Instance.GetTbChatBoxConfig().GetOrDefault(tid.Image);
        if (itemInfo != null)
        {
            m_Img_ChatBox.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/chatbox_" + itemInfo.Left + ".png");
        }
        m_Txt_ChatBoxName.text = tid.Name;
        m_Txt_ChatBoxDetial.text = tid.Buff;
        m_Txt_ChatBoxObtain.text = "获取路径：" + tid.Desc;

        // Submit is active only when the entry differs from the player's chatID in the cached
        // data.
        if (m_playerData.chatID != tid.Id)
        {
            m_Btn_ChatBoxSubmit.SetNormal();
            m_Btn_ChatBoxSubmit.Title.text = "使用";
        }
        else
        {
            m_Btn_ChatBoxSubmit.SetGray();
            m_Btn_ChatBoxSubmit.Title.text = "已使用";
        }
    }

    private void OnClickChatBoxCallback()
    {
        // Reads fresh player data instead of m_playerData, so a chatID change since the last
        // refresh still counts.
        if (PlayerDataHolder.GetPlayerFromUid(m_Uid).chatID != m_InfoList[selectIndex].Id) {
            Manager<SkinManager>.Instance.SendFrame("使用聊天框",m_Uid, m_InfoList[selectIndex].Id);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("正在使用!", false);
        }
    }
}
