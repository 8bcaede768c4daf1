/*
 * Builds the top-up screen for one currency: a scroll list of recharge offers, each with icon,
 * price, bonus label and a grid of reward items, plus a custom-amount button.
 * MagicCoreRechargePanel stores the uid from Open, and on show clones the template offer view once
 * per entry from RechargeManager, wrapping each clone in its own Com_MagicCoreRecharge. Each offer
 * fills its reward grid through the grid's OnCellValid callback, caching Com_Item wrappers per
 * cell object. Clicking an offer passes its config back to the panel, which packs it with the uid
 * into a RechargeTip and hands it to RechargeManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cfg;
using cfg.Other;
using System.Linq;

/// <summary>
/// One recharge offer cell; InitGeneralObjects must run before SetData, and SetData before the grid
/// asks for cells.
/// </summary>
public class Com_MagicCoreRecharge : IUIGeneral
{
        public const string RESPATH = "assets/res/prefabs/ui/panels/rechargepanel/com_magiccorerecharge.prefab";
        public ReferenceCollector collector;
        public UnityEngine.UI.Image m_Img_Icon;
        public GameObject m_Obj_Title;
        public TMPro.TextMeshProUGUI m_Txt_Discount;
        public TMPro.TextMeshProUGUI m_Txt_Money;
        public TMPro.TextMeshProUGUI m_Txt_Rmb;
        public LoopGridScroll m_GRoll_ItemView;
        public Com_Item m_Com_Item;
        /// <summary>
        /// Click handler given by SetData; receives this cell's config.
        /// </summary>
        private System.Action<RechargeConfig> m_action;
        private RechargeConfig m_data;
        private CustomButton m_button;
        /// <summary>
        /// Reward-item wrappers keyed by the hash code of the grid cell GameObject, so reused cells
        /// reuse their wrapper.
        /// </summary>
        private Dictionary<int, Com_Item> m_itemDic;
        /// <summary>
        /// Called last in InitGeneralObjects because it needs the filled fields; it expects a
        /// CustomButton on the collector's own GameObject.
        /// </summary>
        private void OnInit()
        {
                m_button = this.collector.gameObject.GetComponent<CustomButton>();
                m_button.onClick.AddListener(OnClcikBtnCallback);
                m_GRoll_ItemView.OnCellValid = RefreshItemList;
                m_itemDic = new Dictionary<int, Com_Item>();
        }

        /// <summary>
        /// Clears every cached item wrapper and drops the dictionary, so the cell needs
        /// InitGeneralObjects again before reuse.
        /// </summary>
        private void OnClear()
        {
                m_data = null;
                foreach (var item in m_itemDic)
                {
                        item.Value.ClearGeneralObjects();
                }
                m_itemDic.Clear();
                m_itemDic = null;
        }
        public string GetResPath()
        {
                return RESPATH;
        }

        public void InitGeneralObjects(GameObject collectorObj)
        {
                ReferenceCollector uiRefs = collectorObj.GetComponent<ReferenceCollector>();
                if (uiRefs != null)
                {
                        InitGeneralObjects(uiRefs);
                }
        }

        public void InitGeneralObjects(ReferenceCollector collector)
        {
                this.collector = collector;
                UnityEngine.Object[] objects = collector.ReferenceMap;
                m_Img_Icon = objects[0] as UnityEngine.UI.Image;
                m_Obj_Title = objects[1] as GameObject;
                m_Txt_Discount = objects[2] as TMPro.TextMeshProUGUI;
                m_Txt_Money = objects[3] as TMPro.TextMeshProUGUI;
                m_Txt_Rmb = objects[4] as TMPro.TextMeshProUGUI;
                m_GRoll_ItemView = objects[5] as LoopGridScroll;
                m_Com_Item = new Com_Item();
                m_Com_Item.InitGeneralObjects(objects[6] as ExportUI);
                OnInit();
        }

        public void ClearGeneralObjects()
        {
                OnClear();
                this.collector = null;
                m_Img_Icon = null;
                m_Obj_Title = null;
                m_Txt_Discount = null;
                m_Txt_Money = null;
                m_Txt_Rmb = null;
                m_GRoll_ItemView = null;
                m_Com_Item.ClearGeneralObjects();
                m_Com_Item = null;
        }

        /// <summary>
        /// Amount text uses ShowMagicShard, while the panel's purchase request uses MagicShard.
        /// </summary>
        public void SetData(RechargeConfig data, System.Action<RechargeConfig> rAction)
        {
                m_data = data;
                m_action = rAction;
                m_Txt_Money.text = string.Format("{0}彩钻", data.ShowMagicShard);
                m_Txt_Rmb.text = string.Format("{0}￥", data.Rmb);

                // Ids above 6 share the sixth icon: Id 9 gives i = 6, Id 3 stays 3.
                int i = data.Id > 6 ? 6 : data.Id;
                m_Img_Icon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/RechargeResource/caizuan_0{i}.png", null, false, true).SetNativeSize(true);

                // The bonus title appears only for a positive Uppro, e.g. Uppro 20 shows the label
                // with 20.
                if (data.Uppro > 0)
                {
                        m_Obj_Title.SetActive(true);
                        m_Txt_Discount.text = string.Format("赠送{0}%", data.Uppro);

                }
                else
                {
                        m_Obj_Title.SetActive(false);
                }
        }

        /// <summary>
        /// Grid callback for reward cell `index`; it indexes m_data.Prize, so it relies on SetData
        /// having run first.
        /// </summary>
        private void RefreshItemList(int index, GameObject _obj)
        {
                Award_s data = m_data.Prize[index];
                // Cells are recycled, so the cell object's hash decides whether a wrapper already
                // exists.
                int i = _obj.GetHashCode();
                Com_Item item;

                if (m_itemDic.ContainsKey(i))
                {
                        item = m_itemDic[i];
                }
                else
                {
                        item = new Com_Item();
                        item.InitGeneralObjects(_obj);
                        m_itemDic.Add(i, item);
                }
                item.SetDataById(data.Id, data.Count, false, false, true);
                var m_button = item.collector.GetComponent<CustomButton>();
                // Listeners are cleared first so a reused cell does not keep the click of the
                // reward it showed before.
                m_button.onClick.RemoveAllListeners();
                m_button.onClick.AddListener(() =>
                {
                        Manager<ItemManager>.Instance.ShowItemTemplate(data.Id, new Vector2(-180, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, true);
                });
        }

        /// <summary>
        /// Does nothing until SetData has supplied a callback.
        /// </summary>
        private void OnClcikBtnCallback()
        {
                m_action?.Invoke(m_data);
        }
}


/// <summary>
/// Recharge panel that lists offers for the account given to Open and forwards purchases to
/// RechargeManager.
/// </summary>
public class MagicCoreRechargePanel : UIPanel, IUIGeneral
{
        public const string RESPATH = "assets/res/prefabs/ui/panels/rechargepanel/magiccorerechargepanel.prefab";
        public ReferenceCollector collector;
        public CustomButton m_Btn_Close;
        public TMPro.TextMeshProUGUI m_Txt_Title;
        public GameObject m_Obj_TabList;
        public CustomToggle m_Tog_Tab_1;
        public CustomToggle m_Tog_Tab_2;
        public CustomToggle m_Tog_Tab_3;
        public CustomToggle m_Tog_Tab_4;
        public CustomToggle m_Tog_Tab_5;
        public Com_Mulit m_Com_Mulit;
        public GameObject m_Obj_Default;
        public UnityEngine.UI.ScrollRect m_URollv_ScrollView;
        public Com_MagicCoreRecharge m_Com_MagicCoreRecharge;
        public CustomButton m_Btn_CustomRecharge;
        public Com_Currency m_Currency;
        /// <summary>
        /// Account id set by Open and used for the currency display and both recharge requests.
        /// </summary>
        private string m_Uid;
        public string GetResPath()
        {
                return RESPATH;
        }

        public void InitGeneralObjects(GameObject collectorObj)
        {
                ReferenceCollector uiRefs = collectorObj.GetComponent<ReferenceCollector>();
                if (uiRefs != null)
                {
                        InitGeneralObjects(uiRefs);
                }
        }

        public void InitGeneralObjects(ReferenceCollector collector)
        {
                this.collector = collector;
                UnityEngine.Object[] objects = collector.ReferenceMap;
                m_Btn_Close = objects[0] as CustomButton;
                m_Txt_Title = objects[1] as TMPro.TextMeshProUGUI;
                m_Obj_TabList = objects[2] as GameObject;
                m_Tog_Tab_1 = objects[3] as CustomToggle;
                m_Tog_Tab_2 = objects[4] as CustomToggle;
                m_Tog_Tab_3 = objects[5] as CustomToggle;
                m_Tog_Tab_4 = objects[6] as CustomToggle;
                m_Tog_Tab_5 = objects[7] as CustomToggle;
                m_Com_Mulit = new Com_Mulit();
                m_Com_Mulit.InitGeneralObjects(objects[8] as ExportUI);
                m_Obj_Default = objects[9] as GameObject;
                m_URollv_ScrollView = objects[10] as UnityEngine.UI.ScrollRect;
                m_Com_MagicCoreRecharge = new Com_MagicCoreRecharge();
                m_Com_MagicCoreRecharge.InitGeneralObjects(objects[11] as ExportUI);
                m_Btn_CustomRecharge = objects[12] as CustomButton;
                m_Currency = new Com_Currency();
                m_Currency.InitGeneralObjects(objects[13] as ExportUI);
        }

        public void ClearGeneralObjects()
        {
                this.collector = null;
                m_Btn_Close = null;
                m_Txt_Title = null;
                m_Obj_TabList = null;
                m_Tog_Tab_1 = null;
                m_Tog_Tab_2 = null;
                m_Tog_Tab_3 = null;
                m_Tog_Tab_4 = null;
                m_Tog_Tab_5 = null;
                m_Com_Mulit.ClearGeneralObjects();
                m_Com_Mulit = null;
                m_Obj_Default = null;
                m_URollv_ScrollView = null;
                m_Com_MagicCoreRecharge.ClearGeneralObjects();
                m_Com_MagicCoreRecharge = null;
                m_Btn_CustomRecharge = null;
                m_Currency.ClearGeneralObjects();
                m_Currency = null;
        }

        public MagicCoreRechargePanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0)
        {
                customRepelGroupId = (int)EUIRepelGroup.ALL;
        }

        /// <summary>
        /// Use this overload so m_Uid is set before OnShow reads it.
        /// </summary>
        public void Open(string uid)
        {
                m_Uid = uid;
                this.Open();
        }

        /// <summary>
        /// Listeners are added each time the panel is shown; the offer list is rebuilt from
        /// RechargeManager's current list.
        /// </summary>
        protected override void OnShow()
        {
                m_Txt_Title.text = $"充值";

                m_Btn_Close.onClick.AddListener(Close);
                m_Btn_CustomRecharge.onClick.AddListener(OnClickCustomRechargeCallback);


                this.m_Currency.SetUid(m_Uid);

                SetRechargeBtn(Manager<RechargeManager>.Instance.MigicCoreCommonList);
        }

        protected override void OnDestroy()
        {

        }

        /// <summary>
        /// Removes the scroll content's existing children, then creates one cell per config entry
        /// in list order.
        /// </summary>
        private void SetRechargeBtn(List<RechargeConfig> rData)
        {
            m_URollv_ScrollView.content.RemoveChildren();

            for (int Index = 0; Index < rData.Count; Index++)
            {
                int i = Index;
                Com_MagicCoreRecharge item = new Com_MagicCoreRecharge();
                // Clones the template cell's collector under the scroll content; the template
                // itself is only a prototype and gets no data.
                ReferenceCollector rItem = GameObject.Instantiate(m_Com_MagicCoreRecharge.collector, this.m_URollv_ScrollView.content);
                item.InitGeneralObjects(rItem);
                item.SetData(rData[i], OnClickItemCallback);
                // Each clone is activated after its data is set.
                item.collector.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Builds the purchase request from the clicked offer's MagicShard, Rmb and Id, tagged as a
        /// regular offer.
        /// </summary>
        private void OnClickItemCallback(RechargeConfig info)
        {
                RechargeTip data = new RechargeTip()
                {
                    CommodityNum = info.MagicShard,
                    MoneyNum = info.Rmb,
                    ID= info.Id,
                    Type = RechargeTipType.magicCore,
                    Uid = m_Uid
                };

            Manager<RechargeManager>.Instance.SendS2CGetPlats(m_Uid,data);
        }
        /// <summary>
        /// The custom-amount request carries zero quantity, price and id, is tagged
        /// customMagicCore, and goes through a separate RechargeManager method.
        /// </summary>
        private void OnClickCustomRechargeCallback()
        {
            RechargeTip data = new RechargeTip()
            {
                CommodityNum = 0,
                MoneyNum = 0,
                ID = 0,
                Type = RechargeTipType.customMagicCore,
                Uid = m_Uid
            };

            Manager<RechargeManager>.Instance.SendS2CGetPlatsMagicCore(m_Uid, data);
        }
}
