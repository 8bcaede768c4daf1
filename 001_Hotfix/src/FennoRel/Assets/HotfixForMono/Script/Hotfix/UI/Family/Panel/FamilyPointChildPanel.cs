/*
 * Shows a family's experience-point pages and lets the player stage point additions, switch or
 * reset a page, and buy more points. Open or RefreshUI stores the server snapshot, then
 * SetRightUI, RefreshUI and RefreshPointValue run in that order. The left grid fills m_ItemDic and
 * m_ItemCode as cells are reported, and a frame later a cell is clicked so that
 * OnClickItemCallback fixes the selection and the point totals. Attribute clicks build up pending
 * additions in m_AddPointDic until OnClickAddPointCallback sends them, and every RefreshPointValue
 * discards them. A purchase popup keeps its own count in m_SelectMoneyNum, and its price comes
 * from the base config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cfg.Family;
using DG.Tweening;
using Hotfix;
using UnityEngine;
using UnityEngine.UI;
using Proto;

public class FamilyPointChildPanel : UIChild,IUIGeneral
{
        public new const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familypointchildpanel.prefab";

        public ReferenceCollector collector;
        public LoopGridScroll m_GRoll_LeftPageView;
        public Com_FamilyPointPageTemplate m_Com_FamilyPointPageTemplate;
        public TMPro.TextMeshProUGUI m_Txt_PointAdd;
        public CustomButton m_Btn_PointAdd;
        public TMPro.TextMeshProUGUI m_Txt_PointUsed;
        public CustomButton m_Btn_PointUsed;
        public TMPro.TextMeshProUGUI m_Txt_PointResidue;
        public Image m_Img_PointResidue;
        public ScrollRect m_Rollv_RightScrollView;
        public Com_FamilyPointAttrRoot m_Com_FamilyPointAttrRoot;
        public CustomButton m_Btn_AddPoint;
        public CustomButton m_Btn_Useing;
        public GameObject m_Obj_SelectMoneyType;
        public CustomButton m_Btn_bg;
        public TMPro.TextMeshProUGUI m_Txt_Title;
        public CustomButton m_Btn_CloseEx;
        public TMPro.TextMeshProUGUI m_Txt_SelectMoneyPoint;
        public TMPro.TextMeshProUGUI m_Txt_SelectMoneyLevel;
        public TMPro.TextMeshProUGUI m_Txt_SelectMoneyNum;
        public CustomButton m_Btn_SelectMoneyAdd;
        public CustomButton m_Btn_SelectMoneySub;
        public Com_Money m_Com_SelectMoneyCrystal;
        public Com_Money m_Com_SelectMoneyContribute;
        public CustomButton m_Btn_SelectMoneyBuy;

        public Com_TipBtn m_Com_TipBtn;

        public string GetResPath()
        {
            return RESPATH;
        }

        public void InitGeneralObjects(GameObject collectorObj)
        {
            var collect = collectorObj.GetComponent<ReferenceCollector>();

            if (collect != null)
            {
                InitGeneralObjects(collect);
            }
        }

        /// <summary>
        /// Binds widgets by position in the collector's ReferenceMap, so indices 0 to 24 must match
        /// the prefab's export order. Entries exported as ExportUI are wrapped in new component
        /// objects that bind their own children.
        /// </summary>
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;

            var _arr = collector.ReferenceMap;

            m_GRoll_LeftPageView = _arr[0] as LoopGridScroll;
            m_Com_FamilyPointPageTemplate = new Com_FamilyPointPageTemplate();
            m_Com_FamilyPointPageTemplate.InitGeneralObjects(_arr[1] as ExportUI);
            m_Txt_PointAdd = _arr[2] as TMPro.TextMeshProUGUI;
            m_Btn_PointAdd = _arr[3] as CustomButton;
            m_Txt_PointUsed = _arr[4] as TMPro.TextMeshProUGUI;
            m_Btn_PointUsed = _arr[5] as CustomButton;
            m_Txt_PointResidue = _arr[6] as TMPro.TextMeshProUGUI;
            m_Img_PointResidue = _arr[7] as Image;
            m_Rollv_RightScrollView = _arr[8] as ScrollRect;
            m_Com_FamilyPointAttrRoot = new Com_FamilyPointAttrRoot();
            m_Com_FamilyPointAttrRoot.InitGeneralObjects(_arr[9] as ExportUI);
            m_Btn_AddPoint = _arr[10] as CustomButton;
            m_Btn_Useing = _arr[11] as CustomButton;
            m_Obj_SelectMoneyType = _arr[12] as GameObject;
            m_Btn_bg = _arr[13] as CustomButton;
            m_Txt_Title = _arr[14] as TMPro.TextMeshProUGUI;
            m_Btn_CloseEx = _arr[15] as CustomButton;
            m_Txt_SelectMoneyPoint = _arr[16] as TMPro.TextMeshProUGUI;
            m_Txt_SelectMoneyLevel = _arr[17] as TMPro.TextMeshProUGUI;
            m_Txt_SelectMoneyNum = _arr[18] as TMPro.TextMeshProUGUI;
            m_Btn_SelectMoneyAdd = _arr[19] as CustomButton;
            m_Btn_SelectMoneySub = _arr[20] as CustomButton;
            m_Com_SelectMoneyCrystal = new Com_Money();
            m_Com_SelectMoneyCrystal.InitGeneralObjects(_arr[21] as ExportUI);
            m_Com_SelectMoneyContribute = new Com_Money();
            m_Com_SelectMoneyContribute.InitGeneralObjects(_arr[22] as ExportUI);
            m_Btn_SelectMoneyBuy = _arr[23] as CustomButton;
            m_Com_TipBtn = new Com_TipBtn();
            m_Com_TipBtn.InitGeneralObjects(_arr[24] as ExportUI);
        }

        /// <summary>
        /// Nested components are cleared before their references are dropped, so their inner
        /// bindings are released too.
        /// </summary>
        public void ClearGeneralObjects()
        {
            collector = null;
            m_GRoll_LeftPageView = null;
            m_Com_FamilyPointPageTemplate.ClearGeneralObjects();
            m_Com_FamilyPointPageTemplate = null;
            m_Txt_PointAdd = null;
            m_Btn_PointAdd = null;
            m_Txt_PointUsed = null;
            m_Btn_PointUsed = null;
            m_Txt_PointResidue = null;
            m_Img_PointResidue = null;
            m_Rollv_RightScrollView = null;
            m_Com_FamilyPointAttrRoot.ClearGeneralObjects();
            m_Com_FamilyPointAttrRoot = null;
            m_Btn_AddPoint = null;
            m_Btn_Useing = null;
            m_Obj_SelectMoneyType = null;
            m_Btn_bg = null;
            m_Txt_Title = null;
            m_Btn_CloseEx = null;
            m_Txt_SelectMoneyPoint = null;
            m_Txt_SelectMoneyLevel = null;
            m_Txt_SelectMoneyNum = null;
            m_Btn_SelectMoneyAdd = null;
            m_Btn_SelectMoneySub = null;
            m_Com_SelectMoneyCrystal.ClearGeneralObjects();
            m_Com_SelectMoneyCrystal = null;
            m_Com_SelectMoneyContribute.ClearGeneralObjects();
            m_Com_SelectMoneyContribute = null;
            m_Btn_SelectMoneyBuy = null;
            m_Com_TipBtn.ClearGeneralObjects();
            m_Com_TipBtn = null;
        }

        /// <summary>
        /// Server snapshot from Open or RefreshUI. m_Info.UsedIndex is 1-based while m_Select is a
        /// 0-based page index, which is why comparisons and requests use m_Select + 1.
        /// </summary>
        Proto_FamilyExperienceInfo m_Info;
        Proto_FamilyBuildingInfo m_BuildingInfo;
        string m_Uid;

        /// <summary>
        /// m_ItemDic caches one template per grid cell, keyed by the cell GameObject's instance ID
        /// so that recycled cells reuse their wrapper. m_ItemCode maps a 1-based cell index to that
        /// ID.
        /// </summary>
        Dictionary<int, Com_FamilyPointPageTemplate> m_ItemDic;
        Dictionary<int, int> m_ItemCode;
        int m_Select;

        /// <summary>
        /// m_AddPointDic holds the points staged this round for each attribute Id. m_AddAllPointDic
        /// holds the staged points plus the points already saved on the page, for each Id that has
        /// been clicked.
        /// </summary>
        Dictionary<int, int> m_AddPointDic;
        Dictionary<int, int> m_AddAllPointDic;
        int m_ResiduePoint;
        int m_SelectMoneyNum;
        int m_UsedPoint;
        /// <summary>
        /// Attribute group roots on the right side, keyed by the config group key.
        /// </summary>
        Dictionary<int, Com_FamilyPointAttrRoot> m_PointDic;
        
        /// <summary>
        /// Stores the data before base.Open because OnShow reads m_Info and m_BuildingInfo.
        /// </summary>
        public void Open(UIBase ui, Transform trans,string uid,Proto_SC_Family info)
        {
            m_Info = info.ExperienceInfo;
            m_BuildingInfo = info.BuildingInfo;
            m_Uid = uid;
            base.Open(ui, trans);
        }

        /// <summary>
        /// Collections are created here instead of in field initializers, so each show starts with
        /// empty caches. SetRightUI reads m_Info.Pages[m_Select], so the page list must hold at
        /// least one page, and m_Select must already be 0 before it runs.
        /// </summary>
        protected override void OnShow()
        {
            m_ItemDic = new Dictionary<int, Com_FamilyPointPageTemplate>();
            m_PointDic = new Dictionary<int, Com_FamilyPointAttrRoot>();
            m_ItemCode = new Dictionary<int, int>();
            m_AddPointDic = new Dictionary<int, int>();
            m_AddAllPointDic = new Dictionary<int, int>();
            m_Btn_AddPoint.onClick.AddListener(OnClickAddPointCallback);
            m_Btn_Useing.onClick.AddListener(OnClickUseingCallback);

            m_Btn_PointAdd.onClick.AddListener(OnClickPointAddCallback);
            m_Btn_PointUsed.onClick.AddListener(OnClickPointUsedCallback);
            m_Btn_bg.onClick.AddListener(OnClickCloseSelectMoneyCallback);
            m_Btn_CloseEx.onClick.AddListener(OnClickCloseSelectMoneyCallback);
            m_Btn_SelectMoneyAdd.SetLongPressListener(OnLongPressSelectMoneyAddCallback,9999,0.02f);
            m_Btn_SelectMoneyAdd.onClick.AddListener(OnClickSelectMoneyAddCallback);
            m_Btn_SelectMoneySub.SetLongPressListener(OnLongPressSelectMoneySubCallback, 9999, 0.02f);
            m_Btn_SelectMoneySub.onClick.AddListener(OnClickSelectMoneySubCallback);
            m_Btn_SelectMoneyBuy.onClick.AddListener(OnClickSelectMoneyBuyCallback);
            
            m_Select = 0;
            m_SelectMoneyNum = 1;
            m_GRoll_LeftPageView.OnCellValid = OnCellValidCallback;
            SetRightUI();
            RefreshUI();
            RefreshPointValue();
        }

        protected override void OnDestroy()
        {
            foreach (KeyValuePair<int,Com_FamilyPointPageTemplate> item in m_ItemDic)
            {
                item.Value.ClearGeneralObjects();
            }
            m_ItemDic.Clear();
            m_ItemDic = null;

            foreach (KeyValuePair<int,Com_FamilyPointAttrRoot> item in m_PointDic)
            {
                item.Value.ClearGeneralObjects();
            }

            m_PointDic.Clear();
            m_PointDic = null;
            m_ItemCode.Clear();
            m_ItemCode = null;

            m_AddPointDic.Clear();
            m_AddPointDic = null;
        }

        /// <summary>
        /// Repeats the data part of OnShow for a new server snapshot. The current m_Select and
        /// cached widgets are kept, and listeners are not added again. RefreshPointValue at the end
        /// drops any staged points that have not been sent.
        /// </summary>
        public void RefreshUI(string uid,Proto_SC_Family info)
        {
            m_Info = info.ExperienceInfo;
            m_BuildingInfo = info.BuildingInfo;
            m_Uid = uid;
            SetRightUI();
            RefreshUI();
            RefreshPointValue();
        }
        
        /// <summary>
        /// Loads one more cell than there are pages; the extra cell receives null data in
        /// OnCellValidCallback. m_ItemCode is cleared first so that cells reported by the new load
        /// can be added again under the same keys.
        /// </summary>
        void RefreshUI()
        {
            m_ItemCode.Clear();
            m_GRoll_LeftPageView.Load(m_Info.Pages.Count + 1, 0);
            Timer.AddFrameInvoke(1, OnFrameCallback);
        }

        /// <summary>
        /// Simulates a click on the cell for the current selection. For example, m_Select 2 looks
        /// up key 3, which is the cell with rIndex 2. With m_Select 0 it uses UsedIndex instead, so
        /// UsedIndex 1 selects rIndex 0. This lookup depends on entries that OnCellValidCallback
        /// adds, which is why it is scheduled one frame after Load.
        /// </summary>
        void OnFrameCallback()
        {
            if (m_Select  > 0)
            {
                m_ItemDic[m_ItemCode[m_Select+1]].m_Button.onClick?.Invoke();
            }
            else
            {
                m_ItemDic[m_ItemCode[m_Info.UsedIndex]].m_Button.onClick?.Invoke();
            }
        }
        
        /// <summary>
        /// Called by the grid for each cell it reports. It creates a wrapper the first time it sees
        /// a GameObject, then rebinds it to page rIndex, or to null for the trailing extra cell. It
        /// records the cell under key rIndex + 1.
        /// </summary>
        void OnCellValidCallback(int rIndex,GameObject rObj)
        {
            var _code = rObj.GetInstanceID();
            if (!m_ItemDic.ContainsKey(_code))
            {
                var _item = new Com_FamilyPointPageTemplate();
                _item.InitGeneralObjects(rObj);
                m_ItemDic.Add(_code,_item);
            }

            Proto_ExperiencePageInfo _info;

            if (m_Info.Pages.Count > rIndex)
            {
                _info = m_Info.Pages[rIndex];
            }
            else
            {
                _info = null;
            }
            
            m_ItemDic[_code].SetData(_info,rIndex,OnClickItemCallback);

            m_ItemCode.Add(rIndex + 1, _code);
        }

        /// <summary>
        /// Marks only the cell whose m_Index matches as selected, then works out the totals. For
        /// example, MaxPoint 20 with page effects {101:3, 102:5} gives 8 used and 12 remaining.
        /// </summary>
        void OnClickItemCallback(int rIndex)
        {
            m_Select = rIndex;
            foreach (Com_FamilyPointPageTemplate item in m_ItemDic.Values)
            {
                item.SetSelect(item.m_Index == rIndex);
            }
            m_Txt_PointAdd.text = $"历练点数:  <color=#F6DC64>{m_Info.MaxPoint}</color>";
            m_UsedPoint = GetUsedPoint(m_Info.Pages[rIndex]);
            m_Txt_PointUsed.text = $"当前已投入点数:  <color=#F6DC64>{m_UsedPoint}</color>";
            m_ResiduePoint = m_Info.MaxPoint - m_UsedPoint;
            m_Txt_PointResidue.text = $"剩余点数:  <color=#F6DC64>{m_ResiduePoint}</color>";
            
            // The switch button is disabled for the page already in use and shows the in-use label
            // on it.
            m_Btn_Useing.Title.text = m_Info.UsedIndex == m_Select + 1 ? "使用中" : "切换";
            m_Btn_Useing.enabled = m_Info.UsedIndex != m_Select + 1;

            // Resets the attribute rows to the newly selected page's saved values and drops the
            // points staged on the previous page.
            RefreshPointValue();
        }

        /// <summary>
        /// Sums every effect value on the page, whatever its group.
        /// </summary>
        int GetUsedPoint(Proto_ExperiencePageInfo info)
        {
            var _count = 0;
            foreach (var value in info.Effect)
            {
                _count += value.Value;
            }

            return _count;
        }
        
        /// <summary>
        /// Adds up the page's effect values whose key is an Id in config group `group`. For
        /// example, if group 2 holds Ids 201 and 202 and the effects are {201:2, 305:4}, the result
        /// is 2. Group 0 returns 0 without reading the config.
        /// </summary>
        int GetGroupPoint(Proto_ExperiencePageInfo info,int group)
        {
            var _count = 0;
            if (group != 0)
            {
                var _config = Manager<FamilyManager>.Instance.ExperienceConfig;
                foreach (var data in info.Effect)
                {
                    foreach (FamilyExperienceConfig config in _config[group])
                    {
                        if (config.Id == data.Key)
                        {
                            _count += data.Value;
                            break;
                        }
                    }
                }
            }

            return _count;
        }

        /// <summary>
        /// Hides every existing group root first, so groups that no longer appear in the config
        /// stay hidden. It then reuses or clones one root per config group under the scroll
        /// content, with the template root as the source of each clone.
        /// </summary>
        void SetRightUI()
        {
            var _groupConfig = Manager<FamilyManager>.Instance.ExperienceConfig;

            int _count = 0;

            foreach (KeyValuePair<int,Com_FamilyPointAttrRoot> item in m_PointDic)
            {
                item.Value.collector.gameObject.SetActive(false);
            }
            
            foreach (KeyValuePair<int,List<FamilyExperienceConfig>> info in _groupConfig)
            {
                int _index = info.Key - 1;
                // The group passed here is the config key minus one.
                int point = GetGroupPoint(m_Info.Pages[m_Select],_index);
                Com_FamilyPointAttrRoot _item;
                if (m_PointDic.ContainsKey(info.Key))
                {
                    _item = m_PointDic[info.Key];
                }
                else
                {
                    _item = new Com_FamilyPointAttrRoot();
                    var _obj = GameObject.Instantiate(m_Com_FamilyPointAttrRoot.collector.gameObject,
                        m_Rollv_RightScrollView.content);
                    _item.InitGeneralObjects(_obj);
                    m_PointDic.Add(info.Key, _item);
                }
                
                _item.collector.gameObject.SetActive(true);
                _item.SetData(info.Value,point, info.Key,OnClickPointCallback);
                _count++;
            }
        }

        /// <summary>
        /// Stages one more point on attribute Id within `group`, if points and the attribute's cap
        /// allow it. _all is the number of points already staged on every attribute, and a point is
        /// added only while it stays below the remaining points. For example, with 2 remaining, the
        /// first two clicks succeed and the third shows the out-of-points tip.
        /// </summary>
        void OnClickPointCallback(int Id,int group)
        {
            var _all = 0;
            FamilyExperienceConfig _config = null;
            foreach (var value in m_AddPointDic.Values)
            {
                _all += value;
            }

            var _groupConfig = Manager<FamilyManager>.Instance.ExperienceConfig[group];
            // Does not stop at the first match, so the last entry with a matching Id wins. If none
            // matches, _config stays null and the cap check below is skipped.
            foreach (var value in _groupConfig)
            {
                if (value.Id == Id)
                {
                    _config = value;
                }
            }
            
            if (m_ResiduePoint > _all)
            {
                var _can = true;
                // The cap is AttrValue.Count - 1 total points, checked against the total stored
                // after a previous click. So it applies only once the Id already has an entry in
                // m_AddAllPointDic. For example, with 6 AttrValues and a total of 5, further
                // clicks are refused.
                if (m_AddAllPointDic.ContainsKey(Id))
                {
                    if (_config!=null)
                    {
                        if (m_AddAllPointDic[Id] >= _config.AttrValue.Count-1)
                        {
                            _can = false;
                        }
                    }
                }

                if (_can)
                {
                    if (m_AddPointDic.ContainsKey(Id))
                    {
                        m_AddPointDic[Id] += 1;
                    }
                    else
                    {
                        m_AddPointDic.Add(Id, 1);
                    }

                    // The shown value is the staged count plus the page's saved value. For
                    // example, 1 staged plus 3 saved displays 4.
                    var _count = m_AddPointDic[Id];

                    if (m_Info.Pages[m_Select].Effect.ContainsKey(Id))
                    {
                        _count += m_Info.Pages[m_Select].Effect[Id];
                    }

                    if (m_AddAllPointDic.ContainsKey(Id))
                    {
                        m_AddAllPointDic[Id] = _count;
                    }
                    else
                    {
                        m_AddAllPointDic.Add(Id,_count);
                    }

                    if (m_PointDic.ContainsKey(group))
                    {
                        m_PointDic[group].SetValue(Id,_count);
                    }
                }
                else
                {
                    Manager<NotifyManager>.Instance.Tip("以加至最大点数", false);
                }
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("无可用点数", false);
            }
            
        }

        /// <summary>
        /// Each group root gets its own copy of the page's Effect map, so changes made through the
        /// roots cannot reach m_Info. Clearing both staging maps afterwards discards any points
        /// that were not sent.
        /// </summary>
        public void RefreshPointValue()
        {
            foreach (KeyValuePair<int,Com_FamilyPointAttrRoot> attr in m_PointDic)
            {
                attr.Value.RefreshPointValue(new Dictionary<int, int>(m_Info.Pages[m_Select].Effect));
            }
            m_AddPointDic.Clear();
            m_AddAllPointDic.Clear();
        }

        /// <summary>
        /// Sends the 1-based page number and the staged map. Local staging is not cleared here;
        /// that happens when RefreshUI runs again with a new snapshot.
        /// </summary>
        void OnClickAddPointCallback()
        {
            Manager<FamilyManager>.Instance.SendExperiencePoint("历练加点",m_Select+1,m_AddPointDic);
        }
        
        void OnClickUseingCallback()
        {
            Manager<FamilyManager>.Instance.SendFamily("切换历练分页",m_Select+1,"","","",0);
        }

        /// <summary>
        /// Each price shown is the chosen count times the unit price. Entry 0 of
        /// ExperiencePointPrice drives the contribution display and entry 1 the crystal display;
        /// for example, a count of 3 at a unit of 50 shows 150. Both entries must exist.
        /// </summary>
        void SetMoney()
        {
            m_Com_SelectMoneyContribute.SetData(
                m_Uid,
                (PROTO_CURRENCY)Manager<FamilyManager>.Instance.BaseConfig.ExperiencePointPrice[0].Id,
                m_SelectMoneyNum * Manager<FamilyManager>.Instance.BaseConfig.ExperiencePointPrice[0].Count,
                true,
                "#77C200","#FF7E56");
            m_Com_SelectMoneyCrystal.SetData(
                m_Uid,
                (PROTO_CURRENCY)Manager<FamilyManager>.Instance.BaseConfig.ExperiencePointPrice[1].Id,
                m_SelectMoneyNum * Manager<FamilyManager>.Instance.BaseConfig.ExperiencePointPrice[1].Count,
                true,
                "#77C200","#FF7E56");
        }

        /// <summary>
        /// Opens the purchase popup with the count reset to 1. It shows the current MaxPoint
        /// against the training level's MaxExperiencePoint cap.
        /// </summary>
        void OnClickPointAddCallback()
        {
            m_SelectMoneyNum = 1;
            m_Txt_SelectMoneyNum.text = m_SelectMoneyNum.ToString();
            m_Txt_SelectMoneyPoint.text =
                $"当前历练点数: <color=#FFD73E>{m_Info.MaxPoint}/{Manager<FamilyManager>.Instance.TrainLevelConfig[m_BuildingInfo.TrainLevel].MaxExperiencePoint}</color>";
            // The level is treated as the highest when it equals the last key of TrainLevelConfig
            // in key order. Otherwise the text points to the next level.
            if (m_BuildingInfo.TrainLevel == Manager<FamilyManager>.Instance.TrainLevelConfig.Keys.Last())
            {
                m_Txt_SelectMoneyLevel.text = "训练场已是最高等级";
            }
            else
            {
                m_Txt_SelectMoneyLevel.text = $"训练场等级达到{m_BuildingInfo.TrainLevel+1}级可提升上限";
            }
            SetMoney();
            m_Obj_SelectMoneyType.SetActive(true);
        }

        /// <summary>
        /// Sends a request to reset the selected page, using its 1-based number.
        /// </summary>
        void OnClickPointUsedCallback()
        {
            Manager<FamilyManager>.Instance.SendFamily("重置历练分页",m_Select+1,"","","",0);
        }
        
        void OnClickCloseSelectMoneyCallback()
        {
            m_Obj_SelectMoneyType.SetActive(false);
        }

        /// <summary>
        /// The purchasable count is limited to the gap between the level cap and the current
        /// MaxPoint. For example, with a cap of 30 and MaxPoint 25, the count can grow to 5. When
        /// the gap is 0 or less, every press shows the limit tip.
        /// </summary>
        void OnClickSelectMoneyAddCallback()
        {
            var _max = Manager<FamilyManager>.Instance.TrainLevelConfig[m_BuildingInfo.TrainLevel].MaxExperiencePoint;
            if (m_SelectMoneyNum < _max - m_Info.MaxPoint)
            {
                m_SelectMoneyNum++;
                m_Txt_SelectMoneyNum.text = m_SelectMoneyNum.ToString();
                SetMoney();
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("已到达当前训练场能购买的最大历练点数", false);
            }
        }

        /// <summary>
        /// Repeats the click logic for each long-press step, so holding the button and tapping it
        /// share the same limit.
        /// </summary>
        void OnLongPressSelectMoneyAddCallback(CustomButton btn)
        {
            var _max = Manager<FamilyManager>.Instance.TrainLevelConfig[m_BuildingInfo.TrainLevel].MaxExperiencePoint;
            if (m_SelectMoneyNum < _max - m_Info.MaxPoint)
            {
                m_SelectMoneyNum++;
                m_Txt_SelectMoneyNum.text = m_SelectMoneyNum.ToString();
                SetMoney();
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("已到达当前训练场能购买的最大历练点数", false);
            }
        }
        
        /// <summary>
        /// The count never drops below 1.
        /// </summary>
        void OnClickSelectMoneySubCallback()
        {
            if (m_SelectMoneyNum > 1)
            {
                m_SelectMoneyNum--;
                m_Txt_SelectMoneyNum.text = m_SelectMoneyNum.ToString();
                SetMoney();
            }
        }
        
        /// <summary>
        /// Repeats the click logic for each long-press step, with the same floor of 1.
        /// </summary>
        void OnLongPressSelectMoneySubCallback(CustomButton btn)
        {
            if (m_SelectMoneyNum > 1)
            {
                m_SelectMoneyNum--;
                m_Txt_SelectMoneyNum.text = m_SelectMoneyNum.ToString();
                SetMoney();
            }
        }

        /// <summary>
        /// Sends the chosen count and closes the popup at once, without waiting for a reply. The
        /// displayed totals change only when a new snapshot arrives through RefreshUI.
        /// </summary>
        void OnClickSelectMoneyBuyCallback()
        {
            Manager<FamilyManager>.Instance.SendFamily("购买历练点",m_SelectMoneyNum,"","","",0);
            m_Obj_SelectMoneyType.gameObject.SetActive(false);
        }
}
