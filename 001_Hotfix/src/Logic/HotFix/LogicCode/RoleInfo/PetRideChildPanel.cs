/*
 * Shows ride pets grouped by tribe for the player identified by m_Uid. A left column of tribe tabs
 * filters a right grid of pet items, and a pop-up preview shows the player model mounted on a
 * chosen pet. OnShow builds the tribe buckets from the ride config, then creates the tabs and
 * clicks the "all" tab. Each tab click sends a ride-list request for that tribe and fills the
 * grid. Replies come back through the PetManager event, and only replies matching the current uid
 * and tribe update the items. Tab and item widgets are cloned from template components and kept in
 * dictionaries until OnDestroy.
 */
using cfg;
using cfg.Pet;
using Hotfix.Core;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.EventSystems.EventTrigger;

public class PetRideChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/petridechildpanel.prefab";
    public ReferenceCollector collector;

    /// <summary>
    /// Template tab that is cloned for each tribe. The template itself is never added to
    /// m_LeftBtns.
    /// </summary>
    public Com_PetRaceButton m_Com_PetRaceButton;
    public ScrollRect m_URollv_Left;
    /// <summary>
    /// Existing "all" tab, reused as the entry for key -1 instead of being cloned.
    /// </summary>
    public Com_PetRaceButton m_Com_PetRaceAll;
    public ScrollRect m_URollv_Right;
    /// <summary>
    /// Template item that is cloned for each grid slot.
    /// </summary>
    public Com_PetRideItem m_Com_PetRideItem;
    public GameObject m_Obj_View;
    public Button m_Btn_ViewBg;
    public TextMeshProUGUI m_Txt_PetName;
    public Com_Character m_Com_Character;
    public TextMeshProUGUI m_Txt_Notice;

    private string m_Uid;
    private Dictionary<int, List<EnemyCommBaseConfig>> ridePetConfig;
    private Dictionary<int, Com_PetRaceButton> m_LeftBtns;
    private Dictionary<int, Com_PetRideItem> m_PetRideItems;
    private MEventHandle m_Handle;
    private UICharacterEntity mCharacterEntity;
    /// <summary>
    /// -1 means the "all" tab. This key always exists in both ridePetConfig and m_LeftBtns once
    /// OnShow has run.
    /// </summary>
    private int m_NowSelectTribe = -1;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) { InitGeneralObjects(collector); }
    }

    /// <summary>
    /// Nested components are built from the ExportUI references at their fixed positions; plain
    /// widgets are cast directly.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiObjs = collector.ReferenceMap;
        m_Com_PetRaceButton = new Com_PetRaceButton();
        m_Com_PetRaceButton.InitGeneralObjects(uiObjs[0] as ExportUI);
        this.m_URollv_Left = uiObjs[1] as ScrollRect;
        m_Com_PetRaceAll = new Com_PetRaceButton();
        m_Com_PetRaceAll.InitGeneralObjects(uiObjs[2] as ExportUI);
        this.m_URollv_Right = uiObjs[3] as ScrollRect;
        m_Com_PetRideItem = new Com_PetRideItem();
        m_Com_PetRideItem.InitGeneralObjects(uiObjs[4] as ExportUI);
        this.m_Obj_View = uiObjs[5] as GameObject;
        this.m_Btn_ViewBg = uiObjs[6] as Button;
        this.m_Txt_PetName = uiObjs[7] as TextMeshProUGUI;
        m_Com_Character = new Com_Character();
        m_Com_Character.InitGeneralObjects(uiObjs[8] as ExportUI);
        this.m_Txt_Notice = uiObjs[9] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Com_PetRaceButton.ClearGeneralObjects();
        m_Com_PetRaceButton = null;
        this.m_URollv_Left = null;
        m_Com_PetRaceAll.ClearGeneralObjects();
        m_Com_PetRaceAll = null;
        this.m_URollv_Right = null;
        m_Com_PetRideItem.ClearGeneralObjects();
        m_Com_PetRideItem = null;
        this.m_Obj_View = null;
        this.m_Btn_ViewBg = null;
        this.m_Txt_PetName = null;
        m_Com_Character.ClearGeneralObjects();
        m_Com_Character = null;
        this.m_Txt_Notice = null;
    }

    public void Open(UIBase ui, Transform trans, string uid)
    {
        // OnShow's first tab click sends m_Uid, so the uid must be stored before the panel is
        // opened.
        m_Uid = uid;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        mCharacterEntity = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
        m_Handle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);
        m_PetRideItems = new Dictionary<int, Com_PetRideItem>();
        m_Btn_ViewBg.onClick.AddListener(() =>
        {
            m_Obj_View.gameObject.SetActive(false);
        });
        InitRidePet();
        InitLeftPageBtn();
    }

    protected override void OnDestroy()
    {
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        Manager<PetManager>.Instance.OnEvent.Remove(m_Handle);
        // m_LeftBtns also holds m_Com_PetRaceAll under key -1, so it is cleared here along with
        // the cloned tabs.
        foreach (var item in m_LeftBtns.Values)
        {
            item.ClearGeneralObjects();
        }
        m_LeftBtns.Clear();
        m_LeftBtns = null;
        foreach (var item in m_PetRideItems.Values)
        {
            item.ClearGeneralObjects();
        }
        m_PetRideItems.Clear();
        m_PetRideItems = null;
        m_NowSelectTribe = -1;
    }

    /// <summary>
    /// Only the server request is resent for the current tribe. The grid keeps its items, and their
    /// states refresh when the reply event arrives.
    /// </summary>
    public void OnUidChange(string uid)
    {
        m_Uid = uid;
        
        Manager<PetManager>.Instance.SendRidePetMsg("骑宠列表", m_Uid, m_NowSelectTribe, -1);
    }

    /// <summary>
    /// Every ride config entry whose PetId is found in EnemyData goes into its tribe's list and
    /// into the -1 list. For example, A (tribe 2), B (tribe 5), C (tribe 2) and an unknown D give
    /// {-1: [A,B,C], 2: [A,C], 5: [B]}. A PetId listed twice appears twice.
    /// </summary>
    private void InitRidePet()
    {
        Dictionary<int, EnemyCommBaseConfig> PetData = Manager<PetManager>.Instance.EnemyData;
        ridePetConfig = new Dictionary<int, List<EnemyCommBaseConfig>>();
        ridePetConfig.Add(-1, new List<EnemyCommBaseConfig>());
        var ridelist = Manager<ConfigManager>.Instance.GetTbPetRideConfig().DataList;
        for (int i = 0; i < ridelist.Count; i++)
        {
            var item = ridelist[i];
            if (PetData.TryGetValue(item.PetId,out EnemyCommBaseConfig petConfig))
            {
                if (!ridePetConfig.ContainsKey(petConfig.ETTRIBE))
                {
                    ridePetConfig.Add(petConfig.ETTRIBE, new List<EnemyCommBaseConfig>());
                }

                ridePetConfig[petConfig.ETTRIBE].Add(petConfig);
                ridePetConfig[-1].Add(petConfig);
            }
        }    
    }

    private void InitLeftPageBtn()
    {
        m_LeftBtns = new Dictionary<int, Com_PetRaceButton>();
        m_LeftBtns.Add(-1, m_Com_PetRaceAll);
        // Key -1 is already present, so it reuses m_Com_PetRaceAll. Every other tribe gets a clone
        // of the template under the left scroll content.
        foreach (var item in ridePetConfig)
        {
            int index = item.Key;
            Com_PetRaceButton com_PetRaceButton;
            if (!m_LeftBtns.ContainsKey(index))
            {
                com_PetRaceButton = new Com_PetRaceButton();
                GameObject newBtn = GameObject.Instantiate(m_Com_PetRaceButton.collector.gameObject, m_URollv_Left.content);
                com_PetRaceButton.InitGeneralObjects(newBtn);
                m_LeftBtns.Add(index, com_PetRaceButton);
            }
            else
            {
                com_PetRaceButton = m_LeftBtns[index];
            }
            string name = index == -1 ? "全 部" : Manager<PetManager>.Instance.GetTribe(index);
            com_PetRaceButton.SetData(name, index);
            com_PetRaceButton.SetClickCallBack(OnClickPageBtn);
            com_PetRaceButton.collector.gameObject.SetActive(true);
            if (index == -1)
            {
                // Dictionary order is not relied on: the "all" tab is moved to the top explicitly.
                com_PetRaceButton.collector.transform.SetAsFirstSibling();
            }
        }
        // Simulates a click so the panel opens on the "all" tab, sends the first request and fills
        // the grid.
        m_LeftBtns[-1].button.onClick.Invoke();
    }

    void OnClickPageBtn(int index)
    {
        // The request goes out before the grid is rebuilt. Item states arrive later through
        // OnEvent.
        Manager<PetManager>.Instance.SendRidePetMsg("骑宠列表", m_Uid, index, -1);

        if (m_NowSelectTribe != index)
        {
            // Safe on the first call because key -1 exists. When the same tab is clicked again, it
            // is not deselected.
            m_LeftBtns[m_NowSelectTribe].SetSelected(false);
        }
        m_NowSelectTribe = index;

        // Item widgets are pooled by position. All are hidden first, then the first items.Count
        // slots are refilled. Going from 5 pets to 2 reshows slots 0–1 and leaves 2–4 hidden.
        foreach (var item in m_PetRideItems.Values)
        {
            item.collector.gameObject.SetActive(false);
        }
        List<EnemyCommBaseConfig> items = ridePetConfig[index];
        for (int i = 0; i < items.Count; i++)
        {
            int tempIndex = i;
            Com_PetRideItem com_PetRideItem;
            if (!m_PetRideItems.ContainsKey(tempIndex))
            {
                com_PetRideItem = new Com_PetRideItem();
                GameObject newbtn = GameObject.Instantiate(m_Com_PetRideItem.collector.gameObject, m_URollv_Right.content);
                com_PetRideItem.InitGeneralObjects(newbtn);
                m_PetRideItems.Add(tempIndex, com_PetRideItem);
                // The view callback is attached only when a slot is created, since it never
                // changes.
                com_PetRideItem.SetAction(ClickViewCallback);
            }
            else
            {
                com_PetRideItem = m_PetRideItems[tempIndex];
            }
            com_PetRideItem.SetPetData(items[tempIndex]);
            com_PetRideItem.collector.gameObject.SetActive(true);
        }
    }


    private void OnEvent(PET_TYPE_EVENT type, object obj)
    {
        if (type == PET_TYPE_EVENT.RIDE_PET_STATE)
        {
            Proto_SC_Pet_Ride rideinfo = obj as Proto_SC_Pet_Ride;

            // Drops replies for another player or for a tribe that is no longer selected, so a
            // slow reply cannot overwrite the grid.
            if (rideinfo.KUid != this.m_Uid || rideinfo.Tribe != m_NowSelectTribe)
            {
                return;
            }
            RefreshState(rideinfo);
        }
    }

    private void RefreshState(Proto_SC_Pet_Ride info)
    {
        // Indexing by i works because slots are always added with keys 0, 1, 2… in order. Hidden
        // slots are skipped.
        for (int i = 0; i < m_PetRideItems.Count; i++)
        {
            if (m_PetRideItems[i].collector.gameObject.activeSelf)
            {
                m_PetRideItems[i].SetState(info);
            }
        }
    }

    private void ClickViewCallback(EnemyCommBaseConfig petConfig)
    {
        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);

        // The player's own model is displayed with the pet's image number as the mount.
        mCharacterEntity.UIDisplaySys.SetCharacter(playerData.animationDataID, 0, 0, "");
        mCharacterEntity.UIDisplaySys.SetRide((uint)petConfig.ETIMGNUMBER);
        m_Txt_PetName.text = petConfig.ETNAME;

        var custoums = Manager<ConfigManager>.Instance.GetTbRidePetSkinConfig().DataList;
        // The first skin entry whose Grano matches the pet's image number supplies the speed
        // bonus, e.g. GoRun 15 gives "+15%". If none matches, the notice keeps its previous text.
        for (int i = 0; i < custoums.Count; i++)
        {
            var item = custoums[i];
            if (item.Grano == petConfig.ETIMGNUMBER)
            {
                m_Txt_Notice.text = string.Format("移动速度+{0}%", item.GoRun);
                break;
            }
        }

        m_Obj_View.gameObject.SetActive(true);
    }
}
