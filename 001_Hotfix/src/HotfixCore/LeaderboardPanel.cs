/*
 * Shows the leaderboard as a list of six page tabs, a recycled list of ranking rows with the
 * player's own rank and, on the last tab, a pet leaderboard child panel. OnShow subscribes to
 * LeaderboardManager.OnRankList and selects tab 0. SelectPage sends a Proto_CS_GetRank whose
 * RankId is the tab index + 1. OnRankList stores the matching reply in m_Info, resizes the row
 * list and refreshes the self-rank widget. Row and tab wrappers are cached per list item, so
 * recycled items are bound once and afterwards only refilled. The pet tab sends no request from
 * here, and its replies are forwarded to Com_RankPet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using Hotfix;
using Hotfix.Core;

/// <summary>
/// 排行榜：页签(Com_RankPage)切换榜单，角色榜的名次行(Com_LeaderBoadLine1)与自己的名次(Com_LeaderboardSelfNum)，宠物榜(Com_RankPet)
/// </summary>
public class LeaderboardPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/leaderboardpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public ScrollRect m_URollv_Page;
    public GameObject m_Obj_Rank;
    public ScrollRect m_URollv_List;
    public GameObject m_Obj_None;
    public Com_LeaderboardSelfNum m_Com_LeaderboardSelfNum;
    public Transform m_Tran_PetRoot;

    //页签：角色榜按序号+1为RankId，宠物榜RankId为6
    private static readonly string[] Pages = { "等级", "魔石", "声望", "封印", "杀敌", "宠物" };
    private string m_Uid;
    private int m_Page = -1;
    private Proto_SC_RankList m_Info;
    private LoopListView2 m_PageView;
    private LoopListView2 m_ListView;
    private Dictionary<int, Com_RankPage> m_PageItems;
    private Dictionary<int, Com_LeaderBoadLine1> m_LineItems;
    private Com_RankPet m_RankPet;
    private List<SubPetItemData> m_PetKinds;
    private MEventHandle m_RankHandle;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refObject = collectorObj.GetComponent<ReferenceCollector>();
        if (refObject != null)
        {
            this.InitGeneralObjects(refObject);
        }
    }

    /// <summary>
    /// Slots are read by position, so the prefab's ReferenceCollector order must stay: close
    /// button, tab scroll, rank root, row scroll, empty hint, self-rank export, pet root.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiObjs = collector.ReferenceMap;
        this.m_Btn_Close = uiObjs[0] as CustomButton;
        this.m_URollv_Page = uiObjs[1] as ScrollRect;
        this.m_Obj_Rank = uiObjs[2] as GameObject;
        this.m_URollv_List = uiObjs[3] as ScrollRect;
        this.m_Obj_None = uiObjs[4] as GameObject;
        this.m_Com_LeaderboardSelfNum = new Com_LeaderboardSelfNum();
        this.m_Com_LeaderboardSelfNum.InitGeneralObjects(uiObjs[5] as ExportUI);
        this.m_Tran_PetRoot = uiObjs[6] as Transform;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_URollv_Page = null;
        this.m_Obj_Rank = null;
        this.m_URollv_List = null;
        this.m_Obj_None = null;
        this.m_Com_LeaderboardSelfNum.ClearGeneralObjects();
        this.m_Com_LeaderboardSelfNum = null;
        this.m_Tran_PetRoot = null;
    }

    public LeaderboardPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
    }

    protected override void OnShow()
    {
        m_Uid = PlayerDataHolder.SelectPlayerUid;
        // The caches must exist before the list views are initialised, because the item callbacks
        // write into them.
        m_PageItems = new Dictionary<int, Com_RankPage>();
        m_LineItems = new Dictionary<int, Com_LeaderBoadLine1>();
        m_Btn_Close.onClick.AddListener(Close);
        // Subscribes before SelectPage(0) sends the first request, so its reply is not missed.
        m_RankHandle = Manager<LeaderboardManager>.Instance.OnRankList.Add(OnRankList);
        m_ListView = m_URollv_List.GetComponent<LoopListView2>();
        m_ListView.InitListView(0, OnGetLine);
        m_PageView = m_URollv_Page.GetComponent<LoopListView2>();
        m_PageView.InitListView(Pages.Length, OnGetPage);
        // m_Page is -1 here, so this call is never skipped as the current tab.
        SelectPage(0);
    }

    protected override void OnDestroy()
    {
        Manager<LeaderboardManager>.Instance.OnRankList.Remove(m_RankHandle);
        m_RankHandle = null;
        foreach (var item in m_PageItems.Values) item.Button.RemoveClickListener();
        foreach (var item in m_LineItems.Values) item.ClearGeneralObjects();
        m_PageItems = null;
        m_LineItems = null;
        m_RankPet = null;
        m_Info = null;
        // Reset so that the next OnShow selects tab 0 again instead of returning early.
        m_Page = -1;
    }

    private LoopListViewItem2 OnGetPage(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= Pages.Length)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem("Com_RankPage");
        // The item's hash code keys the cache, so a recycled item reuses the wrapper built on its
        // first use.
        int key = item.GetHashCode();
        if (!m_PageItems.TryGetValue(key, out Com_RankPage page))
        {
            page = new Com_RankPage();
            page.InitGeneralObjects(item.gameObject);
            m_PageItems.Add(key, page);
        }
        page.Text = Pages[index];
        page.Selected = index == m_Page;
        // The tab index rides on the button, so one lambda serves every tab.
        page.Button.SignInt = index;
        page.Button.SetClickListener(btn => SelectPage(btn.SignInt));
        return item;
    }

    private LoopListViewItem2 OnGetLine(LoopListView2 listView, int index)
    {
        // Before the first reply, or past the row count, no item is built.
        if (m_Info == null || index < 0 || index >= m_Info.List.Count)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem("Com_LeaderBoadLine1");
        int key = item.GetHashCode();
        if (!m_LineItems.TryGetValue(key, out Com_LeaderBoadLine1 line))
        {
            line = new Com_LeaderBoadLine1();
            line.InitGeneralObjects(item.gameObject);
            m_LineItems.Add(key, line);
        }
        Proto_RankInfo info = m_Info.List[index];
        line.Button.SignString = info.Cdkey;
        line.SetRank(info.Id, m_Uid);
        line.SetName(info.Name);
        // Example: on tab 1 (魔石) each row shows info.Moshi.
        line.SetNum(RankValue(info, Pages[m_Page]));
        line.m_Obj_Select.SetActive(false);
        return item;
    }

    private static string RankValue(Proto_RankInfo info, string type)
    {
        // Names not listed, including 等级, fall back to the level value.
        switch (type)
        {
            case "魔石": return info.Moshi.ToString();
            case "声望": return info.Fame.ToString();
            case "封印": return info.Seal.ToString();
            case "杀敌": return info.Kill.ToString();
            default: return info.Level.ToString();
        }
    }

    private void SelectPage(int index)
    {
        // Re-clicking the current tab does nothing, so no duplicate request is sent.
        if (index == m_Page)
        {
            return;
        }
        m_Page = index;
        m_PageView.RefreshAllShownItem();
        // Only the last tab, 宠物 at index 5, is the pet board.
        bool pet = index == Pages.Length - 1;
        m_Obj_Rank.SetActive(!pet);
        if (pet)
        {
            m_RankPet = UIManager.GetChildPanel<Com_RankPet>();
            m_RankPet.Open(this, m_Tran_PetRoot, OnPetShow);
            return;
        }
        if (m_RankPet != null)
        {
            m_RankPet.Close();
            m_RankPet = null;
        }
        // Example: tab 2 (声望) sends Type 声望 and RankId 3 for the selected player.
        Proto_CS_GetRank para = new Proto_CS_GetRank();
        para.Type = Pages[index];
        para.RankId = index + 1;
        para.KUid = m_Uid;
        Manager<LeaderboardManager>.Instance.SendGetRankingData(para);
    }

    //宠物榜：下拉选宠物种类，列出其宠物头像(Com_RankPet点第一个请求它的排名)
    private void OnPetShow()
    {
        // Pet kinds and dropdown options are filled in the same order, so option i maps to
        // m_PetKinds[i].
        m_PetKinds = new List<SubPetItemData>();
        var options = new List<string>();
        foreach (var tribe in Manager<PetManager>.Instance.PetBookList)
        {
            foreach (var sub in tribe.SubItems)
            {
                m_PetKinds.Add(sub);
                options.Add(sub.Title);
            }
        }
        m_RankPet.m_Drd_More.ClearOptions();
        m_RankPet.m_Drd_More.AddOptions(options);
        m_RankPet.m_Drd_More.onValueChanged.AddListener(i => m_RankPet.RefreshPetIcons(m_Uid, m_PetKinds[i]));
        // With no pet kinds the dropdown stays empty and no icons are requested.
        if (m_PetKinds.Count > 0)
        {
            m_RankPet.RefreshPetIcons(m_Uid, m_PetKinds[0]);
        }
    }

    private void OnRankList(Proto_CS_GetRank request, Proto_SC_RankList info)
    {
        // RankId 6 is the pet tab (index 5 + 1), and those replies go to the pet panel if it is
        // open.
        if (request.RankId == 6)
        {
            m_RankPet?.RefreshPetLists(request.KUid, info);
            return;
        }
        // Drops a reply whose RankId does not match the tab now shown.
        if (request.RankId != m_Page + 1)
        {
            return;
        }
        m_Info = info;
        m_Obj_None.SetActive(info.List.Count == 0);
        m_ListView.SetListItemCount(info.List.Count);
        m_ListView.RefreshAllShownItem();
        m_Com_LeaderboardSelfNum.Refresh(m_Uid, info, Pages[m_Page]);
    }
}
