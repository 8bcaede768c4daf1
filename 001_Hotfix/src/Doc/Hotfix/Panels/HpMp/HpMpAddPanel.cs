/*
 * Runs a panel that spends pool items from a character's backpack or shared store to fill that
 * character's HP pond (poolType 0) or MP pond (poolType 1). Open stores the server reply. OnShow
 * wires every control and turns on the starting tab. The tab runs OnClickPage, which turns on the
 * bag toggle, whose handler calls RefreshAllItem to build the per-uid item list and load the
 * scrolling grid. Grid cells are bound in OnCellValid, and clicking one runs OnClickItem, which
 * works out how many items fit before the pond is full; the slider and the add, cut and max
 * buttons keep the chosen count inside that limit. OnClickUse sends the count, and HPMPADD events
 * and player-data changes refresh the list, the bars and the preview.
 */
using cfg;
using DG.Tweening;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class HpMpAddPanel : UIPanel
{
    /// <summary>
    /// One grid row: a pool item id from config and how many of it the current bag holds; num is
    /// rewritten on every RefreshAllItem.
    /// </summary>
    private class HpMpItemData
    {
        public int itemId;
        public int num;
    }
    /// <summary>
    /// Latest server reply. Info lists backpack entries and InfoEx lists shared-store entries,
    /// chosen by m_BagType, and KUid is the character the reply belongs to.
    /// </summary>
    private Proto_SC_HpFp m_Info;
    /// <summary>
    /// Keyed by the hash code of a grid cell's GameObject, so a recycled cell keeps reusing one
    /// Com_Item wrapper instead of binding a new one each time.
    /// </summary>
    private Dictionary<int, Com_Item> itemPrefabDict;
    
    /// <summary>
    /// Lists keyed by uid, built once per uid and pool from config and then kept, so the order
    /// sorted at build time survives later refreshes.
    /// </summary>
    private Dictionary<string, List<HpMpItemData>> hpPoolDict;
    private Dictionary<string, List<HpMpItemData>> mpPoolDict;
    private uint poolType;

    /// <summary>
    /// True only from Open until the end of OnShow; the item requests guarded by it are skipped
    /// while the panel still shows the reply passed to Open.
    /// </summary>
    private bool isOpen;

    /// <summary>
    /// Index in DataList of the selected row, or -1 when nothing is selected; selectCode is the
    /// itemPrefabDict key of the cell that shows it.
    /// </summary>
    private int selectIndex = -1;
    private int selectCode = -1;

    private int m_OpenType;

    /// <summary>
    /// Character shown by the bars and used for requests; Com_Mulit can change it, while
    /// m_Info.KUid stays that of the last reply.
    /// </summary>
    private string m_Uid;

    private List<HpMpItemData> DataList;

    private Dictionary<int, cfg.HpFp.HpPoolItemConfig> m_HpPoolConfig;
    private Dictionary<int, cfg.HpFp.FpPoolItemConfig> m_MpPoolConfig;

    /// <summary>
    /// 1 reads m_Info.Info, 2 reads m_Info.InfoEx; the value is also sent with the use request.
    /// </summary>
    private int m_BagType = 1;

    private readonly string hpColor = "#E14E27";
    private readonly string mpColor = "#5C5FD4";

    public HpMpAddPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// _obj must be a Proto_SC_HpFp, since KUid is read right after the cast; openType 0 starts on
    /// the first tab and any other value on the second.
    /// </summary>
    public void Open(object _obj, int openType)
    {
        m_Info = _obj as Proto_SC_HpFp;
        isOpen = true;
        m_OpenType = openType;
        m_Uid = m_Info.KUid;
        base.Open();
    }

    protected override void OnShow()
    {
        // Init runs before isOpen is cleared, so tab and bag handlers fired while it sets the
        // starting toggles send no item requests.
        Init();
        m_Com_Mulit.Init(OnUidChange);
        isOpen = false;
    }
    private void Init()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);

        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChange;

        itemPrefabDict = new Dictionary<int, Com_Item>();
        DataList = new List<HpMpItemData>();

        hpPoolDict = new Dictionary<string, List<HpMpItemData>>();
        mpPoolDict = new Dictionary<string, List<HpMpItemData>>();

        m_HpPoolConfig = Manager<ConfigManager>.Instance.GetTbHpPoolItemConfig().DataMap;
        m_MpPoolConfig = Manager<ConfigManager>.Instance.GetTbFpPoolItemConfig().DataMap;

        // Each toggle handler ignores the off change, so only the toggle turning on sets its state
        // and refreshes.
        m_Tog_Tab_1.onValueChanged.AddListener((ison) =>
        {
            if (!ison)
            {
                return;
            }
            poolType = 0;
            OnClickPage();
        });
        m_Tog_Tab_2.onValueChanged.AddListener((ison) =>
        {
            if (!ison)
            {
                return;
            }
            poolType = 1;
            OnClickPage();
        });

        // The grid asks OnCellValid to bind a cell each time one becomes visible or is reused.
        m_GRoll_ItemList.OnCellValid = OnCellValid;

        m_Tog_BackPack.onValueChanged.AddListener((ison) =>
        {
            if (!ison)
            {
                return;
            }
            m_BagType = 1;
            RefreshAllItem(true);
        });
        m_Tog_ShareStore.onValueChanged.AddListener((ison) =>
        {
            if (!ison)
            {
                return;
            }
            m_BagType = 2;
            RefreshAllItem(true);
        });

        m_USld_Chose.onValueChanged.AddListener(OnChoseNumChange);

        m_Btn_Use.onClick.AddListener(OnClickUse);

        m_Btn_Notice.onClick.AddListener(OnClickNotice);

        m_Btn_Add.onClick.AddListener(OnClickAdd);
        m_Btn_Cut.onClick.AddListener(OnClickCut);
        m_Btn_Max.onClick.AddListener(OnClickMax);

        if (m_OpenType == 0)
        {
            m_Tog_Tab_1.IsOn = true;
        }
        else
        {
            m_Tog_Tab_2.IsOn = true;
        }
    }
    protected override void OnDestroy()
    {
        foreach (var item in itemPrefabDict)
        {
            item.Value.ClearGeneralObjects();
        }
        itemPrefabDict.Clear();
        itemPrefabDict = null;

        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChange;

        DataList = null;
        selectIndex = -1;
        selectCode = -1;
        isOpen = false;

        m_BagType = 1;

        foreach (var item in hpPoolDict.Values)
        {
            item.Clear();
        }
        hpPoolDict.Clear();
        hpPoolDict = null;

        foreach (var item in mpPoolDict.Values)
        {
            item.Clear();
        }
        mpPoolDict.Clear();
        mpPoolDict = null;

        m_MaxUseNum = 0;
    }
    /// <summary>
    /// After the first show, switching character asks for that character's items for the current
    /// pool and redraws its pond bar; the item list itself is only redrawn when OnEvent receives a
    /// new reply.
    /// </summary>
    private void OnUidChange(string uid)
    {
        m_Uid = uid;
        if (!isOpen)
        {
            PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
            if (poolType == 0)
            {
                Manager<RoleManager>.Instance.SendHpFp("获取血池道具", uid, 0);
                m_Com_RoleHpBar.SetData(player.hpPond, PlayerDataHolder.HpMpPoolMax);
            }
            else
            {
                Manager<RoleManager>.Instance.SendHpFp("获取魔池道具", uid, 0);
                m_Com_RoleMpBar.SetData(player.mpPond, PlayerDataHolder.HpMpPoolMax);
            }
        }
        // endEventsDic is indexed directly, so the uid must already have an entry; when its list
        // lacks 1047, a special flag is sent for that uid.
        var EndList = MissionDataHolder.endEventsDic[m_Uid];
        if (!EndList.Contains(1047))
        {
            Manager<TaskManager>.Instance.SendSpecialFlag(m_Uid);
        }
    }
    /// <summary>
    /// Listeners are removed before adding because cells are reused, and without this one click
    /// would select several stale indexes.
    /// </summary>
    private void OnCellValid(int index, GameObject obj)
    {
        int code = obj.GetHashCode();
        Com_Item com_Item;
        if (itemPrefabDict.ContainsKey(code))
        {
            com_Item = itemPrefabDict[code];
        }
        else
        {
            com_Item = new Com_Item();
            com_Item.InitGeneralObjects(obj);
            itemPrefabDict.Add(code, com_Item);
        }
        var data = DataList[index];
        com_Item.SetDataWithColor(data.itemId,data.num);
        com_Item.m_Button.onClick.RemoveAllListeners();
        com_Item.m_Button.onClick.AddListener(()=> OnClickItem(index, code));

        // After a reload selectIndex is -1, so binding cell 0 clicks it and selects the first row;
        // every other bound cell starts without highlight.
        if (selectIndex == -1 && index == 0)
        {
            com_Item.m_Button.onClick.Invoke();
        }
        else
        {
            com_Item.m_Obj_Select.SetActive(false);
        }

    }

    /// <summary>
    /// A reply of the same Type keeps the selection and only rebinds visible cells; a reply of
    /// another Type reloads the grid and resets the selection to the first row.
    /// </summary>
    private void OnEvent(ROLE_TYPE_EVENT type, object obj)
    {
        if (type == ROLE_TYPE_EVENT.HPMPADD)
        {
            var info = obj as Proto_SC_HpFp;
            if (info.Type == m_Info.Type)
            {
                m_Info = info;
                RefreshAllItem();
            }
            else
            {
                m_Info = info;
                RefreshAllItem(true);
            }
        }
    }

    /// <summary>
    /// Reclicking the selected cell reruns OnClickItem, so the usable maximum and the slider follow
    /// the new pond value.
    /// </summary>
    private void OnPlayerDataChange(string uid)
    {
        if (uid == m_Info.KUid)
        {
            //刷新池子
            PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Info.KUid);
            if (poolType == 0)
            {
                m_Com_RoleHpBar.SetData(player.hpPond, PlayerDataHolder.HpMpPoolMax);
            }
            else
            {
                m_Com_RoleMpBar.SetData(player.mpPond, PlayerDataHolder.HpMpPoolMax);
            }
            //刷新试算
            if (itemPrefabDict.ContainsKey(selectCode))
            {
                itemPrefabDict[selectCode].m_Button.onClick.Invoke();
            }
        }
    }
    private void OnClickNotice()
    {
        Manager<RoleManager>.Instance.OpenHpMpLog(m_Uid);
    }

    /// <summary>
    /// Builds or reuses the uid's list for the current pool, fills each row's count from the chosen
    /// bag, and either reloads the grid (reload true, selection reset) or just rebinds visible
    /// cells.
    /// </summary>
    private void RefreshAllItem(bool reload = false)
    {
        DataList = null;
        bool isAdd = false;

        if (poolType == 0)
        {
            if (!hpPoolDict.ContainsKey(m_Uid))
            {
                var tmpList = new List<HpMpItemData>();
                foreach (var item in m_HpPoolConfig)
                {
                    var newData = new HpMpItemData();
                    newData.itemId = item.Value.Id;
                    tmpList.Add(newData);
                }
                hpPoolDict.Add(m_Uid, tmpList);

                isAdd = true;
            }
            DataList = hpPoolDict[m_Uid];
        }
        else
        {
            if (!mpPoolDict.ContainsKey(m_Uid))
            {
                var tmpList = new List<HpMpItemData>();
                foreach (var item in m_MpPoolConfig)
                {
                    var newData = new HpMpItemData();
                    newData.itemId = item.Value.Id;
                    tmpList.Add(newData);
                }
                mpPoolDict.Add(m_Uid, tmpList);

                isAdd = true;
            }
            DataList = mpPoolDict[m_Uid];

        }

        var getList = m_BagType == 1 ? m_Info.Info.ToList() : m_Info.InfoEx.ToList();
        for (int i = 0; i < DataList.Count; i++)
        {
            var pData = DataList[i];

            // Rows with no matching entry in the bag get 0, so every configured item stays listed.
            var hpmpInfo = getList.Find(p => p.ItemId == pData.itemId);
            if (hpmpInfo != null)
            {
                pData.num = hpmpInfo.Pile;
            }
            else
            {
                pData.num = 0;
            }
        }
        // The comparator puts larger counts first, e.g. counts 0, 5, 2 become 5, 2, 0; sorting
        // only on first build keeps row positions, and so selectIndex, stable as counts change.
        if (isAdd)
        {
            DataList.Sort((x, y) =>
            {
                return x.num <= y.num?1:-1;
            });
        }

        if (reload)
        {
            selectIndex = -1;
            m_GRoll_ItemList.Load(DataList.Count);
            return;
        }
        m_GRoll_ItemList.Refresh();
    }
    /// <summary>
    /// Moves the highlight from the previous cell to this one, then fills name, description,
    /// effect, pond bar and the usable count for the item.
    /// </summary>
    private void OnClickItem(int index, int code)
    {
        if (selectCode != -1)
        {
            itemPrefabDict[selectCode].m_Obj_Select.SetActive(false);
        }
        selectCode = code;
        itemPrefabDict[selectCode].m_Obj_Select.SetActive(true);
        selectIndex = index;

        var data = DataList[index];


        // Exp1 and Exp2 are message ids where 0 means none; found messages are joined with a line
        // break.
        var tbIConfig = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(data.itemId);
        string desStr = "";
        if (tbIConfig != null)
        {
            m_Txt_ItemName.text = tbIConfig.Secretname;
            if (tbIConfig.Exp1 != 0)
            {
                var tbMsgCOnfig = Manager<ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(tbIConfig.Exp1);
                if(tbMsgCOnfig!=null && !string.IsNullOrEmpty(tbMsgCOnfig.Msg))
                {
                    desStr = tbMsgCOnfig.Msg;
                }
            }
            if (tbIConfig.Exp2 != 0)
            {
                var tbMsgCOnfig = Manager<ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(tbIConfig.Exp2);
                if(tbMsgCOnfig!=null && !string.IsNullOrEmpty(tbMsgCOnfig.Msg))
                {
                    desStr = desStr + "\n" + tbMsgCOnfig.Msg;
                }
            }
        }
        m_Txt_Describe.text = desStr;

        var player = PlayerDataHolder.GetPlayerFromUid(m_Info.KUid);

        int addValue;
        string addPreStr;
        int needpack;

        string showText;
        if (poolType == 0)
        {
            m_Com_AddHpTotle.collector.gameObject.SetActive(true);
            m_Com_AddMpTotle.collector.gameObject.SetActive(false);


            // DataList rows come from this same config table, so the item id is a key here while
            // poolType matches the list.
            var tbHpConfig = m_HpPoolConfig[data.itemId];

            showText = hpColor;
            m_Txt_Effect.text = string.Format("生命储存：<color={0}>{1} ({2}%)</color>", hpColor, tbHpConfig.Hp, tbHpConfig.Percent);

            // The pond is capped at the item's Max, and needpack is the room left; with Max 10000
            // and pond 7500 it is 2500.
            int playerhp = player.hpPond > tbHpConfig.Max ? tbHpConfig.Max : player.hpPond;
            needpack = tbHpConfig.Max - playerhp;

            m_Com_AddHpTotle.SetData(playerhp, tbHpConfig.Max);

            addPreStr = "获得生命:";
            addValue = tbHpConfig.Hp;
        }
        else
        {
            m_Com_AddHpTotle.collector.gameObject.SetActive(false);
            m_Com_AddMpTotle.collector.gameObject.SetActive(true);
            var tbMpConfig = m_MpPoolConfig[data.itemId];

            showText = mpColor;
            m_Txt_Effect.text = string.Format("魔法储存：<color={0}>{1} ({2}%)</color>", mpColor, tbMpConfig.Mp, tbMpConfig.Percent);

            int playermp = player.mpPond > tbMpConfig.Max ? tbMpConfig.Max : player.mpPond;
            needpack = tbMpConfig.Max - playermp;

            m_Com_AddMpTotle.SetData(playermp, tbMpConfig.Max);

            addPreStr = "获得魔法:";
            addValue = tbMpConfig.Mp;
        }
        // Integer division counts whole items that fit: room 2500 and Hp 1000 give 2, and holding
        // 5 sets m_MaxUseNum to 2.
        int getPackNum = needpack / addValue;

        if (getPackNum > 0 && data.num > 0)
        {
            m_MaxUseNum = getPackNum < data.num ? getPackNum : data.num;

            m_USld_Chose.interactable = true;
            m_Btn_Use.SetNormal();

            m_USld_Chose.minValue = 1;
            m_USld_Chose.maxValue = m_MaxUseNum;
            m_USld_Chose.value = 1;
            m_Txt_UseNum.text = "1";

            addPreStr += $"<color={showText}>{addValue}</color>";
        }
        else
        {
            // Nothing fits or none is held, so the slider is locked at 0 and the use button is
            // greyed.
            m_MaxUseNum = 0;

            m_USld_Chose.interactable = false;
            m_Btn_Use.SetGray();

            m_USld_Chose.minValue = 0;
            m_USld_Chose.maxValue = 1;
            m_USld_Chose.value = 0;
            m_Txt_UseNum.text = "0";

            addPreStr += "<color=" + showText + ">0</color>";
        }
        m_Txt_GetNum.text = addPreStr;
    }
    /// <summary>
    /// The count comes from the number text, which the slider and the add, cut and max buttons keep
    /// in step.
    /// </summary>
    private void OnClickUse()
    {
        if(selectIndex == -1)
        {
            return;
        }
        var data = DataList[selectIndex];
        int pile = m_Txt_UseNum.text.ToInt();
        if(pile <= 0)
        {
            return;
        }

        string opaName= poolType == 0 ? "使用血池道具" : "使用魔池道具";
        Manager<RoleManager>.Instance.SendHpFp(opaName, data.itemId, pile, m_BagType, m_Info.KUid);
    }

    /// <summary>
    /// Upper bound on the chosen count, set by OnClickItem; below 1, the add, cut and max buttons
    /// do nothing.
    /// </summary>
    private int m_MaxUseNum;
    /// <summary>
    /// Previews the amount gained as item value times count, capped at the room shown by the add
    /// bar's slider: Hp 1000, count 3 and room 2500 show 2500.
    /// </summary>
    private void OnChoseNumChange(float value)
    {
        if(selectIndex == -1)
        {
            return;
        }
        var data = DataList[selectIndex];
        if(poolType == 0)
        {
            float addValue = m_HpPoolConfig[data.itemId].Hp * value;

            int needpack = (int)(m_Com_AddHpTotle.m_USld_Slider.maxValue - m_Com_AddHpTotle.m_USld_Slider.value);
            addValue = needpack < addValue ? needpack : addValue;

            m_Txt_GetNum.text = $"获得生命:<color={hpColor}>{addValue}</color>";
        }
        else
        {
            float addValue = m_MpPoolConfig[data.itemId].Mp * value;

            int needpack = (int)(m_Com_AddMpTotle.m_USld_Slider.maxValue - m_Com_AddMpTotle.m_USld_Slider.value);
            addValue = needpack < addValue ? needpack : addValue;

            m_Txt_GetNum.text = $"获得魔法:<color={mpColor}>{addValue}</color>";
        }
        m_Txt_UseNum.text = value.ToString();
    }

    /// <summary>
    /// Shows the bar for the chosen pool, requests its items unless still opening, then turns on
    /// the current bag toggle, whose handler calls RefreshAllItem with reload.
    /// </summary>
    private void OnClickPage()
    {
        var player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        if (poolType == 0)
        {
            m_Com_RoleHpBar.collector.gameObject.SetActive(true);
            m_Com_RoleMpBar.collector.gameObject.SetActive(false);
            m_Com_RoleHpBar.SetData(player.hpPond, PlayerDataHolder.HpMpPoolMax);

            if (!isOpen)
            {
                Manager<RoleManager>.Instance.SendHpFp("获取血池道具", m_Uid, 0);
            }
        }
        else
        {
            m_Com_RoleHpBar.collector.gameObject.SetActive(false);
            m_Com_RoleMpBar.collector.gameObject.SetActive(true);
            m_Com_RoleMpBar.SetData(player.mpPond, PlayerDataHolder.HpMpPoolMax);

            if (!isOpen)
            {
                Manager<RoleManager>.Instance.SendHpFp("获取魔池道具", m_Uid, 0);
            }
        }


        if (m_BagType == 1)
        {
            m_Tog_BackPack.IsOn = true;
        }
        else
        {
            m_Tog_ShareStore.IsOn = true;
        }
    }

    /// <summary>
    /// Setting the slider value also fires OnChoseNumChange, which updates the preview text.
    /// </summary>
    private void OnClickAdd()
    {
        if (selectIndex == -1)
        {
            return;
        }
        if (m_MaxUseNum < 1) 
        {
            return;
        }
        int chose = m_Txt_UseNum.text.ToInt();
        // Stops at m_MaxUseNum, e.g. 2 stays 2.
        if (chose + 1 > m_MaxUseNum)
        {
            return;
        }

        chose++;
        m_Txt_UseNum.text = chose.ToString();
        m_USld_Chose.value = chose;
    }
    private void OnClickCut()
    {
        if (selectIndex == -1)
        {
            return;
        }
        if(m_MaxUseNum < 1)
        {
            return;
        }
        int chose = m_Txt_UseNum.text.ToInt();
        // The count never drops below 1 through this button.
        if (chose - 1 < 1)
        {
            return;
        }

        chose--;
        m_Txt_UseNum.text = chose.ToString();
        m_USld_Chose.value = chose;
    }
    private void OnClickMax()
    {
        if (selectIndex == -1)
        {
            return;
        }
        if (m_MaxUseNum < 1)
        {
            return;
        }
        int chose = m_Txt_UseNum.text.ToInt();
        // Already at the maximum, so there is nothing to change.
        if (chose == m_MaxUseNum)
        {
            return;
        }
        chose = m_MaxUseNum;
        m_Txt_UseNum.text = chose.ToString();
        m_USld_Chose.value = chose;
    }
}
