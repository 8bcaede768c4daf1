/*
 * Drives a GM tool panel. A category list built from the GM main config table chooses which
 * command entries appear. Clicking an entry either sends its command on the GM chat channel or
 * puts its template in the input box, and sent commands join a saved history list shown newest
 * first. Widgets are bound by fixed index in InitGeneralObjects, handlers and list views are set
 * up in Init when the panel is shown, and OnDestroy releases the cell wrappers and network
 * handlers. A second page browses recorded battle files by date, player and file, and while shown
 * the panel prints the game clock and re-sends a delay probe every five seconds.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using cfg.Gm;
using UnityEngine.UI;
using SuperScrollView;
using cfg.Player;
using cfg;
using cfg.Item;

/// <summary>
/// GM界面
/// </summary>
public class GMToolsPanel : UIPanel,IUIGeneral
{
    /// <summary>
    /// Prefab asset path for this panel, handed out through GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/gm/gmtoolspanel.prefab";

    /// <summary>
    /// Kept so the bound widgets can be traced back to their source; set by InitGeneralObjects and
    /// nulled by ClearGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public UnityEngine.GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public UnityEngine.GameObject m_Obj_Default;
    public Com_PageButton m_Com_PageButton;
    public CustomButton m_Btn_Send;
    public TMPro.TMP_InputField m_ITxt_Gm;
    public UnityEngine.UI.ScrollRect m_URollv_Menus;
    public UnityEngine.UI.ScrollRect m_URollv_Gms;
    public TMPro.TextMeshProUGUI m_Txt_Time;
    public TMPro.TextMeshProUGUI m_Txt_Delay;
    public TMPro.TMP_InputField m_ITxt_Map;
    public CustomButton m_Btn_Jump;
    public CustomButton m_Btn_Path;
    public CustomButton m_Btn_Accelerate;
    public CustomButton m_Btn_GenConfig;
    public CustomButton m_Btn_ReloadConfig;
    public CustomButton m_Btn_Strengthen;
    public CustomButton m_Btn_GmStore;
    public CustomButton m_Btn_PetStore;
    public CustomButton m_Btn_TaskInfo;
    public CustomButton m_Btn_Storage;
    public CustomButton m_Btn_Read;
    public CustomButton m_Btn_Play;
    public CustomButton m_Btn_SmallButton1;
    public CustomButton m_Btn_SmallButton3;
    public CustomButton m_Btn_PetEffect;
    public CustomButton m_Btn_Rocket;
    public CustomButton m_Btn_BattleBug;
    public CustomButton m_Btn_AnimationSet;
    public CustomButton m_Btn_CurrBGM;
    public UnityEngine.UI.ScrollRect m_URollv_Commond;
    public Com_Currency m_Currency;
    public UnityEngine.GameObject m_Obj_BattleBugPage;
    public Com_HpMpChose m_Com_BugDate;
    public LoopGridScroll m_GRoll_BattleBugDateList;
    public Com_HpMpChose m_Com_BugPlayerName;
    public LoopGridScroll m_GRoll_BattleBugNameList;
    public Com_HpMpChose m_Com_File;
    public LoopGridScroll m_GRoll_BattleBugList;
    public CustomButton m_Btn_BugPlay;
    public CustomButton m_Btn_Checking;
    public CustomButton m_Btn_Complete;
    public CustomButton m_Btn_ReturnGM;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, so every widget field then stays
    /// null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();

        if(referenceCollector != null) InitGeneralObjects(referenceCollector);
    }

    /// <summary>
    /// Binds each widget from ReferenceMap by fixed position, so slots 0 to 49 must stay in the
    /// same order as the prefab's reference list. An `as` cast gives null rather than throwing when
    /// a slot holds the wrong type. Slots 8, 10, 38, 40, 42 and 44 are sub-panels: a wrapper is
    /// created for each and initialised from that slot's ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        Object[] obj = collector.ReferenceMap;
        m_Btn_Close = obj[0] as CustomButton;
        m_Txt_Title = obj[1] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = obj[2] as UnityEngine.GameObject;
        m_Tog_Tab_1 = obj[3] as CustomToggle;
        m_Tog_Tab_2 = obj[4] as CustomToggle;
        m_Tog_Tab_3 = obj[5] as CustomToggle;
        m_Tog_Tab_4 = obj[6] as CustomToggle;
        m_Tog_Tab_5 = obj[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(obj[8] as ExportUI);
        m_Obj_Default = obj[9] as UnityEngine.GameObject;
        m_Com_PageButton = new Com_PageButton();
        m_Com_PageButton.InitGeneralObjects(obj[10] as ExportUI);
        m_Btn_Send = obj[11] as CustomButton;
        m_ITxt_Gm = obj[12] as TMPro.TMP_InputField;
        m_URollv_Menus = obj[13] as UnityEngine.UI.ScrollRect;
        m_URollv_Gms = obj[14] as UnityEngine.UI.ScrollRect;
        m_Txt_Time = obj[15] as TMPro.TextMeshProUGUI;
        m_Txt_Delay = obj[16] as TMPro.TextMeshProUGUI;
        m_ITxt_Map = obj[17] as TMPro.TMP_InputField;
        m_Btn_Jump = obj[18] as CustomButton;
        m_Btn_Path = obj[19] as CustomButton;
        m_Btn_Accelerate = obj[20] as CustomButton;
        m_Btn_GenConfig = obj[21] as CustomButton;
        m_Btn_ReloadConfig = obj[22] as CustomButton;
        m_Btn_Strengthen = obj[23] as CustomButton;
        m_Btn_GmStore = obj[24] as CustomButton;
        m_Btn_PetStore = obj[25] as CustomButton;
        m_Btn_TaskInfo = obj[26] as CustomButton;
        m_Btn_Storage = obj[27] as CustomButton;
        m_Btn_Read = obj[28] as CustomButton;
        m_Btn_Play = obj[29] as CustomButton;
        m_Btn_SmallButton1 = obj[30] as CustomButton;
        m_Btn_SmallButton3 = obj[31] as CustomButton;
        m_Btn_PetEffect = obj[32] as CustomButton;
        m_Btn_Rocket = obj[33] as CustomButton;
        m_Btn_BattleBug = obj[34] as CustomButton;
        m_Btn_AnimationSet = obj[35] as CustomButton;
        m_Btn_CurrBGM = obj[36] as CustomButton;
        m_URollv_Commond = obj[37] as UnityEngine.UI.ScrollRect;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(obj[38] as ExportUI);
        m_Obj_BattleBugPage = obj[39] as UnityEngine.GameObject;
        m_Com_BugDate = new Com_HpMpChose();
        m_Com_BugDate.InitGeneralObjects(obj[40] as ExportUI);
        m_GRoll_BattleBugDateList = obj[41] as LoopGridScroll;
        m_Com_BugPlayerName = new Com_HpMpChose();
        m_Com_BugPlayerName.InitGeneralObjects(obj[42] as ExportUI);
        m_GRoll_BattleBugNameList = obj[43] as LoopGridScroll;
        m_Com_File = new Com_HpMpChose();
        m_Com_File.InitGeneralObjects(obj[44] as ExportUI);
        m_GRoll_BattleBugList = obj[45] as LoopGridScroll;
        m_Btn_BugPlay = obj[46] as CustomButton;
        m_Btn_Checking = obj[47] as CustomButton;
        m_Btn_Complete = obj[48] as CustomButton;
        m_Btn_ReturnGM = obj[49] as CustomButton;
    }

    /// <summary>
    /// The nested wrappers are cleared before being dropped, so this must only run after
    /// InitGeneralObjects has created them; a second call would hit the null wrappers.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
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
        m_Com_PageButton.ClearGeneralObjects();
        m_Com_PageButton = null;
        m_Btn_Send = null;
        m_ITxt_Gm = null;
        m_URollv_Menus = null;
        m_URollv_Gms = null;
        m_Txt_Time = null;
        m_Txt_Delay = null;
        m_ITxt_Map = null;
        m_Btn_Jump = null;
        m_Btn_Path = null;
        m_Btn_Accelerate = null;
        m_Btn_GenConfig = null;
        m_Btn_ReloadConfig = null;
        m_Btn_Strengthen = null;
        m_Btn_GmStore = null;
        m_Btn_PetStore = null;
        m_Btn_TaskInfo = null;
        m_Btn_Storage = null;
        m_Btn_Read = null;
        m_Btn_Play = null;
        m_Btn_SmallButton1 = null;
        m_Btn_SmallButton3 = null;
        m_Btn_PetEffect = null;
        m_Btn_Rocket = null;
        m_Btn_BattleBug = null;
        m_Btn_AnimationSet = null;
        m_Btn_CurrBGM = null;
        m_URollv_Commond = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
        m_Obj_BattleBugPage = null;
        m_Com_BugDate.ClearGeneralObjects();
        m_Com_BugDate = null;
        m_GRoll_BattleBugDateList = null;
        m_Com_BugPlayerName.ClearGeneralObjects();
        m_Com_BugPlayerName = null;
        m_GRoll_BattleBugNameList = null;
        m_Com_File.ClearGeneralObjects();
        m_Com_File = null;
        m_GRoll_BattleBugList = null;
        m_Btn_BugPlay = null;
        m_Btn_Checking = null;
        m_Btn_Complete = null;
        m_Btn_ReturnGM = null;

    }

    //GM滚动条
    private LoopStaggeredGridView m_MenuLoopView;
    //GM指令滚动条
    private LoopStaggeredGridView m_CommondLoopView;
    //GM指令滚动条
    private LoopStaggeredGridView m_GmLoopView;
    //实例化脚本管理
    private Dictionary<int, Com_GmInstructions> m_ComGmInstructionPool;
    //GM指令类型
    private int m_GmType;

    /// <summary>
    /// Placeholder text of the GM input box, found in Init and replaced by a command template or
    /// the default hint.
    /// </summary>
    private TMPro.TMP_Text m_InputPlaceholder;
    /// <summary>
    /// Index into the current file list of the chosen battle file; -1 means none, and the play,
    /// check and complete buttons return early while it is -1.
    /// </summary>
    private int nowSelectFile = -1;
    /// <summary>
    /// Target uid passed with every GM chat message; only OnChangeUid sets it.
    /// </summary>
    private string m_Uid;

    /// <summary>
    /// Wrappers for the category buttons, keyed by the list item's GameObject instance ID so a
    /// recycled item reuses its wrapper.
    /// </summary>
    private Dictionary<int, Com_PageButton> m_LeftBtns;
    /// <summary>
    /// Category button currently highlighted; cleared when another one is clicked.
    /// </summary>
    private Com_PageButton leftSelected;

    /// <summary>
    /// Opens on the pop-up layer and uses the group that includes every panel. NeedUpdate is turned
    /// on, and Update below drives the clock text and the ping timer.
    /// </summary>
    public GMToolsPanel() : base(EUILayer.PopUp,
        EUIRepelType.None,EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
        NeedUpdate = true;
    }

    /// <summary>
    /// Init must run first because it finds the list views used below and creates the wrapper
    /// dictionaries. Commands are loaded before the history count is read, because that count comes
    /// from GmManager. startDelayTest runs last; it creates the stopwatch that Update polls.
    /// </summary>
    protected override void OnShow()
    {
        Init();
        List<GmMainConfig> gmMainConfigs = Manager<ConfigManager>.Instance.GetTbGmMainConfig().DataList;
        Manager<GmManager>.Instance.InitGMCommandConfig();
        //创建滚动条
        m_MenuLoopView.SetListItemCount(gmMainConfigs.Count, true);
        m_MenuLoopView.RefreshAllShownItem();
        m_CommondLoopView.SetListItemCount(Manager<GmManager>.Instance.GmCommonds.Count, true);
        m_CommondLoopView.RefreshAllShownItem();
        m_InputPlaceholder.text = "请点击指令或手动输入  回车发送";

        m_Com_Mulit.Init(OnChangeUid, "", true);
        RefreshBattleName();
        startDelayTest();
    }

    /// <summary>
    /// Unregisters the delay handlers first. The three battle-file dictionaries are only created
    /// when their first cell is shown, so they are null-checked. The instruction pool and category
    /// dictionary always exist after Init. Cell callbacks are detached so the grids stop calling
    /// into this panel.
    /// </summary>
    protected override void OnDestroy()
    {
        endDelayTest();
        foreach (var one in m_ComGmInstructionPool)
        {
            one.Value.ClearGeneralObjects();
        }
        m_ComGmInstructionPool.Clear();
        m_ComGmInstructionPool = null;
        m_InputPlaceholder = null;
        if(m_BattleBugDateTog != null)
        {
            foreach (var one in m_BattleBugDateTog)
            {
                one.Value.ClearGeneralObjects();
            }
            m_BattleBugDateTog.Clear();
            m_BattleBugDateTog = null;
        }
        if(m_BattleBugNameTog != null)
        {
            foreach (var one in m_BattleBugNameTog)
            {
                one.Value.ClearGeneralObjects();
            }
            m_BattleBugNameTog.Clear();
            m_BattleBugNameTog = null;
        }
        if(m_BattleBugTog != null)
        {
            foreach (var one in m_BattleBugTog)
            {
                one.Value.ClearGeneralObjects();
            }
            m_BattleBugTog.Clear();
            m_BattleBugTog = null;
        }
        foreach (var one in m_LeftBtns)
        {
            one.Value.ClearGeneralObjects();
        }
        m_LeftBtns.Clear();
        m_LeftBtns = null;
        m_GRoll_BattleBugDateList.OnCellValid = null;
        m_GRoll_BattleBugNameList.OnCellValid = null;
        m_GRoll_BattleBugList.OnCellValid = null;
        leftSelected = null;
    }

    /// <summary>
    /// Called back by the multi-select widget when the target uid changes; the currency widget is
    /// pointed at the same uid.
    /// </summary>
    void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
    }

    /// <summary>
    /// Labels the small button from the current battle time scale. The compare is exact, so only a
    /// scale of exactly 1 gives the first label.
    /// </summary>
    void RefreshBattleName()
    {
        if (Manager<BattleManager>.Instance.BattleTimeScale == 1f)
        {
            m_Btn_SmallButton3.Title.text = "战斗加速";
        }
        else
        {
            m_Btn_SmallButton3.Title.text = "恢复战斗";
        }
    }

    /// <summary>
    /// Runs on every show. All three list views share one single-column layout with 300-unit items
    /// and 2-unit padding.
    /// </summary>
    private void Init()
    {
        m_Txt_Title.text = "GM工具";
        m_InputPlaceholder = m_ITxt_Gm.placeholder.GetComponent<TMPro.TMP_Text>();
        GridViewLayoutParam gridViewLayoutParam = new GridViewLayoutParam();
        gridViewLayoutParam.mPadding1 = 2f;
        gridViewLayoutParam.mPadding2 = 2f;
        gridViewLayoutParam.mColumnOrRowCount = 1;
        gridViewLayoutParam.mItemWidthOrHeight = 300;
        //绑定滚动组件
        m_MenuLoopView = m_URollv_Menus.GetComponent<LoopStaggeredGridView>();
        m_GmLoopView = m_URollv_Gms.GetComponent<LoopStaggeredGridView>();
        m_CommondLoopView = m_URollv_Commond.GetComponent<LoopStaggeredGridView>();
        //初始化预制体字典
        m_ComGmInstructionPool = new Dictionary<int, Com_GmInstructions>();
        m_LeftBtns = new Dictionary<int, Com_PageButton>();
        //初始化滚动条
        m_MenuLoopView.InitListView(
            100,
            gridViewLayoutParam,
            OnInitMenuView);
        m_GmLoopView.InitListView(
            100,
            gridViewLayoutParam,
            OnInitGmView);
        m_CommondLoopView.InitListView(
            100,
            gridViewLayoutParam,
            OnInitCommondView);
        //关闭面板按钮
        m_Btn_Close.onClick.AddListener(Close);
        //发送按钮
        m_Btn_Send.onClick.AddListener(OnClickSend);
        //战斗回放数据按钮
        m_Btn_BattleBug.onClick.AddListener(OnClickBattleBug);

        // Each grid calls these per visible cell. The date cell fills the player grid, and the
        // player cell fills the file grid.
        m_GRoll_BattleBugDateList.OnCellValid = OnDateCellCallback;
        m_GRoll_BattleBugNameList.OnCellValid = OnPlayerCellCallback;
        m_GRoll_BattleBugList.OnCellValid = OnFileCellCallback;
        m_Btn_Complete.onClick.AddListener(OnCheckComplete);
        m_Btn_ReturnGM.onClick.AddListener(ReturnGMPage);
        m_Btn_BugPlay.onClick.AddListener(OnClickBugPlay);
        m_Btn_Checking.onClick.AddListener(OnClickChecking);
        m_Btn_CurrBGM.onClick.AddListener(OnClickCurrBGM);
        m_Btn_AnimationSet.onClick.AddListener(OnClickAnimationSetCallback);
        // onEndEdit also fires when focus is lost by clicking away, so the key check sends only
        // when Return or keypad Enter was pressed this frame.
        m_ITxt_Gm.onEndEdit.AddListener((value) =>
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                OnClickSend();
            }
        });

        m_Btn_SmallButton1.onClick.AddListener(OnClickResetLua);
        m_Btn_GenConfig.onClick.AddListener(OnClickGenConfig);
        m_Btn_ReloadConfig.onClick.AddListener(OnClickReloadConfig);
        m_Btn_SmallButton3.onClick.AddListener(OnClickServerConfig);

        m_Btn_Strengthen.onClick.AddListener(OnClickSuperman);
        m_Btn_Jump.onClick.AddListener(OnClickWarp);//传送
        m_Btn_Path.onClick.AddListener(OnClickPath);//寻路
        m_Btn_TaskInfo.onClick.AddListener(OnClickTaskInfo);
        m_Btn_GmStore.onClick.AddListener(OnClickGmStore);
        m_Btn_PetStore.onClick.AddListener(OnClickGmPetStore);
        m_Btn_PetEffect.onClick.AddListener(OnClickGmPetEffect);
        m_Btn_Play.onClick.AddListener(OnClickPlayBattle);
        m_Btn_Rocket.onClick.AddListener(OnClickRokcet);
        m_Btn_Accelerate.onClick.AddListener(OnClickAccelerate);
        // Only when saving succeeds, the input box shows where the file went: the project root
        // plus the temp file name. The root is dataPath with the "/Assets" suffix cut off, so
        // "X/Assets" becomes "X".
        m_Btn_Storage.onClick.AddListener(() =>
        {
            if (Manager<BattleRelpayManager>.Instance.SaveBattleData())
            {
                int index = Application.dataPath.IndexOf("/Assets");
                string desFile = Application.dataPath.Remove(index);
                m_ITxt_Gm.text = desFile + "/" + Manager<BattleRelpayManager>.Instance.m_BattleDataTempFile;
            }
        });
        // Loads the saved battle data without playing it; the play button starts the replay.
        m_Btn_Read.onClick.AddListener(() =>
        {
            Manager<BattleRelpayManager>.Instance.LoadBattleData();
        });
    }

    /// <summary>
    /// Reads "map x y" from the map box. The text is split on spaces if it has any, otherwise on
    /// commas, and exactly three parts are needed. For example "1000,50,60" gives MapPoint(1000,
    /// 50, 60). Any other count is ignored without a message, and each part is cast to ushort.
    /// </summary>
    void OnClickPath()
    {
        if (string.IsNullOrEmpty(m_ITxt_Map.text))
        {
            Manager<NotifyManager>.Instance.Tip("寻路内容不能为空");
            return;
        }

        string[] xy = null;
        if (m_ITxt_Map.text.Contains(" "))
        {
            xy = m_ITxt_Map.text.Split(' ');
        }
        else if (m_ITxt_Map.text.Contains(","))
        {
            xy = m_ITxt_Map.text.Split(',');
        }

        if (xy != null && xy.Length == 3)
        {
            MissionSystem.TaskMoveTo(new MapPoint((ushort)xy[0].ToInt(), (ushort)xy[1].ToInt(), (ushort)xy[2].ToInt()), OnMoveCallback);
        }
    }

    /// <summary>
    /// Only an unreached target with TargetCannotReach gives a tip; other failures are silent.
    /// </summary>
    void OnMoveCallback(bool isReach, EWalkError errorCode)
    {
        if (!isReach && errorCode == EWalkError.TargetCannotReach)
        {
            Manager<NotifyManager>.Instance.Tip("该目标点不可寻路");
        }
    }

    /// <summary>
    /// Parses the map box the same way as OnClickPath, but sends a warp GM command built from the
    /// original text parts. Map ids from 52000 to 58000 inclusive use "warp 1", all others "warp
    /// 0"; for example "52010 20 30" sends "warp 1 52010 20 30".
    /// </summary>
    void OnClickWarp()
    {
        if (string.IsNullOrEmpty(m_ITxt_Map.text))
        {
            Manager<NotifyManager>.Instance.Tip("发送内容不能为空");
            return;
        }

        string[] xy = null;
        if(m_ITxt_Map.text.Contains(" "))
        {
            xy = m_ITxt_Map.text.Split(' ');
        }
        else if(m_ITxt_Map.text.Contains(","))
        {
            xy = m_ITxt_Map.text.Split(',');
        }

        if (xy != null && xy.Length==3)
        {
            int mapId = xy[0].ToInt();
            if(mapId>= 52000 && mapId <= 58000)
            {
                Manager<ChatManager>.Instance.SendChatMessage("warp 1 "+xy[0] +" "+xy[1]+" "+xy[2], PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, m_Uid);
            }
            else
            {
                Manager<ChatManager>.Instance.SendChatMessage("warp 0 " + xy[0] + " " + xy[1] + " " + xy[2], PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, m_Uid);
            }
        }  
    }

    /// <summary>
    /// Lists the in-progress and finished event flags of the selected player, each followed by ';'.
    /// Both dictionaries are indexed directly, so that player must have an entry in each.
    /// </summary>
    void OnClickTaskInfo()
    {
        string str1 = "进行中旗标：";
        string str2 = "完成中旗标：";
        foreach (var one in MissionDataHolder.nowEventsDic[PlayerDataHolder.SelectPlayerUid])
        {
            str1 += $"{one};";
        }
        foreach (var one in MissionDataHolder.endEventsDic[PlayerDataHolder.SelectPlayerUid])
        {
            str2 += $"{one};";
        }
        Manager<NotifyManager>.Instance.Tip(str1, true);
        Manager<NotifyManager>.Instance.Tip(str2, true);
    }

    /// <summary>
    /// Toggles global time scale between 1 and 6; any scale other than exactly 1 goes back to 1.
    /// </summary>
    void OnClickAccelerate()
    {
        if (Time.timeScale == 1)
        {
            Time.timeScale = 6;
            Manager<NotifyManager>.Instance.Tip("加速游戏速度");
        }
        else
        {
            Time.timeScale = 1;
            Manager<NotifyManager>.Instance.Tip("恢复游戏速度");
        }
    }

    /// <summary>
    /// Builds 100 character objects and feeds them to EntityManager's update callback as if the
    /// server had sent them, so they exist only on this client. Names join a random prefix, middle
    /// and suffix from the name tables. Random.Range with ints excludes its maximum, so level is
    /// 1–99, direction 0–6, title background 0–8 and badge 1–7.
    /// </summary>
    void OnClickRokcet()
    {
        List<NamePreConfig> namePreConfigs = Manager<ConfigManager>.Instance.GetTbNamePreConfig().DataList;
        List<NameMidConfig> nameMidConfigs = Manager<ConfigManager>.Instance.GetTbNameMidConfig().DataList;
        List<NameEndConfig> nameEndConfigs = Manager<ConfigManager>.Instance.GetTbNameEndConfig().DataList;

        int amount = 100;
        int radius = 10;
        Proto_SC_UpdateObj proto_SC_UpdateObj = new Proto_SC_UpdateObj();
        for (int i = 0; i < amount; i++)
        {
            Proto_ObjData objdata = new Proto_ObjData();
            int preIndex = UnityEngine.Random.Range(0, namePreConfigs.Count);
            int midIndex = Random.Range(0, nameMidConfigs.Count);
            int endIndex = Random.Range(0, nameEndConfigs.Count);
            string nameDefault = namePreConfigs[preIndex].Name + nameMidConfigs[midIndex].Name + nameEndConfigs[endIndex].Name;
            objdata.Type = PROTO_CHAR_OBJTYPE.PROTO_CHAR_OBJTYPE_CHAR;
            objdata.Char = new Proto_Obj_Char();
            // Each object takes the next value of the shared counter, so ids stay distinct across
            // clicks.
            objdata.Char.Index = Manager<GmManager>.Instance.GenRocketIndex;
            Manager<GmManager>.Instance.GenRocketIndex++;
            objdata.Char.Type = 1;
            int headIndex = UnityEngine.Random.Range(0, Manager<LoginManager>.Instance.CharacterHeads.Length);
            objdata.Char.HeadFrame = Manager<LoginManager>.Instance.CharacterHeads[headIndex] + 2;
            objdata.Char.Name = nameDefault;
            objdata.Char.Grano = objdata.Char.HeadFrame;
            objdata.Char.Level = Random.Range(1, 100);
            objdata.Char.Dir = Random.Range(0, 7);
            objdata.Char.Titlename = nameDefault;
            objdata.Char.Titleback = Random.Range(0, 9);
            objdata.Char.Badge = Random.Range(1, 8);
            int x, y;
            // Offsets are drawn from -10 to 9 on each axis around the player and redrawn until
            // MapManager reports the cell walkable.
            do
            {
                x = PlayerDataHolder.location.x + Random.Range(-radius, radius);
                y = PlayerDataHolder.location.y + Random.Range(-radius, radius);
            }
            while (!MonoSingleton<MapManager>.instance.IsWalkable(x, y));
            objdata.Char.X = x;
            objdata.Char.Y = y;
            proto_SC_UpdateObj.Objs.Add(objdata);
        }
        proto_SC_UpdateObj.KUid = PlayerDataHolder.MainPlayerUid;
        Manager<EntityManager>.Instance.OnUpdateObjCallback(proto_SC_UpdateObj);
    }
    void OnClickGmStore()
    {
        UIManager.GetUIPanel<GMStorePanel>().Open();
    }
    void OnClickGmPetStore()
    {
        UIManager.GetUIPanel<GMPetStorePanel>().Open();
    }
    void OnClickGmPetEffect()
    {
        UIManager.GetUIPanel<GMPetEffectPanel>().Open();
    }

    /// <summary>
    /// Sends the fixed "superman" command to the current target uid.
    /// </summary>
    void OnClickSuperman()
    {
        Manager<ChatManager>.Instance.SendChatMessage("superman", PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, m_Uid);
    }

    /// <summary>
    /// Only runs when a marker file sits in FileUtil.DataPath; otherwise a tip is shown. Config
    /// tables are reset first, then mission config, task conditions and mission data are rebuilt
    /// from them for the selected player.
    /// </summary>
    void OnClickReloadConfig()
    {
        if (System.IO.File.Exists(FileUtil.DataPath + "我要读取配表"))
        {
            Manager<ConfigManager>.Instance.Reset();
            MissionDataHolder.LoadConfigInfo();
            Manager<TaskManager>.Instance.CleanTaskCondition();
            Manager<TaskManager>.Instance.InitTaskCondition();
            MissionDataHolder.RefreshData(PlayerDataHolder.SelectPlayerUid);
            MissionDataHolder.MissionDataRefreshed(PlayerDataHolder.SelectPlayerUid);
            Manager<NotifyManager>.Instance.Tip("重置客户端配置表成功");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("仅限策划人员使用哟！");
        }

    }

    /// <summary>
    /// Uses the same marker-file check. It then runs a batch file from a folder beside DataPath
    /// through cmd.exe /C, quoting the path so spaces survive. Only exit code 0 is logged; a
    /// missing batch file or non-zero code gives no message.
    /// </summary>
    void OnClickGenConfig()
    {
        if (System.IO.File.Exists(FileUtil.DataPath + "我要读取配表"))
        {
            string path = "";
            path = System.IO.Path.Combine(FileUtil.DataPath, "../CrossGateSupport/Excel/生成配置信息.bat");
            path = System.IO.Path.GetFullPath(path);
            if (System.IO.File.Exists(path))
            {
                int error = AppManager.CallOtherProcess("cmd.exe /C \"" + path + "\"");
                if (error == 0)
                {
                    UnityEngine.Debug.Log("执行成功");
                }
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("仅限策划人员使用哟！");
        }
    }

    /// <summary>
    /// Only refreshes the button label from BattleTimeScale.
    /// </summary>
    void OnClickServerConfig()
    {
        RefreshBattleName();
    }

    void OnCalltest(bool flg, string msg)
    {

    }

    /// <summary>
    /// Row indexes of the chosen date and player. They start at 0, so the first row of each grid is
    /// shown as selected until another is picked.
    /// </summary>
    private int nowSelectDate;
    private int nowSelectPlayer;

    /// <summary>
    /// The game timestamp is treated as milliseconds since the Unix epoch and shown in UTC, since
    /// the DateTime is built with Utc kind and never converted. It then checks whether the next
    /// delay probe is due.
    /// </summary>
    protected override void Update()
    {
        long timeStampMsStr = GameInnerTime.GetGameTimeStamp();
        System.DateTime start = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        System.DateTime dtStart = start.AddMilliseconds(timeStampMsStr);
        m_Txt_Time.text = dtStart.ToString("yyyy-MM-dd HH:mm:ss");
        tryPingServer();
    }

    /// <summary>
    /// 初始化菜单项
    /// </summary>
    LoopStaggeredGridViewItem OnInitMenuView(LoopStaggeredGridView loopView, int index)
    {
        List<GmMainConfig> gmMainConfigs = Manager<ConfigManager>.Instance.GetTbGmMainConfig().DataList;
        //判断最大的值是否超过项目，如果超过返回null
        LoopStaggeredGridViewItem listItem = null;
        if (index < 0 || index >= gmMainConfigs.Count)
        {
            return null;
        }
        //预制体
        listItem = loopView.NewListViewItem("Com_PageButton");
        if (!listItem.IsInitHandlerCalled)
        {
            listItem.IsInitHandlerCalled = true;
        }

        Com_PageButton com;
        int id = listItem.gameObject.GetInstanceID();
        // Wrappers are keyed by instance ID, so a recycled item keeps its first wrapper and only
        // its name and click handler are replaced.
        if (m_LeftBtns.ContainsKey(id))
        {
            com = m_LeftBtns[id];
        }
        else
        {
            com = new Com_PageButton();
            com.InitGeneralObjects(listItem.gameObject);
            m_LeftBtns.Add(id, com);
        }
        com.SetName(gmMainConfigs[index].Name);
        // Old listeners are removed first; otherwise a recycled item would also fire the handler
        // for the index it showed before.
        com.button.onClick.RemoveAllListeners();
        com.button.onClick.AddListener(() =>
        {
            if(leftSelected != null)
            {
                leftSelected.SetSelected(false);
            }
            leftSelected = com;
            leftSelected.SetSelected(true);
            OnClickMenu(index);
        });
        return listItem;
    }

    /// <summary>
    /// Stores the category type that OnInitGmView reads, then resizes the command list. A type with
    /// no commands only gives a tip and leaves the list as it was.
    /// </summary>
    void OnClickMenu(int index)
    {
        List<GmMainConfig> gmMainConfigs = Manager<ConfigManager>.Instance.GetTbGmMainConfig().DataList;
        m_GmType = gmMainConfigs[index].Type;
        if (Manager<GmManager>.Instance.Dic_GmCommond.TryGetValue(m_GmType, out List<GmCommandConfig> gmCommandConfigs))
        {
            m_GmLoopView.SetListItemCount(gmCommandConfigs.Count, true);
            m_GmLoopView.RefreshAllShownItem();
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("此分类没有你可用的GM");
        }
    }

    /// <summary>
    /// 初始化GM指令项
    /// </summary>
    LoopStaggeredGridViewItem OnInitGmView(LoopStaggeredGridView loopView, int index)
    {
        if (Manager<GmManager>.Instance.Dic_GmCommond.TryGetValue(m_GmType, out List<GmCommandConfig> gmCommandConfigs) == false)
        {
            return null;
        }
        //判断最大的值是否超过项目，如果超过返回null
        LoopStaggeredGridViewItem listItem = null;
        if (index < 0 || index >= gmCommandConfigs.Count)
        {
            return null;
        }
        //预制体
        listItem = loopView.NewListViewItem("Com_GmInstructions");
        Com_GmInstructions com_GmInstructions;
        int listItemId = listItem.gameObject.GetInstanceID();
        // A wrapper is created only the first time an item is set up; later reuse finds it in the
        // pool by instance ID.
        if (!listItem.IsInitHandlerCalled)
        {
            listItem.IsInitHandlerCalled = true;
            com_GmInstructions = new Com_GmInstructions();
            com_GmInstructions.InitGeneralObjects(listItem.gameObject);
            m_ComGmInstructionPool.Add(listItemId, com_GmInstructions);
        }
        com_GmInstructions = m_ComGmInstructionPool[listItemId];
        com_GmInstructions.SetData(gmCommandConfigs[index], OnClickGmInstructionCallback);
        return listItem;
    }

    /// <summary>
    /// Command chosen last; SendGM takes no arguments, so it sends this one, including after the
    /// confirmation box.
    /// </summary>
    private GmCommandConfig m_config;

    /// <summary>
    /// With no Arg1 the command is sent at once. Below zone 900, commands marked sensitive first
    /// ask for confirmation; at 900 and above they are sent without asking. With Arg1 the template
    /// text goes into the input box and placeholder, and the user sends it with OnClickSend.
    /// </summary>
    void OnClickGmInstructionCallback(GmCommandConfig config, string code)
    {
        m_config = config;
        if (string.IsNullOrEmpty(config.Arg1))
        {
            if(Manager<NetManager>.Instance.ZoneId < 900)
            {
                if (config.IsSensitiveOrder)
                {
                    Manager<NotifyManager>.Instance.ShowMessageBox($"您确定使用{config.Command}的GM指令吗？", "温馨提示", SendGM);
                }
                else
                {
                    SendGM();
                }
            }
            else
            {
                SendGM();
            }
        }
        else
        {
            m_ITxt_Gm.text = code;
            m_InputPlaceholder.text = code;
        }
    }

    /// <summary>
    /// Sends the stored command, then adds it to the saved history unless it contains
    /// "safeserverall". The same command is added again each time it is sent.
    /// </summary>
    void SendGM()
    {
        m_InputPlaceholder.text = "请点击指令或手动输入  回车发送";
        Manager<ChatManager>.Instance.SendChatMessage(m_config.Command, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM,m_Uid);
        if (!m_config.Command.Contains("safeserverall"))
        {
            Manager<GmManager>.Instance.GmCommonds.Add(m_config.Command);
            Manager<GmManager>.Instance.SaveCommands();
            m_CommondLoopView.SetListItemCount(Manager<GmManager>.Instance.GmCommonds.Count, true);
            m_CommondLoopView.RefreshAllShownItem();
        }
    }
    /// <summary>
    /// Shows history newest first by flipping the index: with 5 entries, row 0 shows entry 4.
    /// SignInt keeps the real history index for OnClickCommond.
    /// </summary>
    LoopStaggeredGridViewItem OnInitCommondView(LoopStaggeredGridView loopView, int index)
    {
        List<string> commonds = Manager<GmManager>.Instance.GmCommonds;
        //判断最大的值是否超过项目，如果超过返回null
        LoopStaggeredGridViewItem listItem = null;
        if (index < 0 || index >= commonds.Count)
        {
            return null;
        }
        index = commonds.Count - 1 - index;
        //预制体
        listItem = loopView.NewListViewItem("Btn_Commond");
        if (!listItem.IsInitHandlerCalled)
        {
            listItem.IsInitHandlerCalled = true;
        }
        var button = listItem.GetComponent<CustomButton>();
        button.Title.text = commonds[index];
        button.SignInt = index;
        button.SetClickListener(OnClickCommond);

        return listItem;
    }


    /// <summary>
    /// Resends a history entry by its stored index without adding it to history again.
    /// </summary>
    void OnClickCommond(CustomButton btn)
    {
        int index = btn.SignInt;
        Manager<ChatManager>.Instance.SendChatMessage(Manager<GmManager>.Instance.GmCommonds[index], PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, m_Uid);
    }

    /// <summary>
    /// Checks run in this order. Any text containing "url" opens the second space-separated word,
    /// so it needs a space after the first word. The exact bank text opens the bank panel, and the
    /// two exact stone texts send a window request to the last NPC looked at. Anything else goes to
    /// the server as a GM command and is kept in history.
    /// </summary>
    void OnClickSend()
    {
        if (string.IsNullOrEmpty(m_ITxt_Gm.text))
        {
            Manager<NotifyManager>.Instance.Tip("发送内容不能为空");
        }
        else if (m_ITxt_Gm.text.Contains("url"))
        {
            PlatformBridge.OpenURL(m_ITxt_Gm.text.Split(' ')[1]);
        }
        else if(m_ITxt_Gm.text == "银行")
        {
            UIManager.GetUIPanel<BankPanel>().Open(null, BANK_TYPE.ACCOUNT_BANK);
        }
        else if(m_ITxt_Gm.text == "单人魔石" || m_ITxt_Gm.text == "全队魔石")
        {
            Proto_CS_Windows proto_CS_Windows = new Proto_CS_Windows();
            proto_CS_Windows.X = 30;
            proto_CS_Windows.Y = 35;
            proto_CS_Windows.Objindex = Manager<GmManager>.Instance.lastLookNpcIndex;
            // The single-person text sends "2" and the whole-team text sends "1".
            proto_CS_Windows.Data = m_ITxt_Gm.text == "单人魔石" ? "2" : "1";
            proto_CS_Windows.WindowsType = 2;
            proto_CS_Windows.KUid = PlayerDataHolder.MainPlayerUid;
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_WINDOWS_FUNC, proto_CS_Windows);
        }
        else
        {
            Manager<ChatManager>.Instance.SendChatMessage(m_ITxt_Gm.text, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM,m_Uid);
            //排除关服功能 防止保存
            if (!m_ITxt_Gm.text.Contains("safeserverall"))
            {
                Manager<GmManager>.Instance.GmCommonds.Add(m_ITxt_Gm.text);
                Manager<GmManager>.Instance.SaveCommands();
                m_CommondLoopView.SetListItemCount(Manager<GmManager>.Instance.GmCommonds.Count, true);
                m_CommondLoopView.RefreshAllShownItem();
            }
        } 
    }

    /// <summary>
    /// Reloads the task Lua scripts, then shows a tip.
    /// </summary>
    void OnClickResetLua()
    {
        MissionDataHolder.ReLoadTaskLua();
        Manager<NotifyManager>.Instance.Tip("任务LUA重读成功");
    }

    /// <summary>
    /// Needs to be out of battle and needs loaded battle data with at least one entry. It sets the
    /// replay flags, logs whether the recording reached its end (isBattleEnd of 0 means it did not)
    /// and starts from round 0.
    /// </summary>
    void OnClickPlayBattle()
    {
        if (BattleDataHolder.IsInBattle)
        {
            Manager<NotifyManager>.Instance.Tip("请先退出战斗再回放");
            return;
        }

        if(Manager<BattleRelpayManager>.Instance.createBattleInfo == null || Manager<BattleRelpayManager>.Instance.createBattleInfo.Length < 1)
        {
            Manager<NotifyManager>.Instance.Tip("没有战斗数据");
            return;
        }
        
        Manager<BattleRelpayManager>.Instance.rePlayBattle = true;
        Manager<BattleRelpayManager>.Instance.isPlaying = false;
        string complete = Manager<BattleRelpayManager>.Instance.isBattleEnd == 0 ? "不完整" : "完整";
        UnityEngine.Debug.Log("本次重放战斗是否完整："+ complete);
        Manager<BattleRelpayManager>.Instance.NextRound(0,true);

        // An encounter status of 1 also sends this menu request.
        if(PlayerDataHolder.playerData.encounterStatus == 1)
        {
            Manager<RoleManager>.Instance.SendMenu(1, "0","","");
        }
    }

    /// <summary>
    /// Loads the date grid with one cell per recorded date and swaps the default page for the
    /// battle-file page.
    /// </summary>
    void OnClickBattleBug()
    {
        m_GRoll_BattleBugDateList.Load(Manager<BattleRelpayManager>.Instance.m_AllDate.Count);
        m_Obj_Default.SetActive(false);
        m_Obj_BattleBugPage.SetActive(true);
    }

    /// <summary>
    /// Date cell wrappers keyed by the cell GameObject's hash code; created on first use.
    /// </summary>
    private Dictionary<int, Com_HpMpChose> m_BattleBugDateTog;
    void OnDateCellCallback(int index, GameObject obj)
    {
        List<string> fileList = Manager<BattleRelpayManager>.Instance.m_AllDate;
        if (m_BattleBugDateTog == null)
        {
            m_BattleBugDateTog = new Dictionary<int, Com_HpMpChose>();
        }
        // A fresh wrapper is allocated on each call, but it is replaced by the stored one when the
        // cell was seen before.
        Com_HpMpChose itemCell = new Com_HpMpChose();
        int hashId = obj.GetHashCode();
        if (!m_BattleBugDateTog.ContainsKey(hashId))
        {
            itemCell.InitGeneralObjects(obj);
            itemCell.collector.gameObject.SetActive(true);
            m_BattleBugDateTog.Add(hashId, itemCell);
        }
        else
        {
            itemCell = m_BattleBugDateTog[hashId];
        }
        // Listeners are cleared before the new one is added, so a reused cell answers only for its
        // current date.
        itemCell.toggle.onValueChanged.RemoveAllListeners();
        int id = index;
        string date = fileList[index];
        // Picking a date clears the file choice and loads that date's player names into the player
        // grid.
        itemCell.toggle.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                nowSelectDate = id;
                nowSelectFile = -1;
                Manager<BattleRelpayManager>.Instance.GetAllPlay(date);

                List<string> playerNames = Manager<BattleRelpayManager>.Instance.m_AllPlayerName;
                m_GRoll_BattleBugNameList.Load(playerNames.Count);
            }
        });
        itemCell.m_Txt_name.text = date;
        // The listener is attached before isOn is set, so restoring the selected row fires it
        // again and reloads the player list.
        if (index == nowSelectDate)
        {
            itemCell.toggle.isOn = true;
        }
        else if (itemCell.toggle.isOn)
        {
            itemCell.toggle.isOn = false;
        }
    }

    /// <summary>
    /// Player cell wrappers, handled like the date ones.
    /// </summary>
    private Dictionary<int, Com_HpMpChose> m_BattleBugNameTog;
    void OnPlayerCellCallback(int index, GameObject obj)
    {
        List<string> playerNames = Manager<BattleRelpayManager>.Instance.m_AllPlayerName;
        if (m_BattleBugNameTog == null)
        {
            m_BattleBugNameTog = new Dictionary<int, Com_HpMpChose>();
        }
        Com_HpMpChose itemCell = new Com_HpMpChose();
        int hashId = obj.GetHashCode();
        if (!m_BattleBugNameTog.ContainsKey(hashId))
        {
            itemCell.InitGeneralObjects(obj);
            itemCell.collector.gameObject.SetActive(true);
            m_BattleBugNameTog.Add(hashId, itemCell);
        }
        else
        {
            itemCell = m_BattleBugNameTog[hashId];
        }
        itemCell.toggle.onValueChanged.RemoveAllListeners();
        int id = index;
        string name = playerNames[index];
        itemCell.toggle.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                // The player's files are looked up by the date's row index, not its text, so
                // nowSelectDate must still match the shown date list.
                nowSelectPlayer = id;
                nowSelectFile = -1;
                Manager<BattleRelpayManager>.Instance.GetAllFileByPlayer(nowSelectDate, name);

                List<string> files = Manager<BattleRelpayManager>.Instance.m_AllFile;
                m_GRoll_BattleBugList.Load(files.Count);
            }
        });
        itemCell.m_Txt_name.text = name;
        if (index == nowSelectPlayer)
        {
            itemCell.toggle.isOn = true;
        }
        else if (itemCell.toggle.isOn)
        {
            itemCell.toggle.isOn = false;
        }
    }

    /// <summary>
    /// File cell wrappers, handled like the date ones.
    /// </summary>
    private Dictionary<int, Com_HpMpChose> m_BattleBugTog;
    /// <summary>
    /// Colors each file name. Red marks files already in the completed list and wins over green,
    /// which marks the file saved in PlayerPrefs as being checked; all others use the default
    /// color.
    /// </summary>
    void OnFileCellCallback(int index, GameObject obj)
    {
        string file = Manager<BattleRelpayManager>.Instance.m_AllFile[index];
        List<string> checkedFiles = Manager<BattleRelpayManager>.Instance.m_CheckedFileList;
        if (m_BattleBugTog == null)
        {
            m_BattleBugTog = new Dictionary<int, Com_HpMpChose>();
        }
        Com_HpMpChose itemCell = new Com_HpMpChose();
        int hashId = obj.GetHashCode();
        if (!m_BattleBugTog.ContainsKey(hashId))
        {
            itemCell.InitGeneralObjects(obj);
            itemCell.collector.gameObject.SetActive(true);
            m_BattleBugTog.Add(hashId, itemCell);
        }
        else
        {
            itemCell = m_BattleBugTog[hashId];
        }
        itemCell.toggle.onValueChanged.RemoveAllListeners();
        int id = index;
        itemCell.toggle.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                nowSelectFile = id;
            }
        });

        string color = "#665A4E";
        string fileName = System.IO.Path.GetFileName(file);
        if (checkedFiles.Contains(fileName))
        {
            color = "#FF0000";
        }
        else if (UnityEngine.PlayerPrefs.HasKey("CheckingBattleBug") && UnityEngine.PlayerPrefs.GetString("CheckingBattleBug") == fileName)
        {
            color = "#00FF00";
        }

        // The parent folder name supplies the time: its first six characters are read as HHMMSS,
        // so a file under ".../153045/" shows "15:30:45". Paths must use '/' and have a parent
        // folder at least six characters long.
        string[] names = file.Split('/');
        string fileTimeStr = names[names.Length - 2];
        itemCell.m_Txt_name.text = "<color=" + color + ">" + fileName + "--时间：" + fileTimeStr.Substring(0, 2) + ":" + fileTimeStr.Substring(2, 2) + ":" + fileTimeStr.Substring(4, 2) + "</color>";
        if (index == nowSelectFile)
        {
            itemCell.toggle.isOn = true;
        }
        else if (itemCell.toggle.isOn)
        {
            itemCell.toggle.isOn = false;
        }
    }

    /// <summary>
    /// Adds the selected file to the completed list and redraws the file grid so it turns red.
    /// </summary>
    void OnCheckComplete()
    {
        if (nowSelectFile == -1)
        {
            return;
        }
        Manager<BattleRelpayManager>.Instance.SaveCheckedFileName(nowSelectFile);
        m_GRoll_BattleBugList.Refresh();
    }

    /// <summary>
    /// Returns from the battle-file page to the default GM page.
    /// </summary>
    void ReturnGMPage()
    {
        m_Obj_Default.SetActive(true);
        m_Obj_BattleBugPage.SetActive(false);
    }

    /// <summary>
    /// Loads the selected file, then runs the same checks and start steps as the play button.
    /// </summary>
    void OnClickBugPlay()
    {
        if(nowSelectFile == -1)
        {
            return;
        }
        string file = Manager<BattleRelpayManager>.Instance.m_AllFile[nowSelectFile];
        Manager<BattleRelpayManager>.Instance.LoadBattleData(file);
        OnClickPlayBattle();
    }

    /// <summary>
    /// Only one file can be marked as being checked, since it is kept under a single PlayerPrefs
    /// key that survives restarts; the redraw turns it green.
    /// </summary>
    void OnClickChecking()
    {
        if (nowSelectFile == -1)
        {
            return;
        }
        string fileName = System.IO.Path.GetFileName(Manager<BattleRelpayManager>.Instance.m_AllFile[nowSelectFile]);

        PlayerPrefs.SetString("CheckingBattleBug", fileName);
        m_GRoll_BattleBugList.Refresh();
    }

    void OnClickAnimationSetCallback()
    {
        UIManager.GetUIPanel<GMAnimationSettingPanel>().Open();
    }

    /// <summary>
    /// Shows the current BGM id and name as a tip and copies the same text into the input box.
    /// </summary>
    void OnClickCurrBGM()
    {
        string message = string.Format("当前BGM: id={0},name={1}", Singleton<AudioUtil>.Instance.m_CurrBGMId, AudioManager.currentBGMName);
        Manager<NotifyManager>.Instance.Tip(message);
        m_ITxt_Gm.text = message;
    }

    #region 延迟检测
    /// <summary>
    /// Round-trip times in milliseconds from the last probe send; -1 until the first reply of each
    /// kind.
    /// </summary>
    private int gameDelayTime = -1;
    private int gateDelayTime = -1;
    /// <summary>
    /// Empty message reused as the probe payload on every send.
    /// </summary>
    private Proto_SC_BattleExit pingInfo;
    private Stopwatch clockWatch;
    /// <summary>
    /// Registers both reply handlers before the first probe so an early reply is not missed.
    /// </summary>
    void startDelayTest()
    {
        pingInfo = new Proto_SC_BattleExit();
        clockWatch = new Stopwatch();
        clockWatch.Start();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DELAY_TEST_FUNC,onGameServerPing);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DELAY_TEST_GATE_FUNC, onGateServerPing);
        pingServer();
    }

    void endDelayTest()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DELAY_TEST_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DELAY_TEST_GATE_FUNC);
    }
    /// <summary>
    /// Sends a new probe once 5000 ms have passed since the last send, whether or not a reply came.
    /// </summary>
    void tryPingServer()
    {
        if(clockWatch.ElapsedMilliseconds >= 5*1000)
        {
            pingServer();
        }
    }
    /// <summary>
    /// Only the game probe is sent. Restarting the stopwatch makes both replies measure from this
    /// send, and the label shows "ping" until one arrives.
    /// </summary>
    void pingServer()
    {
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DELAY_TEST_FUNC, pingInfo);
        clockWatch.Restart();
        m_Txt_Delay.text = "ping";
    }
    /// <summary>
    /// Time from the last send to this reply; for example a reply after 42 ms before any gate reply
    /// shows "Game[42]-Gate[-1]".
    /// </summary>
    void onGameServerPing(byte[] data)
    {
        gameDelayTime = (int)clockWatch.ElapsedMilliseconds;
        m_Txt_Delay.text = $"Game[{gameDelayTime}]-Gate[{gateDelayTime}]毫秒";
    }
    void onGateServerPing(byte[] data)
    {
        gateDelayTime = (int)clockWatch.ElapsedMilliseconds;
        m_Txt_Delay.text = $"Game[{gameDelayTime}]-Gate[{gateDelayTime}]毫秒";
    }
    #endregion
}
