/*
 * Runs the resource download panel. It binds its UI references by fixed index, fills up to four
 * reward slots from common reward config entry 1, and mirrors the HotfixUpdateManager state into
 * the progress bar, texts and buttons. The start button has two roles: it resumes the download
 * until a Complete state has been seen, and after that it requests the download reward for the
 * stored uid. Player-data change events for that uid refresh the claim buttons once the download
 * is complete. OnShow subscribes to the update and player-data events, and OnDestroy releases
 * both.
 */
using cfg;
using cfg.Other;
using Hotfix.Core;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Core;

public class DownloadResPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/downloadrespanel.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_CloseEx;

    public Com_Line1 m_Com_Line1;
    public TextMeshProUGUI m_Txt_Describe;
    public TextMeshProUGUI m_Txt_Msg;
    public Slider m_Sld_Status;
    public TextMeshProUGUI m_Txt_Status;

    public Com_Line2 m_Com_Line2;
    public Com_Item m_Com_Item1;
    public Com_Item m_Com_Item2;
    public Com_Item m_Com_Item3;
    public Com_Item m_Com_Item4;

    public GameObject m_Obj_Btns;
    public CustomButton m_Btn_Start;
    public CustomButton m_Btn_Pause;
    public CustomButton m_Btn_CanNotClick;

    /// <summary>
    /// Uid given to Open(string); used for every player-data lookup and to filter player-data
    /// change events.
    /// </summary>
    private string m_Uid;
    private Dictionary<int, Com_Item> rewardBtns;
    /// <summary>
    /// Handle returned by the StateChangeEvent subscription; destroying it in OnDestroy stops
    /// further OnUpdataResource calls.
    /// </summary>
    private MEventHandle m_UpdataEvent;
    /// <summary>
    /// Set when a Complete state arrives. It switches OnClickStartBtn from resuming to claiming and
    /// gates OnPlayerDataChange. OnDestroy resets it.
    /// </summary>
    private bool updataComplete;

    /// <summary>
    /// The four reward slots in order, so award index i, slot i and button SignInt i all refer to
    /// the same entry.
    /// </summary>
    private Com_Item[] m_Com_Items;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) InitGeneralObjects(collector);
    }

    /// <summary>
    /// ReferenceMap entries 0 to 15 must be in the same order as the prefab's collector; a mismatch
    /// makes the as-casts yield null or the wrong component.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Btn_CloseEx = objs[1] as CustomButton;

        m_Com_Line1 = new Com_Line1();
        m_Com_Line1.InitGeneralObjects(objs[2] as ExportUI);
        m_Txt_Describe = objs[3] as TextMeshProUGUI;
        m_Txt_Msg = objs[4] as TextMeshProUGUI;
        m_Sld_Status = objs[5] as Slider;
        m_Txt_Status = objs[6] as TextMeshProUGUI;

        m_Com_Line2 = new Com_Line2();
        m_Com_Line2.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_Item1 = new Com_Item();
        m_Com_Item1.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_Item2 = new Com_Item();
        m_Com_Item2.InitGeneralObjects(objs[9] as ExportUI);
        m_Com_Item3 = new Com_Item();
        m_Com_Item3.InitGeneralObjects(objs[10] as ExportUI);
        m_Com_Item4 = new Com_Item();
        m_Com_Item4.InitGeneralObjects(objs[11] as ExportUI);
        m_Obj_Btns = objs[12] as GameObject;
        m_Btn_Start = objs[13] as CustomButton;
        m_Btn_Pause = objs[14] as CustomButton;
        m_Btn_CanNotClick = objs[15] as CustomButton;
    }

    /// <summary>
    /// Calls ClearGeneralObjects on each child component before dropping it, so it must only run
    /// after InitGeneralObjects has created those children.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_CloseEx = null;

        m_Com_Line1.ClearGeneralObjects();
        m_Com_Line1 = null;
        m_Txt_Describe = null;
        m_Txt_Msg = null;
        m_Sld_Status = null;
        m_Txt_Status = null;

        m_Com_Line2.ClearGeneralObjects();
        m_Com_Line2 = null;
        m_Com_Item1.ClearGeneralObjects();
        m_Com_Item1 = null;
        m_Com_Item2.ClearGeneralObjects();
        m_Com_Item2 = null;
        m_Com_Item3.ClearGeneralObjects();
        m_Com_Item3 = null;
        m_Com_Item4.ClearGeneralObjects();
        m_Com_Item4 = null;

        m_Obj_Btns = null;
        m_Btn_Start = null;
        m_Btn_Pause = null;
        m_Btn_CanNotClick = null;
    }


    public DownloadResPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0) { }

    /// <summary>
    /// The uid is stored before the base Open, so player-data lookups made while the panel shows
    /// use it.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_CloseEx.onClick.AddListener(Close);
        m_UpdataEvent = Manager<HotfixUpdateManager>.Instance.StateChangeEvent.Add(OnUpdataResource);
        rewardBtns = new Dictionary<int, Com_Item>();
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChange;


        // All slots start hidden, and only those matched by an award entry are shown below.
        // SignInt carries the slot index to OnClickItems.
        m_Com_Items = new Com_Item[] { m_Com_Item1, m_Com_Item2, m_Com_Item3, m_Com_Item4 };
        for (int i = 0; i < m_Com_Items.Length; i++)
        {
            m_Com_Items[i].collector.gameObject.SetActive(false);
            m_Com_Items[i].m_Button.SignInt = i;
            m_Com_Items[i].m_Button.SetClickListener(OnClickItems);
        }

        // Awards fill slots by position, so config 1 must have at most four awards. Type 1 reads
        // item config, Type 3 reads currency config, and any other type leaves the slot visible
        // without data.
        CommonRewardConfig config = Manager<ConfigManager>.Instance.GetTbCommonRewardConfig().GetOrDefault(1);
        for (int i = 0; config != null && i < config.Award.Count; i++)
        {
            var info = config.Award[i];
            var item = m_Com_Items[i];
            item.collector.gameObject.SetActive(true);
            if (info.Type == 1)
            {
                item.SetDataById(info.Id, info.Count, true);
                var cfg = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Id);
                if (cfg != null) item.m_Txt_Name.text = cfg.Secretname;
            }
            else if (info.Type == 3)
            {
                var cfg = Manager<ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault(info.Id);
                if (cfg != null)
                {
                    item.SetCurrenyData(cfg.Image, info.Count);
                    item.m_Txt_Name.text = cfg.Name;
                }
                else
                {
                    item.SetEmpty();
                }

            }
        }
        // Applies the current state at once, so the panel is correct before the first change
        // event.
        OnUpdataResource(Manager<HotfixUpdateManager>.Instance.curState);
        m_Btn_Start.onClick.AddListener(OnClickStartBtn);
        // Pause is only forwarded to the update manager; the buttons change only through
        // OnUpdataResource.
        m_Btn_Pause.onClick.AddListener(() => { Manager<HotfixUpdateManager>.Instance.PauseLoad(); });
    }

    protected override void OnDestroy()
    {
        foreach(var item in rewardBtns.Values)
        {
            item.ClearGeneralObjects();
        }
        rewardBtns = null;
        updataComplete = false;
        m_UpdataEvent.Destroy();
        m_UpdataEvent = null;
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChange;
    }

    private void OnClickItems(CustomButton btn)
    {
        var signInt = btn.SignInt;
        // SignInt is also the award index in config 1. Only item awards (Type 1) open the item
        // template; currency slots do nothing on click.
        var rewardItemCfg = Manager<ConfigManager>.Instance.GetTbCommonRewardConfig().GetOrDefault(1).Award[signInt];
        if(rewardItemCfg.Type == 1)
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(rewardItemCfg.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        }
    }

    /// <summary>
    /// Runs with the current state from OnShow and on every StateChangeEvent. Start shows while
    /// waiting or paused, and Pause shows while downloading. Complete forces the bar to full and
    /// shows Start (to claim) or the disabled button when downloadResAward is 1. Any other state
    /// hides the whole button row.
    /// </summary>
    private void OnUpdataResource(HotfixUpdateState state)
    {
        m_Txt_Msg.text = state.CurMsg;
        m_Txt_Describe.text = string.Format("下载将消耗<color=#F6DC64>{0}M流量</color>(WIFI下自动启动)", state.TotalWaitUpdateFileSize);
        m_Obj_Btns.SetActive(true);
        m_Sld_Status.value = state.CurProgress;
        // CurProgress is a 0 to 1 fraction, for example 0.4567 shows as "45.67%".
        m_Txt_Status.text = (state.CurProgress * 100).ToString("F2") + "%";
        if (state.State == EInnerUpdateState.WaitDownLoad || state.State == EInnerUpdateState.PauseDownLoading)
        {
            m_Btn_Start.Title.text = "开始下载";
            m_Btn_Start.gameObject.SetActive(true);
            m_Btn_Pause.gameObject.SetActive(false);
            m_Btn_CanNotClick.gameObject.SetActive(false); 
        }
        else if(state.State == EInnerUpdateState.DownLoading)
        {
            m_Btn_Start.gameObject.SetActive(false);
            m_Btn_Pause.gameObject.SetActive(true);
            m_Btn_CanNotClick.gameObject.SetActive(false);
        }
        else if(state.State == EInnerUpdateState.Complete)
        {
            updataComplete = true;
            var playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
            m_Btn_Pause.gameObject.SetActive(false);
            // Resets the slider range so a value of 1 always reads as full.
            m_Sld_Status.minValue = 0;
            m_Sld_Status.maxValue = 1;
            m_Sld_Status.value = 1;
            m_Txt_Status.text = "100%";
            if (playerData.downloadResAward == 1)
            {
                m_Btn_Start.gameObject.SetActive(false);
                m_Btn_CanNotClick.gameObject.SetActive(true);
            }
            else
            {
                m_Btn_Start.Title.text = "领取奖励";
                m_Btn_Start.gameObject.SetActive(true);
                m_Btn_CanNotClick.gameObject.SetActive(false);
            }
        }
        else
        {
            m_Obj_Btns.SetActive(false);
        }
    }

    /// <summary>
    /// Before Complete, a press resumes the download. After Complete, it sends the reward request
    /// only while downloadResAward is 0, and does nothing once the reward is claimed.
    /// </summary>
    private void OnClickStartBtn()
    {
        if (updataComplete)
        {
            var playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
            if (playerData.downloadResAward == 0) Manager<RoleManager>.Instance.SendResetBp("资源下载", m_Uid);
            else return;
        }
        else Manager<HotfixUpdateManager>.Instance.ResumeLoad();
    }

    /// <summary>
    /// Ignores other uids and anything before completion; otherwise it repeats the button choice of
    /// the Complete branch in OnUpdataResource.
    /// </summary>
    private void OnPlayerDataChange(string uid)
    {
        if (uid != m_Uid) return;
        if (updataComplete)
        {
            var playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
            if (playerData.downloadResAward == 1)
            {
                m_Btn_Start.gameObject.SetActive(false);
                m_Btn_CanNotClick.gameObject.SetActive(true);
            }
            else
            {
                m_Btn_Start.Title.text = "领取奖励";
                m_Btn_Start.gameObject.SetActive(true);
                m_Btn_CanNotClick.gameObject.SetActive(false);
            }
        }
    }
}
