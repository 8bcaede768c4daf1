/*
 * Shows an activity ranking: an end-time countdown, a scrolling rank list, the viewed player's own
 * rank row and three top-reward buttons. Open(info) keeps the activity message, and OnShow
 * subscribes to activity events, wires the buttons and grid, gives Com_Mulit a uid-change callback
 * and calls RefreshUI. Picking another uid sends an activity request. The UpgradeActivity event
 * that comes back replaces m_Info, and RefreshUI then redraws the countdown, the list and the own
 * row. The countdown timer and the per-cell row cache live until OnDestroy.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

using System.Collections.Generic;
using System;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using Google.Protobuf;

public class UpgradeActivityPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/upgradeactivitypanel.prefab";
    public ReferenceCollector collector;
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
    public TextMeshProUGUI m_Txt_EndTime;
    public Com_TipBtn m_Com_TipBtn;
    public GameObject m_Obj_Rank;
    public LoopGridScroll m_GRoll_RankList;
    public Com_RankListPrefab m_Com_LevelRankListPrefab;
    public GameObject m_Obj_RankEmpty;
    public Image m_Img_OnerRankingImage;
    public TextMeshProUGUI m_Txt_OnerOneText;
    public TextMeshProUGUI m_Txt_OnerTwoText;
    public TextMeshProUGUI m_Txt_OnerThreeText;
    public TextMeshProUGUI m_Txt_OnerFourText;
    public CustomButton m_Btn_One;
    public CustomButton m_Btn_Two;
    public CustomButton m_Btn_Three;
    public Com_Currency m_Currency;

    private Proto_SC_Activity m_Info;
    private Dictionary<int, Com_RankListPrefab> m_RankDic;
    private Timer m_Time;
    private string m_Uid;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refObject = collectorObj.GetComponent<ReferenceCollector>();
        if (refObject != null)
        {
            this.InitGeneralObjects(refObject);
        }
    }

    /// <summary>
    /// References are taken by fixed index from ReferenceMap, so this order must match the prefab's
    /// collector; slots 8, 11, 14 and 24 are composite widgets wrapped in their own component
    /// objects.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiObjs = collector.ReferenceMap;
        this.m_Btn_Close = uiObjs[0] as CustomButton;
        this.m_Txt_Title = uiObjs[1] as TextMeshProUGUI;
        this.m_Obj_TabList = uiObjs[2] as GameObject;
        this.m_Tog_Tab_1 = uiObjs[3] as CustomToggle;
        this.m_Tog_Tab_2 = uiObjs[4] as CustomToggle;
        this.m_Tog_Tab_3 = uiObjs[5] as CustomToggle;
        this.m_Tog_Tab_4 = uiObjs[6] as CustomToggle;
        this.m_Tog_Tab_5 = uiObjs[7] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(uiObjs[8] as ExportUI);
        this.m_Obj_Default = uiObjs[9] as GameObject;
        this.m_Txt_EndTime = uiObjs[10] as TextMeshProUGUI;
        this.m_Com_TipBtn = new Com_TipBtn();
        this.m_Com_TipBtn.InitGeneralObjects(uiObjs[11] as ExportUI);
        this.m_Obj_Rank = uiObjs[12] as GameObject;
        this.m_GRoll_RankList = uiObjs[13] as LoopGridScroll;
        this.m_Com_LevelRankListPrefab = new Com_RankListPrefab();
        this.m_Com_LevelRankListPrefab.InitGeneralObjects(uiObjs[14] as ExportUI);
        this.m_Obj_RankEmpty = uiObjs[15] as GameObject;
        this.m_Img_OnerRankingImage = uiObjs[16] as Image;
        this.m_Txt_OnerOneText = uiObjs[17] as TextMeshProUGUI;
        this.m_Txt_OnerTwoText = uiObjs[18] as TextMeshProUGUI;
        this.m_Txt_OnerThreeText = uiObjs[19] as TextMeshProUGUI;
        this.m_Txt_OnerFourText = uiObjs[20] as TextMeshProUGUI;
        this.m_Btn_One = uiObjs[21] as CustomButton;
        this.m_Btn_Two = uiObjs[22] as CustomButton;
        this.m_Btn_Three = uiObjs[23] as CustomButton;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(uiObjs[24] as ExportUI);
    }
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Txt_EndTime = null;
        this.m_Com_TipBtn.ClearGeneralObjects();
        this.m_Com_TipBtn = null;
        this.m_Obj_Rank = null;
        this.m_GRoll_RankList = null;
        this.m_Com_LevelRankListPrefab.ClearGeneralObjects();
        this.m_Com_LevelRankListPrefab = null;
        this.m_Obj_RankEmpty = null;
        this.m_Img_OnerRankingImage = null;
        this.m_Txt_OnerOneText = null;
        this.m_Txt_OnerTwoText = null;
        this.m_Txt_OnerThreeText = null;
        this.m_Txt_OnerFourText = null;
        this.m_Btn_One = null;
        this.m_Btn_Two = null;
        this.m_Btn_Three = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }

    public UpgradeActivityPanel() : base( EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None)
    {
        this.customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    public void Open( Proto_SC_Activity info)
    {
        m_Info = info;
        m_Uid = m_Info.KUid;
        this.Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "冲刺榜";
        // The handler is registered with the ActivityManager event list through TrustEventHandle;
        // OnEvent ignores every event type except UpgradeActivity.
        TrustEventHandle(Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent));
        m_Btn_Close.onClick.AddListener(() =>
        {
            Close();
        });
        m_Btn_One.onClick.AddListener(OnClickOneCallback);
        m_Btn_Two.onClick.AddListener(OnClickTwoCallback);
        m_Btn_Three.onClick.AddListener(OnClickThreeCallback);

        m_GRoll_RankList.OnCellValid = OnCellCallback;

        // The row cache must be created before RefreshUI loads the grid, because OnCellCallback
        // reads and fills it.
        m_RankDic = new Dictionary<int, Com_RankListPrefab>();
        m_Com_Mulit.Init(OnChangeUid, "");
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Info = null;
        foreach (var item in m_RankDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_RankDic.Clear();
        m_RankDic = null;
        m_Time?.Destroy();
        m_Time = null;
    }

    /// <summary>
    /// The currency display always follows the chosen uid. A new activity request with type 21 is
    /// sent only when that uid differs from the one whose data is shown; its reply arrives through
    /// OnEvent.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        this.m_Currency.SetUid(uid);
        if (m_Uid != uid)
        {
            Manager<ActivityManager>.Instance.SendActivity("活动信息", uid, 21);
        }
    }

    private void OnEvent(ACTIVITY_TYPE_EVENT type, object _obj)
    {
        if(type == ACTIVITY_TYPE_EVENT.UpgradeActivity)
        {
            // The payload is cast to the activity message. m_Uid is taken from it so later uid
            // changes compare against the data actually on screen.
            m_Info = (Proto_SC_Activity)_obj;
            m_Uid = m_Info.KUid;
            RefreshUI();
        }
    }
    /// <summary>
    /// Remaining time is end time minus server time. While it is positive, the text is set at once
    /// and a single timer is created the first time; later refreshes re-arm that timer with SetLoop
    /// to the new remaining seconds and restart it, so refreshes never add timers. At zero or below
    /// only the ended text is shown and the timer is not touched.
    /// </summary>
    private void RefreshUI()
    {
        var curtime = TimeManager.GetServerTime();
        var disnowTime = m_Info.Endtime - curtime;
        if (disnowTime > 0)
        {
            var timeSpan = TimeSpan.FromSeconds(disnowTime);
            // D2 pads each field to two digits: 3 days 4 hours 5 minutes shows as 03, 04 and 05.
            this.m_Txt_EndTime.text = string.Format("活动倒计时：<color=#F6DC64>{0:D2}天{1:D2}时{2:D2}分</color>", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
            if (m_Time == null)
            {
                m_Time = Timer.Create(OnTimeCall, 1f, disnowTime);
            }
            else
            {
                m_Time.SetLoop(disnowTime);
            }
            m_Time.ReStart();
        }
        else
        {
            this.m_Txt_EndTime.text = "活动倒计时：<color=#F6DC64>已结束</color>";
        }

        // Reloading the grid with the new entry count makes OnCellCallback refill the visible
        // cells from the current m_Info.
        this.m_GRoll_RankList.Load(m_Info.RankList.List.Count);

        SetOnerRanking(m_Info.MyRank);
    }

    /// <summary>
    /// Ranks 1 to 3 show a medal image loaded by rank number; rank 2, for example, loads 2.png from
    /// the CommonResource folder. Ranks above 3 show the number as text, and zero or below shows
    /// the unranked label. Name, job and level come from the player data for m_Uid in every case.
    /// </summary>
    private void SetOnerRanking(int index)
    {
        var playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        if (index > 0)
        {
            this.m_Img_OnerRankingImage.gameObject.SetActive(index <= 3);
            this.m_Txt_OnerOneText.gameObject.SetActive(index > 3);
            if (index <= 3)
            {
                this.m_Img_OnerRankingImage.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonResource/{index}.png");
            }
            else
            {
                this.m_Txt_OnerOneText.text = index.ToString();
            }
        }
        else
        {
            this.m_Txt_OnerOneText.gameObject.SetActive(true);
            this.m_Txt_OnerOneText.text = "未上榜";
            this.m_Img_OnerRankingImage.gameObject.SetActive(false);
        }
        this.m_Txt_OnerTwoText.text = playerData.name;
        this.m_Txt_OnerThreeText.text = playerData.JobName;
        this.m_Txt_OnerFourText.text = playerData.level.ToString();
    }

    /// <summary>
    /// The timer's CurLoopTimes is formatted as remaining seconds; once it reaches zero or below,
    /// the ended text replaces it and the timer stops.
    /// </summary>
    private void OnTimeCall()
    {
        if(m_Time.CurLoopTimes > 0)
        {
            var curTime = System.TimeSpan.FromSeconds(m_Time.CurLoopTimes);
            this.m_Txt_EndTime.text = string.Format("活动倒计时：<color=#F6DC64>{0:D2}天{1:D2}时{2:D2}分</color>", curTime.Days, curTime.Hours, curTime.Minutes);
        }
        else
        {
            this.m_Txt_EndTime.text = "活动倒计时：<color=#F6DC64>已结束</color>";
            m_Time.Stop();
        }
    }

    /// <summary>
    /// Rows are cached by cell instance id, so recycled cells reuse their bound row, and the rank
    /// shown is index+1. Old listeners are removed first so a recycled cell keeps only the callback
    /// for its current entry, whose captured data_ supplies the Cdkey for the player query.
    /// </summary>
    private void OnCellCallback(int index, GameObject _obj)
    {
        var key = _obj.GetInstanceID();
        if (!m_RankDic.ContainsKey(key))
        {
            Com_RankListPrefab data = new Com_RankListPrefab();
            data.InitGeneralObjects(_obj);
            m_RankDic.Add(key, data);
        }
        var data_ = m_Info.RankList.List[index];
        m_RankDic[key].SetEffectByRanking(index + 1);
        m_RankDic[key].Name = data_.Name;
        m_RankDic[key].CustonText1 = data_.Job;
        m_RankDic[key].CustonText2 = data_.Score.ToString();
        m_RankDic[key].m_Btn_Detial.onClick.RemoveAllListeners();
        m_RankDic[key].m_Btn_Detial.onClick.AddListener(() => { PlayerDataHolder.initQueryCharacterInfo(data_.Cdkey, null, OnClickItemCallBack); });
    }

    /// <summary>
    /// Opens the player info panel on the queried player, with ismid set on the data passed to it.
    /// </summary>
    private void OnClickItemCallBack(Proto_PlayerInfo info)
    {
        var playerInfoData = new PlayerInfoData();
        playerInfoData.info = info;
        playerInfoData.ismid = true;
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(playerInfoData);
    }

    /// <summary>
    /// Buttons one to three show the first reward of TopGoods slots 0, 1 and 2. Only entries with
    /// Tp equal to 1 open an item tooltip; others do nothing. TopGoods needs at least three slots,
    /// each with at least one entry.
    /// </summary>
    private void OnClickOneCallback()
    {
        var dt = m_Info.TopGoods[0].List[0];
        if (dt.Tp == 1)
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(dt.Item.Id, new Vector2(50, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        }
    }

    /// <summary>
    /// Same as OnClickOneCallback, for the second reward slot.
    /// </summary>
    private void OnClickTwoCallback()
    {
        var dt = m_Info.TopGoods[1].List[0];
        if (dt.Tp == 1)
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(dt.Item.Id, new Vector2(50, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        }
    }

    /// <summary>
    /// Same as OnClickOneCallback, for the third reward slot.
    /// </summary>
    private void OnClickThreeCallback()
    {
        var dt = m_Info.TopGoods[2].List[0];
        if (dt.Tp == 1)
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(dt.Item.Id, new Vector2(50, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        }
    }
}
