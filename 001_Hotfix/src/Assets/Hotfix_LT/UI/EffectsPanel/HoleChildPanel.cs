/*
 * Shows the halo list for one player, previews the selected halo on that player's character, and
 * equips or unequips it after a confirm dialog. Open or RefreshUI(uid, info) copies the frame's
 * RoleHalo entries into m_InfoList. OnShow then builds the character display and hooks the grid,
 * and the private RefreshUI loads the grid. Each bound cell gets its Com_HolePrefabs wrapper
 * through OnCellValidCallback. One frame later the first row is clicked, and OnClickItemCallabck
 * fills the name, source, expiry and button state. The submit button reads its own title to choose
 * between the unequip and equip requests sent through SkinManager.
 */
using cfg.Item;
using cfg.Other;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Proto;

public class HoleChildPanel : UIChild, IUIGeneral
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

    /// <summary>
    /// Slots 0 to 6 of ReferenceMap are read by position, so they must stay in the same order as
    /// the references stored on the prefab's ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uDic = collector.ReferenceMap;


        this.m_GRoll_ScrollView = uDic[0] as LoopGridScroll;
        this.m_Com_HolePrefabs = new Com_HolePrefabs();
        this.m_Com_HolePrefabs.InitGeneralObjects(uDic[1] as ExportUI);
        this.m_Com_UICharacterDisplay = new Com_UICharacterDisplay();
        this.m_Com_UICharacterDisplay.InitGeneralObjects(uDic[2] as ExportUI);
        this.m_Txt_HoleName = uDic[3] as TMPro.TextMeshProUGUI;
        this.m_Txt_HoleObtain = uDic[4] as TMPro.TextMeshProUGUI;
        this.m_Txt_HoleTime = uDic[5] as TMPro.TextMeshProUGUI;
        this.m_Btn_HoleSubmit = uDic[6] as CustomButton;
    }

    /// <summary>
    /// Each sub-component clears its own references before this panel drops it.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_GRoll_ScrollView = null;
        this.m_Com_HolePrefabs.ClearGeneralObjects();
        this.m_Com_HolePrefabs = null;
        this.m_Com_UICharacterDisplay.ClearGeneralObjects();
        this.m_Com_UICharacterDisplay = null;
        this.m_Txt_HoleName = null;
        this.m_Txt_HoleObtain = null;
        this.m_Txt_HoleTime = null;
        this.m_Btn_HoleSubmit = null;
    }
    public ReferenceCollector collector;
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/holechildpanel.prefab";
    public LoopGridScroll m_GRoll_ScrollView;
    public Com_HolePrefabs m_Com_HolePrefabs;
    public Com_UICharacterDisplay m_Com_UICharacterDisplay;
    public TMPro.TextMeshProUGUI m_Txt_HoleName;
    public TMPro.TextMeshProUGUI m_Txt_HoleObtain;
    public TMPro.TextMeshProUGUI m_Txt_HoleTime;
    public CustomButton m_Btn_HoleSubmit;





    private string m_Uid;
    private Proto_SC_Frame m_Info;

    private Dictionary<int, Com_HolePrefabs> m_ItemDic;
    private List<Proto_RoleHaloData> m_InfoList;
    private PlayerData m_playerData;
    private UICharacterDisplay objHoleAnimSys;

    /// <summary>
    /// Keeps the uid and frame before the base Open, because OnShow and RefreshUI read m_Uid and
    /// m_InfoList.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        // Copies RoleHalo into a new list, so grid indices stay tied to this snapshot until the
        // next RefreshUI(uid, info).
        m_InfoList = new List<Proto_RoleHaloData>(m_Info.RoleHalo);
        this.Open(ui, trans);
    }

    protected override void OnShow()
    {
        // Creates the display in OnShow and only destroys it in OnDestroy, so RefreshUI must not
        // run before the panel has been shown.
        objHoleAnimSys = UICharacterDisplay.Create(m_Com_UICharacterDisplay, true);
        m_Btn_HoleSubmit.onClick.AddListener(OnClickHoleCallback);
        // Holds one wrapper per grid cell GameObject, keyed by instance id. It starts empty each
        // time the panel is shown.
        m_ItemDic = new Dictionary<int, Com_HolePrefabs>();
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        objHoleAnimSys?.Destroy();
        objHoleAnimSys = null;
        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
        m_playerData = null;
    }

    /// <summary>
    /// Used by RoleEffectsChildPanel when the panel is already open: it swaps in the new data
    /// without rebuilding the display or the grid hooks.
    /// </summary>
    public void RefreshUI(string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        m_InfoList = new List<Proto_RoleHaloData>(m_Info.RoleHalo);
        RefreshUI();
    }

    private void RefreshUI()
    {
        m_playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        string matPath = "";
        // The out parameter supplies the material path for SetCharacter, and the return value
        // turns the outline on or off.
        var isOutline = EntityFactory.GetPlayerAniMatConfig((int)m_playerData.animationDataID,out matPath);
        objHoleAnimSys.SetCharacter(m_playerData.animationDataID, 0, 0,matPath);
        objHoleAnimSys.SetOutline(isOutline);
        objHoleAnimSys.PlayIdle(Direction.Down);
        // Rebuilds the grid for m_InfoList.Count rows starting at row 0, and the bound cells
        // report back through OnCellValidCallback.
        m_GRoll_ScrollView.Load(m_InfoList.Count, 0);
        // Waits one frame so the grid can bind its cells and record m_firstId before the automatic
        // click.
        Timer.AddFrameInvoke(1, OnFrameCallback);
    }
    private int m_firstId = 0;
    private void OnFrameCallback()
    {
        // An empty list, or row 0 not yet bound, leaves nothing selected and the detail texts
        // unchanged.
        if (m_InfoList.Count == 0 || !m_ItemDic.ContainsKey(m_firstId))
        {
            return;
        }
        m_ItemDic[m_firstId].m_Button.onClick?.Invoke();
    }

    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        // Cells are reused as the grid scrolls, so the wrapper is keyed by the GameObject and then
        // given whatever row it now shows.
        var insId = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(insId))
        {
            var com = new Com_HolePrefabs();
            com.InitGeneralObjects(rObj);
            m_ItemDic.Add(insId, com);
        }
        var halo = m_InfoList[rIndex];
        m_ItemDic[insId].SetData(halo, rIndex, m_Uid, OnClickItemCallabck);
        // Reapplies the highlight on each rebind, so a reused cell loses or regains it to match
        // selectIndex.
        m_ItemDic[insId].SetSelect(rIndex == selectIndex);
        if (rIndex == 0)
        {
            m_firstId = insId;
        }
    }


    private int selectIndex = -1;
    /// <summary>
    /// Selection is matched on each wrapper's m_Index, which is the row set in SetData, and not on
    /// the dictionary key.
    /// </summary>
    private void OnClickItemCallabck(int index)
    {
        selectIndex = index;
        foreach (var item in m_ItemDic.Values)
        {
            item.SetSelect(item.m_Index == index);
        }
        var halo = m_InfoList[selectIndex];
        objHoleAnimSys.SetHalo(halo.Grano);
        m_Txt_HoleObtain.text = halo.Memo;
        m_Txt_HoleName.text = halo.Name;
        string timeStr = "到期时间：";
        // A positive Time is a timestamp formatted as a date, and 0 means permanent. A negative
        // value leaves only the label prefix.
        if (halo.Time > 0)
        {
            timeStr += TimeFormat.GetDateTime(halo.Time.ToString()).ToString("yyyy/MM/dd hh:mm");
        }
        else if (halo.Time == 0)
        {
            timeStr += "永久";
        }
        m_Txt_HoleTime.text = timeStr;
        // A Status of 0 greys the button and titles it equip.
        if (halo.Status != 0)
        {
            m_Btn_HoleSubmit.SetNormal();
            var cfg = Manager<cfg.ConfigManager>.Instance.GetTbRoleHaloConfig().GetOrDefault(halo.Id);
            // Shows the equipped state when the player's current RoleHole equals the Grano from
            // this halo's config. A missing config entry falls back to equip.
            if (cfg != null && m_playerData.RoleHole == cfg.Grano)
            {
                m_Btn_HoleSubmit.Title.text = "卸 下";
            }
            else
            {
                m_Btn_HoleSubmit.Title.text = "装 备";
            }
        }
        else
        {
            m_Btn_HoleSubmit.Title.text = "装 备";
            m_Btn_HoleSubmit.SetGray();
        }
    }



    private void OnClickHoleCallback()
    {
        // The title set in OnClickItemCallabck is the only record of whether the selected halo is
        // worn, so both must use the same strings.
        if (m_Btn_HoleSubmit.Title.text == "卸 下")
        {
            string holeTimeStr = "";
            if (m_InfoList[selectIndex].Time == 0)
            {
                holeTimeStr = "是否取消光环显示\n该光环到期时间：永久";
            }
            else
            {
                holeTimeStr = "是否取消光环显示\n该光环到期时间：" + TimeFormat.GetDateTime(m_InfoList[selectIndex].Time.ToString()).ToString("yyyy/MM/dd hh:mm");

            }
            Manager<NotifyManager>.Instance.ShowMessageBox(holeTimeStr, "", () =>
            {
                // Unequipping sends 0 in place of a halo id.
                Manager<SkinManager>.Instance.SendFrame("卸下角色光环", m_Uid, 0);
            });
        }
        else
        {
            string holeTimeStr = "";
            if (m_InfoList[selectIndex].Time == 0)
            {
                holeTimeStr = "是否装备光环显示\n该光环到期时间：永久";
            }
            else
            {
                holeTimeStr = "是否装备光环显示\n该光环到期时间：" + TimeFormat.GetDateTime(m_InfoList[selectIndex].Time.ToString()).ToString("yyyy/MM/dd hh:mm");

            }
            Manager<NotifyManager>.Instance.ShowMessageBox(holeTimeStr, "", () =>
            {
                // The lambda reads selectIndex when the dialog is confirmed, not when it opens.
                Manager<SkinManager>.Instance.SendFrame("装备角色光环", m_Uid, m_InfoList[selectIndex].Id);
            });
        }
    }
}
