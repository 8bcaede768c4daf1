/*
 * Drives a map screen with three views: a clickable island overview, a scrollable and zoomable map
 * image for one floor, and a generated mini-map texture used when the image view does not apply.
 * OnShow wires the buttons, the zoom slider and the walk-system events, then initMap picks a floor
 * and LoadMap switches views and rebuilds the warp-point icons and list entries. Tile coordinates
 * and map-image positions are converted both ways through an isometric projection. That projection
 * is scaled by the slider zoom, the floor's InitZoom and mapOffset, and LoadMap must set all three
 * before any conversion runs. Path markers, the player marker and the view-follow behaviour share
 * curPathNodes, the zoom fields and the static mapViewlockFlag. OnDestroy resets the per-show
 * state, including nowMapId, so the next show reloads the image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using SuperScrollView;
using cfg;
using System;
using UnityEngine.EventSystems;
using DG.Tweening;
using cfg.Map;
using UniRx;
using Hotfix;

/// <summary>
/// The public view fields are assigned by InitGeneralObjects from the prefab's reference list. The
/// private state below is rebuilt in OnShow and LoadMap and cleared in OnDestroy.
/// </summary>
public class WorldMapPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab path that GetResPath returns so the panel can be loaded.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/worldmappanel/worldmappanel.prefab";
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
    public GameObject m_Obj_WorldWin;
    public Image m_Img_Island01;
    public Image m_Img_Island02;
    public Image m_Img_Island03;
    public Image m_Img_Island04;
    public Image m_Img_Island05;
    public Image m_Img_Island06;
    public Image m_Img_Island07;
    public CustomButton m_Btn_AreaMap;
    public GameObject m_Obj_MiniWin;
    public RawImage m_RImg_MiniMapImage;
    public GameObject m_Obj_MiniTarget;
    public CustomButton m_Btn_ListButtonInMini;
    public CustomButton m_Btn_ReturnButtonInMini;
    public GameObject m_Obj_OtherWin;
    public GameObject m_Obj_ChildWin;
    public CustomScrollRect m_URollv_MapScrollView;
    public Image m_Img_Map;
    public RectTransform m_Tran_PathPointsPool;
    public RectTransform m_Tran_MapObjectConnect;
    public GameObject m_Obj_SelfPlayer;
    public GameObject m_Obj_TargetPlayer;
    public GameObject m_Obj_PathPoints;
    public Com_WorldMapIconBtn m_Com_WorldMapIconBtn;
    public Com_Empty m_Com_Empty;
    public TextMeshProUGUI m_Txt_Coordinate;
    public GameObject m_Obj_Operate;
    public Slider m_USld_OperateSlider;
    public CustomButton m_Btn_OperateAdd;
    public CustomButton m_Btn_OperateCut;
    public Button m_Btn_RightArrow;
    public CustomButton m_Btn_ListButton;
    public CustomButton m_Btn_ReturnButton;
    public GameObject m_Obj_TipsMapList;
    public ScrollRect m_URollv_TipsMapListScrollView;
    public Com_PageSecondBtn m_Com_MapListName;
    public Button m_Btn_LeftArrow;
    public Image m_Img_NameMask;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_NavigateWin;
    public GameObject m_Obj_NavigateMain;
    public TextMeshProUGUI m_Txt_NavigateName;
    public TextMeshProUGUI m_Txt_NavigateXY;
    public CustomButton m_Btn_NavigateSubmit;
    public CustomButton m_Btn_TransmitSubmit;
    public Image m_Img_;
    public Com_Currency m_Currency;

    /// <summary>
    /// The seven island images in the order SetIslandImgs fills them; the array position decides
    /// which floor id a click opens.
    /// </summary>
    private Image[] m_islandImages;
    //当前地图在画布的宽高
    private float mapImageWidth, mapImageHight;
    /// <summary>
    /// Floor id whose image is loaded. LoadMap skips the reload and zoom reset when the id is
    /// unchanged, which is why OnDestroy sets it to -1.
    /// </summary>
    private int nowMapId;
    /// <summary>
    /// Tile coordinates of the last picked point, from a map click or a warp icon; gotoTarget and
    /// TransmitTarget read them.
    /// </summary>
    private int nowMapX;
    private int nowMapY;
    /// <summary>
    /// Slider value in percent, from MinZoom to 100. nowZoomRate holds the same value as a
    /// fraction, e.g. 80 gives 0.8.
    /// </summary>
    private float nowZoom;
    private float nowZoomRate;
    /// <summary>
    /// Reciprocal of the floor's InitZoom, e.g. InitZoom 2 gives 0.5; it is passed as mapSale to
    /// GamePositionToMap.
    /// </summary>
    private float configInitZoomRate;
    /// <summary>
    /// Scale handed to the mini-map generator, both when turning a click into a tile and when
    /// placing the target marker.
    /// </summary>
    public static float largeMapMarkPostionScale = 1f;
    private WorldMapConfig mapConfig;
    /// <summary>
    /// Pixel shift used by both coordinate conversions; LoadMap derives it from the sprite size and
    /// the config offsets.
    /// </summary>
    private Vector2 mapOffset;
    private List<Com_WorldMapIconBtn> m_WorldMapIconList;
    private List<Com_PageSecondBtn> m_TipsMapList;
    /// <summary>
    /// Warp list and floor from the latest RefreshTransPoint. List buttons read these fields at
    /// click time, so a reused button acts on the current floor.
    /// </summary>
    private List<WorldMapInfoConfig> curTransPointList;
    private int curTransPointFloor;
    private CharacterEntity playerEntity;
    private List<NavigatePoint> navigatePoints;
    private RectTransform targetRectTrans;
    private RectTransform curPlayerRectTrans;
    /// <summary>
    /// Tile path from the walk system; null means there is no active route.
    /// </summary>
    private List<Vector2Int> curPathNodes;
    private int curRequestId = -1;
    /// <summary>
    /// Index of the last path node reached; -1 means none, so every node may still get a marker.
    /// </summary>
    private int curReachNodeIndex = -1;
    private bool isMiniMap;   //是否处于小地图状态  
    /// <summary>
    /// Title marquee tweens. Each stage's move and its timed wait are kept so that a restart or
    /// OnDestroy can kill them.
    /// </summary>
    private Tweener tweer1, tweer2, tweer3;
    private Tweener tweerWait1, tweerWait2, tweerWait3;
    private float maskWidth, nameWidth;
    /// <summary>
    /// Seconds of scrolling per 100 units of name width.
    /// </summary>
    private float speed = 0.5f;
    /// <summary>
    /// Static, so it keeps its value across panel instances and after close. While true, the view
    /// follows the player and the scroll view is Clamped. gotoTarget sets it; a drag or picking a
    /// point clears it.
    /// </summary>
    public static bool mapViewlockFlag = false;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Indices 0–56 must match the order of the prefab's ReferenceMap. A mismatched entry becomes
    /// null through the as cast instead of throwing. The nested Com_ parts are created here and
    /// bound to their ExportUI entries.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] refs = collector.ReferenceMap;
        m_Btn_Close = refs[0] as CustomButton;
        m_Txt_Title = refs[1] as TextMeshProUGUI;
        m_Obj_TabList = refs[2] as GameObject;
        m_Tog_Tab_1 = refs[3] as CustomToggle;
        m_Tog_Tab_2 = refs[4] as CustomToggle;
        m_Tog_Tab_3 = refs[5] as CustomToggle;
        m_Tog_Tab_4 = refs[6] as CustomToggle;
        m_Tog_Tab_5 = refs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(refs[8] as ExportUI);
        m_Obj_Default = refs[9] as GameObject;
        m_Obj_WorldWin = refs[10] as GameObject;
        m_Img_Island01 = refs[11] as Image;
        m_Img_Island02 = refs[12] as Image;
        m_Img_Island03 = refs[13] as Image;
        m_Img_Island04 = refs[14] as Image;
        m_Img_Island05 = refs[15] as Image;
        m_Img_Island06 = refs[16] as Image;
        m_Img_Island07 = refs[17] as Image;
        m_Btn_AreaMap = refs[18] as CustomButton;
        m_Obj_MiniWin = refs[19] as GameObject;
        m_RImg_MiniMapImage = refs[20] as RawImage;
        m_Obj_MiniTarget = refs[21] as GameObject;
        m_Btn_ListButtonInMini = refs[22] as CustomButton;
        m_Btn_ReturnButtonInMini = refs[23] as CustomButton;
        m_Obj_OtherWin = refs[24] as GameObject;
        m_Obj_ChildWin = refs[25] as GameObject;
        m_URollv_MapScrollView = refs[26] as CustomScrollRect;
        m_Img_Map = refs[27] as Image;
        m_Tran_PathPointsPool = refs[28] as RectTransform;
        m_Tran_MapObjectConnect = refs[29] as RectTransform;
        m_Obj_SelfPlayer = refs[30] as GameObject;
        m_Obj_TargetPlayer = refs[31] as GameObject;
        m_Obj_PathPoints = refs[32] as GameObject;
        m_Com_WorldMapIconBtn = new Com_WorldMapIconBtn();
        m_Com_WorldMapIconBtn.InitGeneralObjects(refs[33] as ExportUI);
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(refs[34] as ExportUI);
        m_Txt_Coordinate = refs[35] as TextMeshProUGUI;
        m_Obj_Operate = refs[36] as GameObject;
        m_USld_OperateSlider = refs[37] as Slider;
        m_Btn_OperateAdd = refs[38] as CustomButton;
        m_Btn_OperateCut = refs[39] as CustomButton;
        m_Btn_RightArrow = refs[40] as Button;
        m_Btn_ListButton = refs[41] as CustomButton;
        m_Btn_ReturnButton = refs[42] as CustomButton;
        m_Obj_TipsMapList = refs[43] as GameObject;
        m_URollv_TipsMapListScrollView = refs[44] as ScrollRect;
        m_Com_MapListName = new Com_PageSecondBtn();
        m_Com_MapListName.InitGeneralObjects(refs[45] as ExportUI);
        m_Btn_LeftArrow = refs[46] as Button;
        m_Img_NameMask = refs[47] as Image;
        m_Txt_Name = refs[48] as TextMeshProUGUI;
        m_Obj_NavigateWin = refs[49] as GameObject;
        m_Obj_NavigateMain = refs[50] as GameObject;
        m_Txt_NavigateName = refs[51] as TextMeshProUGUI;
        m_Txt_NavigateXY = refs[52] as TextMeshProUGUI;
        m_Btn_NavigateSubmit = refs[53] as CustomButton;
        m_Btn_TransmitSubmit = refs[54] as CustomButton;
        m_Img_ = refs[55] as Image;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(refs[56] as ExportUI);
    }

    /// <summary>
    /// Mirrors InitGeneralObjects and must run after it, since the nested components are
    /// dereferenced to clear their own references.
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
        m_Obj_WorldWin = null;
        m_Img_Island01 = null;
        m_Img_Island02 = null;
        m_Img_Island03 = null;
        m_Img_Island04 = null;
        m_Img_Island05 = null;
        m_Img_Island06 = null;
        m_Img_Island07 = null;
        m_Btn_AreaMap = null;
        m_Obj_MiniWin = null;
        m_RImg_MiniMapImage = null;
        m_Obj_MiniTarget = null;
        m_Btn_ListButtonInMini = null;
        m_Btn_ReturnButtonInMini = null;
        m_Obj_OtherWin = null;
        m_Obj_ChildWin = null;
        m_URollv_MapScrollView = null;
        m_Img_Map = null;
        m_Tran_PathPointsPool = null;
        m_Tran_MapObjectConnect = null;
        m_Obj_SelfPlayer = null;
        m_Obj_TargetPlayer = null;
        m_Obj_PathPoints = null;
        m_Com_WorldMapIconBtn.ClearGeneralObjects();
        m_Com_WorldMapIconBtn = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
        m_Txt_Coordinate = null;
        m_Obj_Operate = null;
        m_USld_OperateSlider = null;
        m_Btn_OperateAdd = null;
        m_Btn_OperateCut = null;
        m_Btn_RightArrow = null;
        m_Btn_ListButton = null;
        m_Btn_ReturnButton = null;
        m_Obj_TipsMapList = null;
        m_URollv_TipsMapListScrollView = null;
        m_Com_MapListName.ClearGeneralObjects();
        m_Com_MapListName = null;
        m_Btn_LeftArrow = null;
        m_Img_NameMask = null;
        m_Txt_Name = null;
        m_Obj_NavigateWin = null;
        m_Obj_NavigateMain = null;
        m_Txt_NavigateName = null;
        m_Txt_NavigateXY = null;
        m_Btn_NavigateSubmit = null;
        m_Btn_TransmitSubmit = null;
        m_Img_ = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }

    /// <summary>
    /// Bottom layer with no repel types; the panel belongs to the custom repel group ALL.
    /// </summary>
    public WorldMapPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL; //当前界面的自定义遮蔽组id 
    }

    /// <summary>
    /// Order matters here. The marker transforms and playerEntity are cached before initMap and the
    /// handlers that use them. initMap runs before the path restore so that isMiniMap and mapConfig
    /// are already set when markers are placed.
    /// </summary>
    protected override void OnShow()
    {
        NeedUpdate = true;
        //获取运行时相关数据
        targetRectTrans = m_Obj_TargetPlayer.transform as RectTransform;
        curPlayerRectTrans = m_Obj_SelfPlayer.transform as RectTransform;
        playerEntity = Manager<PlayerManager>.Instance.playerEntity;
        //添加监听
        m_Btn_Close.onClick.AddListener(Close);
        // When a map load ends, refreshMapFloor reloads the view for the player's new floor.
        TrustEventHandle(EventCenter.Instance.EndLoadMap.Add(refreshMapFloor));

        m_WorldMapIconList = new List<Com_WorldMapIconBtn>();
        m_TipsMapList = new List<Com_PageSecondBtn>();
        // The raw image shows the generator's large mini-map texture; a click on it starts
        // pathfinding through OnLargeMapClick.
        m_RImg_MiniMapImage.texture = Manager<MiniMapManager>.Instance.MiniMapGenerator.largeMiniMapTextureToDraw;
        m_RImg_MiniMapImage.transform.localScale = Vector3.one;
        //添加大地图点击事件
        EventTrigger eventTrigger = m_RImg_MiniMapImage.gameObject.AddComponent<EventTrigger>();
        EventTrigger.Entry onClickEntry = new EventTrigger.Entry();
        onClickEntry.eventID = EventTriggerType.PointerClick;
        onClickEntry.callback.AddListener(OnLargeMapClick);
        eventTrigger.triggers.Add(onClickEntry);

        SetIslandImgs();

        //绑定缩放按钮加和减按钮
        m_Btn_OperateAdd.onClick.AddListener(() =>
        {
            // Each press adds 10 percentage points, clamped at 100. Setting value fires
            // onZoomChange, which resizes the map.
            m_USld_OperateSlider.value += 10f;
            if (m_USld_OperateSlider.value > 100f)
            {
                m_USld_OperateSlider.value = 100f;
            }
        });
        // Each press removes 10 points, clamped at the slider minimum, which LoadMap sets to the
        // floor's MinZoom.
        m_Btn_OperateCut.onClick.AddListener(() =>
        {
            m_USld_OperateSlider.value -= 10f;
            if (m_USld_OperateSlider.value < m_USld_OperateSlider.minValue)
            {
                m_USld_OperateSlider.value = m_USld_OperateSlider.minValue;
            }
        });
        //绑定滑动条ValueChange
        m_USld_OperateSlider.onValueChanged.AddListener(onZoomChange);
        //绑定地图点击
        m_Img_Map.GetComponent<ClickEventListener>()
            .SetClickEventHandler1((PointerEventData eventData) => OnMapClick(eventData));
        //绑定地图上的寻路/传送按钮
        m_Btn_NavigateSubmit.onClick.AddListener(gotoTarget);
        // Navigate starts pathfinding to the picked tile; Transmit requests a direct move there.
        m_Btn_TransmitSubmit.onClick.AddListener(TransmitTarget);
        //判断是否激活传送地图
        if (AppManager.IsAdvancedVerSion)
        {
            // Transmit is shown only in the advanced version and only while PlayCardTime is later
            // than the server time. Navigate is shown in every case.
            if (PlayerDataHolder.playerData.PlayCardTime - TimeManager.GetServerTime() > 0)
            {
                m_Btn_NavigateSubmit.gameObject.SetActive(true);
                m_Btn_TransmitSubmit.gameObject.SetActive(true);
            }
            else
            {
                m_Btn_NavigateSubmit.gameObject.SetActive(true);
                m_Btn_TransmitSubmit.gameObject.SetActive(false);
            }
        }
        else
        {
            m_Btn_NavigateSubmit.gameObject.SetActive(true);
            m_Btn_TransmitSubmit.gameObject.SetActive(false);
        }

        //地图界面返回大地图按钮
        m_Btn_AreaMap.onClick.AddListener(() =>
        {
            // Passing 0 makes initMap open the player's current floor.
            initMap(0);
        });
        // 地图界面跳转传送点跳转界面按钮
        m_Btn_ListButton.onClick.AddListener(() =>
        {
            // The list buttons in the image view and in the mini view behave the same way: they
            // hide the point popup, open the warp list and show the collapse arrow.
            m_Obj_NavigateWin.SetActive(false);
            m_Obj_TipsMapList.SetActive(true);
            m_Btn_LeftArrow.gameObject.SetActive(true);
        });
        // Same behaviour as the image-view list button.
        m_Btn_ListButtonInMini.onClick.AddListener(() =>
        {
            m_Obj_NavigateWin.SetActive(false);
            m_Obj_TipsMapList.SetActive(true);
            m_Btn_LeftArrow.gameObject.SetActive(true);
        });
        // The arrow pair is toggled so that only one of the two is visible.
        m_Btn_RightArrow.onClick.AddListener(OnClickRightArrowCallback); //展开列表按钮
        m_Btn_LeftArrow.onClick.AddListener(OnClickLeftArrowCallback);    //收起列表按钮
        // 返回大地图按钮
        m_Btn_ReturnButton.onClick.AddListener(() =>
        {
            // Goes back to the island overview from the image view. It resets the title, restarts
            // the marquee for it, and closes the popup and the list.
            m_Txt_Name.text = "世界地图";
            NameTextStartTween();
            m_Obj_WorldWin.SetActive(true);
            m_Obj_OtherWin.SetActive(false);
            m_Obj_NavigateWin.SetActive(false);
            m_Obj_TipsMapList.SetActive(false);
        });
        //从小地图返回大地图按钮
        m_Btn_ReturnButtonInMini.onClick.AddListener(() =>
        {
            // Same as the return button above, but it leaves the mini view.
            m_Txt_Name.text = "世界地图";
            NameTextStartTween();
            m_Obj_WorldWin.SetActive(true);
            m_Obj_MiniWin.SetActive(false);
            m_Obj_NavigateWin.SetActive(false);
            m_Obj_TipsMapList.SetActive(false);
        });
        // Any drag stops the view from following the player and closes the point popup.
        m_URollv_MapScrollView.BeginDrag = () =>
        {
            mapViewlockFlag = false;
            m_Obj_NavigateWin.SetActive(false);
            return true;
        };
        // Must run before the path restore below, because it sets isMiniMap, mapConfig and the
        // zoom fields.
        initMap();
        //线路寻路监听
        TrustEventHandle(playerEntity.walkSys.OnPathNodesChange.Add(onPathNodesChange));
        // Path changes rebuild the markers, and reached nodes hide theirs.
        TrustEventHandle(playerEntity.walkSys.OnPathNodeReach.Add(onPathNodeReachChange));
        //玩家位置变化监听
        TrustEventHandle(playerEntity.AddLocationListener(onPlayerLocationChange));
        // Pool of path markers reused by getNavgatePoint; it must exist before any path handler
        // runs.
        navigatePoints = new List<NavigatePoint>();
        List<Vector2Int> pathNodes = playerEntity.walkSys.GetCurPathNodes();
        int curPathRequestId = playerEntity.walkSys.GetCurPathRequestId();
        // A route is restored only when nodes exist and the request id is not 0. The nodes are set
        // first so that the reach call can hide the markers up to the current node; the 0 passed
        // as request id is not read.
        if (pathNodes != null && curPathRequestId != 0)
        {   //当前有寻路路线
            onPathNodesChange(curPathRequestId, pathNodes);
            int pathNodeIndex = playerEntity.walkSys.GetCurPathNodeIndex();
            onPathNodeReachChange(0, pathNodeIndex, pathNodes[pathNodeIndex]);
        }
        // Places the player marker and coordinate text right away instead of waiting for the first
        // move.
        onPlayerLocationChange(playerEntity.location);

    }

    /// <summary>
    /// Collapses the warp list.
    /// </summary>
    private void OnClickLeftArrowCallback()
    {
        m_Obj_TipsMapList.SetActive(false);
        m_Btn_RightArrow.gameObject.SetActive(true);
        m_Btn_LeftArrow.gameObject.SetActive(false);
    }

    /// <summary>
    /// Expands the warp list.
    /// </summary>
    private void OnClickRightArrowCallback()
    {
        m_Obj_TipsMapList.SetActive(true);
        m_Btn_RightArrow.gameObject.SetActive(false);
        m_Btn_LeftArrow.gameObject.SetActive(true);
    }
    ///地图界面寻路按钮
    private void gotoTarget()
    {
        // Nothing moves while encounterStatus is non-zero. The ushort casts in MapPoint wrap any
        // value outside 0–65535. Setting the lock flag makes the view follow the player as the
        // route runs.
        if (PlayerDataHolder.playerData.encounterStatus != 0)
        {
            Manager<NotifyManager>.Instance.Tip("自动挂机中无法行动！");
            return;
        }
        m_Obj_NavigateWin.SetActive(false);
        MapPoint target = new MapPoint((ushort)nowMapId, (ushort)nowMapX, (ushort)nowMapY);
        mapViewlockFlag = true;
        curRequestId = playerEntity.MoveTo(target);
        Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(curRequestId);
        Manager<PlayerManager>.Instance.ShowMapNavgate(curRequestId);
    }
    ///地图界面传送按钮
    private void TransmitTarget()
    {
        // Acts only when the viewed floor is the player's floor and the picked tile is walkable;
        // otherwise the press does nothing. A successful request clears navigation and closes the
        // panel.
        Vector2Int vector2Int = new Vector2Int(nowMapX, nowMapY);
        if (nowMapId == MonoSingleton<MapManager>.instance.currentFloor && MonoSingleton<MapManager>.instance.IsWalkable(vector2Int))
        {
            Manager<ActivityManager>.Instance.SendActivityXY("瞬间移动", PlayerDataHolder.MainPlayerUid, nowMapX, nowMapY);
            MonoSingleton<MapManager>.instance.SetPathNavigate(null);
            m_Obj_NavigateWin.SetActive(false);
            this.Close();
        }
    }
    /// <summary>
    /// refreshMapZoom takes the value directly, but refreshMapObject, refreshNavgatePoint and
    /// onPlayerLocationChange read nowZoom and nowZoomRate, so both fields must be updated before
    /// those calls.
    /// </summary>
    private void onZoomChange(float value)
    {
        refreshMapZoom(value);
        nowZoom = value;
        nowZoomRate = value * 0.01f;
        refreshMapObject(1);
        if (curPathNodes != null)
        {
            refreshNavgatePoint();
        }
        onPlayerLocationChange(playerEntity.location);
    }

    /// <summary>
    /// With nowMapId at -1, the next LoadMap reloads the sprite and resets the zoom even for the
    /// same floor. Pooled components release their references, and killed tweens no longer fire
    /// their completion callbacks.
    /// </summary>
    protected override void OnDestroy()
    {
        nowMapId = -1;
        if (m_WorldMapIconList != null)
        {
            foreach (Com_WorldMapIconBtn worldMapIconBtn in m_WorldMapIconList)
            {
                worldMapIconBtn.ClearGeneralObjects();
            }
            m_WorldMapIconList = null;
        }

        if (m_TipsMapList != null)
        {
            foreach (Com_PageSecondBtn item in m_TipsMapList)
            {
                item.ClearGeneralObjects();
            }
            m_TipsMapList = null;
        }


        mapImageWidth = 0;
        mapImageHight = 0;
        nowMapX = 0;
        nowMapY = 0;
        nowZoom = 0;
        nowZoomRate = 0;
        configInitZoomRate = 0;
        m_islandImages = null;
        mapConfig = null;
        playerEntity = null;
        navigatePoints = null;
        targetRectTrans = null;
        curPlayerRectTrans = null;
        curRequestId = -1;
        curPathNodes = null;
        curReachNodeIndex = -1;

        if (tweer1 != null && tweer1.IsActive())
            tweer1.Kill();

        if (tweerWait1 != null && tweerWait1.IsActive())
            tweerWait1.Kill();

        if (tweer2 != null && tweer2.IsActive())
            tweer2.Kill();

        if (tweerWait2 != null && tweerWait2.IsActive())
            tweerWait2.Kill();

        if (tweer3 != null && tweer3.IsActive())
            tweer3.Kill();

        if (tweerWait3 != null && tweerWait3.IsActive())
            tweerWait3.Kill();

        tweer1 = tweer2 = tweer3 = tweerWait1 = tweerWait2 = tweerWait3 = null;

    }

    //小岛图片处理
    private void SetIslandImgs()
    {
        // The order of the seven images here fixes the mapping from array position to floor id in
        // the switch below.
        m_islandImages = new Image[7];
        m_islandImages[0] = m_Img_Island01;
        m_islandImages[1] = m_Img_Island02;
        m_islandImages[2] = m_Img_Island03;
        m_islandImages[3] = m_Img_Island04;
        m_islandImages[4] = m_Img_Island05;
        m_islandImages[5] = m_Img_Island06;
        m_islandImages[6] = m_Img_Island07;

        for (int index1 = 0; index1 < m_islandImages.Length; index1++)
        {
            // Local copy so that each closure keeps its own position instead of the loop variable.
            int index = index1;
            // Pixels with alpha below 0.01 do not receive clicks, so only the visible island shape
            // responds.
            m_islandImages[index1].alphaHitTestMinimumThreshold = 0.01f;
            Button button = m_islandImages[index].GetComponent<Button>();
            // Clearing first keeps repeated OnShow calls from adding a handler again.
            button.onClick.RemoveAllListeners();
            //添加岛屿按钮点击事件
            button.onClick.AddListener(() =>
            {
                // Maps the array position to the floor id opened by initMap. All seven positions
                // are covered, so the default 0 is not reached.
                int islandId = 0;
                switch (index)
                {
                    case 0:
                        islandId = 33000;
                        break;
                    case 1:
                        islandId = 30001;
                        break;
                    case 2:
                        islandId = 400;
                        break;
                    case 3:
                        islandId = 43000;
                        break;
                    case 4:
                        islandId = 100;
                        break;
                    case 5:
                        islandId = 30002;
                        break;
                    case 6:
                        islandId = 300;
                        break;
                }
                initMap(islandId);
            });
        }
    }

    /// <summary>
    /// The event argument is ignored; the floor and map id come from MapManager, and nothing
    /// happens while the panel object is inactive.
    /// </summary>
    private void refreshMapFloor(int mapId)
    {
        if (gameObject.activeSelf)
        {
            LoadMap(MonoSingleton<MapManager>.instance.currentFloor, MonoSingleton<MapManager>.instance.currentMapID);
        }
    }
    ///<summary> 刷新地图的缩放级别 </summary>
    private void refreshMapZoom(float value)
    {
        // Sizes the content and the map image to the sprite size times the percentage, e.g.
        // 2000×1000 at 50 gives 1000×500.
        Vector2 mapWH = new Vector2(mapImageWidth * value / 100, mapImageHight * value / 100);
        m_URollv_MapScrollView.content.sizeDelta = mapWH;
        m_Img_Map.GetComponent<RectTransform>().sizeDelta = mapWH;
        // At the minimum zoom the content is reset to the origin.
        if (value == m_USld_OperateSlider.minValue)
        {
            m_URollv_MapScrollView.content.anchoredPosition = new Vector2(0, 0);
        }
    }

    ///<summary> 地图点击事件 </summary>
    private void OnMapClick(BaseEventData eventData)
    {
        // In the image view a click is ignored when there is no sprite for this floor.
        if (!isMiniMap && m_Img_Map.sprite == null)
        {
            return;
        }
        //获取点击的点坐标
        PointerEventData pointerEventData = (PointerEventData)eventData;
        // curPoint is local to the map image and gives the tile. selectPoint is first local to the
        // scroll view and places the popup, then it is reused for the tile result.
        Vector2 curPoint, selectPoint;
        // Both conversions use the UI camera, so screen coordinates map correctly onto a
        // camera-rendered canvas.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_Img_Map.rectTransform, pointerEventData.position, UIManager.UICamera, out curPoint);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_URollv_MapScrollView.GetComponent<RectTransform>(), pointerEventData.position, UIManager.UICamera, out selectPoint);
        //界面修改
        m_Obj_NavigateMain.GetComponent<RectTransform>().anchoredPosition = selectPoint + new Vector2(0, 17);
        //换算实际坐标
        selectPoint = MapPositionToGame(mapConfig.Width, mapConfig.Height, curPoint, nowZoom / 100f, 1f / mapConfig.InitZoom);
        // MapPositionToGame rounds to whole tiles; the zoom is passed as a fraction, e.g. nowZoom
        // 80 gives 0.8.
        m_Obj_NavigateWin.SetActive(true);
        mapViewlockFlag = false;

        m_Txt_NavigateName.text = m_Txt_Name.text;
        m_Txt_NavigateXY.text = "(" + selectPoint.x.ToString() + "," + selectPoint.y.ToString() + ")";
        // The coordinates shown are whole numbers, so the int casts keep the tile exactly.
        nowMapX = (int)selectPoint.x;
        nowMapY = (int)selectPoint.y;
    }

    //传送点刷新
    ///<summary> 0-地图加载 1-缩放刷新</summary>
    private void refreshMapObject(int type)
    {
        // Type 0 rebuilds the icons after a load. Type 1 only repositions the icons already shown,
        // after a zoom change. Any other value does nothing.
        switch (type)
        {
            // Every pooled icon is hidden first, so icons left over from a floor with more entries
            // stay hidden.
            case 0:
                //地图加载刷新
                foreach (Com_WorldMapIconBtn iconBtn in m_WorldMapIconList)
                {
                    iconBtn.collector.gameObject.SetActive(false);
                    iconBtn.isShow = false;
                }
                // 加载传送点数据
                Dictionary<int, List<WorldMapInfoConfig>> mapInfo = Manager<MiniMapManager>.Instance.MapInfoDic;
                // A floor with no warp entries shows no icons.
                if (mapInfo.ContainsKey(nowMapId))
                {
                    List<WorldMapInfoConfig> item = mapInfo[nowMapId];
                    for (int index1 = 0; index1 < item.Count; index1++)
                    {
                        Com_WorldMapIconBtn temp;
                        int index = index1;
                        // Pooled icons are reused by position; new ones are cloned from the
                        // template icon under the map object root.
                        if (m_WorldMapIconList.Count > index)
                        {
                            temp = m_WorldMapIconList[index];
                        }
                        else
                        {
                            temp = new Com_WorldMapIconBtn();
                            //挂载对象
                            ReferenceCollector go = UnityEngine.Object.Instantiate(m_Com_WorldMapIconBtn.collector, m_Tran_MapObjectConnect);
                            temp.InitGeneralObjects(go);
                            m_WorldMapIconList.Add(temp);

                        }
                        // isShow marks the icons that type 1 repositions.
                        temp.collector.gameObject.SetActive(true);
                        temp.isShow = true;
                        temp.SetWorldMapInfo(item[index]);
                        // The icon goes at the projected tile plus a fixed pixel shift.
                        // CheckIconActive then decides its visibility from the current zoom and
                        // NormalZoom.
                        temp.m_selfRect.anchoredPosition = GamePositionToMap(mapConfig.Width, mapConfig.Height, new Vector2Int(item[index].X, item[index].Y), nowZoom / 100, 1 / mapConfig.InitZoom) + new Vector2(-12.3f, 15.7f);
                        temp.CheckIconActive(nowZoom, mapConfig.NormalZoom, false);
                        // The click opens the popup with the entry's name and coordinates and
                        // picks that tile.
                        temp.m_button.onClick.AddListener(() =>
                        {
                            m_Obj_NavigateWin.SetActive(true);
                            mapViewlockFlag = false;
                            m_Txt_NavigateName.text = item[index].Name;
                            m_Txt_NavigateXY.text = "(" + item[index].X.ToString() + "," + item[index].Y.ToString() + ")";
                            //地图界面修改
                            Vector2 poz;
                            // The icon's world position is turned into a screen point and then
                            // into map-local space. The popup is raised by half the icon height
                            // plus 17 and shifted by the content offset so it sits over the icon
                            // in scroll-view space.
                            RectTransformUtility.ScreenPointToLocalPointInRectangle(m_Img_Map.rectTransform, RectTransformUtility.WorldToScreenPoint(UIManager.UICamera, temp.m_selfRect.position), UIManager.UICamera, out poz);
                            m_Obj_NavigateMain.GetComponent<RectTransform>().anchoredPosition = poz + new Vector2(0, temp.m_selfRect.sizeDelta.y / 2 + 17) + m_URollv_MapScrollView.content.anchoredPosition;
                            nowMapX = item[index].X;
                            nowMapY = item[index].Y;
                        });
                    }
                }
                break;
            case 1:
                // Hidden pooled icons are skipped; the shown ones are projected again at the new
                // zoom and their visibility is rechecked.
                foreach (Com_WorldMapIconBtn iconBtn in m_WorldMapIconList)
                {
                    if (iconBtn.isShow)
                    {
                        iconBtn.m_selfRect.anchoredPosition = GamePositionToMap(mapConfig.Width, mapConfig.Height, new Vector2Int(iconBtn.X, iconBtn.Y), nowZoom / 100, 1 / mapConfig.InitZoom);
                        iconBtn.CheckIconActive(nowZoom, mapConfig.NormalZoom, true);
                    }
                }
                break;
            default:
                break;
        }
    }

    ///<summary> 显示寻路条 </summary>
    private IEnumerator ShowNavigate(List<WorldMapInfoConfig> item, int index, RectTransform temp)
    {
        // Waits about five frames' worth of time and then to the end of a frame, so the icon
        // position below is read after the content move made by OnClickWarpPoint.
        yield return new WaitForSeconds(UnityEngine.Time.deltaTime * 5);
        yield return new WaitForEndOfFrame();
        m_Obj_TipsMapList.SetActive(false);
        m_Obj_NavigateWin.SetActive(true);
        mapViewlockFlag = false;
        m_Txt_NavigateName.text = item[index].Name;
        m_Txt_NavigateXY.text = "(" + item[index].X.ToString() + "," + item[index].Y.ToString() + ")";
        Vector2 poz;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            m_Img_Map.rectTransform,
            RectTransformUtility.WorldToScreenPoint(UIManager.UICamera,
            temp.position),
            UIManager.UICamera,
            out poz);
        // The popup is placed relative to the icon with a fixed offset and shifted by the content
        // offset; picking the tile matches the icon click handler.
        m_Obj_NavigateMain.GetComponent<RectTransform>().anchoredPosition = poz + new Vector2(temp.sizeDelta.x / 4 - 21.881f, 30f) + m_URollv_MapScrollView.content.anchoredPosition;
        nowMapX = item[index].X;
        nowMapY = item[index].Y;
    }

    ///<summary> 加载地图 </summary>
    private void LoadMap(int id, int typeid)
    {
        // The island overview is hidden for every load, whichever view follows.
        m_Obj_WorldWin.SetActive(false);
        // The warp list is rebuilt for id even when the mini view is chosen below.
        RefreshTransPoint(id);
        //点亮按钮
        if (Manager<MiniMapManager>.Instance.MapInfoDic.ContainsKey(id))
            m_Btn_ListButton.gameObject.SetActive(true);
        else
            m_Btn_ListButton.gameObject.SetActive(false);
        // Image view only when the floor has a config and typeid is 0. Otherwise the mini view is
        // generated for the player's current floor, and id is not used there.
        WorldMapConfig config = Manager<ConfigManager>.Instance.GetTbWorldMapConfig().GetOrDefault(id);
        if (config != null && typeid == 0)
        {
            isMiniMap = false;
            m_Txt_Name.text = config.Name;
            NameTextStartTween();
            // Only a different floor reloads the sprite, resets the slider bounds and the zoom to
            // 100, and rebuilds the icons. Reopening the same floor keeps the current zoom and
            // icons.
            if (nowMapId != id)
            {
                mapConfig = config;
                // Example: InitZoom 2 gives a rate of 0.5.
                configInitZoomRate = 1f / mapConfig.InitZoom;
                nowMapId = id;
                SpriteLoader.Get(m_Img_Map.gameObject).LoadSprite($"assets/res/art/ui/spritebg/map/worldmap/{id}.png");
                // With no sprite the empty state is shown and the method returns. nowMapId is
                // already set, so a later call with this id takes the else-if branch below and
                // shows the empty state again.
                if (m_Img_Map.sprite == null)
                {
                    m_Obj_Operate.SetActive(false);
                    m_Com_Empty.collector.gameObject.SetActive(true);
                    m_Obj_OtherWin.SetActive(true);
                    m_Obj_MiniWin.SetActive(false);
                    m_Obj_ChildWin.SetActive(false);
                    m_Btn_ListButton.gameObject.SetActive(false);
                    m_Btn_RightArrow.gameObject.SetActive(false);
                    return;
                }
                mapImageWidth = m_Img_Map.sprite.rect.width;
                mapImageHight = m_Img_Map.sprite.rect.height;
                // Equals (W/2 + OffsetX, −H/2 − OffsetY), e.g. a 2000×1000 sprite with zero
                // offsets gives (1000, −500).
                mapOffset = new Vector2(mapImageWidth / 2f, mapImageHight / 2f) - new Vector2(-config.OffsetX, mapImageHight + config.OffsetY);
                // The slider runs from the floor's MinZoom to 100 and starts at full size.
                m_USld_OperateSlider.minValue = mapConfig.MinZoom;
                m_USld_OperateSlider.maxValue = 100f;
                m_USld_OperateSlider.value = 100;
                nowZoom = m_USld_OperateSlider.value;
                nowZoomRate = nowZoom * 0.01f;
                // A MinZoom of 0 hides the zoom controls.
                if (config.MinZoom == 0)
                {
                    m_Obj_Operate.SetActive(false);
                }
                else
                {
                    m_Obj_Operate.SetActive(true);
                }
                // The map is resized before the icons are placed; refreshMapObject reads the
                // nowZoom set just above.
                refreshMapZoom(m_USld_OperateSlider.value);
                refreshMapObject(0);
            }
            else if(m_Img_Map.sprite == null)
            {
                m_Obj_Operate.SetActive(false);
                m_Com_Empty.collector.gameObject.SetActive(true);
                m_Obj_OtherWin.SetActive(true);
                m_Obj_MiniWin.SetActive(false);
                m_Obj_ChildWin.SetActive(false);
                m_Btn_ListButton.gameObject.SetActive(false);
                m_Btn_RightArrow.gameObject.SetActive(false);
                return;

            }
            // Reached when the floor has a sprite: the list, the arrow and the map window are
            // shown and the empty state is hidden.
            m_Btn_ListButton.gameObject.SetActive(true);
            m_Btn_RightArrow.gameObject.SetActive(true);
            m_Com_Empty.collector.gameObject.SetActive(false);
            m_Obj_MiniWin.SetActive(false);
            m_Obj_OtherWin.SetActive(true);
            m_Obj_ChildWin.SetActive(true);
        }
        else
        {
            // 处于小地图状态
            isMiniMap = true;
            // The mini view replaces both the image view and the overview; the path target marker
            // stays hidden until refreshNavgatePoint runs.
            m_Obj_ChildWin.SetActive(false);
            m_Obj_OtherWin.SetActive(false);
            m_Obj_MiniWin.SetActive(true);
            m_Obj_MiniTarget.SetActive(false);
            // Draws the large mini-map texture shown by the raw image; the title uses the current
            // floor's name.
            Manager<MiniMapManager>.Instance.GenerateMinMap(MAP_MIN_TYPE.LARGE);
            m_Txt_Name.text = MonoSingleton<MapManager>.instance.currentFloorName;
            NameTextStartTween();
        }
        // Every load closes the point popup and the warp list.
        m_Obj_NavigateWin.SetActive(false);
        m_Obj_TipsMapList.SetActive(false);


    }
    ///小地图点击时的回调
    private void OnLargeMapClick(BaseEventData eventData)
    {
        // The click is converted to a point local to the raw image.
        PointerEventData pointerEventData = (PointerEventData)eventData;
        Vector2 point;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_RImg_MiniMapImage.rectTransform, pointerEventData.position, UIManager.UICamera, out point);
        Vector2Int selPoint;
        // The generator turns that point into a tile relative to the player's location, and
        // pathfinding starts only when the conversion succeeds.
        if (Manager<MiniMapManager>.Instance.MiniMapGenerator.CalculateWorldLocation(largeMapMarkPostionScale, point, PlayerDataHolder.location, out selPoint))
        {
            // Clamps to the map bounds, e.g. size (200,150) limits the tile to (0,0)–(199,149).
            selPoint.Clamp(Vector2Int.zero, MonoSingleton<MapManager>.instance.currentMapData.size - Vector2Int.one);
            // Unlike gotoTarget, this does not set the follow flag.
            curRequestId = playerEntity.MoveTo(selPoint);
            Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(curRequestId);
            Manager<PlayerManager>.Instance.ShowMapNavgate(curRequestId);
        }
    }

    protected override void Update()
    {
        base.Update();
        // Only while the image view is open: Clamped while following the player, Elastic
        // otherwise.
        if (m_Obj_ChildWin.activeSelf)
        {
            if (mapViewlockFlag)
            {
                m_URollv_MapScrollView.movementType = ScrollRect.MovementType.Clamped;
            }
            else
            {
                m_URollv_MapScrollView.movementType = ScrollRect.MovementType.Elastic;
            }
        }
    }
    ///<summary>打开地图，初始化选择地图,在地图中时 当前地图位置存在时定位到当前laction </summary>
    private void initMap(int id = 0)
    {
        // 0 means the player's current floor.
        if (id == 0)
        {
            id = MonoSingleton<MapManager>.instance.currentFloor;
        }
        LoadMap(id, MonoSingleton<MapManager>.instance.currentMapID);
        // When the viewed floor is the player's floor and the image view is open, the self marker
        // is shown and the content is centred on it by negating its position, e.g. a marker at
        // (120,−40) gives content (−120,40).
        if (nowMapId == MonoSingleton<MapManager>.instance.currentFloor && m_Obj_ChildWin.activeSelf)
        {
            m_Obj_SelfPlayer.SetActive(true);
            RectTransform tr = m_Obj_SelfPlayer.GetComponent<RectTransform>();
            m_URollv_MapScrollView.content.anchoredPosition = new Vector2(tr.anchoredPosition.x * -1, tr.anchoredPosition.y * -1);
        }
        else
        {
            m_Obj_SelfPlayer.SetActive(false);
        }
        // Path markers appear only on the player's floor.
        m_Tran_PathPointsPool.gameObject.SetActive(id == MonoSingleton<MapManager>.instance.currentFloor);
    }
    ///<summary> 传入使用的游戏坐标，返回扩展到地图内的坐标 </summary>
    private Vector2 GamePositionToMap(int mapWidth, int mapHeight, Vector2Int pos, float scale, float mapSale)
    {
        // Integer division, so a width of 101 gives a centre x of 50.
        Vector2Int center = new Vector2Int(mapWidth / 2, mapHeight / 2);
        Vector2Int deltaP = pos - center;
        Vector2Int wb = new Vector2Int(32, 24);
        Vector2Int wbNeg = new Vector2Int(32, -24);
        // Isometric step: a tile offset (dx,dy) from the centre becomes (32(dx+dy), 24(dx−dy)),
        // and the result equals (iso·mapSale − mapOffset)·scale. Example: tile (51,50) on a
        // 100×100 map gives dx 1, dy 0, so iso (32,24); with mapSale 0.5, scale 1 and a zero
        // offset it lands at (16,12).
        Vector2 worldPos = ((Vector2)(wb * deltaP.x + wbNeg * deltaP.y) - mapOffset / mapSale) * mapSale * scale;
        return worldPos;
    }

    ///<summary> 传入使用的单位坐标，返回游戏坐标 </summary>
    private Vector2Int MapPositionToGame(int mapWidth, int mapHeight, Vector2 pos, float scale, float mapSale)
    {
        // Inverse of GamePositionToMap with the same scale, mapSale and mapOffset. The first step
        // recovers the isometric vector; then x/64 + y/48 = dx and x/64 − y/48 = dy, e.g. (32,24)
        // gives (0.5+0.5, 0.5−0.5) = (1,0).
        Vector2Int center = new Vector2Int(mapWidth / 2, mapHeight / 2);
        //去除偏移量  为效果  使用缩放后的 偏移
        Vector2 processPos = (pos + mapOffset * scale) / (scale * mapSale);
        //转换格式  由{32,24}->{1,1} 
        Vector2 processPos2 = new Vector2(processPos.x / 64f + processPos.y / 48f, processPos.x / 64f - processPos.y / 48f);
        // Rounded to the nearest tile, so points between tiles snap.
        return center + Vector2Int.RoundToInt(processPos2);
    }

    #region 线路相关逻辑
    private void onPathNodesChange(int requestId, List<Vector2Int> pathNodes)
    {
        // A new path resets the reached index, so every node may get a marker again.
        curPathNodes = pathNodes;
        curReachNodeIndex = -1;
        refreshNavgatePoint();
    }
    ///<summary> 刷新寻路点 </summary>
    private void refreshNavgatePoint()
    {
        // In the mini view only the target marker at the last node is used. Its position depends
        // on the player's location, so onPlayerLocationChange recomputes it.
        if (isMiniMap)
        {
            if (curPathNodes == null)
            {
                m_Obj_MiniTarget.SetActive(false);
            }
            else
            {
                m_Obj_MiniTarget.SetActive(true);
                m_Obj_MiniTarget.transform.localPosition = MiniMapGenerator.LocationToMiniMapPos(largeMapMarkPostionScale, curPathNodes[curPathNodes.Count - 1], playerEntity.location);
            }
            return;
        }
        // Counts the pooled markers used; it starts at −1 so the first ++ gives index 0.
        int nodeIndex = -1;
        if (curPathNodes != null)
        {
            Vector2 prePoint = Vector2.zero;
            Vector2 curPoint = Vector2.zero;
            // Each node is projected at the current zoom; after the first node, nodes closer than
            // 17 units to the last kept point are skipped, so a marker only appears after at least
            // 17 units.
            int i = 0, iMax = curPathNodes.Count;
            for (; i < iMax; i++)
            {
                Vector2Int curPathNodeInt = curPathNodes[i];
                if (i == 0)
                {
                    curPoint = GamePositionToMap(mapConfig.Width, mapConfig.Height, curPathNodeInt, nowZoomRate, configInitZoomRate);
                    prePoint = curPoint;
                    // Nodes already reached get no marker.
                    if (i > curReachNodeIndex)
                    {
                        NavigatePoint newPoint = getNavgatePoint(++nodeIndex);
                        newPoint.nodeIndex = i;
                        newPoint.rectTransform.anchoredPosition = prePoint;
                    }
                }
                else
                {
                    curPoint = GamePositionToMap(mapConfig.Width, mapConfig.Height, curPathNodeInt, nowZoomRate, configInitZoomRate);
                    // Comparing squared distances (under 289) avoids a square root.
                    if ((prePoint - curPoint).sqrMagnitude < 17 * 17)
                    {   //距离过近
                        continue;
                    }
                    prePoint = curPoint;
                    if (i > curReachNodeIndex)
                    {
                        NavigatePoint newPoint = getNavgatePoint(++nodeIndex);
                        newPoint.nodeIndex = i;
                        newPoint.rectTransform.anchoredPosition = prePoint;
                    }

                }
            }
            // curPoint is updated before the skip check, so the target marker sits on the last
            // node even when that node was skipped.
            targetRectTrans.anchoredPosition = curPoint;
            m_Obj_TargetPlayer.SetActive(true);
        }
        else
        {
            m_Obj_TargetPlayer.SetActive(false);
        }
        // Turns the last used index into a count, e.g. 3 markers used gives 3, and pool entries
        // from there on are switched off. Without a path it becomes 0, so every marker is switched
        // off.
        nodeIndex++;
        if (nodeIndex < navigatePoints.Count)
        {
            for (int i = nodeIndex, iMax = navigatePoints.Count; i < iMax; i++)
            {
                navigatePoints[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Returns the marker at a pool position, cloning the template under the pool root when the
    /// pool is too short, and switches it on.
    /// </summary>
    private NavigatePoint getNavgatePoint(int index)
    {
        NavigatePoint navigatePoint;
        if (index < navigatePoints.Count)
        {
            navigatePoint = navigatePoints[index];
        }
        else
        {
            navigatePoint = new NavigatePoint();
            navigatePoint.gameObject = Util.Clone(m_Obj_PathPoints, m_Tran_PathPointsPool.transform);
            navigatePoint.rectTransform = navigatePoint.gameObject.transform as RectTransform;
            navigatePoints.Add(navigatePoint);
        }
        navigatePoint.SetActive(true);
        navigatePoint.gameObject.SetActive(true);
        return navigatePoint;
    }
    /// <summary>
    /// Mini view: redraws the texture when the manager allows it and moves the target marker. Image
    /// view: moves the self marker, updates the coordinate text and, while following, centres the
    /// content on the player.
    /// </summary>
    private void onPlayerLocationChange(Vector2Int location)
    {
        if (isMiniMap)
        {
            if (Manager<MiniMapManager>.Instance.CanDrawMinimap)
                Manager<MiniMapManager>.Instance.MiniMapGenerator.DrawMiniMap(MAP_MIN_TYPE.LARGE);
            if (curPathNodes != null)
            {
                m_Obj_MiniTarget.transform.localPosition = MiniMapGenerator.LocationToMiniMapPos(largeMapMarkPostionScale, curPathNodes[curPathNodes.Count - 1], playerEntity.location);
            }
        }
        else
        {
            Vector2 curPlayerPoint = GamePositionToMap(mapConfig.Width, mapConfig.Height, location, nowZoomRate, configInitZoomRate);
            curPlayerRectTrans.anchoredPosition = curPlayerPoint;
            m_Txt_Coordinate.text = $"{location.x},{location.y}";
            if (mapViewlockFlag)
            {
                // Negating the marker position puts the player at the content origin, as initMap
                // does.
                m_URollv_MapScrollView.content.anchoredPosition = new Vector2(curPlayerPoint.x * -1, curPlayerPoint.y * -1);
            }
        }

    }
    private void onPathNodeReachChange(int requestId, int pathNodeIndex, Vector2Int location)
    {
        // Markers exist only in the image view, so the mini view ignores reach events and keeps
        // its reached index.
        if (isMiniMap)
        {
            return;
        }
        // Stored so that a later refresh after a zoom does not recreate markers for nodes already
        // passed.
        curReachNodeIndex = pathNodeIndex;
        for (int i = 0, iMax = navigatePoints.Count; i < iMax; i++)
        {
            NavigatePoint navigatePoint = navigatePoints[i];
            // Every marker at or before the reached node is switched off.
            if (navigatePoint.nodeIndex <= pathNodeIndex)
            {
                navigatePoint.SetActive(false);
            }
        }
    }
    #endregion
    ///<summary> 刷新传送点信息 </summary>
    private void RefreshTransPoint(int mapid)
    {
        // Entries are hidden first and reshown one per warp point, so leftover pooled entries stay
        // hidden.
        foreach (Com_PageSecondBtn item in m_TipsMapList)
        {
            item.collector.gameObject.SetActive(false);
        }
        //加载传送点数据
        Dictionary<int, List<WorldMapInfoConfig>> mapInfo = Manager<MiniMapManager>.Instance.MapInfoDic;
        int currFloor = mapid;
        if (mapInfo.ContainsKey(currFloor))
        {
            List<WorldMapInfoConfig> item = mapInfo[currFloor];
            // Kept for the click handlers, which read these fields when clicked instead of
            // capturing this list.
            curTransPointList = item;
            curTransPointFloor = currFloor;
            for (int index1 = 0; index1 < item.Count; index1++)
            {
                int index = index1;
                Com_PageSecondBtn temp;
                if (m_TipsMapList.Count > index)
                {
                    temp = m_TipsMapList[index];
                }
                else
                {
                    temp = new Com_PageSecondBtn();
                    //挂载对象
                    ReferenceCollector go = UnityEngine.Object.Instantiate(m_Com_MapListName.collector, m_URollv_TipsMapListScrollView.content);
                    temp.InitGeneralObjects(go);
                    m_TipsMapList.Add(temp);
                    // The listener is added only when the entry is created; it passes its position
                    // together with the latest list and floor.
                    temp.m_button.onClick.AddListener(() =>
                    {
                        OnClickWarpPoint(index, curTransPointList, curTransPointFloor);
                    });
                }
                temp.collector.gameObject.SetActive(true);
                // Both text fields get the warp point name.
                temp.m_Txt_Name.text = temp.m_Txt_UnName.text = item[index].Name;
            }
        }
    }
    private void OnClickWarpPoint(int index, List<cfg.Map.WorldMapInfoConfig> mapInfo, int currFloor)
    {
        RectTransform temp;
        // In the image view the icon is found by child position under the map object root, so the
        // list position must match the icon order that refreshMapObject created.
        if (!isMiniMap)
        {
            //大地图
            temp = m_Tran_MapObjectConnect.GetChild(index).GetComponent<RectTransform>();
            //改变地图位置
            m_URollv_MapScrollView.content.anchoredPosition = temp.anchoredPosition * -1;
            // The coroutine opens the popup after a short wait; Subscribe starts it.
            Observable.FromCoroutine(() => ShowNavigate(mapInfo, index, temp)).Subscribe();
        }
        else
        {
            //小地图 （直接寻路）
            Close();
            // In the mini view the panel closes and pathfinding starts at once; the ushort casts
            // wrap values outside 0–65535.
            MapPoint target = new MapPoint((ushort)currFloor, (ushort)mapInfo[index].X, (ushort)mapInfo[index].Y);
            int requestId = Manager<PlayerManager>.Instance.playerEntity.MoveTo(target);
            Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(requestId);
            Manager<PlayerManager>.Instance.ShowMapNavgate(requestId);
        }
    }

    /// <summary>
    /// Restarts the title marquee. A name wider than its mask scrolls left by the overflow, waits 2
    /// seconds, then NameTextStartTweenRight takes over; a name that fits is simply reset to x 0.
    /// </summary>
    private void NameTextStartTween()
    {
        //停止所有动画
        if (tweer1 != null && tweer1.IsActive()) tweer1.Kill();
        if (tweerWait1 != null && tweerWait1.IsActive()) tweerWait1.Kill();
        if (tweer2 != null && tweer2.IsActive()) tweer2.Kill();
        if (tweerWait2 != null && tweerWait2.IsActive()) tweerWait2.Kill();
        if (tweer3 != null && tweer3.IsActive()) tweer3.Kill();
        if (tweerWait3 != null && tweerWait3.IsActive()) tweerWait3.Kill();

        // Forces the fitter to resize the text before its width is read, so a new title is
        // measured at its real width.
        m_Txt_Name.gameObject.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
        maskWidth = m_Img_NameMask.rectTransform.rect.width;
        nameWidth = m_Txt_Name.rectTransform.rect.width;
        if (nameWidth > maskWidth)
        {
            m_Txt_Name.transform.localPosition = new Vector3(0, 0, 0);
            // Example: name 300 wide, mask 200, speed 0.5, so it moves to −100 over 0.5·3 = 1.5
            // seconds.
            tweer1 = m_Txt_Name.transform.DOLocalMoveX(-(nameWidth - maskWidth), speed * (nameWidth / 100)).SetEase(Ease.Linear).OnComplete(() =>
            {
                // The scale tween to 1 over 2 seconds serves as the pause before scrolling back.
                tweer2 = m_Txt_Name.transform.DOScale(1f, 2f).OnComplete(() =>
                {
                    NameTextStartTweenRight();
                }).Play();
            }).Play();
        }
        else
        {
            m_Txt_Name.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    private void NameTextStartTweenLeft()
    {
        // In the first cycle tweer2 is the wait; from here on it holds the left move and
        // tweerWait2 holds the 2-second wait.
        if (tweer2 != null && tweer2.IsActive()) tweer2.Pause();
        if (tweerWait2 != null && tweerWait2.IsActive()) tweerWait2.Pause();
        // Same move and duration as in NameTextStartTween, starting from wherever the right stage
        // left the text.
        tweer2 = m_Txt_Name.transform.DOLocalMoveX(-(nameWidth - maskWidth), speed * (nameWidth / 100)).SetEase(Ease.Linear).OnComplete(() =>
        {
            tweerWait2 = m_Txt_Name.transform.DOScale(1f, 2f).OnComplete(() =>
            {
                NameTextStartTweenRight();
            }).Play();
        }).Play();
    }

    private void NameTextStartTweenRight()
    {
        //停止
        if (tweer3 != null && tweer3.IsActive()) tweer3.Kill();
        if (tweerWait3 != null && tweerWait3.IsActive()) tweerWait3.Kill();

        // Returns to x 0 at the same speed, then waits 1 second and starts the left stage again,
        // so the marquee repeats until it is killed.
        tweer3 = m_Txt_Name.transform.DOLocalMoveX(0, speed * (nameWidth / 100)).SetEase(Ease.Linear).OnComplete(() =>
        {
            tweerWait3 = m_Txt_Name.transform.DOScale(1f, 1f).OnComplete(() =>
            {
                NameTextStartTweenLeft();
            }).Play();
        }).Play();
    }
}
