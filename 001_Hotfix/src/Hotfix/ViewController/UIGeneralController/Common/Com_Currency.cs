/*
 * Shows a player's currency balances in a shared header widget and routes clicks on them to tip
 * popups, recharge panels or server requests. InitGeneralObjects binds the prefab's references by
 * index and then runs OnInit. OnInit wires the buttons, subscribes OnGoldChanged to
 * PlayerDataHolder's gold event, fills every text once and asks RoleManager for a player update.
 * Each refresh reads one player record, chosen by m_Uid or, when that is empty, by the selected
 * player. ClearGeneralObjects removes that handler before dropping the references.
 */
using Google.Protobuf.Collections;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class Com_Currency : IUIGeneral
{
    /// <summary>
    /// Player whose balances are shown. When it is empty, OnGoldChanged falls back to
    /// PlayerDataHolder.SelectPlayerUid and stores that uid here.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// RESPATH is the prefab path returned by GetResPath. collector is the ReferenceCollector whose
    /// ReferenceMap supplied the fields below.
    /// </summary>
    public ReferenceCollector collector = null; public const string RESPATH = "assets/res/prefabs/ui/common/old/com_currency.prefab";
    
    /// <summary>
    /// Filled by InitGeneralObjects from ReferenceMap slots 0 to 37 in declaration order, and reset
    /// to null by ClearGeneralObjects.
    /// </summary>
    public UnityEngine.RectTransform m_Tran_Main; public UnityEngine.UI.Button m_Btn_More; public UnityEngine.UI.Button m_Btn_GoldAll; public TMPro.TextMeshProUGUI m_Txt_GoldAll; public UnityEngine.UI.Button m_Btn_CrystalLock; public TMPro.TextMeshProUGUI m_Txt_CrystalLock; public UnityEngine.UI.Button m_Btn_Crystal; public TMPro.TextMeshProUGUI m_Txt_Crystal; public CustomButton m_Btn_CrystalAdd; public UnityEngine.UI.Button m_Btn_MagicCore; public TMPro.TextMeshProUGUI m_Txt_MagicCore; public CustomButton m_Btn_MagicCoreAdd; public UnityEngine.GameObject m_Obj_MoreTips; public UnityEngine.UI.Button m_Btn_MoreTipsClose; public UnityEngine.UI.Button m_Btn_Vigor; public TMPro.TextMeshProUGUI m_Txt_Vigor; public CustomButton m_Btn_VigorAdd; public UnityEngine.UI.Button m_Btn_AreaTime; public TMPro.TextMeshProUGUI m_Txt_AreaTime; public CustomButton m_Btn_AreaTimeAdd; public UnityEngine.UI.Button m_Btn_Integral; public TMPro.TextMeshProUGUI m_Txt_Integral; public CustomButton m_Btn_IntegralAdd; public UnityEngine.UI.Button m_Btn_FamilyContribute; public TMPro.TextMeshProUGUI m_Txt_FamilyContribute; public CustomButton m_Btn_FamilyContributeAdd; public UnityEngine.UI.Button m_Btn_FlurryGold; public TMPro.TextMeshProUGUI m_Txt_FlurryGold; public CustomButton m_Btn_FlurryGoldAdd; public UnityEngine.UI.Button m_Btn_CommemorativeCoin; public TMPro.TextMeshProUGUI m_Txt_CommemorativeCoin; public CustomButton m_Btn_CommemorativeCoinAdd; public UnityEngine.UI.Button m_Btn_ShenMi; public TMPro.TextMeshProUGUI m_Txt_ShenMi; public UnityEngine.UI.Button m_Btn_Gold; public TMPro.TextMeshProUGUI m_Txt_Gold; public UnityEngine.UI.Button m_Btn_UnBindGold; public TMPro.TextMeshProUGUI m_Txt_UnBindGold; 
    /// <summary>
    /// Stores the uid before refreshing because OnGoldChanged reads m_Uid, not its argument.
    /// </summary>
    public void SetUid(string uid)
    {
        m_Uid = uid;
        OnGoldChanged(uid);
    }

    /// <summary>
    /// Handler for PlayerDataHolder.OnGoldChanged and the common refresh path. It picks the player
    /// through m_Uid, so the uid argument does not change which record is shown. Every text is
    /// redrawn from one lookup, and ShowAreaTime repeats the lookup for the area-time text.
    /// </summary>
    private void OnGoldChanged(string uid)
    {
        // An unset uid becomes the selected player and stays stored. Later refreshes keep showing
        // that player until SetUid changes it.
        if (string.IsNullOrEmpty(m_Uid))
        {
            m_Uid = PlayerDataHolder.SelectPlayerUid;
        }
        var player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_Txt_MagicCore.text = player.MagicCore.ToString();
        m_Txt_Crystal.text = player.crystal.ToString();
        // Combined total of both gold kinds. For example, gold 100 and unBindGold 50 show 150.
        m_Txt_GoldAll.text = (player.gold + player.unBindGold).ToString();
        m_Txt_Gold.text = player.gold.ToString();
        m_Txt_UnBindGold.text = player.unBindGold.ToString();
        m_Txt_Integral.text = player.integralNum.ToString();
        // Shown as the current amount over the daily amount, for example 30/120.
        m_Txt_Vigor.text = player.vigor + "/" + player.dayVigor;
        m_Txt_FamilyContribute.text = player.FamilyContribute.ToString();
        m_Txt_FlurryGold.text = player.FlurryScore.ToString();
        m_Txt_CommemorativeCoin.text = player.testCommemorativeCoin.ToString();
        ShowAreaTime();
    }
    

    /// <summary>
    /// Opens the recharge panel for the uid currently shown, not for the selected player.
    /// </summary>
    private void OnClickMagicCoreAddCallback()
    {
        UIManager.GetUIPanel<MagicCoreRechargePanel>().Open(m_Uid);
    }

    private void OnClickCrystalAddCallback()
    {
        // Hands ItemManager the fixed source id 4. IntegralAdd passes 13 in the same way.
        Manager<ItemManager>.Instance.GoToSource(4);
    }

    /// <summary>
    /// The combined gold button opens the popup in its gold layout (type 1), which lists the two
    /// gold kinds separately.
    /// </summary>
    private void OnClickGoldAllCallback()
    {
        ShowMoreInfoByType(1);
    }

    private void OnClickGoldCallback()
    {
        ShowMoreTip(PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
    }

    private void OnClickUnBindGoldCallback()
    {
        ShowMoreTip(PROTO_CURRENCY.PROTO_CURRENCY_COINS);
    }

    private void OnClickVigorCallback()
    {
        ShowMoreTip(PROTO_CURRENCY.PROTO_CURRENCY_CARD);
    }

    /// <summary>
    /// The crystal and magic core tips anchor to their own buttons with zero offsets. The other
    /// entries go through ShowMoreTip, which anchors to the popup.
    /// </summary>
    private void OnClickCrystalCallback()
    {
        Manager<RoleManager>.Instance.ShowMoneyTips(PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, m_Btn_Crystal.transform.rectTransform(), 0, 0, Vector2.up);
    }

    private void OnClickMagicCoreCallback()
    {
        Manager<RoleManager>.Instance.ShowMoneyTips(PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE, m_Btn_MagicCore.transform.rectTransform(), 0, 0, Vector2.up);
    }

    private void OnClickIntegralCallback()
    {
        ShowMoreTip(PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT);
    }

    private void OnClickIntegralAddCallback()
    {
        Manager<ItemManager>.Instance.GoToSource(13);
    }

    private void OnClickAreaTimeCallback()
    {
        ShowMoreTip(PROTO_CURRENCY.PROTO_CURRENCY_AREA_TIME);
    }

    void OnClcikFamilyContributeCallback()
    {
        ShowMoreTip(PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE);
    }

    void OnClickFlurryGoldCallback()
    {
        ShowMoreTip(PROTO_CURRENCY.PROTO_CURRENCY_FLURRY_GOLD);
    }
    void OnClickCommemorativeCoinCallback()
    {
        ShowMoreTip(PROTO_CURRENCY.PROTO_CURRENCY_BETA_COIN);
    }

    /// <summary>
    /// Shared by the entries inside the popup. The tip is placed against m_Obj_MoreTips and passes
    /// 145, 0, where the crystal and magic core tips pass 0, 0.
    /// </summary>
    private void ShowMoreTip(PROTO_CURRENCY curr)
    {
        Manager<RoleManager>.Instance.ShowMoneyTips(curr, m_Obj_MoreTips.transform.rectTransform(), 145, 0, Vector2.up);
    }

    /// <summary>
    /// The more button opens the popup in its general layout (type 0).
    /// </summary>
    private void OnClickMoreCallback()
    {
        ShowMoreInfoByType(0);
    }

    private void OnClickMoreTipsCloseCallback()
    {
        m_Obj_MoreTips.SetActive(false);
    }

    /// <summary>
    /// Lays out the shared popup before showing it. Type 0 shows integral, vigor, area time, family
    /// contribute, commemorative coin and flurry gold, and hides both gold entries. Type 1 shows
    /// only the two gold entries and also hides ShenMi, which type 0 leaves as it was. Each layout
    /// moves the popup to its own anchored position. Any other type shows the popup with whatever
    /// layout it last had.
    /// </summary>
    private void ShowMoreInfoByType(int type)
    {
        if (type == 0)
        {
            m_Btn_Integral.gameObject.SetActive(true);
            m_Btn_Vigor.gameObject.SetActive(true);
            m_Btn_AreaTime.gameObject.SetActive(true);
            m_Btn_Gold.gameObject.SetActive(false);
            m_Btn_UnBindGold.gameObject.SetActive(false);
            m_Btn_FamilyContribute.gameObject.SetActive(true);
            m_Btn_CommemorativeCoin.gameObject.SetActive(true);
            m_Btn_FlurryGold.gameObject.SetActive(true);
            m_Obj_MoreTips.transform.rectTransform().anchoredPosition = new Vector2(-244, -45);
        }
        else if (type == 1)
        {
            m_Btn_Integral.gameObject.SetActive(false);
            m_Btn_ShenMi.gameObject.SetActive(false);
            m_Btn_Vigor.gameObject.SetActive(false);
            m_Btn_AreaTime.gameObject.SetActive(false);
            m_Btn_Gold.gameObject.SetActive(true);
            m_Btn_UnBindGold.gameObject.SetActive(true);
            m_Btn_FamilyContribute.gameObject.SetActive(false);
            m_Btn_CommemorativeCoin.gameObject.SetActive(false);
            m_Btn_FlurryGold.gameObject.SetActive(false);
            m_Obj_MoreTips.transform.rectTransform().anchoredPosition = new Vector2(-69, -45);
        }
        m_Obj_MoreTips.SetActive(true);
    }

    /// <summary>
    /// Asks RoleManager for an area-time currency exchange for the shown player, with 0 as the
    /// final argument.
    /// </summary>
    private void OnClickAreaTimeAdd()
    {
        Manager<RoleManager>.Instance.SendCurrencyExchange(m_Uid, "获取信息",
            PROTO_CURRENCY.PROTO_CURRENCY_AREA_TIME, 0);
    }

    /// <summary>
    /// Reads areaTime as minutes and prints whole hours and minutes, folding days into hours. For
    /// example, 1530 minutes is 1 day 1 hour 30 minutes and shows 25:30, and 5 minutes shows 00:05.
    /// Only the first two format arguments appear in the output.
    /// </summary>
    private void ShowAreaTime()
    {
        var player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        TimeSpan ts = new TimeSpan(0, player.areaTime, 0);
        m_Txt_AreaTime.text = string.Format("{0:D2}:{1:D2}",ts.Days*24 +ts.Hours, ts.Minutes, ts.Seconds);
    }

    /// <summary>
    /// Runs once the references are bound. With no main player uid it returns before subscribing or
    /// wiring anything, so no button responds and the texts are not filled.
    /// </summary>
    void OnInit()
    {
        if (string.IsNullOrEmpty(PlayerDataHolder.MainPlayerUid))
        {
            return;
        }
        // This subscription is paired with the removal in OnClear.
        PlayerDataHolder.OnGoldChanged += OnGoldChanged;
        m_Btn_MagicCore.onClick.AddListener(OnClickMagicCoreCallback);
        m_Btn_MagicCoreAdd.onClick.AddListener(OnClickMagicCoreAddCallback);
        m_Btn_Crystal.onClick.AddListener(OnClickCrystalCallback);
        m_Btn_CrystalAdd.onClick.AddListener(OnClickCrystalAddCallback);
        m_Btn_GoldAll.onClick.AddListener(OnClickGoldAllCallback);
        m_Btn_Gold.onClick.AddListener(OnClickGoldCallback);
        m_Btn_UnBindGold.onClick.AddListener(OnClickUnBindGoldCallback);
        m_Btn_More.onClick.AddListener(OnClickMoreCallback);
        m_Btn_MoreTipsClose.onClick.AddListener(OnClickMoreTipsCloseCallback);
        m_Btn_Integral.onClick.AddListener(OnClickIntegralCallback);
        m_Btn_IntegralAdd.onClick.AddListener(OnClickIntegralAddCallback);
        m_Btn_Vigor.onClick.AddListener(OnClickVigorCallback);
        m_Btn_FamilyContribute.onClick.AddListener(OnClcikFamilyContributeCallback);
        m_Btn_FlurryGold.onClick.AddListener(OnClickFlurryGoldCallback);
        m_Btn_CommemorativeCoin.onClick.AddListener(OnClickCommemorativeCoinCallback);
        // The lambda reads m_Uid at click time, so a SetUid call made after init still applies.
        m_Btn_VigorAdd.onClick.AddListener(()=> 
        {
            Manager<RoleManager>.Instance.SendOpenVigor(m_Uid);
        });
        m_Btn_AreaTime.onClick.AddListener(OnClickAreaTimeCallback);
        m_Btn_AreaTimeAdd.onClick.AddListener(OnClickAreaTimeAdd);
        // First fill. If SetUid has not run yet, this picks the selected player through the
        // fallback in OnGoldChanged.
        OnGoldChanged(m_Uid);
        Manager<RoleManager>.Instance.SendPlayerUpdate((int) Event_PlayerUpdateType.Boost);
    }

    void OnClear()
    {
        // Removes the handler added in OnInit.
        PlayerDataHolder.OnGoldChanged -= OnGoldChanged;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Entry point that takes the prefab instance. It does nothing when the object has no
    /// ReferenceCollector.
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
    /// Binds each field by a fixed index into ReferenceMap, so the prefab's reference order must
    /// match these indexes. An entry of the wrong type becomes null through the as cast. OnInit
    /// runs last because it uses these fields.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var col_objs = collector.ReferenceMap;
        m_Tran_Main = col_objs[0] as UnityEngine.RectTransform;
        m_Btn_More = col_objs[1] as UnityEngine.UI.Button;
        m_Btn_GoldAll = col_objs[2] as UnityEngine.UI.Button;
        m_Txt_GoldAll = col_objs[3] as TMPro.TextMeshProUGUI;
        m_Btn_CrystalLock = col_objs[4] as UnityEngine.UI.Button;
        m_Txt_CrystalLock = col_objs[5] as TMPro.TextMeshProUGUI;
        m_Btn_Crystal = col_objs[6] as UnityEngine.UI.Button;
        m_Txt_Crystal = col_objs[7] as TMPro.TextMeshProUGUI;
        m_Btn_CrystalAdd = col_objs[8] as CustomButton;
        m_Btn_MagicCore = col_objs[9] as UnityEngine.UI.Button;
        m_Txt_MagicCore = col_objs[10] as TMPro.TextMeshProUGUI;
        m_Btn_MagicCoreAdd = col_objs[11] as CustomButton;
        m_Obj_MoreTips = col_objs[12] as UnityEngine.GameObject;
        m_Btn_MoreTipsClose = col_objs[13] as UnityEngine.UI.Button;
        m_Btn_Vigor = col_objs[14] as UnityEngine.UI.Button;
        m_Txt_Vigor = col_objs[15] as TMPro.TextMeshProUGUI;
        m_Btn_VigorAdd = col_objs[16] as CustomButton;
        m_Btn_AreaTime = col_objs[17] as UnityEngine.UI.Button;
        m_Txt_AreaTime = col_objs[18] as TMPro.TextMeshProUGUI;
        m_Btn_AreaTimeAdd = col_objs[19] as CustomButton;
        m_Btn_Integral = col_objs[20] as UnityEngine.UI.Button;
        m_Txt_Integral = col_objs[21] as TMPro.TextMeshProUGUI;
        m_Btn_IntegralAdd = col_objs[22] as CustomButton;
        m_Btn_FamilyContribute = col_objs[23] as UnityEngine.UI.Button;
        m_Txt_FamilyContribute = col_objs[24] as TMPro.TextMeshProUGUI;
        m_Btn_FamilyContributeAdd = col_objs[25] as CustomButton;
        m_Btn_FlurryGold = col_objs[26] as UnityEngine.UI.Button;
        m_Txt_FlurryGold = col_objs[27] as TMPro.TextMeshProUGUI;
        m_Btn_FlurryGoldAdd = col_objs[28] as CustomButton;
        m_Btn_CommemorativeCoin = col_objs[29] as UnityEngine.UI.Button;
        m_Txt_CommemorativeCoin = col_objs[30] as TMPro.TextMeshProUGUI;
        m_Btn_CommemorativeCoinAdd = col_objs[31] as CustomButton;
        m_Btn_ShenMi = col_objs[32] as UnityEngine.UI.Button;
        m_Txt_ShenMi = col_objs[33] as TMPro.TextMeshProUGUI;
        m_Btn_Gold = col_objs[34] as UnityEngine.UI.Button;
        m_Txt_Gold = col_objs[35] as TMPro.TextMeshProUGUI;
        m_Btn_UnBindGold = col_objs[36] as UnityEngine.UI.Button;
        m_Txt_UnBindGold = col_objs[37] as TMPro.TextMeshProUGUI;
        
        OnInit();
    }

    /// <summary>
    /// Unsubscribes first, then drops the collector and every bound reference.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        
        m_Tran_Main = null;m_Btn_More = null;m_Btn_GoldAll = null;m_Txt_GoldAll = null;m_Btn_CrystalLock = null;m_Txt_CrystalLock = null;m_Btn_Crystal = null;m_Txt_Crystal = null;m_Btn_CrystalAdd = null;m_Btn_MagicCore = null;m_Txt_MagicCore = null;m_Btn_MagicCoreAdd = null;m_Obj_MoreTips = null;m_Btn_MoreTipsClose = null;m_Btn_Vigor = null;m_Txt_Vigor = null;m_Btn_VigorAdd = null;m_Btn_AreaTime = null;m_Txt_AreaTime = null;m_Btn_AreaTimeAdd = null;m_Btn_Integral = null;m_Txt_Integral = null;m_Btn_IntegralAdd = null;m_Btn_FamilyContribute = null;m_Txt_FamilyContribute = null;m_Btn_FamilyContributeAdd = null;m_Btn_FlurryGold = null;m_Txt_FlurryGold = null;m_Btn_FlurryGoldAdd = null;m_Btn_CommemorativeCoin = null;m_Txt_CommemorativeCoin = null;m_Btn_CommemorativeCoinAdd = null;m_Btn_ShenMi = null;m_Txt_ShenMi = null;m_Btn_Gold = null;m_Txt_Gold = null;m_Btn_UnBindGold = null;m_Txt_UnBindGold = null;
    }
}
