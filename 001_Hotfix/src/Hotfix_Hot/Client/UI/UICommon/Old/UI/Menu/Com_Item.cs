/*
 * Shows one item slot with an icon, a count, durability, a quality frame, a label and status
 * overlays, filled from server item data, config ids, currency types or scene entities.
 * InitGeneralObjects first binds the prefab's ReferenceCollector entries by index, then OnInit
 * hooks click, long-press and pointer-up handlers on the root CustomButton; every setter needs
 * that binding. Most setters start from SetEmpty or reset the overlays they touch, load a sprite
 * through ItemManager, a pet head or a project path, and finish with SetQualityBg. Lock and use
 * overlays go through setItemStatus, and a long press drives a slider tween that fires the
 * registered callback when it completes.
 */
using cfg;
using DG.Tweening;
using Proto;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.GridLayoutGroup;

public class Com_Item : IUIGeneral
{
    /// <summary>
    /// Found on the root object in OnInit; it stays null if the root has no such component.
    /// </summary>
    public PointerClickListener Button;
    /// <summary>
    /// Holds the item last given to SetData or SetMakeItemData. SetEmpty clears it, and
    /// setItemStatus and RefreshDurability read it.
    /// </summary>
    Proto_ItemData m_Info;

    #region 需要UI并组件的代码
    public ReferenceCollector collector;

    public GameObject m_Obj_Add;
    public GameObject m_Obj_Info;
    public GameObject m_Obj_Locker;
    public Image m_Img_Durability;
    public Image m_Img_Icon;
    public GameObject m_Obj_PrayIcon;
    public Image m_Img_Head;
    public Image m_Img_Label;
    public TextMeshProUGUI m_Txt_Label;
    public GameObject m_Obj_Appraisal;
    public GameObject m_Obj_Num;
    public TextMeshProUGUI m_Txt_Num;
    public GameObject m_Obj_Use;
    public TextMeshProUGUI m_Txt_Durability;
    public GameObject m_Obj_GouXuan;
    public GameObject m_Obj_LockStatus;
    public GameObject m_Obj_Select;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Dot;
    public CustomButton m_Button;
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_item.prefab";

    public CustomButton m_Btn_Detial;
    public Slider m_Sld_LongPress;
    #endregion

    public Proto_ItemData ItemInfo => m_Info;
    /// <summary>
    /// Stored by SetData(Proto_MessageBox, int) and handed back to the click callback. Both keep
    /// their last values until that overload runs again.
    /// </summary>
    public Proto_MessageBox m_messageInfo;
    System.Action<Proto_MessageBox, int> m_messageCallback;
    int m_Index;
    /// <summary>
    /// The frame image on the root object. OnInit fetches it and SetQualityBg swaps its sprite.
    /// </summary>
    Image m_Bg;
    bool lockflag;
    bool isnameflg;
    /// <summary>
    /// When this is false, SetQualityBg does nothing. Only SetDataById writes it, so passing
    /// showQuality false freezes the frame for every later setter on this instance until
    /// SetDataById passes true again.
    /// </summary>
    bool m_isSetQuality = true;
    /// <summary>
    /// Starts as usable, so the Use overlay stays hidden until UseFlag is set to false.
    /// </summary>
    bool useflag = true;
    System.Action<Com_Item> m_longPressAction;
    /// <summary>
    /// Non-null only while a long press is charging, which stops a second press from starting
    /// another tween.
    /// </summary>
    Tween m_Tw;

    /// <summary>
    /// The null check lets this flag be set before InitGeneralObjects has bound the name text.
    /// </summary>
    public bool IsNameFlag { get { return isnameflg; }set {
            isnameflg = value;
            if (m_Txt_Name != null)
                m_Txt_Name.gameObject.SetActive(isnameflg);
        }
}

    /// <summary>
    /// Both setters refresh the overlays immediately, so they need the prefab references to be
    /// bound first.
    /// </summary>
    public bool UseFlag { get { return useflag; } set { useflag = value; setItemStatus(); } }
    public bool LockFlag { get { return lockflag; } set { lockflag = value; setItemStatus(); } }

    /// <summary>
    /// Locking hides whichever icon is in use, judged by whether the plain icon Image is enabled,
    /// and shows the locker. The Use overlay appears only for an unlocked, unusable item, and it is
    /// hidden again when the item itself reports Locked == 1.
    /// </summary>
    void setItemStatus()
    {
        if(m_Img_Icon.enabled)
        {
            m_Img_Icon.gameObject.SetActive(!lockflag);
        }
        else
        {
            m_Obj_PrayIcon.SetActive(!lockflag);
        }
        m_Obj_Locker.gameObject.SetActive(lockflag);
        m_Obj_Use.gameObject.SetActive(!lockflag && !useflag);
        //这里需要特殊过滤
        if(m_Info != null && m_Obj_Use.activeSelf && m_Info.Locked == 1)
        {
            m_Obj_Use.gameObject.SetActive(false);
        }
    }

    #region 组件赋值

    /// <summary>
    /// Shows durability only for a usable item, using integer percent. For example, 3/10 gives 30
    /// and a half-transparent yellow overlay, 1/20 gives 5 and red, and 8/10 gives 80 and no
    /// overlay. A MaxDurable of 1 or less always reads 1/1 with no overlay.
    /// </summary>
    public void RefreshDurability()
    {
        m_Txt_Durability.gameObject.SetActive(false);
        m_Img_Durability.gameObject.SetActive(false);
        if (ItemInfo == null || !ItemInfo.UseFlag)
            return;

        if (ItemInfo.MaxDurable > 1)
        {
            m_Txt_Durability.text = string.Format("{0}/{1}",ItemInfo.MinDurable,ItemInfo.MaxDurable);
            // MaxDurable is above 1 on this branch, so this division never divides by zero.
            int per = ItemInfo.MinDurable * 100 / ItemInfo.MaxDurable;
            if(per<=50 && per> 10)
            {
                m_Img_Durability.gameObject.SetActive(true);
                m_Img_Durability.color = new Color(1, 1, 0, 0.5f);
            }else if(per <= 10)
            {
                m_Img_Durability.gameObject.SetActive(true);
                m_Img_Durability.color = new Color(1, 0, 0, 0.5f);
            }
            else
            {
                m_Img_Durability.gameObject.SetActive(false);
            }
        }
        else
        {
            m_Txt_Durability.text = "1/1";
            m_Img_Durability.gameObject.SetActive(false);
        }

        m_Txt_Durability.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the icon, count, appraisal label and frame for a bank update row but never stores into
    /// m_Info. setItemStatus and RefreshDurability therefore still see whatever item was set
    /// before.
    /// </summary>
    public void SetData(Proto_Bank_UpdateItem info,bool showAppaisal =false)
    {
        SpriteLoader.Get(m_Img_Icon.gameObject).SetToNull();
        m_Txt_Name.text = "";
        // With GraNo 0 the plain icon is only disabled, and the pray icon keeps its previous
        // visibility.
        if (info.GraNo == 0)
        {
            m_Img_Icon.enabled = false;
        }
        else
        {
            if (info.Type == (int)FixedItemType.ItemTypePray)
            {
                SetPrayItemData(info.GraNo);               
            }
            else
            {
                m_Img_Icon.enabled = true;
                m_Obj_PrayIcon.gameObject.SetActive(false);
                Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint)info.GraNo);
            }
           
        }
        m_Obj_Num.SetActive(info.Pile>1);
        if(info.Pile >1)
        {
            m_Txt_Num.text = info.Pile.ToString();
        }
        else
        {
            m_Txt_Num.text = "";
        }

        var currentData = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Itemid);

        if (showAppaisal)
        {
            // Items without the appraisal flag get the appraisal overlay, and flagged items show
            // the config label when it has text. With showAppaisal false, neither the overlay nor
            // the label is touched, so their earlier state remains.
            var isAppraisal = ((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL);
            m_Obj_Appraisal.SetActive(!isAppraisal);
            if(isAppraisal)
            {
                var hasName = false;
                var model = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Itemid);
                if(model != null)
                {
                    if (!string.IsNullOrEmpty(model.Label))
                        hasName = true;
                }
                if(hasName)
                {
                    m_Img_Label.gameObject.SetActive(true);
                    m_Txt_Label.text = model.Label;
                }
                else
                {
                    m_Img_Label.gameObject.SetActive(false);
                }
            }
        }
        if(currentData != null)
        {
            int quality = currentData.Quality;
            SetQualityBg(quality);
        }

        // Evaluated after the appraisal overlay is decided so the dice-pass marker never shows
        // together with it. With showAppaisal false, the overlay's earlier state decides instead.
        m_Obj_LockStatus.gameObject.SetActive(((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS) && !m_Obj_Appraisal.gameObject.activeSelf);
    }

    /// <summary>
    /// Switches between the add placeholder and the item info group; exactly one of them is active
    /// afterwards.
    /// </summary>
    public void SetAdd(bool flg)
    {
        if(flg)
        {
            m_Obj_Info.SetActive(false);
            m_Obj_Add.SetActive(true);
        }
        else
        {
            m_Obj_Info.SetActive(true);
            m_Obj_Add.SetActive(false);
        }
    }

    /// <summary>
    /// Resets the slot to blank. It does not touch lockflag, the locker object, the name object's
    /// visibility or m_isSetQuality. It writes useflag directly without refreshing the overlays,
    /// which is why it hides m_Obj_Use itself.
    /// </summary>
    public void SetEmpty()
    {
        SpriteLoader.Get(m_Img_Icon.gameObject).SetToNull();
        m_Img_Icon.enabled = false;
        m_Obj_PrayIcon.SetActive(false);
        m_Info = null;
        m_Obj_Num.SetActive(false);
        m_Txt_Name.text = "";
        m_Txt_Durability.text = "";
        useflag = true;
        m_Obj_Appraisal.SetActive(false);
        m_Obj_Use.SetActive(false);
        m_Img_Label.gameObject.SetActive(false);

        // Goes through the m_isSetQuality guard, so a slot with quality frames turned off keeps
        // its old frame.
        SetQualityBg(-1);
        SetSelected(false);
        SetAdd(false);
        m_Obj_LockStatus.gameObject.SetActive(false);

    }
    #endregion

    public void SetData(ItemData info,bool isNum = true,bool isName = false,bool isisAppaisal = true)
    {
        SetData(info.data, isNum, isName, isisAppaisal);
    }
    /// <summary>
    /// Forces the count to be visible with num, even when num is 0 or 1 and the Pile check would
    /// otherwise hide it.
    /// </summary>
    public void SetData(Proto_ItemData info,int num, bool isName = false,bool isisAppaisal = true)
    {
        SetData(info, true, isName,isisAppaisal);
        m_Obj_Num.SetActive(true);
         m_Txt_Num.text = num.ToString();
    }

    public void SetVisible(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }
    /// <param name="isNum">是否显示数量文本</param>
    /// <param name="isName">是否显示Name文本</param>
    /// <param name="isisAppaisal">是否显示未鉴定的物品状态</param>
    public void SetData(Proto_ItemData info,bool isNum = true, bool isName = false,bool isisAppaisal = true)
    {
        if (info != null)
        {
            m_Info = info;
            m_Img_Durability.gameObject.SetActive(false);
            m_Txt_Durability.gameObject.SetActive(false);
            // Setting LockFlag runs setItemStatus against the icon state left by the previous
            // item, before this item's icon is chosen.
            LockFlag = false;

            if (info == null || !info.UseFlag)
            {
                SetEmpty();
                return;
            }

            var isAppraisal = ((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL);
            // The appraisal overlay appears only for items lacking the appraisal flag, and only
            // when the caller asks for it.
            m_Obj_Appraisal.SetActive(!isAppraisal && isisAppaisal);
            SetAdd(false);
            // A Pile of 1 hides the count. With isNum false, the count text keeps its old value
            // while its object is hidden.
            m_Obj_Num.SetActive(isNum && info.Pile > 1);
            if(isNum)
            {
                if (info.Pile > 1)
                {
                    m_Txt_Num.text = info.Pile.ToString();
                }
                else
                {
                    m_Txt_Num.text = "";
                }
            }
            // Furniture icons load by path from Grano at native size, and pray items show a pet
            // head instead. Every other type loads its icon through ItemManager.
            if(info.Type==(int)FixedItemType.ItemTypeFurniture)
            {
                m_Img_Icon.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/item/{0}.png", info.Grano), null).SetNativeSize();
                m_Img_Icon.enabled = true;
                m_Obj_PrayIcon.gameObject.SetActive(false);
            }
            else if(info.Type == (int)FixedItemType.ItemTypePray)
            {
                SetPrayItemData(info.Grano);
            }
            else
            {
                Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint)info.Grano);
                m_Img_Icon.enabled = true;
                m_Obj_PrayIcon.gameObject.SetActive(false);
            }
            
            m_Txt_Name.gameObject.SetActive(isName);
            m_Txt_Name.text = info.Name;

            var currentData = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Id);

            // Appraised items show the config label when it has text, and unappraised items always
            // hide the label.
            if (isAppraisal)
            {
                var hasName = false;
                if (currentData != null)
                {
                    if (!string.IsNullOrEmpty(currentData.Label))
                        hasName = true;
                }
                if (hasName)
                {
                    m_Img_Label.gameObject.SetActive(true);
                    m_Txt_Label.text = currentData.Label;
                }
                else
                {
                    m_Img_Label.gameObject.SetActive(false);
                }
            }
            else
            {
                m_Img_Label.gameObject.SetActive(false);
            }

            // For the two resource-collection types, Equip.AttackPower == 1 overrides the label
            // with a fixed status text. That text differs between the natural-drop type and the
            // ring-lock type.
            if (info.Type == (int)FixedItemType.ItemTypeNaturalDropResourceCollection|| info.Type == (int)FixedItemType.ItemTypeRingLockResourceCollection)
            {
                if(info.Equip.AttackPower==1)
                {
                    m_Img_Label.gameObject.SetActive(true);
                    m_Txt_Label.text = info.Type == (int)FixedItemType.ItemTypeNaturalDropResourceCollection ? "采集中" : "开启中";
                }
                
            }

            m_Obj_LockStatus.gameObject.SetActive(((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS) && !m_Obj_Appraisal.gameObject.activeSelf);


            // If the id has no config row, the frame keeps whatever the previous content set.
            if (currentData != null)
            {
                int quality = currentData.Quality;
                SetQualityBg(quality);
            }

        }
        else
        {
            SetEmpty();
        }
    }

    /// <summary>
    /// Reuses the item path with the count forced on and the appraisal overlay off, then shows the
    /// count as Need/Nums. A Need of 0 is written back into rdata as Nums, so Need 0 with Nums 5
    /// shows 5/5 in dark brown, while Need 8 with Nums 5 shows 8/5 in red.
    /// </summary>
    public void SetData(Proto_MessageBox rdata,int rIndex)
    {
        SetData(rdata.Item, true, false, false);
        if(rdata.Need==0)
        {
            rdata.Need = rdata.Nums;
        }
        m_Txt_Num.text = string.Format("{0}/{1}", rdata.Need, rdata.Nums);
        m_Txt_Num.color = rdata.Nums >= rdata.Need ? (Color)new Color32(74, 23, 5, 255) : Color.red;
        m_Obj_Num.SetActive(true);
        m_messageInfo = rdata;
        m_Index = rIndex;
    }

    public void SetOnClickCallback(System.Action<Proto_MessageBox,int> action)
    {
        m_messageCallback = action;
    }

    /// <summary>
    /// Runs from the root CustomButton's onClick and sends the message row and index stored last,
    /// which may still be null and 0.
    /// </summary>
    void onClickCallback()
    {
        m_messageCallback?.Invoke(m_messageInfo, m_Index);
    }

    /// <summary>
    /// The hard cast needs objectData to be an ItemEntityData; any other type throws
    /// InvalidCastException.
    /// </summary>
    public void SetData(MyEntity info)
    {
        if (info.itemType == (int)FixedItemType.ItemTypePray)
        {
            SetPrayItemData((int)info.avatarID);
        }
        else
        {
            m_Obj_PrayIcon.SetActive(false);
            m_Img_Icon.enabled = true;
            Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, info.avatarID);
        }

        ItemEntityData data = (ItemEntityData)( info.objectData);
        // The count object shows for any pile above 0, but its text stays empty for a pile of 1.
        m_Obj_Num.SetActive(data.pile > 0);
        if (data.pile > 1)
        {
            m_Txt_Num.text = data.pile.ToString();
        }
        else
        {
            m_Txt_Num.text = "";
        }
        SetQualityBg(0);
    }

    /// <summary>
    /// Clears the slot first so no earlier overlay survives. With showOne, a count of 1 prints 1
    /// and only counts of 0 or less print nothing. Without showOne, counts of 0 or 1 hide the
    /// count.
    /// </summary>
    void SetSimpleData(int icon,int num,bool showOne = false,bool isPrayItem=false)
    {
        SetEmpty();
        if(!isPrayItem)
        {
            m_Img_Icon.enabled = true;
            Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint)icon);
        }
        else
        {
            SetPrayItemData(icon);
        }
        
        if (showOne)
        {
            m_Obj_Num.SetActive(true);
            m_Txt_Num.text = num > 0 ? num.ToString() : "";
        }
        else
        {
            m_Obj_Num.SetActive(num > 1);
            m_Txt_Num.text = num > 1 ? num.ToString() : "";
        }
    }

    /// <summary>
    /// Leaves the other overlays alone and only sets the icon, hides the count and turns the name
    /// object on. The name text stays as earlier calls left it.
    /// </summary>
    public void SetMakeItemData(Proto_ItemData item)
    {
        m_Info = item;
        if(item!=null)
        {
            m_Img_Icon.enabled = true;
            m_Obj_PrayIcon.SetActive(false);
            Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint)item.Grano);
            m_Obj_Num.SetActive(false);
            IsNameFlag = true;
        }
        else
        {
            SetEmpty();
        }
    }

    /// <summary>
    /// 直接根据ID设置预览
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    /// <param name="showOne">显示1个</param>
    public void SetDataById(int id, int num,bool showOne = false,bool showName = false,bool showQuality = true)
    {
        // Stored before anything else, so it also governs the SetQualityBg call inside
        // SetSimpleData's SetEmpty and in every later setter.
        m_isSetQuality = showQuality;
        var sdata = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(id);
        if (sdata != null)
        {
            var isPrayItem = sdata.Type == (int)FixedItemType.ItemTypePray; //精灵物品为58
            SetSimpleData(sdata.Imagenumber, num,showOne, isPrayItem);
            SetQualityBg(sdata.Quality);
            // The config's drop-vanish flag drives the same marker that item data drives through
            // the dice-pass flag.
            m_Obj_LockStatus.SetActive(sdata.Vanishatdrop);
            m_Txt_Name.text = showName ? sdata.Secretname : "";
        }
        else
        {
            SetEmpty();
        }
    }

    /// <summary>
    /// Colors the count, and optionally the name, with rich-text tags: green when num reaches
    /// maxNum, red otherwise. For example, num 3 with maxNum 5 gives
    /// &lt;color=#f7534b&gt;3/5&lt;/color&gt;. With showName false, the name object's visibility is
    /// left unchanged.
    /// </summary>
    public void SetDataWithColor(int id,int num, int maxNum = 1,string red = "#f7534b", string green= "#04ed1a",bool showName = false)
    {
        var sdata = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(id);
        if (sdata != null)
        {
            var isPrayItem = sdata.Type == (int)FixedItemType.ItemTypePray; //精灵物品为58
            SetSimpleData(sdata.Imagenumber, num, false, isPrayItem);
            SetQualityBg(sdata.Quality);
            m_Obj_Num.SetActive(true);
            bool isEnough = num >= maxNum;

            m_Txt_Num.text = isEnough ? string.Format("<color={0}>{1}/{2}</color>",green, num, maxNum) : string.Format("<color={0}>{1}/{2}</color>",red, num, maxNum);
            if (showName)
            {
                m_Txt_Name.gameObject.SetActive(true);
                m_Txt_Name.text = isEnough ? "<color="+ green + ">" + sdata.Secretname + "</color>" : "<color=" + red + ">" + sdata.Secretname + "</color>";
            }
        }
        else
        {
            SetEmpty();
        }
    }

    /// <summary>
    /// Loads the icon from a currency folder by name. With id -1, counts are shortened by integer
    /// division: 25000 gives 2万, 150000000 gives 1亿, 9999 stays as is, and 0 prints nothing. The
    /// time currency prints whole minutes, so 150 gives 2分. Any other id prints an empty count.
    /// </summary>
    public void SetCurrenyData(string name,int num,int id=-1)
    {
        SetEmpty();
        m_Img_Icon.enabled = true;
        m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/" + name + ".png", null).SetNativeSize();
        string str = "";
        if(id == -1)
        {
            if (num==0)
            {
                str = "";
            }
            else if (num >= 10000 && num < 100000000)
            {
                str = (num / 10000).ToString() + "万";
            }
            else if (num >= 100000000)
            {
                str = (num / 100000000).ToString() + "亿";
            }
            else
            {
                str = num.ToString();
            }
        }
        else if (id == (int)PROTO_CURRENCY.PROTO_CURRENCY_TIME)
        {
            str = string.Format("{0}分", num/60);
        }
        
        m_Txt_Num.text = str;
        m_Obj_Num.SetActive(true);
        SetQualityBg(0);
    }

    /// <summary>
    /// Uses the same shortening as the currency path but loads the icon from a different atlas
    /// folder; for example, 120000 gives 12万.
    /// </summary>
    public void SetEXPData(string name, int num)
    {
        SetEmpty();
        m_Img_Icon.enabled = true;
        m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/Common_Elravex/" + name + ".png", null).SetNativeSize();
        string str = "";
        if (num == 0)
        {
            str = "";
        }
        else if (num >= 10000 && num < 100000000)
        {
            str = (num / 10000).ToString() + "万";
        }
        else if (num >= 100000000)
        {
            str = (num / 100000000).ToString() + "亿";
        }
        else
        {
            str = num.ToString();
        }

        m_Txt_Num.text = str;
        m_Obj_Num.SetActive(true);
        SetQualityBg(0);
    }

    /// <summary>
    /// Gets the icon path from RoleManager for the currency type, and the count follows the same
    /// shortening rules as SetEXPData.
    /// </summary>
    public void SetCurrencyData(PROTO_CURRENCY type,int num)
    {
        SetEmpty();
        m_Img_Icon.enabled = true;
        var url = Manager<RoleManager>.Instance.GetCurrenyRes(type);
        m_Img_Icon.LoadSpriteFromProject(url, null).SetNativeSize();
        string str = "";
        if (num == 0)
        {
            str = "";
        }
        else if (num >= 10000 && num < 100000000)
        {
            str = (num / 10000).ToString() + "万";
        }
        else if (num >= 100000000)
        {
            str = (num / 100000000).ToString() + "亿";
        }
        else
        {
            str = num.ToString();
        }
        m_Txt_Num.text = str;
        m_Obj_Num.SetActive(true);
        SetQualityBg(0);
    }

    /// <summary>
    /// This icon-only variant hides the count object.
    /// </summary>
    public void SetCurrencyData(PROTO_CURRENCY type)
    {
        SetEmpty();
        m_Img_Icon.enabled = true;
        var url = Manager<RoleManager>.Instance.GetCurrenyRes(type);
        m_Img_Icon.LoadSpriteFromProject(url, null).SetNativeSize();

        m_Obj_Num.gameObject.SetActive(false);
        SetQualityBg(0);
    }


    public void SetSelected(bool selected)
    {
        m_Obj_GouXuan.SetActive(selected);
    }

    void SetItemQuality()
    {

    }

    
    /// <summary>
    /// Maps a quality value to a frame sprite on the root Image. Normal and Unkown share one
    /// sprite, and any value without its own case gets the default sprite.
    /// </summary>
    public void SetQualityBg(int quality)
    {
        if (!m_isSetQuality)
            return;

        string url = "";
        switch (quality)
        {
            case (int)ItemQualityType.Normal:
                url = "assets/res/art/ui/atlastex/CommonResource/dj_d_pt.png";
                break;
            case (int)ItemQualityType.Good:
                url = "assets/res/art/ui/atlastex/CommonResource/tb_d_yin.png";
                break;
            case (int)ItemQualityType.Sup:
                url = "assets/res/art/ui/atlastex/CommonResource/dj_d_jin.png";
                break;
            case (int)ItemQualityType.Unkown:
                url = "assets/res/art/ui/atlastex/CommonResource/dj_d_pt.png";
                break;
            case (int)ItemQualityType.Bag:
                url = "assets/res/art/ui/atlastex/CommonResource/zb_icon_db.png";
                break;
            default:
                url = "assets/res/art/ui/atlastex/CommonResource/tb_d_wu.png";
                break;
        }

        m_Bg.LoadSpriteFromProject(url, null);
    }

    /// <summary>
    /// Registering a callback is what enables the long-press charge; without one, both press
    /// handlers return early.
    /// </summary>
    public void SetLongPressListener(Action<Com_Item> callBack)
    {
        m_longPressAction = callBack;
    }

    /// <summary>
    /// Starts only when a callback exists, no charge is already running and an icon, plain or pray,
    /// is showing. The slider then fills from 0 to 1 over 0.4 s. On completion the callback runs
    /// and m_Tw is cleared so another press can start.
    /// </summary>
    void OnLongPressHeadCallback(CustomButton btn)
    {
        if (m_longPressAction == null || m_Tw != null || (!m_Img_Icon.enabled && !m_Obj_PrayIcon.activeSelf))
        {
            return;
        }
        float p = 0;
        m_Sld_LongPress.gameObject.SetActive(true);
        m_Tw = DG.Tweening.DOTween.To(() => { return p; }, x => { p = x; }, 1, 0.4f).OnUpdate(()=> {
            m_Sld_LongPress.value = p;
        }).OnComplete(()=> {
            m_longPressAction?.Invoke(this);
            m_Tw = null;
        });
    }

    /// <summary>
    /// Releasing before the tween completes kills it. A killed DOTween tween does not fire
    /// OnComplete, so the callback is skipped and the slider resets to 0.
    /// </summary>
    void OnPointerUpCallback(CustomButton btn)
    {
        if (m_longPressAction == null)
            return;

        m_Tw.Kill();
        m_Tw = null;
        m_Sld_LongPress.gameObject.SetActive(false);
        m_Sld_LongPress.value = 0;
    }

    /// <summary>
    /// Switches the slot to the pet-head display. The disabled plain icon is what setItemStatus and
    /// the long-press check read to tell which icon is active. An unknown pet id leaves the head
    /// image unchanged.
    /// </summary>
    void SetPrayItemData(int petId)
    {
        m_Img_Icon.enabled = false;
        m_Obj_PrayIcon.gameObject.SetActive(true);
        
        var petData = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(petId);
        if(petData != null)
        {
            Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head, (uint)petData.ETIMGNUMBER);
        }
    }

    #region 生命周期

    /// <summary>
    /// Runs at the end of InitGeneralObjects because it reads collector.gameObject. The click,
    /// long-press and pointer-up handlers are hooked only when the root has a CustomButton.
    /// </summary>
    void OnInit()
    {
        Button = collector.gameObject.GetComponent<PointerClickListener>();

        m_Button = collector.gameObject.GetComponent<CustomButton>();
        if(m_Button !=null)
        {
            m_Button.onClick.AddListener(onClickCallback);
            m_Button.SetLongPressListener(OnLongPressHeadCallback, 1, 0.4f);
            m_Button.SetPointerUpListener(OnPointerUpCallback);
        }
        // OnClear nulls m_Bg, so a re-bound instance fetches the root Image again.
        if (m_Bg == null)
        {
            
            m_Bg = collector.gameObject.GetComponent<Image>();
        }
    }

    /// <summary>
    /// Kills any charging long-press tween so that its callbacks cannot touch the references being
    /// released.
    /// </summary>
    void OnClear()
    {
        m_Tw?.Kill();
        m_Tw = null;
        Button = null;
        #region 池和对象及赋值对象释放
        collector = null;
        m_Bg = null;

        #endregion


    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    /// <summary>
    /// Binds by ReferenceMap index, so the prefab's reference list must keep this exact order of 21
    /// entries. An entry of the wrong type becomes null through the as cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objects = collector.ReferenceMap;
        m_Obj_Add = objects[0] as GameObject;
        m_Obj_Info = objects[1] as GameObject;
        m_Obj_Locker = objects[2] as GameObject;
        m_Img_Durability = objects[3] as Image;
        m_Img_Icon = objects[4] as Image;
        m_Obj_PrayIcon = objects[5] as GameObject;
        m_Img_Head = objects[6] as Image;
        m_Img_Label = objects[7] as Image;
        m_Txt_Label = objects[8] as TextMeshProUGUI;
        m_Obj_Appraisal = objects[9] as GameObject;
        m_Obj_Num = objects[10] as GameObject;
        m_Txt_Num = objects[11] as TextMeshProUGUI;
        m_Obj_Use = objects[12] as GameObject;
        m_Txt_Durability = objects[13] as TextMeshProUGUI;
        m_Obj_GouXuan = objects[14] as GameObject;
        m_Obj_LockStatus = objects[15] as GameObject;
        m_Obj_Select = objects[16] as GameObject;
        m_Txt_Name = objects[17] as TextMeshProUGUI;
        m_Obj_Dot = objects[18] as GameObject;
        m_Btn_Detial = objects[19] as CustomButton;
        m_Sld_LongPress = objects[20] as Slider;


        OnInit();

    }

    public void ClearGeneralObjects()
    {
        // OnClear runs first, while the bound references are still set.
        OnClear();
        collector = null;

        m_Obj_Add =null;
        m_Obj_Info =null;
        m_Obj_Locker =null;
        m_Img_Durability =null;
        m_Img_Icon =null;
        m_Obj_PrayIcon =null;
        m_Img_Head =null;
        m_Img_Label =null;
        m_Txt_Label =null;
        m_Obj_Appraisal =null;
        m_Obj_Num =null;
        m_Txt_Num =null;
        m_Obj_Use =null;
        m_Txt_Durability =null;
        m_Obj_GouXuan =null;
        m_Obj_LockStatus =null;
        m_Obj_Select =null;
        m_Txt_Name =null;
        m_Obj_Dot =null;
        m_Btn_Detial =null;
        m_Sld_LongPress =null;
    }
    #endregion
}
