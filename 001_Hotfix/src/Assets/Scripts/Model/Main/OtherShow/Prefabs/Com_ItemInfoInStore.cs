/*
 * Builds and fills a store item-detail panel: an item icon and name, a scrolling list of attribute
 * rows, flag and gem texts, a description, a purchase-limit line and a quantity picker whose value
 * is pushed to a caller callback. InitGeneralObjects binds the prefab's referenced objects by
 * index, then OnInit clones one attribute row per attribute type plus a description text into the
 * scroll content and wires the quantity buttons and input field. One of the SetData overloads or
 * SetExchangeData then sets maxNum, stores the callback, resets the quantity and shows only rows
 * whose values are non-zero. Each quantity change, from buttons, keypad or typing, is clamped and
 * reported through the same stored action. ClearGeneralObjects releases the bindings and must
 * follow InitGeneralObjects, since it clears the dictionary built there.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Hotfix;

public class Com_ItemInfoInStore:IUIGeneral {
	/// <summary>
	/// Prefab resource path returned by GetResPath.
	/// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_iteminfoinstore.prefab";
	///_entityName_
	public ReferenceCollector collector;
	///核心面板
	public GameObject m_Obj_core;
	///物品比例
	public CustomText m_UTxt_Rate;
	///物品
	public Com_Item m_Com_Item;
	///物品名字
	public TextMeshProUGUI m_Txt_itemName;
	///限购数提示
	public TextMeshProUGUI m_Txt_limitBuyText;
	///滚动窗口
	public ScrollRect m_URollv_itemInfo;
	///掉落珠宝
	public TextMeshProUGUI m_Txt_dropJewelry;
	///掉落描述
	public TextMeshProUGUI m_Txt_dropDescrib;
	///属性item
	public Com_AttrInStore m_Com_AttrInStore;
	///物品说明
	public TextMeshProUGUI m_Txt_discribtion;
	///物品
	public GameObject m_Obj_CommonItem;
	///数量按钮
	public Button m_Btn_BuyNum;
	///购买数量
	public TextMeshProUGUI m_Txt_buyNum;
	///数量输入
	public TMP_InputField m_ITxt_buyNum;
	///满
	public CustomButton m_Btn_Max;
	///减
	public CustomButton m_Btn_cut;
	///加
	public CustomButton m_Btn_add;
	///密宝碎片
	public GameObject m_Obj_PetChip;
	///Money
	public Com_Money m_Com_Money;

	//=================custom=================
	private Dictionary<int, Com_AttrInStore> AttrDict;
	/// <summary>
	/// Clone of m_Txt_discribtion made in OnInit; all description text is written here, not to the
	/// template field.
	/// </summary>
	TextMeshProUGUI discribtion;

	/// <summary>
	/// 数量改变事件callback
	/// </summary>
	Action<int> action;
	/// <summary>
	/// Step used by cut and add, reset to 1 at the start of each click.
	/// </summary>
	int speedNum;
	/// <summary>
	/// Upper bound for the quantity, set by SetData, SetCurrencyData, SetExchangeData or MaxNum;
	/// add, keypad and typing clamp to it, and ClickMax also caps at 999.
	/// </summary>
	int maxNum;
	/// <summary>
	/// Chooses which quantity widget is read and written: true means the TMP_InputField, false the
	/// keypad-driven text. OnInit sets it true and nothing in this class changes it.
	/// </summary>
	bool isPc;

	/// <summary>
	/// Config of the price item on the "rideCard" fragment path of the shop SetData; cleared in
	/// OnClear.
	/// </summary>
	public cfg.Item.ItemConfig m_ItemData;
	/// <summary>
	/// Price count paired with m_ItemData on the same path.
	/// </summary>
	public int m_ItemNum;

	/// <summary>
	/// Runs at the end of InitGeneralObjects, after every field is bound, because it clones
	/// m_Com_AttrInStore and m_Txt_discribtion and parents them under m_URollv_itemInfo.content.
	/// </summary>
	void OnInit() {
		AttrDict = new Dictionary<int, Com_AttrInStore>();
		// One row per ITEM_ATTR_TYPE value below ITEM_ATTR_TYPE_MAX, keyed by the enum's int
		// value, so the SetData methods can index AttrDict by any attribute type without a key
		// check.
		for (int i = 0; i < (int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAX; i++) {
			if(!AttrDict.ContainsKey(i)) {
				Com_AttrInStore info = new Com_AttrInStore();
				// Clones the template row's game object; each clone gets its own Com_AttrInStore
				// wrapper bound through InitGeneralObjects.
				GameObject obj = GameObject.Instantiate(m_Com_AttrInStore.collector.gameObject, m_URollv_itemInfo.content);
				info.InitGeneralObjects(obj);
				AttrDict.Add(i, info);
			}
		}

		// Created after the attribute rows, so Instantiate with a parent appends it as the last
		// child and the description sits below all rows in the scroll list.
		discribtion = GameObject.Instantiate(m_Txt_discribtion, m_URollv_itemInfo.content);
		discribtion.gameObject.SetActive(true);

		m_Btn_cut.onClick.AddListener(ClickCut);
		// Long press invokes the same ClickCut as a tap, so it shares the floor at 1.
		m_Btn_cut.SetLongPressListener((btn) => {
			ClickCut();
			}, 9999, 0.02f);

		m_Btn_add.onClick.AddListener(ClickAdd);
		m_Btn_add.SetLongPressListener((btn) => {
			ClickAdd();
			}, 9999, 0.02f);

		m_Btn_Max.onClick.AddListener(ClickMax);

		// Opens the shared keypad panel wired to OnClickNum, OnClickMax, OnClickDel and
		// OnCloseKeyBord, which all edit m_Txt_buyNum.
		m_Btn_BuyNum.onClick.AddListener(()=>{
			UIManager.GetUIPanel<SmallKeybordPanel>().Open(OnClickNum, OnClickMax, OnClickDel, OnCloseKeyBord, new Vector2(383, 29));
		});
		// The keypad button is hidden and the input field shown, matching isPc set to true below.
		m_Btn_BuyNum.gameObject.SetActive(false);
		m_ITxt_buyNum.gameObject.SetActive(true);
		isPc = true;

		// onValueChanged fires on each keystroke and also when the text property is assigned in
		// code, so the writes in ClickCut, ClickAdd, ClickMax and the SetData methods also pass
		// through OnInputNum.
		m_ITxt_buyNum.onValueChanged.AddListener(OnInputNum);
		// The lower bound of 1 is enforced here, so an emptied field is allowed while typing but
		// corrected when editing ends.
		m_ITxt_buyNum.onEndEdit.AddListener(OnInputNumEnd);
	}

	/// <summary>
	/// Called first by ClearGeneralObjects, while the rows are still reachable, so each cloned
	/// row's bindings are cleared before AttrDict is dropped.
	/// </summary>
	void OnClear() {
		foreach(var item in AttrDict) {
			item.Value.ClearGeneralObjects();
		}
		AttrDict = null;

		m_ItemData = null;
	}
	#region 主要组件
public string GetResPath() {
	return RESPATH;
}

/// <summary>
/// Looks up the ReferenceCollector on the prefab root; if the object has none, nothing is bound and
/// OnInit does not run.
/// </summary>
public void InitGeneralObjects(UnityEngine.GameObject collectorObj) {
	var collector = collectorObj.GetComponent<ReferenceCollector>();
	if (collector != null) {
		InitGeneralObjects(collector);
	}
}

/// <summary>
/// Binds fields by position in ReferenceMap, so indices 0 to 18 must stay in the prefab's reference
/// order; after a reorder the as-casts yield null or the wrong object. Item, attribute template and
/// money get their own wrappers initialized from the referenced ExportUI, and OnInit runs last
/// because it depends on all of them.
/// </summary>
public void InitGeneralObjects(ReferenceCollector collector) {
    	this.collector = collector;
		var objs = collector.ReferenceMap;
			this.m_Obj_core = (objs[0] as UnityEngine.GameObject);
			this.m_UTxt_Rate = (objs[1] as CustomText);
			this.m_Com_Item = new Com_Item();
			this.m_Com_Item.InitGeneralObjects(objs[2] as ExportUI);
			this.m_Txt_itemName = (objs[3] as TMPro.TextMeshProUGUI);
			this.m_Txt_limitBuyText = (objs[4] as TMPro.TextMeshProUGUI);
			this.m_URollv_itemInfo = (objs[5] as UnityEngine.UI.ScrollRect);
			this.m_Txt_dropJewelry = (objs[6] as TMPro.TextMeshProUGUI);
			this.m_Txt_dropDescrib = (objs[7] as TMPro.TextMeshProUGUI);
			this.m_Com_AttrInStore = new Com_AttrInStore();
			this.m_Com_AttrInStore.InitGeneralObjects(objs[8] as ExportUI);
			this.m_Txt_discribtion = (objs[9] as TMPro.TextMeshProUGUI);
			this.m_Obj_CommonItem = (objs[10] as UnityEngine.GameObject);
			this.m_Btn_BuyNum = (objs[11] as UnityEngine.UI.Button);
			this.m_Txt_buyNum = (objs[12] as TMPro.TextMeshProUGUI);
			this.m_ITxt_buyNum = (objs[13] as TMPro.TMP_InputField);
			this.m_Btn_Max = (objs[14] as CustomButton);
			this.m_Btn_cut = (objs[15] as CustomButton);
			this.m_Btn_add = (objs[16] as CustomButton);
			this.m_Obj_PetChip = (objs[17] as UnityEngine.GameObject);
			this.m_Com_Money = new Com_Money();
			this.m_Com_Money.InitGeneralObjects(objs[18] as ExportUI);
		OnInit();
	}

/// <summary>
/// Reverse of InitGeneralObjects: OnClear runs first while AttrDict and its rows still exist, then
/// each nested component is cleared before its reference is dropped.
/// </summary>
public void ClearGeneralObjects() {
    	OnClear();
    	this.collector = null;
		this.m_Obj_core = null;
		this.m_UTxt_Rate = null;
		this.m_Com_Item.ClearGeneralObjects();
		this.m_Com_Item = null;
		this.m_Txt_itemName = null;
		this.m_Txt_limitBuyText = null;
		this.m_URollv_itemInfo = null;
		this.m_Txt_dropJewelry = null;
		this.m_Txt_dropDescrib = null;
		this.m_Com_AttrInStore.ClearGeneralObjects();
		this.m_Com_AttrInStore = null;
		this.m_Txt_discribtion = null;
		this.m_Obj_CommonItem = null;
		this.m_Btn_BuyNum = null;
		this.m_Txt_buyNum = null;
		this.m_ITxt_buyNum = null;
		this.m_Btn_Max = null;
		this.m_Btn_cut = null;
		this.m_Btn_add = null;
		this.m_Obj_PetChip = null;
		this.m_Com_Money.ClearGeneralObjects();
		this.m_Com_Money = null;
	}
	#endregion
    #region 自定义内容，添加新函数需要说明添加原因

    /// <summary>
    /// 最大数量
    /// </summary>
    public int MaxNum {
        // Write-only; changes the cap for later clamping but does not rewrite the quantity already
        // shown.
        set { maxNum = value; }
    }
    #region 按键事件
    /// <summary>
    /// Reads the active quantity widget, subtracts one and floors at 1: text "3" gives 2, text "1"
    /// gives 0, raised back to 1. The result is written back and reported through action.
    /// </summary>
    void ClickCut() {
        speedNum = 1;
        int num = !isPc ? m_Txt_buyNum.text.ToInt() : m_ITxt_buyNum.text.ToInt();
        num -= speedNum;
		if(num < 1)
		{
			num = 1;
		}
        if(!isPc) {
            m_Txt_buyNum.text = num.ToString();
        }
        else {
            m_ITxt_buyNum.text = num.ToString();
        }
        action?.Invoke(num);
    }

    /// <summary>
    /// Adds one and caps at maxNum: with maxNum 5, text "4" gives 5 and text "5" gives 6, clamped
    /// back to 5. There is no floor here, so with maxNum 0 the result is 0.
    /// </summary>
    void ClickAdd() {
        speedNum = 1;
        int num = !isPc ? m_Txt_buyNum.text.ToInt() : m_ITxt_buyNum.text.ToInt();
        num += speedNum;
        if(num > maxNum) num = maxNum;
        if(!isPc) {
            m_Txt_buyNum.text = num.ToString();
        }
        else {
            m_ITxt_buyNum.text = num.ToString();
        }
        action?.Invoke(num);
    }

    /// <summary>
    /// Sets the quantity to maxNum but not above 999: maxNum 1500 shows 999, maxNum 20 shows 20.
    /// </summary>
    void ClickMax() {
        int num = maxNum;
        if(num > 999) {
            num = 999;
        }
        if(!isPc) {
            m_Txt_buyNum.text = num.ToString();
        }
        else {
            m_ITxt_buyNum.text = num.ToString();
        }
        action?.Invoke(num);
    }

    /// <summary>
    /// Appends the pressed digit to the keypad text and caps the result: text "12" with digit 3
    /// becomes "123", and with maxNum 50 the text becomes "50" instead.
    /// </summary>
    void OnClickNum(int num) {
        string currNum = m_Txt_buyNum.text + num.ToString();
        if(currNum.ToInt() > maxNum) {
            m_Txt_buyNum.text = maxNum.ToString();
        }
        else {
            m_Txt_buyNum.text = currNum;
        }
        action?.Invoke(m_Txt_buyNum.text.ToInt());
    }

    /// <summary>
    /// Keypad max uses maxNum directly, without the 999 cap applied by ClickMax.
    /// </summary>
    void OnClickMax() {
        m_Txt_buyNum.text = maxNum.ToString();
        action?.Invoke(maxNum);
    }

    /// <summary>
    /// Removes the last character; on empty text nothing changes and action is not invoked.
    /// </summary>
    void OnClickDel() {
        string currNum = m_Txt_buyNum.text;
        if(currNum.Length > 0) {
            m_Txt_buyNum.text = currNum.Substring(0, currNum.Length - 1);
            action?.Invoke(m_Txt_buyNum.text.ToInt());
        }
    }

    /// <summary>
    /// On keypad close, an empty or "0" quantity is reset to "1" and reported, so the shown
    /// quantity is at least 1 after keypad editing.
    /// </summary>
    void OnCloseKeyBord() {
        if(string.IsNullOrEmpty(m_Txt_buyNum.text) || m_Txt_buyNum.text == "0") {
            m_Txt_buyNum.text = "1";
            action?.Invoke(1);
        }
    }

    /// <summary>
    /// Values above maxNum are replaced in the field by maxNum: with maxNum 30, typing "45"
    /// rewrites the field to "30" and reports 30. A negative value is reported as 0 while the field
    /// text is left as typed.
    /// </summary>
    void OnInputNum(string inputNum) {
        int num = inputNum.ToInt();
        if(num > maxNum) {
            num = maxNum;
			// Assigning the field here raises onValueChanged again with the clamped text, which
			// then passes through this method within range.
			m_ITxt_buyNum.text = num.ToString();
		}
		else if(num < 0) {
            num = 0;
        }
        action?.Invoke(num);
    }

    /// <summary>
    /// Final check when editing ends: values below 1, such as "0" or "-2", are written back as "1"
    /// and reported as 1; the upper bound was already applied by OnInputNum.
    /// </summary>
    void OnInputNumEnd(string inputNum) {
        int num = inputNum.ToInt();
        if(num < 1) {
            num = 1;
            m_ITxt_buyNum.text = num.ToString();
        }
        action?.Invoke(num);
    }
    #endregion

    /// <summary>
    /// 设置item数据
    /// </summary>
    /// <param name="info">道具信息</param>
    /// <param name="callback">数量改变回调</param>
    /// <param name="max">最大可购买数量</param>
    /// <param name="ShowAppaisal">是否显示能力</param>
    /// <param name="startNum">初始显示购买数量</param>
    public void SetData(Proto_ItemData info, Action<int> callback = null, int max = 0, bool ShowAppaisal = true, int startNum = 1) {
        // max 0 means no explicit cap, so the item's Pile becomes the limit; e.g. max 0 and Pile
        // 20 give maxNum 20.
        if(max == 0) {
            maxNum = info.Pile;
        }
        else {
            maxNum = max;
        }
        // Replaces any earlier callback; with the default null, later quantity changes are
        // reported to no one.
        action = callback;
        // ShowAppaisal is passed to the item icon and also decides below whether equipment without
        // the appraisal flag shows attribute rows.
        m_Com_Item.SetData(info, false, false, ShowAppaisal);
        m_Txt_itemName.text = info.Name;
        if(!isPc) {
            m_Txt_buyNum.text = startNum.ToString();
        }
        else {
            m_ITxt_buyNum.text = startNum.ToString();
        }

        // Hides every row first so rows left visible by a previous item do not carry over; only
        // rows chosen below are shown again.
        foreach(var item in AttrDict) {
            item.Value.collector.gameObject.SetActive(false);
        }

		//标记
		string strFlag = "";
		// Each set flag appends a label with a trailing space, so both flags give both labels in
		// one text.
		if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
		{
			//绑定道具
			strFlag = "绑定道具 ";
		}

		if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
		{
			//登出消失
			strFlag += "登出消失 ";
		}

		// The flag text is shown only when at least one flag was set, and hidden otherwise so an
		// earlier item's labels disappear.
		if (string.IsNullOrEmpty(strFlag) == false)
		{
			m_Txt_dropDescrib.text = strFlag;
			m_Txt_dropDescrib.gameObject.SetActive(true);
		}
		else
		{
			m_Txt_dropDescrib.gameObject.SetActive(false);
		}

		//宝石宝珠
		if (string.IsNullOrEmpty(info.Jewelry))
		{
			m_Txt_dropJewelry.gameObject.SetActive(false);
		}
		else
		{
			m_Txt_dropJewelry.gameObject.SetActive(true);
			m_Txt_dropJewelry.text = info.Jewelry;
		}

		// Memo2 goes into the cloned description text.
		discribtion.text = info.Memo2;

        //装备
		if (info.Type < 23)
		{
	        // Rows appear when the item carries the appraisal flag or when ShowAppaisal is false,
	        // as on the shop path, so an item without the flag shown with ShowAppaisal true gets
	        // no attribute rows.
	        if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL) || !ShowAppaisal) {
				var equip = info.Equip;
				// Each attribute follows one pattern: the row is shown only when the value is
				// non-zero, and only then filled with its label, value and info.Modify.
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_ATK].collector.gameObject.SetActive(equip.AttackPower != 0);
				if(equip.AttackPower != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_ATK].SetData("攻击", equip.AttackPower, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_DEF].collector.gameObject.SetActive(equip.DefencePower != 0);
				if(equip.DefencePower != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_DEF].SetData("防御", equip.DefencePower, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AGI].collector.gameObject.SetActive(equip.Agility != 0);
				if(equip.Agility != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AGI].SetData("敏捷", equip.Agility, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAGIC].collector.gameObject.SetActive(equip.MagicPower != 0);
				if(equip.MagicPower != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAGIC].SetData("精神", equip.MagicPower, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_REV].collector.gameObject.SetActive(equip.Recovery != 0);
				if(equip.Recovery != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_REV].SetData("回复", equip.Recovery, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_POI].collector.gameObject.SetActive(equip.Poison != 0);
				if(equip.Poison != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_POI].SetData("中毒", equip.Poison, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_SIL].collector.gameObject.SetActive(equip.Sleep != 0);
				if(equip.Sleep != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_SIL].SetData("昏睡", equip.Sleep, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_STN].collector.gameObject.SetActive(equip.Stone != 0);
				if(equip.Stone != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_STN].SetData("石化", equip.Stone, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_DRK].collector.gameObject.SetActive(equip.Drunk != 0);
				if(equip.Drunk != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_DRK].SetData("醉酒", equip.Drunk, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CFS].collector.gameObject.SetActive(equip.Confusion != 0);
				if(equip.Confusion != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CFS].SetData("混乱", equip.Confusion, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AMN].collector.gameObject.SetActive(equip.Amnesia != 0);
				if(equip.Amnesia != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AMN].SetData("遗忘", equip.Amnesia, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CRT].collector.gameObject.SetActive(equip.ModCritical != 0);
				if(equip.ModCritical != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CRT].SetData("必杀", equip.ModCritical, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CNT].collector.gameObject.SetActive(equip.ModCounter != 0);
				if(equip.ModCounter != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CNT].SetData("反击", equip.ModCounter, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_HIT].collector.gameObject.SetActive(equip.ModHitrate != 0);
				if(equip.ModHitrate != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_HIT].SetData("命中", equip.ModHitrate, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AVD].collector.gameObject.SetActive(equip.ModAvoid != 0);
				if(equip.ModAvoid != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AVD].SetData("闪躲", equip.ModAvoid, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_HP].collector.gameObject.SetActive(equip.Hp != 0);
				if(equip.Hp != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_HP].SetData("生命", equip.Hp, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MP].collector.gameObject.SetActive(equip.Forcepoint != 0);
				if(equip.Forcepoint != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MP].SetData("魔法", equip.Forcepoint, info.Modify);
				}
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LVL].collector.gameObject.SetActive(equip.FixCharm != 0);
				if(equip.FixCharm != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LVL].SetData("魅力", equip.FixCharm, info.Modify);
				}

				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_Adm].collector.gameObject.SetActive(equip.Adm != 0);
				if (equip.Adm != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_Adm].SetData("魔攻", equip.Adm, info.Modify);
				}

				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_Rss].collector.gameObject.SetActive(equip.Rss != 0);
				if (equip.Rss != 0) {
					AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_Rss].SetData("魔抗", equip.Rss, info.Modify);
				}
			}
		}

		//耐久度
		if (info.MinDurable > 0)
		{
			// Durability is written straight into the row's text fields as "min/max", e.g. 30 and
			// 50 give "30/50", instead of through the row's SetData.
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAX_DURA].m_Txt_attrName.text = "耐久";
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAX_DURA].m_Txt_attrNum.text = string.Format("{0}/{1}", info.MinDurable, info.MaxDurable);
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAX_DURA].collector.gameObject.SetActive(true);
		}

		//等级
		if (info.Level > 0)
		{
			// Shown only for positive levels; set after the hide-all pass, so it stays visible.
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LEVEL].m_Txt_attrName.text = "等级";
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LEVEL].m_Txt_attrNum.text = info.Level.ToString();
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LEVEL].collector.gameObject.SetActive(true);
		}
    }

    /// <summary>
    /// 设置商会购买数据
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    /// <param name="max"></param>
    public void SetData(Proto_ShopItemData data, Action<int> callback, int max) {
        // The limit text is visible for any non-zero Type, but only Types 1, 2 and 3 set its
        // daily, weekly or monthly wording; another non-zero Type shows whatever text it held
        // before.
        m_Txt_limitBuyText.gameObject.SetActive(data.Type != 0);
        if(data.Type == 1) {
            // Shows bought count over limit, e.g. LimitNum 2 and LimitMax 5 give "2/5" inside a
            // color tag.
            m_Txt_limitBuyText.text = string.Format("每日限购：<color=#F6DC64>{0}/{1}</color>", data.LimitNum, data.LimitMax);
        }
        else if(data.Type == 2) {
            m_Txt_limitBuyText.text = string.Format("每周限购：<color=#F6DC64>{0}/{1}</color>", data.LimitNum, data.LimitMax);
        }
        else if(data.Type == 3) {
            m_Txt_limitBuyText.text = string.Format("每月限购：<color=#F6DC64>{0}/{1}</color>", data.LimitNum, data.LimitMax);
        }

        // Price and goods both come from the first Item entry, so the list must hold at least one
        // element.
        var price = data.Item[0]; // 价格
        var item = data.Item[0].Item; // 商品

        // Item-priced goods reuse the item overload with ShowAppaisal false and startNum 1;
        // currency goods go to SetCurrencyData. For any other Tp neither runs, so maxNum, action,
        // quantity and rows keep their previous values.
        if(price.Tp == (int)SHOP_ITEM_TP.GUILD_SHOP) {
            SetData(item, callback, max, false);
        }
        else if(price.Tp == (int)SHOP_ITEM_TP.GUILD_SHOP_CURR) {
            SetCurrencyData(data, callback, max);
        }
        //==========密宝碎片需求特殊处理，策划/客户端==========
        if (data.FragmentType == "rideCard")
        {
            // For "rideCard" fragments the common item block is swapped for the pet-chip block,
            // whose money widget shows the price item's icon and count.
            m_Obj_PetChip.gameObject.SetActive(true);
            m_Obj_CommonItem.gameObject.SetActive(false);
            int num = 0;
            int itemId = 0;
            // Scans PetPrice for GUILD_SHOP entries. With PetSpecial entries present, the last
            // GUILD_SHOP special wins, using its Id and its Count unless that is zero or less;
            // otherwise the price entry's own item and count are used. If nothing matches, num and
            // itemId stay 0.
            foreach (var priceItemData in data.PetPrice)
            {
                if (priceItemData.Tp == (int)SHOP_ITEM_TP.GUILD_SHOP)
                {
                    if (data.PetSpecial != null && data.PetSpecial.Count > 0)
                    {
                        foreach (var petSpecial in data.PetSpecial)
                        {
                            if (petSpecial.Tp == (int)SHOP_ITEM_TP.GUILD_SHOP)
                            {
                                // e.g. special Count 0 with price Count 8 gives num 8; special
                                // Count 3 gives 3.
                                num = petSpecial.Count > 0 ? petSpecial.Count : priceItemData.Count;
                                itemId = petSpecial.Id;
                            }
                        }
                    }
                    else
                    {
                        num = priceItemData.Count;
                        itemId = priceItemData.Item.Id;
                    }                
                }
            }
            // itemId must be a key of ItemDic; the same entry is looked up again for its
            // Imagenumber to load the icon sprite.
            m_ItemData = Manager<ItemManager>.Instance.ItemDic[itemId];
            m_ItemNum = num;
            Manager<ItemManager>.Instance.LoadSprite(m_Com_Money.m_Img_MoneyIcon, (uint)Manager<ItemManager>.Instance.ItemDic[itemId].Imagenumber, false);
            m_Com_Money.m_Txt_Money.text =num.ToString();
        }
        else
        {
            // Other goods restore the common item block, undoing the swap left by an earlier
            // "rideCard" item.
            m_Obj_PetChip.gameObject.SetActive(false);
            m_Obj_CommonItem.gameObject.SetActive(true);
        }
    
        //===============密宝碎片需求特殊处理/客户端===================
    }

    /// <summary>
    /// max 0 is raised to 1, so the cap on this path is at least 1; e.g. max 0 gives maxNum 1 and
    /// max 10 gives 10.
    /// </summary>
    void SetCurrencyData(Proto_ShopItemData data, Action<int> callback, int max) {
        if(max == 0) {
            max = 1;
        }
        maxNum = max;
        action = callback;
        var price = data.Item[0];
        // The price Id serves both as a PROTO_CURRENCY value for the icon and as the key into the
        // currency type config table.
        m_Com_Item.SetCurrencyData((PROTO_CURRENCY)price.Id);
        var item = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataMap[price.Id];
        // The name is the currency name followed directly by the price count.
        m_Txt_itemName.text = item.Name+price.Count;

        if(!isPc) {
            m_Txt_buyNum.text = "1";
        }
        else {
            m_ITxt_buyNum.text = "1";
        }

        // All attribute rows are hidden for currency goods, and the description comes from the
        // shop data's Desc.
        foreach(var obj in AttrDict) {
            obj.Value.collector.gameObject.SetActive(false);
        }
        discribtion.text = data.Desc;
    }
    /// <summary>
    /// Fills the panel from config data instead of a proto item: limit 0 means no limit, giving
    /// maxNum 999 and hiding the limit text.
    /// </summary>
    public void SetExchangeData(int limit, cfg.Award_s award, Action<int> callback, int buyNum)
    {
        if(limit == 0) {
            maxNum = 999;
            m_Txt_limitBuyText.gameObject.SetActive(false);
        }
        else {
            m_Txt_limitBuyText.gameObject.SetActive(true);
            // The remaining allowance becomes the cap, floored at 1: limit 10 and buyNum 3 give
            // maxNum 7; buyNum 10 or more gives 1.
            if(limit - buyNum > 0) {
                maxNum = limit - buyNum;
            }
            else {
                maxNum = 1;
            }
            // Shows buyNum over limit, e.g. "3/10".
            m_Txt_limitBuyText.text = string.Format("限购：<color=#F6DC64>{0}/{1}</color>", buyNum, limit);
        }
        action = callback;
        // The icon is built from the award's id and count through the item component's own lookup.
        m_Com_Item.SetDataById(award.Id, award.Count, false, false, true);

        if(!isPc) {
            m_Txt_buyNum.text = "1";
        }
        else {
            m_ITxt_buyNum.text = "1";
        }

        foreach(var item in AttrDict) {
            item.Value.collector.gameObject.SetActive(false);
        }

        // Hidden first, then shown again below only if a flag label is built.
        m_Txt_dropDescrib.gameObject.SetActive(false);

        // award.Id must exist in the item config table, and the item's Exp2 must be a key of the
        // message table, whose Msg becomes the description.
        var info = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().DataMap[award.Id];
		discribtion.text = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().DataMap[info.Exp2].Msg;
        m_Txt_itemName.text = info.Secretname;

		//标记
		string strFlag = "";
		// Labels are built the same way as in the proto SetData, but from these config booleans.
		if (info.Dropatlogout)
		{
			//绑定道具
			strFlag = "绑定道具 ";
		}

		if (info.Vanishatdrop)
		{
			//登出消失
			strFlag += "登出消失 ";
		}

		if (string.IsNullOrEmpty(strFlag) == false)
		{
			m_Txt_dropDescrib.text = strFlag;
			m_Txt_dropDescrib.gameObject.SetActive(true);
		}
		else
		{
			m_Txt_dropDescrib.gameObject.SetActive(false);
		}

		// Same type cutoff as the proto path but with no appraisal check; each row is shown when
		// either its min or max is non-zero and filled with the range and Modflg.
		if (info.Type < 23) {
			// e.g. AttackMin 0 with AttackMax 12 still shows the attack row, with both bounds
			// passed to SetData.
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_ATK].collector.gameObject.SetActive((info.AttackMin != 0 || info.AttackMax != 0));
			if((info.AttackMin!=0||info.AttackMax!=0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_ATK].SetData("攻击", info.AttackMin,info.AttackMax,info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_DEF].collector.gameObject.SetActive((info.DefenceMin != 0 || info.DefenceMax != 0));
			if((info.DefenceMin != 0 || info.DefenceMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_DEF].SetData("防御", info.DefenceMin,info.DefenceMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AGI].collector.gameObject.SetActive((info.AgilityMin != 0 || info.AgilityMax != 0));
			if((info.AgilityMin != 0 || info.AgilityMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AGI].SetData("敏捷", info.AgilityMin,info.AgilityMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAGIC].collector.gameObject.SetActive((info.MagicMin != 0 || info.MagicMax != 0));
			if((info.MagicMin != 0 || info.MagicMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAGIC].SetData("精神", info.MagicMin,info.MagicMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_REV].collector.gameObject.SetActive((info.RecoveryMin != 0 || info.RecoveryMax != 0));
			if((info.RecoveryMin != 0 || info.RecoveryMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_REV].SetData("回复", info.RecoveryMin,info.RecoveryMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_POI].collector.gameObject.SetActive((info.PoisonMin != 0 || info.PoisonMax != 0));
			if((info.PoisonMin != 0 || info.PoisonMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_POI].SetData("中毒", info.PoisonMin,info.PoisonMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_SIL].collector.gameObject.SetActive((info.SleepMin != 0 || info.SleepMax != 0));
			if((info.SleepMin != 0 || info.SleepMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_SIL].SetData("昏睡", info.SleepMin,info.SleepMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_STN].collector.gameObject.SetActive((info.StoneMin != 0 || info.StoneMax != 0));
			if((info.StoneMin != 0 || info.StoneMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_STN].SetData("石化", info.StoneMin,info.StoneMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_DRK].collector.gameObject.SetActive((info.DrunkMin != 0 || info.DrunkMax != 0));
			if((info.DrunkMin != 0 || info.DrunkMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_DRK].SetData("醉酒", info.DrunkMin,info.DrunkMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CFS].collector.gameObject.SetActive((info.ConfusionMin != 0 || info.ConfusionMax != 0));
			if((info.ConfusionMin != 0 || info.ConfusionMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CFS].SetData("混乱", info.ConfusionMin,info.ConfusionMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AMN].collector.gameObject.SetActive((info.AmnesiaMin != 0 || info.AmnesiaMax != 0));
			if((info.AmnesiaMin != 0 || info.AmnesiaMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AMN].SetData("遗忘", info.AmnesiaMin, info.AmnesiaMax,info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CRT].collector.gameObject.SetActive((info.CriticalMin != 0 || info.CriticalMax != 0));
			if((info.CriticalMin != 0 || info.CriticalMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CRT].SetData("必杀", info.CriticalMin,info.CriticalMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CNT].collector.gameObject.SetActive((info.CounterMin != 0 || info.CounterMax != 0));
			if((info.CounterMin != 0 || info.CounterMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_CNT].SetData("反击", info.CounterMin,info.CounterMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_HIT].collector.gameObject.SetActive((info.HitrateMin != 0 || info.HitrateMax != 0));
			if((info.HitrateMin != 0 || info.HitrateMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_HIT].SetData("命中", info.HitrateMin,info.HitrateMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AVD].collector.gameObject.SetActive((info.AvoidMin != 0 || info.AvoidMax != 0));
			if((info.AvoidMin != 0 || info.AvoidMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_AVD].SetData("闪躲", info.AvoidMin,info.AvoidMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_HP].collector.gameObject.SetActive((info.HpMin != 0 || info.HpMax != 0));
			if((info.HpMin != 0 || info.HpMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_HP].SetData("生命", info.HpMin,info.HpMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MP].collector.gameObject.SetActive((info.FpMin != 0 || info.FpMax != 0));
			if((info.FpMin != 0 || info.FpMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MP].SetData("魔法", info.FpMin,info.FpMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LVL].collector.gameObject.SetActive((info.CharismaMin != 0 || info.CharismaMax != 0));
			if((info.CharismaMin != 0 || info.CharismaMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LVL].SetData("魅力", info.CharismaMin,info.CharismaMax, info.Modflg);
			}


			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_Adm].collector.gameObject.SetActive((info.AdmMin != 0 || info.AdmMax != 0));
			if ((info.AdmMin != 0 || info.AdmMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_Adm].SetData("魔攻", info.AdmMin, info.AdmMax, info.Modflg);
			}
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_Rss].collector.gameObject.SetActive((info.RssMin != 0 || info.RssMax != 0));
			if ((info.RssMin != 0 || info.RssMax != 0)) {
				AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_Rss].SetData("魔抗", info.RssMin, info.RssMax, info.Modflg);
			}
		}

		//耐久度
		if (info.DurabilityMax > 0)
		{
			// Gated on DurabilityMax rather than a current value, and shows the config range as
			// "min/max", e.g. 40 and 60 give "40/60".
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAX_DURA].m_Txt_attrName.text = "耐久";
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAX_DURA].m_Txt_attrNum.text = string.Format("{0}/{1}" , info.DurabilityMin, info.DurabilityMax);
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_MAX_DURA].collector.gameObject.SetActive(true);
		}
		//等级
		if (info.Level > 0)
		{
			// Level row is handled as in the proto path.
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LEVEL].m_Txt_attrName.text = "等级";
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LEVEL].m_Txt_attrNum.text = info.Level.ToString();
			AttrDict[(int)ITEM_ATTR_TYPE.ITEM_ATTR_TYPE_LEVEL].collector.gameObject.SetActive(true);
		}
	}
    #endregion
}
