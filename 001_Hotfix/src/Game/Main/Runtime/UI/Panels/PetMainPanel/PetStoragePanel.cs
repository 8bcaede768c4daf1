/*
 * Pet warehouse panel with two scrolling lists. The left list shows pets held in the bank from the
 * Proto_SC_Bank message. The right list shows this character's pets whose useFlag is 1. Two tabs
 * switch between the personal bank and the account bank, and each tab sends an activity request.
 * Bank replies arrive as RoleManager events, and OnEvent updates m_Info and rebuilds both lists
 * through RefreshData. Picking an entry sets m_PetType (1 deposit, 2 withdraw) and m_SelectIndex,
 * and submit sends the matching bank message. m_LeftOrRight then chooses which item becomes the
 * preselected one on the next rebuild.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using Elravex;
using cfg;
using SuperScrollView;
using System.Linq;

public class PetStoragePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petstoragepanel.prefab";

    #region UI
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_Sub;
    public CustomToggle m_Tog_Persional;
    public CustomToggle m_Tog_Account;
    public ScrollRect m_URollv_LeftPet;
    public Com_Empty m_Com_Left_Empty;
    public TextMeshProUGUI m_Txt_Num;
    public CustomButton m_Btn_Add;
    public ScrollRect m_URollv_RightPet;
    public Com_PetListTog m_Com_PetListTog;
    public Com_Empty m_Com_Right_Empty;
    public CustomButton m_Btn_Submit;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var comp = collectorObj.GetComponent<ReferenceCollector>();
        if (comp != null)
        {
            InitGeneralObjects(comp);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Indices 0 to 13 follow the prefab's ReferenceCollector order. Entries 7, 11 and 12 are
        // ExportUI objects, each wrapped in its own sub-component.
        m_Btn_Bg = objs[0] as CustomButton;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TextMeshProUGUI;
        m_Obj_Sub = objs[3] as GameObject;
        m_Tog_Persional = objs[4] as CustomToggle;
        m_Tog_Account = objs[5] as CustomToggle;
        m_URollv_LeftPet = objs[6] as ScrollRect;

        m_Com_Left_Empty = new Com_Empty();
        m_Com_Left_Empty.InitGeneralObjects(objs[7] as ExportUI);

        m_Txt_Num = objs[8] as TextMeshProUGUI;
        m_Btn_Add = objs[9] as CustomButton;
        m_URollv_RightPet = objs[10] as ScrollRect;

        m_Com_PetListTog = new Com_PetListTog();
        m_Com_PetListTog.InitGeneralObjects(objs[11] as ExportUI);

        m_Com_Right_Empty = new Com_Empty();
        m_Com_Right_Empty.InitGeneralObjects(objs[12] as ExportUI);

        m_Btn_Submit = objs[13] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_Sub = null;
        m_Tog_Persional = null;
        m_Tog_Account = null;
        m_URollv_LeftPet = null;
        // Each nested component clears its own references before this panel drops it.
        m_Com_Left_Empty.ClearGeneralObjects();
        m_Com_Left_Empty = null;
        m_Txt_Num = null;
        m_Btn_Add = null;
        m_URollv_RightPet = null;
        m_Com_PetListTog.ClearGeneralObjects();
        m_Com_PetListTog = null;
        m_Com_Right_Empty.ClearGeneralObjects();
        m_Com_Right_Empty = null;
        m_Btn_Submit = null;
    }

    public PetStoragePanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None)
    {

    }

    #endregion

    private string m_Uid;
    /// <summary>
    /// -1 means nothing is selected; OnClickSubmit sends nothing for it.
    /// </summary>
    private int m_PetType = -1;
    private LoopListView2 m_LoopListViewLeft;
    private LoopListView2 m_LoopListViewRight;
    /// <summary>
    /// The key is the list item's hash code, so a reused list item maps back to the wrapper built
    /// for it. Both lists share this pool.
    /// </summary>
    private Dictionary<int, Com_PetListTog> m_ItemPool;
    private ToggleGroup m_ToggleGroup;
    /// <summary>
    /// Holds the pet's Index field from the data, not its row in either list.
    /// </summary>
    private int m_SelectIndex;
    private BANK_TYPE m_Type;
    private List<int> m_HavePets;
    private CustomToggle[] m_Menus;
    private Proto_SC_Bank m_Info;
    private Com_PetListTog m_SelectCom;
    /// <summary>
    /// Set only by OnClickSubmit, to "left" or "right". Until then it is null, so both getters fall
    /// into their else branch.
    /// </summary>
    private string m_LeftOrRight;
    /// <summary>
    /// Must be used instead of the bare Open, because RefreshData reads m_Info.UpdatePet and
    /// m_Info.GridNum.
    /// </summary>
    public void Open(string uid, Proto_SC_Bank info)
    {
        m_Uid = uid;
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "宠物仓库";
        m_Btn_Bg.onClick.AddListener(Close);
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));

        m_Menus = new CustomToggle[2];
        m_Menus[0] = m_Tog_Persional;
        m_Menus[1] = m_Tog_Account;
        for (int i = 0; i < m_Menus.Length; i++)
        {
            // The loop variable is copied so that each listener captures its own tab index instead
            // of the shared i.
            int index = i;
            m_Menus[i].onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    OnClickMenus(index);
                }
            });
        }
        // If setting IsOn raises onValueChanged, OnClickMenus(0) runs before the lists below
        // exist. It only sets m_Type and sends a request, so it does not touch them.
        m_Menus[0].IsOn = true;

        m_HavePets = new List<int>();
        m_ToggleGroup = m_Obj_Sub.GetComponent<ToggleGroup>();
        m_ItemPool = new Dictionary<int, Com_PetListTog>();
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Add.onClick.AddListener(OnClickAdd);
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        m_LoopListViewLeft = m_URollv_LeftPet.GetComponent<LoopListView2>();
        m_LoopListViewRight = m_URollv_RightPet.GetComponent<LoopListView2>();
        // Both lists start empty; RefreshData sets their real counts.
        m_LoopListViewLeft.InitListView(0, OnGetLeftItemByIndex);
        m_LoopListViewRight.InitListView(0, OnGetRightItemByIndex);
        RefreshData();
    }

    protected override void OnDestroy()
    {
        m_Info = null;
        m_Uid = "";
        foreach (var item in m_ItemPool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemPool.Clear();
        m_ItemPool = null;
        m_ToggleGroup = null;
        m_HavePets.Clear();
        m_HavePets = null;
        m_SelectIndex = -1;
        m_SelectCom = null;
        // Clears the RoleManager flag when the panel is destroyed.
        Manager<RoleManager>.Instance.OpenBankFromPet = false;
    }

    private void OnEvent(ROLE_TYPE_EVENT type, object obj)
    {
        if (type == ROLE_TYPE_EVENT.ACCOUNT_BANK || type == ROLE_TYPE_EVENT.BANK_MESSAGE)
        {
            var info = obj as Proto_SC_Bank;
            // The reply's Type string picks the branch. Only the update branch replaces m_Info and
            // rebuilds the lists.
            if (info.Type == "更新宠物")
            {
                m_Info = info;
                if (type == ROLE_TYPE_EVENT.ACCOUNT_BANK || type == ROLE_TYPE_EVENT.BANK_MESSAGE)
                {
                    // m_Type follows the bank the reply came from. An account event seen while on
                    // the personal bank switches to the account bank, and a bank message seen
                    // while on the account bank switches back.
                    if (type == ROLE_TYPE_EVENT.ACCOUNT_BANK && m_Type == BANK_TYPE.PERSONAL_BANK)
                    {
                        m_Type = BANK_TYPE.ACCOUNT_BANK;
                    }
                    else if (type == ROLE_TYPE_EVENT.BANK_MESSAGE && m_Type == BANK_TYPE.ACCOUNT_BANK)
                    {
                        m_Type = BANK_TYPE.PERSONAL_BANK;
                    }
                    RefreshData();
                }
            }
            else if (info.Type == "宠物信息")
            {
                if (type == ROLE_TYPE_EVENT.BANK_MESSAGE)
                {
                    // Personal bank replies carry the pet as PetInfo. Account bank replies carry
                    // serialized bytes, which are parsed with NetManager.ReadMsg before the pet is
                    // shown.
                    Manager<PetManager>.Instance.ShowPet(info.PetInfo, Vector2.zero, PET_INFO_CLICK_TYPE.NONE, null, null);
                }
                else if (type == ROLE_TYPE_EVENT.ACCOUNT_BANK)
                {
                    var petInfo = NetManager.ReadMsg<Proto_PetInfo>(info.PetByte.ToByteArray());
                    Manager<PetManager>.Instance.ShowPet(petInfo, Vector2.zero, PET_INFO_CLICK_TYPE.NONE, null, null);
                }
            }
            else if (info.Type == "仓库信息")
            {
                // Only the capacity and the counter text change in this branch; the lists are not
                // rebuilt.
                m_Info.GridNum = info.ApetSize;
                m_Txt_Num.text = string.Format("<color=#F6DC64>{0}</color>/{1}", m_Info.UpdatePet.Count, m_Info.GridNum);
            }
        }
    }
    private void RefreshData()
    {
        // The selection is cleared before the rebuild so that the item getters can choose
        // m_SelectCom again while the lists refresh.
        m_PetType = -1;
        m_SelectCom = null;
        m_SelectIndex = -1;
        // The right list is rebuilt before the left. In "left" mode, the left row 0 overrides any
        // choice made by the right list; otherwise the first item built while m_SelectCom is null
        // is kept.
        RefreshRight(m_Uid);
        RefreshLeft();
        m_Txt_Num.text = string.Format("<color=#F6DC64>{0}</color>/{1}", m_Info.UpdatePet.Count, m_Info.GridNum);
        var petpoolmax = 0;
        if (m_Type == BANK_TYPE.PERSONAL_BANK)
        {
            petpoolmax = Manager<ConfigManager>.Instance.GetTbRoleBankBaseConfig().PETPOOLMAX;
        }
        else if (m_Type == BANK_TYPE.ACCOUNT_BANK)
        {
            petpoolmax = Manager<ConfigManager>.Instance.GetTbAccountBankBaseConfig().PETPOOLMAX;
        }
        // The add button stays visible while the config maximum is at least GridNum. E.g. with a
        // maximum of 50, a GridNum of 50 still shows it and 51 hides it. petpoolmax stays 0 for
        // any other m_Type.
        m_Btn_Add.gameObject.SetActive(petpoolmax >= m_Info.GridNum);
        if(m_SelectCom != null)
        {
            m_SelectCom.Toggle.IsOn = true;
        }
    }

    private LoopListViewItem2 OnGetLeftItemByIndex(LoopListView2 listView, int index)
    {
        // An out-of-range index returns null, which gives the list view no item for that slot.
        if (index < 0 || index >= m_Info.UpdatePet.Count)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem("Com_PetListTog");
        int ins = item.GetHashCode();
        Com_PetListTog _item;
        if (!m_ItemPool.ContainsKey(ins))
        {
            _item = new Com_PetListTog();
            _item.InitGeneralObjects(item.gameObject);
            m_ItemPool.Add(ins, _item);
            // Every wrapper in both lists joins one ToggleGroup, so the two lists share a single
            // selection.
            _item.Toggle.group = m_ToggleGroup;
        }
        else
        {
            _item = m_ItemPool[ins];
        }

        var info = m_Info.UpdatePet[index];
        // Personal bank entries hold the pet message directly, while account bank entries hold
        // bytes that are parsed per row.
        if (m_Type == BANK_TYPE.PERSONAL_BANK)
        {
            // The first callback only selects for withdrawal. The second also sets withdraw mode
            // and submits at once.
            _item.SetData(info.Pet, (_obj) =>
            {
                OnClickLeft(info.Index);
            }, (_obj) =>
            {
                m_PetType = 2;
                m_SelectIndex = info.Index;
                OnClickSubmit();
            });
        }
        else if (m_Type == BANK_TYPE.ACCOUNT_BANK)
        {
            var petInfo = NetManager.ReadMsg<Proto_PetInfo>(info.PetBytes.ToByteArray());
            _item.SetData(petInfo, (_obj) =>
            {
                OnClickLeft(info.Index);
            }, (_obj) =>
            {
                m_PetType = 2;
                m_SelectIndex = info.Index;
                OnClickSubmit();
            });
        }
        _item.m_Com_PetHead.Button.SetClickListener((btn) =>
        {
            // Asks the server for the pet's details; the reply is shown by OnEvent's pet-info
            // branch.
            Manager<RoleManager>.Instance.SendBankMessage(m_Type, m_Uid, "宠物信息", info.Index);
        });
        // In "left" mode, row 0 of this list becomes the preselected item. Otherwise this list
        // only fills m_SelectCom when nothing has taken it yet.
        if (m_LeftOrRight == "left")
        {
            if (index == 0)
            {
                m_SelectCom = _item;
            }
        }
        else
        {
            if (m_SelectCom == null)
            {
                m_SelectCom = _item;
            }
        }

        return item;
    }

    private LoopListViewItem2 OnGetRightItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= m_HavePets.Count)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem("Com_PetListTog");
        int ins = item.GetHashCode();
        Com_PetListTog _item;
        if (!m_ItemPool.ContainsKey(ins))
        {
            _item = new Com_PetListTog();
            _item.InitGeneralObjects(item.gameObject);
            m_ItemPool.Add(ins, _item);
            _item.Toggle.group = m_ToggleGroup;
        }
        else
        {
            _item = m_ItemPool[ins];
        }
        // m_HavePets holds positions in this list. E.g. useFlag values [1,0,1] give m_HavePets
        // [0,2], so row 1 shows datas[2].
        var petDatas = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        int petindex = m_HavePets[index];
        _item.SetData(petDatas[petindex].data, (_obj) =>
        {
            var info = _obj as Proto_PetInfo;
            // The Index is read from the Proto_PetInfo passed back through the callback, not from
            // the row number.
            OnClickRight(info.Index);
        }, (_obj) =>
        {
            var info = _obj as Proto_PetInfo;
            m_PetType = 1;
            m_SelectIndex = info.Index;
            OnClickSubmit();
        });
        _item.m_Com_PetHead.Button.SetClickListener((btn) =>
        {
            Manager<PetManager>.Instance.ShowPet(petDatas[petindex].data, Vector2.zero, PET_INFO_CLICK_TYPE.NONE, null, null);
        });
        if (m_LeftOrRight == "right")
        {
            if (index == 0)
            {
                m_SelectCom = _item;
            }
        }
        else
        {
            if (m_SelectCom == null)
            {
                m_SelectCom = _item;
            }
        }
        return item;
    }

    private void RefreshRight(string uid)
    {
        // Rebuilds only for this panel's character uid.
        if (uid != m_Uid)
        {
            return;
        }
        m_HavePets.Clear();
        var datas = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        for (int i = 0; i < datas.Count; i++)
        {
            var data = datas[i];
            if(data != null && data.useFlag == 1)
            {
                m_HavePets.Add(i);
            }
        }
        m_LoopListViewRight.SetListItemCount(m_HavePets.Count, true);
        m_LoopListViewRight.RefreshAllShownItem();
        var isAct = m_HavePets.Count == 0;
        // The right placeholder shows exactly when no pet has useFlag 1.
        m_Com_Right_Empty.collector.gameObject.SetActive(isAct);
    }

    private void RefreshLeft()
    {
        m_LoopListViewLeft.SetListItemCount(m_Info.UpdatePet.Count, true);
        m_LoopListViewLeft.RefreshAllShownItem();
        m_Com_Left_Empty.collector.gameObject.SetActive(m_Info.UpdatePet.Count == 0);
    }

    private void OnClickRight(int index)
    {
        m_PetType = 1;
        // Selecting a right-side pet switches the submit label to deposit; OnClickLeft switches it
        // to withdraw.
        m_Btn_Submit.Title.text = "存 入";
        m_SelectIndex = index;
    }

    private void OnClickLeft(int index)
    {
        m_PetType = 2;
        m_Btn_Submit.Title.text = "取 出";
        m_SelectIndex = index;
    }

    private void OnClickSubmit()
    {
        // Any m_PetType other than 1 or 2, such as -1 after RefreshData, sends nothing.
        switch (m_PetType)
        {
            case 1:
                Manager<RoleManager>.Instance.SendBankMessage(m_Type, m_Uid, "存宠物", m_SelectIndex);
                // Remembers the side so the next rebuild preselects that list's first row.
                m_LeftOrRight = "right";
                break;
            case 2:
                Manager<RoleManager>.Instance.SendBankMessage(m_Type, m_Uid, "取宠物", m_SelectIndex);
                m_LeftOrRight = "left";
                break;
        }
    }

    private void OnClickAdd()
    {
        // Requests a warehouse expansion for the current bank type; the index argument is 0.
        Manager<RoleManager>.Instance.SendBankMessage(m_Type, m_Uid, "宠物仓库扩展", 0);
    }

    /// <summary>
    /// Only m_Type and the request change here. The lists are rebuilt once a bank update event
    /// arrives in OnEvent.
    /// </summary>
    private void OnClickMenus(int index)
    {
        if (index == 0)
        {
            m_Type = BANK_TYPE.PERSONAL_BANK;
            Manager<ActivityManager>.Instance.SendActivity("远程个人宠物仓库", m_Uid, 0, 19);
        }
        else
        {
            m_Type = BANK_TYPE.ACCOUNT_BANK;
            Manager<ActivityManager>.Instance.SendActivity("远程账号宠物仓库", m_Uid, 0, 19);
        }
    }

}
