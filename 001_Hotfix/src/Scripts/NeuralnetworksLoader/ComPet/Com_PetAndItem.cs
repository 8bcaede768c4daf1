/*
 * A reward or shop slot that displays one of three child widgets: an item, a pet head or a
 * currency. Most SetData overloads activate one child's root GameObject, hide the other two and
 * forward the data to that child. The shop overload also fills a purchase-limit counter and
 * chooses which of the hot, limited and special badges to show. The award overload also rebinds
 * the slot button to open a matching tip. InitGeneralObjects has to run first, because it creates
 * the three child wrappers that every setter uses.
 */
using cfg;
using cfg.Item;
using cfg.Pet;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_PetAndItem : IUIGeneral
{
    //GeneratedCodeBegin
    public CustomButton button;

    //GeneratedCodeEnd
    public const string RESPATH = "assets/res/prefabs/ui/common/com_petanditem.prefab";

    public ReferenceCollector collector;

    public Com_Item m_Com_Item;
    public Com_PetHead m_Com_PetHead;
    public Com_Money1 m_Com_Money1;
    public GameObject m_Obj_Select;
    public GameObject m_Obj_limit;
    public GameObject m_Obj_special;
    public GameObject m_Obj_Hot;

    public Image m_Img_Tag;
    public TextMeshProUGUI m_Txt_Drop;
    public Image m_Img_Mask;

    /// <summary>
    /// The item widget is shown with fixed flags for this plain item display.
    /// </summary>
    public void SetData(Proto_ItemData info)
    {
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Com_Money1.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(true);
        m_Com_Item.SetData(info, true, false, true);
    }


    /// <summary>
    /// classIndex only matters in the advanced version. There, 0 lets the data choose the badge,
    /// while 1, 2 and 3 force the special, hot and limited badge.
    /// </summary>
    public void SetData(Proto_ShopItemData info, int classIndex)
    {
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Com_Money1.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(true);
        bool isLimit;
        // In the advanced version a slot counts as limited only when Classify has an "lmt" key
        // whose value is true. Otherwise any Type above 0 makes it limited.
        if (AppManager.IsAdvancedVerSion)
        {
            isLimit = info.Classify.ContainsKey("lmt") && info.Classify["lmt"]; //限时
        }
        else
        {
            isLimit = info.Type > 0; //限时
        }

        // Only the first entry Item[0] is displayed. Tp 1 is an item and Tp 2 a pet. Tp 3 draws
        // the currency through the item widget, not through Com_Money1. Any other Tp leaves the
        // item widget visible with its previous content.
        if (info.Item[0].Tp == 1)
        {
            m_Com_Item.SetData(info.Item[0].Item, isLimit, false, false);
        }
        else if (info.Item[0].Tp == 2)
        {
            m_Com_PetHead.collector.gameObject.SetActive(true);
            m_Com_Item.collector.gameObject.SetActive(false);
            m_Com_PetHead.SetData(info.Item[0].Pet, false);
        }
        else if (info.Item[0].Tp == 3)
        {
            m_Com_Item.SetCurrencyData((PROTO_CURRENCY)info.Item[0].Id);
        }

        // The counter is always written to the item widget, even when a pet head is shown, and it
        // is visible only when LimitMax is above 0. For example, LimitNum 2 with LimitMax 5 shows
        // "2/5", while LimitMax 0 hides it.
        m_Com_Item.m_Txt_Num.text = $"{info.LimitNum}/{info.LimitMax}";
        m_Com_Item.m_Obj_Num.SetActive(info.LimitMax > 0);

        bool special;
        if (AppManager.IsAdvancedVerSion)
        {
            // Each forced badge is set on or off by equality. For example, classIndex 2 shows only
            // hot, and a value above 3 hides all three badges.
            if (classIndex != 0)
            {
                m_Obj_special.SetActive(classIndex == 1);
                m_Obj_Hot.SetActive(classIndex == 2);
                m_Obj_limit.SetActive(classIndex == 3);
            }
            else
            {
                // Badge priority is hot, then limited, then special, so at most one badge is
                // shown.
                if (info.Classify.ContainsKey("hot") && info.Classify["hot"])
                {
                    m_Obj_Hot.SetActive(true);
                    m_Obj_limit.SetActive(false);
                    m_Obj_special.SetActive(false);
                }
                else if (isLimit)
                {
                    m_Obj_Hot.SetActive(false);
                    m_Obj_limit.SetActive(true);
                    m_Obj_special.SetActive(false);
                }
                else
                {
                    special = info.Special > 0; //特惠
                    m_Obj_Hot.SetActive(false);
                    m_Obj_limit.SetActive(false);
                    m_Obj_special.SetActive(special);
                }
            }
        }
        else
        {
            // Outside the advanced version the hot badge is always hidden, and limited takes
            // priority over special.
            if (isLimit)
            {
                m_Obj_special.SetActive(false);
                m_Obj_limit.SetActive(true);
                m_Obj_Hot.SetActive(false);
            }
            else
            {
                special = info.Special > 0; //特惠
                m_Obj_special.SetActive(special);
                m_Obj_limit.SetActive(false);
                m_Obj_Hot.SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// The pet head's own config setter already hides the level object. The level text is hidden
    /// here as well.
    /// </summary>
    public void SetData(EnemyCommBaseConfig config)
    {
        m_Com_PetHead.collector.gameObject.SetActive(true);
        m_Com_Money1.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(false);

        m_Com_PetHead.SetData(config);
        m_Com_PetHead.m_Txt_Level.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only item.Id is read from the config. The item widget then resolves its display from that id
    /// and num.
    /// </summary>
    public void SetData(ItemConfig item, int num)
    {
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Com_Money1.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(true);
        m_Com_Item.SetDataById(item.Id, num, true, false, true);
    }

    /// <summary>
    /// Builds a fresh Proto_Bank_UpdateItem that carries only GraNo, and hands it to the item
    /// widget. Every other field stays at its default.
    /// </summary>
    public void SetItemIcom(int grano)
    {
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Com_Money1.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(true);
        Proto_Bank_UpdateItem info = new Proto_Bank_UpdateItem();
        info.GraNo = grano;
        m_Com_Item.SetData(info, false);
    }
    
    public void SetData(Proto_ItemData info, int num, bool showAppaisal = true)
    {
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Com_Money1.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(true);
        m_Com_Item.SetData(info, num, false, showAppaisal);
    }

    /// <summary>
    /// Pet heads set through this path pass isLock false, so the shut overlay stays hidden.
    /// </summary>
    public void SetData(Proto_PetInfo info)
    {
        m_Com_PetHead.collector.gameObject.SetActive(true);
        m_Com_Item.collector.gameObject.SetActive(false);
        m_Com_Money1.collector.gameObject.SetActive(false);
        m_Com_PetHead.SetData(info, false);
    }

    public void SetData(PROTO_CURRENCY curr, int num)
    {
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(false);
        m_Com_Money1.collector.gameObject.SetActive(true);
        m_Com_Money1.SetData(curr, num);
    }

    /// <summary>
    /// The old listeners are removed first so a reused slot does not also open a previous award's
    /// tip. Types 1, 2 and 3 map to item, pet and currency. Any other type leaves child visibility
    /// untouched and the button with no listener.
    /// </summary>
    public void SetData(Award_s info)
    {
        button.onClick.RemoveAllListeners();
        if (info.Type == 1)
        {
            m_Com_PetHead.collector.gameObject.SetActive(false);
            m_Com_Money1.collector.gameObject.SetActive(false);
            m_Com_Item.collector.gameObject.SetActive(true);
            m_Com_Item.SetDataById(info.Id, info.Count, false, false, true);
            // The lambda captures info, so the tip always opens for this award's Id even if the
            // slot is later refilled through an overload that leaves listeners alone.
            button.onClick.AddListener(() => { Manager<ItemManager>.Instance.ShowItemTemplate(info.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f)); });
        }
        else if (info.Type == 2)
        {
            m_Com_PetHead.collector.gameObject.SetActive(true);
            m_Com_Item.collector.gameObject.SetActive(false);
            m_Com_Money1.collector.gameObject.SetActive(false);

            // GetOrDefault returns null for an unknown id, and in that case the pet head is
            // cleared instead of filled.
            var petCfg = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(info.Id);
            if (petCfg != null)
            {
                m_Com_PetHead.SetData(petCfg);
            }
            else
            {
                m_Com_PetHead.SetEmpty();
            }

            button.onClick.AddListener(() => { Manager<PetManager>.Instance.ShowPetTemplate(info.Id); });
        }
        else if (info.Type == 3)
        {
            m_Com_PetHead.collector.gameObject.SetActive(false);
            m_Com_Item.collector.gameObject.SetActive(false);
            m_Com_Money1.collector.gameObject.SetActive(true);
            m_Com_Money1.SetData((PROTO_CURRENCY)info.Id, info.Count);
            button.onClick.AddListener(() => { Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)info.Id); });
        }
    }

    /// <summary>
    /// The item widget stays visible as an empty placeholder and the drop tag is hidden. The
    /// currency widget is only hidden, not cleared.
    /// </summary>
    public void SetEmpty()
    {
        m_Com_PetHead.SetEmpty();
        m_Com_Item.SetEmpty();
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Com_Money1.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(true);
        m_Img_Tag.gameObject.SetActive(false);
    }

    /// <summary>
    /// A flg of 0 or below hides the tag and leaves the text position unchanged. Values 1 to 3 pick
    /// their own icons, and any higher value falls through to the low icon. For example, flg 7 uses
    /// drop_low.
    /// </summary>
    public void SetDropTag(int flg)
    {
        m_Img_Tag.gameObject.SetActive(flg > 0);
        if (flg > 0)
        {
            string iconPath = "";
            if (flg == 1)
            {
                iconPath = "assets/res/art/ui/atlastex/commoniconresource/drop_must.png";
            }
            else if (flg == 2)
            {
                iconPath = "assets/res/art/ui/atlastex/commoniconresource/drop_high.png";
            }
            else if (flg == 3)
            {
                iconPath = "assets/res/art/ui/atlastex/commoniconresource/drop_middle.png";
            }
            else
            {
                iconPath = "assets/res/art/ui/atlastex/commoniconresource/drop_low.png";
            }
            m_Img_Tag.LoadSpriteFromProject(iconPath).SetNativeSize(true);
            // Only flg 1 moves the drop text to x 6.3. Every other positive flag uses x 3.5.
            m_Txt_Drop.rectTransform().anchoredPosition = flg == 1 ? new Vector2(6.3f, 0) : new Vector2(3.5f, 0);
        }
    }

    #region 模板方法

    private void OnInit()
    {
        button = collector.gameObject.GetComponent<CustomButton>();
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Slots 0 to 2 hold ExportUI entries, each wrapped in a new child widget that binds its own
    /// references. Slots 3 to 9 are plain objects. The order must match the prefab. OnInit then
    /// takes the CustomButton from the root object.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        {
            var objs = collector.ReferenceMap;
            m_Com_Item = new Com_Item();
            m_Com_Item.InitGeneralObjects(objs[0] as ExportUI);
            m_Com_PetHead = new Com_PetHead();
            m_Com_PetHead.InitGeneralObjects(objs[1] as ExportUI);
            m_Com_Money1 = new Com_Money1();
            m_Com_Money1.InitGeneralObjects(objs[2] as ExportUI);
            m_Obj_Select = objs[3] as GameObject;
            m_Obj_limit = objs[4] as GameObject;
            m_Obj_special = objs[5] as GameObject;
            m_Obj_Hot = objs[6] as GameObject;
            m_Img_Tag = objs[7] as Image;
            m_Txt_Drop = objs[8] as TextMeshProUGUI;
            m_Img_Mask = objs[9] as Image;
        }
        OnInit();
    }

    /// <summary>
    /// Each child widget releases its own references before its wrapper is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Com_Money1.ClearGeneralObjects();
        m_Com_Money1 = null;
        m_Obj_Select = null;
        m_Obj_limit = null;
        m_Obj_special = null;
        m_Obj_Hot = null;
        m_Img_Tag = null;
        m_Txt_Drop = null;
        m_Img_Mask = null;
    }

    #endregion
}
