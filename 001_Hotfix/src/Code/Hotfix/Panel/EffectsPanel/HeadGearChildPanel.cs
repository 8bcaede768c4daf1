/*
 * Lets the player browse and equip headgear (头饰), with the same flow as the head frame page but
 * fed from info.Heads. Open or RefreshUI copies the list, the loop grid fills cells through
 * OnCellValidCallback using wrappers cached by GameObject instance ID, and one frame later the
 * first row is clicked to show its details. A row click records selectIndex, moves the highlight,
 * fills the name, buff and source texts and sets the submit button state. Submit sends a use
 * request unless that headgear is already worn.
 */
using cfg;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Proto;

public class HeadGearChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/headgearchildpanel.prefab";

    public ReferenceCollector collector;
    public LoopGridScroll m_GRoll_ScrollView;
    public Com_HeadGearItem m_Com_HeadGearItem;
    public Image m_Img_HeadGear;
    public TextMeshProUGUI m_Txt_HeadGearName;
    public TextMeshProUGUI m_Txt_HeadGearDetial;
    public TextMeshProUGUI m_Txt_HeadGearObtain;
    public CustomButton m_Btn_HeadGearSubmit;

    private string m_Uid;
    private Proto_SC_Frame m_Info;
    private Dictionary<int, Com_HeadGearItem> m_ItemDic;
    private List<Proto_HeadGearData> m_InfoList;
    /// <summary>
    /// Row index into m_InfoList; -1 until a row is clicked.
    /// </summary>
    private int selectIndex = -1;

    private PlayerData m_playerData;

    /// <summary>
    /// Instance ID of the cell most recently filled with row 0.
    /// </summary>
    private int m_firstId;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        m_GRoll_ScrollView = objs[0] as LoopGridScroll;
        m_Com_HeadGearItem = new Com_HeadGearItem();
        m_Com_HeadGearItem.InitGeneralObjects(objs[1] as ExportUI);
        m_Img_HeadGear = objs[2] as Image;
        m_Txt_HeadGearName = objs[3] as TextMeshProUGUI;
        m_Txt_HeadGearDetial = objs[4] as TextMeshProUGUI;
        m_Txt_HeadGearObtain = objs[5] as TextMeshProUGUI;
        m_Btn_HeadGearSubmit = objs[6] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_GRoll_ScrollView = null;
        m_Com_HeadGearItem.ClearGeneralObjects();
        m_Com_HeadGearItem = null;
        m_Img_HeadGear = null;
        m_Txt_HeadGearName = null;
        m_Txt_HeadGearDetial = null;
        m_Txt_HeadGearObtain = null;
        m_Btn_HeadGearSubmit = null;
    }

    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        // The Heads field, not Data, is copied here, so this page lists headgear rather than
        // frames.
        m_InfoList = new List<Proto_HeadGearData>(m_Info.Heads);
        Open(ui, trans);
    }


    protected override void OnShow()
    {
        m_Btn_HeadGearSubmit.onClick.AddListener(OnClickHeadGearCallback);

        m_ItemDic = new Dictionary<int, Com_HeadGearItem>();
        // The grid invokes this for each cell that needs data, passing the row index and the cell
        // object.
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
        m_InfoList = new List<Proto_HeadGearData>(m_Info.Heads);
        RefreshUI();
    }

    private void RefreshUI()
    {
        m_playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_GRoll_ScrollView.Load(m_InfoList.Count);
        // Deferred one frame so that OnCellValidCallback has recorded m_firstId before the first
        // row is clicked.
        Timer.AddFrameInvoke(1, OnFrameCallback);
    }

    private void OnFrameCallback()
    {
        // With an empty list, or before any cell has shown row 0, no row is selected and the
        // detail area keeps its old content.
        if (m_InfoList.Count > 0 && m_ItemDic.TryGetValue(m_firstId, out var item)) item.m_Button.onClick?.Invoke();
    }

    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        // One wrapper is kept per cell object, so a scrolled cell is refilled rather than rebuilt.
        var id = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(id))
        {
            var item = new Com_HeadGearItem();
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
        // Each cached cell is checked against its current Index, which keeps the highlight right
        // after recycling.
        foreach (var item in m_ItemDic.Values)
        {
            item.SetSelect(item.Index == index);
        }

        var tid = m_InfoList[selectIndex];
        m_Img_HeadGear.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/headgear_" + tid.Image + ".png");
        m_Txt_HeadGearName.text = tid.Name;
        m_Txt_HeadGearDetial.text = tid.Buff;
        m_Txt_HeadGearObtain.text = "获取路径：" + tid.Desc;

        // headDress is compared with the Id cast to uint; for example, an Id of 12 matches a
        // headDress of 12u and greys the button as 已使用.
        if (m_playerData.headDress != (uint)tid.Id)
        {
            m_Btn_HeadGearSubmit.SetNormal();
            m_Btn_HeadGearSubmit.Title.text = "使用";
        }
        else
        {
            m_Btn_HeadGearSubmit.SetGray();
            m_Btn_HeadGearSubmit.Title.text = "已使用";
        }
    }

    private void OnClickHeadGearCallback()
    {
        // The player data is read again here, so an equip that happened after the last refresh is
        // detected.
        if (PlayerDataHolder.GetPlayerFromUid(m_Uid).headDress != (uint)m_InfoList[selectIndex].Id) {
            Manager<SkinManager>.Instance.SendFrame("使用头饰",m_Uid, m_InfoList[selectIndex].Id);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("正在使用!", false);
        }
    }
}
