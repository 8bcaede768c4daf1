/*
 * Shows the player's barrage frames in a recycling grid, with a preview where pooled
 * SampleBarrageAnim objects move along lanes. Open and RefreshUI(uid, info) copy Btchaboxs into
 * m_InfoList. The grid callback binds Com_BarrageItem wrappers keyed by cell instance id, and one
 * frame later the row-0 cell's button is invoked so the first entry starts selected. Selecting an
 * entry sets m_BarrageID, which every newly spawned preview uses, and the submit button sends an
 * equip or remove request through SkinManager. Every 0.2 seconds Update tries to place one idle
 * animation in a free lane, and the animation's callback frees that lane.
 */
using Google.Protobuf.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Proto;

public class BarrageChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/barragechildpanel.prefab";

    public ReferenceCollector collector;
    public LoopGridScroll m_GRoll_ScrollView;
    public Com_BarrageItem m_Com_BarrageItem;
    public GameObject m_Obj_Barrage;
    public GameObject m_Obj_BarrageRoot;
    public GameObject m_Obj_SampleBarrageAnim;
    public TextMeshProUGUI m_Txt_BarrageObtain;
    public CustomButton m_Btn_BarrageSubmit;

    private string m_Uid;
    private Proto_SC_Frame m_Info;
    /// <summary>
    /// Wrappers keyed by GameObject instance id, so a recycled cell keeps its wrapper and its
    /// references are bound only once.
    /// </summary>
    private Dictionary<int, Com_BarrageItem> m_ItemDic;
    private List<Proto_BattleChatBoxFrame> m_InfoList;
    /// <summary>
    /// A value of -1 means nothing is selected; each cell compares its row to this when bound.
    /// </summary>
    private int selectIndex = -1;

    /// <summary>
    /// Seconds accumulated since the last spawn attempt.
    /// </summary>
    private float m_BulletCheckDur;
    /// <summary>  
    /// key为弹幕通道，bool为是否被占用  
    /// </summary>  
    private Dictionary<int, bool> m_BulletRoadLock;
    /// <summary>
    /// Zero-based index into the barrage assets for the selected entry (Id - 1); passed to each new
    /// animation.
    /// </summary>
    private int m_BarrageID;

    /// <summary>
    /// Pool with one animation per BarrageContent line; an active GameObject means that animation
    /// is in use.
    /// </summary>
    private List<SampleBarrageAnim> BarrageAnimList;

    /// <summary>
    /// Instance id of the cell currently bound to row 0, used to select it automatically.
    /// </summary>
    private int m_firstId;
    private int m_TimerId;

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
        m_Com_BarrageItem = new Com_BarrageItem();
        m_Com_BarrageItem.InitGeneralObjects(objs[1] as ExportUI);
        m_Obj_Barrage = objs[2] as GameObject;
        m_Obj_BarrageRoot = objs[3] as GameObject;
        m_Obj_SampleBarrageAnim = objs[4] as GameObject;
        m_Txt_BarrageObtain = objs[5] as TextMeshProUGUI;
        m_Btn_BarrageSubmit = objs[6] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_GRoll_ScrollView = null;
        m_Com_BarrageItem.ClearGeneralObjects();
        m_Com_BarrageItem = null;
        m_Obj_Barrage = null;
        m_Obj_BarrageRoot = null;
        m_Obj_SampleBarrageAnim = null;
        m_Txt_BarrageObtain = null;
        m_Btn_BarrageSubmit = null;
    }

    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        // The protobuf list is copied before Open, so RefreshUI in OnShow has rows to load.
        m_InfoList = new List<Proto_BattleChatBoxFrame>(m_Info.Btchaboxs);
        Open(ui, trans);
    }


    protected override void OnShow()
    {
        m_Btn_BarrageSubmit.onClick.AddListener(OnClickBattageCallback);
        BarrageAnimList = new List<SampleBarrageAnim>();

        m_ItemDic = new Dictionary<int, Com_BarrageItem>();
        m_BulletRoadLock = new Dictionary<int, bool>();
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;

        // Reuses existing children of the root and instantiates from the sample only for extra
        // lines; for example, 3 children and 5 lines creates 2 new ones.
        for (int i = 0; i < Manager<SkinManager>.Instance.BarrageContent.Count; i++)
        {
            SampleBarrageAnim barrageAnim;
            if (i < m_Obj_BarrageRoot.transform.childCount)
            {
                barrageAnim = m_Obj_BarrageRoot.transform.GetChild(i).GetComponent<SampleBarrageAnim>();
            }
            else
            {
                barrageAnim = GameObject.Instantiate(m_Obj_SampleBarrageAnim, m_Obj_BarrageRoot.transform).GetComponent<SampleBarrageAnim>();
            }

            barrageAnim.Initialized();
            barrageAnim.gameObject.SetActive(false);
            barrageAnim.contentText.text = Manager<SkinManager>.Instance.BarrageContent[i];
            BarrageAnimList.Add(barrageAnim);
        }

        RefreshUI();
        NeedUpdate = true;
    }

    protected override void OnDestroy()
    {
        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;

        m_BulletRoadLock.Clear();
        m_BulletRoadLock = null;

        BarrageAnimList.Clear();
        BarrageAnimList = null;

        // Cancels a pending first-row click so it cannot fire after the dictionaries are nulled.
        if (m_TimerId != 0)
        {
            Timer.KillInvoke(m_TimerId);
            m_TimerId = 0;
        }
    }

    protected override void Update()
    {
        base.Update();
        // Throttles spawning to one attempt once the summed deltaTime passes 0.2 s. The counter
        // returns to 0, and any excess time is dropped.
        m_BulletCheckDur += Timer.deltaTime;
        if (m_BulletCheckDur > 0.2f)
        {
            SpwanBullet();
            m_BulletCheckDur = 0;
        }
    }

    /// <summary>
    /// Builds the lanes the first time the lock table is empty, one per BarrageY entry. Then it
    /// takes the first unlocked lane and the first inactive pooled animation; if either is missing,
    /// nothing spawns this tick. The lane stays locked until the animation calls UnLockRoad with
    /// the same index.
    /// </summary>
    public void SpwanBullet()
    {
        BarrageAsset barrageAsset = Manager<SkinManager>.Instance.BarrageConfig.barrageAssets;

        //生成弹幕的时候检查是否有未被占领的弹幕通道  
        if (m_BulletRoadLock.Count <= 0)
        {
            for (int i = 0; i < Manager<SkinManager>.Instance.BarrageY.Count; i++)
            {
                if (!m_BulletRoadLock.ContainsKey(i))
                {
                    m_BulletRoadLock.Add(i, false);
                }
            }
        }

        //查找是否有没有被锁住的弹幕通道  
        int lockindex = -1;
        foreach (var item in m_BulletRoadLock)
        {
            if (!item.Value)
            {
                lockindex = item.Key;
                break;
            }
        }
        if (lockindex == -1)
            return;

        //获取一个暂时没有被使用的弹幕对象放入通道  
        SampleBarrageAnim barrageAnim = null;
        for (int i = 0; i < BarrageAnimList.Count; i++)
        {
            if (!BarrageAnimList[i].gameObject.activeSelf)
            {
                barrageAnim = BarrageAnimList[i];
                break;
            }
        }


        if (barrageAnim != null)
        {
            barrageAnim.gameObject.SetActive(true);
            barrageAnim.InitBarrage(barrageAsset, m_BarrageID, UnLockRoad);
            // The lane's Y position comes from BarrageY at the same index as the lock key.
            barrageAnim.StartMove(Manager<SkinManager>.Instance.BarrageY[lockindex], lockindex);
            m_BulletRoadLock[lockindex] = true;
        }
    }

    private void UnLockRoad(int roadindex)
    {
        m_BulletRoadLock[roadindex] = false;
    }

    public void RefreshUI(string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        m_InfoList = new List<Proto_BattleChatBoxFrame>(m_Info.Btchaboxs);
        RefreshUI();
    }

    private void RefreshUI()
    {
        // Reloads the grid with the row count, then schedules the first-row click for one frame
        // later.
        m_GRoll_ScrollView.Load(m_InfoList.Count);
        m_TimerId = Timer.AddFrameInvoke(1, OnFrameCallback);
    }

    private void OnFrameCallback()
    {
        // Skips the click when there are no rows or no wrapper holds row 0; otherwise it invokes
        // that cell's button to select the first entry.
        if (m_InfoList.Count == 0 || !m_ItemDic.ContainsKey(m_firstId)) return;
        m_ItemDic[m_firstId].m_Button.onClick?.Invoke();
    }

    /// <summary>
    /// The grid calls this for each visible row. A wrapper is created once per cell object, but
    /// data and the selection highlight are rebound every time the cell shows a row.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var id = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(id))
        {
            var item = new Com_BarrageItem();
            item.InitGeneralObjects(rObj);
            m_ItemDic.Add(id, item);
        }
        
        var dataId = m_InfoList[rIndex];
        m_ItemDic[id].SetData(dataId, rIndex, m_Uid, OnClickItemCallabck);
        m_ItemDic[id].SetSelect(rIndex == selectIndex);
        if (rIndex == 0) m_firstId = id;
    }

    /// <summary>
    /// Updates the highlight on every wrapper, then shows the entry's text. Submit is grayed when
    /// Status is 0; otherwise its title depends on whether BarrasUseIndex equals this entry's Id.
    /// </summary>
    private void OnClickItemCallabck(int index)
    {
        selectIndex = index;
        foreach (var item in m_ItemDic.Values)
        {
            item.SetSelect(item.Index == index);
        }

        var info = m_InfoList[selectIndex];
        // Ids are 1-based relative to the barrage asset arrays; Id 3 selects index 2.
        m_BarrageID = info.Id- 1;
        m_Txt_BarrageObtain.text = info.Memo;
        if (info.Status != 0)
        {
            m_Btn_BarrageSubmit.SetNormal();
            if(m_Info.BarrasUseIndex > -1 && m_Info.BarrasUseIndex == info.Id)
            {
                m_Btn_BarrageSubmit.Title.text = "卸 下";
            }
            else
            {
                m_Btn_BarrageSubmit.Title.text = "装 备";
            }
        }
        else
        {
            m_Btn_BarrageSubmit.SetGray();
        }
    }

    private void OnClickBattageCallback()
    {
        // Sends the equip request when the selected Id differs from BarrasUseIndex, otherwise the
        // remove request. A row must already be selected, since selectIndex indexes m_InfoList.
        if (m_Info.BarrasUseIndex != m_InfoList[selectIndex].Id)
            Manager<SkinManager>.Instance.SendFrame("使用观战弹幕框", m_Uid, m_InfoList[selectIndex].Id);
        else
            Manager<SkinManager>.Instance.SendFrame("卸下观战弹幕框", m_Uid, m_InfoList[selectIndex].Id);
    }
}
