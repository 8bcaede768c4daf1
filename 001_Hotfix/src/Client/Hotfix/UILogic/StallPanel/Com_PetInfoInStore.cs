/*
 * Fills a stall-panel pet card either from a live pet record or from a shop entry looked up in the
 * enemy base config. InitGeneralObjects binds widgets by their fixed ReferenceMap index, builds
 * the child components and then calls OnInit to create the character entity, so it must run before
 * either SetData. ClearGeneralObjects reverses this, destroying the entity before releasing the
 * components it wraps. Both SetData overloads share SetPetAttr for the four element values, rebind
 * the view button and pass an id to the character entity. The shop overload also resolves a price
 * and its currency icon.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using cfg;
using cfg.Skill;
using cfg.Pet;
using cfg.Item;

public class Com_PetInfoInStore : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_petinfoinstore.prefab";
    public ReferenceCollector collector;
    public Com_PetAnimator m_Com_PetAnimator;
    public TextMeshProUGUI m_Txt_petName;
    public CustomButton m_Btn_viewPet;
    public Image m_Img_PetFire;
    public TextMeshProUGUI m_Txt_PetFireNum;
    public Image m_Img_PetLand;
    public TextMeshProUGUI m_Txt_PetLandNum;
    public Image m_Img_PetWater;
    public TextMeshProUGUI m_Txt_PetWaterNum;
    public Image m_Img_PetWind;
    public TextMeshProUGUI m_Txt_PetWindNum;
    public Com_AttrFLWW m_Com_AttrFLWW;
    public Com_Race m_Com_Race;
    public Com_Money m_Com_Money;

    UICharacterEntity mCharacterEntity;
    /// <summary>
    /// Currency item and amount resolved by the shop SetData; both are reset to null and 0 when the
    /// currency id is not in ItemDic.
    /// </summary>
    public cfg.Item.ItemConfig m_ItemData;
    public int m_ItemNum;
    /*Txt元素特殊处理*/
    /*Btn元素特殊处理*/

    /*TrySetAllElement*/
    void OnInit()
    {
        // Wraps the displayer of m_Com_PetAnimator, so it depends on that component having been
        // built first in InitGeneralObjects.
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
    }

    void OnClear()
    {
        // OnClear runs first in ClearGeneralObjects, so the entity is destroyed while the animator
        // component it wraps still exists.
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        /*TrySetAllElementNull*/

        m_ItemData = null;
    }
/*自动生成*/
/*GenCode*/
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Without a ReferenceCollector this returns quietly and every widget field stays null.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // The indices follow the order of the prefab's collector, and `as` yields null rather than
        // throwing on a type mismatch, so reordering the prefab references shows up later as null
        // references.
        var objs = collector.ReferenceMap;
        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(objs[0] as ExportUI);
        m_Txt_petName = objs[1] as TextMeshProUGUI;
        m_Btn_viewPet = objs[2] as CustomButton;
        m_Img_PetFire = objs[3] as Image;
        m_Txt_PetFireNum = objs[4] as TextMeshProUGUI;
        m_Img_PetLand = objs[5] as Image;
        m_Txt_PetLandNum = objs[6] as TextMeshProUGUI;
        m_Img_PetWater = objs[7] as Image;
        m_Txt_PetWaterNum = objs[8] as TextMeshProUGUI;
        m_Img_PetWind = objs[9] as Image;
        m_Txt_PetWindNum = objs[10] as TextMeshProUGUI;
        m_Com_AttrFLWW = new Com_AttrFLWW();
        m_Com_AttrFLWW.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_Race = new Com_Race();
        m_Com_Race.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[13] as ExportUI);
        /*赋值*/
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_PetAnimator.ClearGeneralObjects();
        m_Com_PetAnimator = null;
        m_Txt_petName = null;
        m_Btn_viewPet = null;
        m_Img_PetFire     = null;
        m_Txt_PetFireNum  = null;
        m_Img_PetLand     = null;
        m_Txt_PetLandNum  = null;
        m_Img_PetWater    = null;
        m_Txt_PetWaterNum = null;
        m_Img_PetWind     = null;
        m_Txt_PetWindNum  = null;
        m_Com_AttrFLWW.ClearGeneralObjects();
        m_Com_AttrFLWW = null;
        m_Com_Race.ClearGeneralObjects();
        m_Com_Race = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;

    }

    public void SetData(Proto_PetInfo petInfo)
    {
        // A null record returns at once and leaves the previous pet's contents on screen.
        if (petInfo == null)
            return;

        m_Txt_petName.text = petInfo.Name;
        int resid = petInfo.Headid;
        if (resid < 1) resid = 1;
        else if (resid > 7) resid = 7;  //头像限制在7个以内

        SetPetAttr(petInfo.Fire, petInfo.Earth, petInfo.Water, petInfo.Wind);
        Manager<PetManager>.Instance.GetTribeIconName(petInfo.Tribe);
        m_Com_Race.SetData(petInfo.Tribe);

        // Clearing first keeps a reused card from stacking one handler per SetData call; the
        // lambda captures this petInfo.
        m_Btn_viewPet.onClick.RemoveAllListeners();
        m_Btn_viewPet.onClick.AddListener(() => {
            Manager<PetManager>.Instance.ShowPet(petInfo, Vector2.zero);
        });

        mCharacterEntity.SetData(petInfo.AnimationDataID, false, -1);
    }

    /// <summary>
    /// Values arrive in tenths: 35 is shown as "3.5". A value of zero or below hides its icon and
    /// leaves that text unchanged.
    /// </summary>
    void SetPetAttr(int fire,int land, int water, int wind)
    {
        if (fire > 0)
        {
            m_Txt_PetFireNum.text = string.Format("{0}", fire / 10f);
        }
        if (land > 0)
        {
            m_Txt_PetLandNum.text = string.Format("{0}", land / 10f);
        }
        if (water > 0)
        {
            m_Txt_PetWaterNum.text = string.Format("{0}", water / 10f);
        }
        if (wind > 0)
        {
            m_Txt_PetWindNum.text = string.Format("{0}", wind / 10f);
        }

        m_Img_PetFire.gameObject.SetActive(fire > 0);
        m_Img_PetLand.gameObject.SetActive(land > 0);
        m_Img_PetWater.gameObject.SetActive(water > 0);
        m_Img_PetWind.gameObject.SetActive(wind > 0);
    }

    public void SetData(Proto_ShopItemData item)
    {
        // item.Item needs at least one entry. Its Id keys the enemy base config, and a missing
        // entry returns before the price is touched.
        var petInfo = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(item.Item[0].Id);
        if(petInfo == null)
            return;

        m_Txt_petName.text = petInfo.ETNAME;
        int resid = petInfo.ETIMGNUMBER;
        if (resid < 1) resid = 1;
        else if (resid > 7) resid = 7;  //头像限制在7个以内

        SetPetAttr(petInfo.ETFIREAT, petInfo.ETEARTHAT, petInfo.ETWATERAT, petInfo.ETWINDAT);

        m_Com_Race.SetData(petInfo.ETTRIBE);

        m_Btn_viewPet.onClick.RemoveAllListeners();
        m_Btn_viewPet.onClick.AddListener(() => {
            Manager<PetManager>.Instance.ShowPetTemplate(petInfo.ETTEMPNO, null);
        });

        mCharacterEntity.SetData(petInfo.ETIMGNUMBER, false, -1);

        int num = 0;
        int itemId = 0;
        // Only price entries with Tp 1 count, and when several match, the last one wins. If
        // PetSpecial has entries, the last Tp 1 special supplies the Id, and its Count is used
        // when positive, otherwise the regular Count is. For example, a price of 500 with a
        // special of Count 0 and Id 7 gives num 500 and itemId 7. If no special has Tp 1, both
        // values stay 0.
        foreach (var v in item.PetPrice)
        {
            if (v.Tp == 1) //灵石
            {//特价
                if(item.PetSpecial != null && item.PetSpecial.Count > 0)
                {
                    foreach(var s in item.PetSpecial)
                    {
                        if (s.Tp == 1)
                        {
                            num = s.Count > 0 ? s.Count : v.Count;
                            itemId = s.Id;
                        }
                    }                    
                }
                else  //原价
                {
                    num = v.Count;
                    itemId = v.Item.Id;
                }
            }
        }

        // When the currency id is unknown, the fields reset and the method returns before the
        // money widgets are written, so those widgets keep their earlier values.
        if (!Manager<ItemManager>.Instance.ItemDic.TryGetValue(itemId, out var itemData))
        {
            m_ItemData = null;
            m_ItemNum = 0;
            return;
        }
        m_ItemData = itemData;
        m_ItemNum = num;
        // The icon comes from the currency item's image number, and the amount is shown as a plain
        // integer.
        Manager<ItemManager>.Instance.LoadSprite(m_Com_Money.m_Img_MoneyIcon, (uint)Manager<ItemManager>.Instance.ItemDic[itemId].Imagenumber, false);
        m_Com_Money.m_Txt_Money.text = num.ToString();
    }
}
