/*
 * Binds the sell panel's prefab references to typed fields and releases them again.
 * InitGeneralObjects reads the ReferenceCollector's ReferenceMap by fixed position, casting plain
 * entries to their widget types and wrapping ExportUI entries in newly created Com_* helpers that
 * bind their own children. ClearGeneralObjects undoes this: each helper clears its own references
 * before its field is nulled. The behaviour half of the class reads these fields in OnShow without
 * null checks, so binding has to come first.
 */
using cfg;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Elravex;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Net.WebSockets;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using Random = UnityEngine.Random;
using Image = UnityEngine.UI.Image;
using Object = UnityEngine.Object;

public partial class OfflineTradeSellPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab asset path returned by GetResPath; the prefab's collector must list its entries in
    /// the order InitGeneralObjects expects.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/offlinetradepanel/offlinetradesellpanel.prefab";

    /// <summary>
    /// Set by InitGeneralObjects and nulled by ClearGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    /// <summary>
    /// Template slot: InitCommodityNum clones its GameObject once per sell-list grid, and this
    /// instance is not filled as a slot itself.
    /// </summary>
    public Com_PetAndItem m_Com_PetAndItem;
    public ScrollRect m_URollv_SellList;
    public CustomButton m_Btn_CreateOrder;
    public GameObject m_Obj_RightBg;
    public CustomToggle m_Tog_Item;
    public CustomToggle m_Tog_Pet;
    public CustomToggle m_Tog_Coin;
    public CustomToggle m_Tog_Class4;
    public Com_Back m_Com_Back;
    public Com_PetSelect m_Com_PetSelect;
    public GameObject m_Obj_Coin;
    public TextMeshProUGUI m_Txt_Money;
    public GameObject m_Obj_NumKey;
    public CustomButton m_Btn_Delete;
    public CustomButton m_Btn_ConfirmCoin;
    public CustomButton m_Btn_PutOn;
    public Com_Currency m_Currency;
    public GameObject m_Obj_CreateOrder;
    public Button m_Btn_CreateOrderBg;
    public CustomButton m_Btn_CloseEx;
    public TextMeshProUGUI m_Txt_PhoneNum;
    public TMP_InputField m_ITxt_InputQQ;
    public TMP_InputField m_ITxt_InputName;
    public TMP_InputField m_ITxt_InputPayAccount;
    public TMP_InputField m_ITxt_InputPayNum;
    /// <summary>
    /// Shows the tax computed from the sale price; OnClickCommitBtn reads its IsFlag and m_Num.
    /// </summary>
    public Com_Money m_Com_Tax;
    public CustomButton m_Btn_Commit;
    #region InitGeneralObjects
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// Looks up the ReferenceCollector on the given object. When none is attached, nothing is bound
    /// and every field keeps its previous value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// Binds by position, so indices 0 to 37 must match the prefab collector's entry order. A
    /// mismatched entry gives a null field from the failed as-cast rather than an exception here.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_Bg = objs[0] as Button;
        this.m_Btn_Close = objs[1] as CustomButton;
        this.m_Txt_Title = objs[2] as TextMeshProUGUI;
        this.m_Obj_TabList = objs[3] as GameObject;
        this.m_Tog_Tab_1 = objs[4] as CustomToggle;
        this.m_Tog_Tab_2 = objs[5] as CustomToggle;
        this.m_Tog_Tab_3 = objs[6] as CustomToggle;
        this.m_Tog_Tab_4 = objs[7] as CustomToggle;
        this.m_Tog_Tab_5 = objs[8] as CustomToggle;
        // Entries 9, 11, 19, 20, 27 and 36 are ExportUI roots. Each gets a fresh helper that binds
        // its own children from that entry.
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
        this.m_Obj_Default = objs[10] as GameObject;
        this.m_Com_PetAndItem = new Com_PetAndItem();
        this.m_Com_PetAndItem.InitGeneralObjects(objs[11] as ExportUI);
        this.m_URollv_SellList = objs[12] as ScrollRect;
        this.m_Btn_CreateOrder = objs[13] as CustomButton;
        this.m_Obj_RightBg = objs[14] as GameObject;
        this.m_Tog_Item = objs[15] as CustomToggle;
        this.m_Tog_Pet = objs[16] as CustomToggle;
        this.m_Tog_Coin = objs[17] as CustomToggle;
        this.m_Tog_Class4 = objs[18] as CustomToggle;
        this.m_Com_Back = new Com_Back();
        this.m_Com_Back.InitGeneralObjects(objs[19] as ExportUI);
        this.m_Com_PetSelect = new Com_PetSelect();
        this.m_Com_PetSelect.InitGeneralObjects(objs[20] as ExportUI);
        this.m_Obj_Coin = objs[21] as GameObject;
        this.m_Txt_Money = objs[22] as TextMeshProUGUI;
        this.m_Obj_NumKey = objs[23] as GameObject;
        this.m_Btn_Delete = objs[24] as CustomButton;
        this.m_Btn_ConfirmCoin = objs[25] as CustomButton;
        this.m_Btn_PutOn = objs[26] as CustomButton;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(objs[27] as ExportUI);
        this.m_Obj_CreateOrder = objs[28] as GameObject;
        this.m_Btn_CreateOrderBg = objs[29] as Button;
        this.m_Btn_CloseEx = objs[30] as CustomButton;
        this.m_Txt_PhoneNum = objs[31] as TextMeshProUGUI;
        this.m_ITxt_InputQQ = objs[32] as TMP_InputField;
        this.m_ITxt_InputName = objs[33] as TMP_InputField;
        this.m_ITxt_InputPayAccount = objs[34] as TMP_InputField;
        this.m_ITxt_InputPayNum = objs[35] as TMP_InputField;
        this.m_Com_Tax = new Com_Money();
        this.m_Com_Tax.InitGeneralObjects(objs[36] as ExportUI);
        this.m_Btn_Commit = objs[37] as CustomButton;
    }

    /// <summary>
    /// Calls ClearGeneralObjects on each helper before dropping it, so it must follow a successful
    /// InitGeneralObjects. On an unbound panel the helper fields are null and these calls throw.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        m_Obj_Default = null;
        this.m_Com_PetAndItem.ClearGeneralObjects();
        this.m_Com_PetAndItem = null;
        m_URollv_SellList = null;
        m_Btn_CreateOrder = null;
        m_Obj_RightBg = null;
        m_Tog_Item = null;
        m_Tog_Pet = null;
        m_Tog_Coin = null;
        m_Tog_Class4 = null;
        this.m_Com_Back.ClearGeneralObjects();
        this.m_Com_Back = null;
        this.m_Com_PetSelect.ClearGeneralObjects();
        this.m_Com_PetSelect = null;
        m_Obj_Coin = null;
        m_Txt_Money = null;
        m_Obj_NumKey = null;
        m_Btn_Delete = null;
        m_Btn_ConfirmCoin = null;
        m_Btn_PutOn = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
        m_Obj_CreateOrder = null;
        m_Btn_CreateOrderBg = null;
        m_Btn_CloseEx = null;
        m_Txt_PhoneNum = null;
        m_ITxt_InputQQ = null;
        m_ITxt_InputName = null;
        m_ITxt_InputPayAccount = null;
        m_ITxt_InputPayNum = null;
        this.m_Com_Tax.ClearGeneralObjects();
        this.m_Com_Tax = null;
        m_Btn_Commit = null;
    }
    #endregion
}
