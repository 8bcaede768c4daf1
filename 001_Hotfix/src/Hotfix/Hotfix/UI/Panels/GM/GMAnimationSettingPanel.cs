/*
 * A tool panel for aligning the per-frame coordinates of a headwear or mount animation against a
 * reference character sprite. Choosing a category in the dropdown loads that category's animation
 * ids from GmManager into the left list. Clicking an id loads its AnimationGroupData, groups it in
 * m_Data by action type and direction, and then fills the type, direction and frame lists in turn,
 * each of which selects its first entry. Selecting a frame puts its stored offset into the X/Y
 * text fields, and every change to those fields stores the value in AnimationManager, refreshes
 * the base data and redraws through ShowFrame. A 0.15 s timer steps through frames while playing,
 * the arrow keys walk the left list, and Save and Reset call AnimationManager's WriteCoordInfo and
 * ReloadCoordInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 艺术工具
/// </summary>
public class GMAnimationSettingPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath for this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/gm/gmanimationsettingpanel.prefab";
    #region 界面控件
    /// <summary>
    /// Set by InitGeneralObjects; its ReferenceMap supplies every control field below by position.
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 关闭按钮
    /// </summary> 
    public CustomButton m_Btn_Close;
    /// <summary>
    /// 标题
    /// </summary>
    public TextMeshProUGUI m_Txt_Title;
    /// <summary>
    /// 动画物体
    /// </summary>
    public GameObject m_Obj_Default;
    /// <summary>
    /// 左侧动作ID列表
    /// </summary>        
    public LoopGridScroll m_GRoll_ItemScrollView;
    /// <summary>
    /// 左侧动作ID列表模板
    /// </summary>        
    public Com_MenuTemplate m_Com_MenuItemTemplate;
    /// <summary>
    /// 右侧动作类型列表
    /// </summary>       
    public ScrollRect m_Rollv_AnimtionTypeScrollView;
    /// <summary>
    /// 右侧动作通用模板ID列表模板
    /// </summary>        
    public Com_MenuTemplate m_Com_AnimtionTypeTemplate;
    /// <summary>
    /// 右侧动作方向列表
    /// </summary>
    public ScrollRect m_Rollv_DirectionScrollView;
    /// <summary>
    /// 右侧方向模板
    /// </summary>        
    public Com_MenuTemplate m_Com_DirectionTemplate;
    /// <summary>
    /// 右侧动作帧数列表
    /// </summary>
    public ScrollRect m_Rollv_AnimationScrollView;
    /// <summary>
    /// 右侧帧模板
    /// </summary>        
    public Com_MenuTemplate m_Com_AnimationTemplate;
    /// <summary>
    /// 帧参考
    /// </summary>
    public GameObject m_Obj_Frame;
    /// <summary>
    /// 动画物体
    /// </summary>
    public Image m_Img_FrameBase;
    /// <summary>
    /// 动画物体
    /// </summary>
    public Image m_Img_FrameFinal;
    /// <summary>
    /// 下拉框
    /// </summary>
    public TMP_Dropdown m_Drd_HeadOrMount;
    /// <summary>
    /// 动画编号输入框
    /// </summary>
    public TMP_InputField m_ITxt_CharacterID;
    /// <summary>
    /// 切换动作
    /// </summary>
    public CustomButton m_Btn_ConfirmChange;
    /// <summary>
    /// 修改帧坐标X值输入框
    /// </summary>
    public TMP_InputField m_ITxt_XFrameOffset;
    /// <summary>
    /// 修改帧坐标X值增加按钮
    /// </summary>
    public CustomButton m_Btn_XFrameOffsetAdd;
    /// <summary>
    /// 修改帧坐标X值减少按钮
    /// </summary>
    public CustomButton m_Btn_XFrameOffsetSub;
    /// <summary>
    /// 修改帧坐标Y值输入框
    /// </summary>
    public TMP_InputField m_ITxt_YFrameOffset;
    /// <summary>
    /// 修改帧坐标Y值增加按钮
    /// </summary>
    public CustomButton m_Btn_YFrameOffsetAdd;
    /// <summary>
    /// 修改帧坐标Y值减少按钮
    /// </summary>
    public CustomButton m_Btn_YFrameOffsetSub;
    /// <summary>
    /// 修改动作X值输入框
    /// </summary>
    public TMP_InputField m_ITxt_XAnimOffset;
    /// <summary>
    /// 修改动作X值增加按钮
    /// </summary>
    public CustomButton m_Btn_XAnimOffsetAdd;
    /// <summary>
    /// 修改动作X值减少按钮
    /// </summary>
    public CustomButton m_Btn_XAnimOffsetSub;
    /// <summary>
    /// 修改动作Y值输入框
    /// </summary>
    public TMP_InputField m_ITxt_YAnimOffset;
    /// <summary>
    /// 修改动作Y值增加按钮
    /// </summary>
    public CustomButton m_Btn_YAnimOffsetAdd;
    /// <summary>
    /// 修改动作Y值减少按钮
    /// </summary>
    public CustomButton m_Btn_YAnimOffsetSub;
    /// <summary>
    /// 重置按钮
    /// </summary>
    public CustomButton m_Btn_Stress;
    /// <summary>
    /// 保存按钮
    /// </summary>
    public CustomButton m_Btn_Save;
    /// <summary>
    /// 播放按钮
    /// </summary>
    public CustomButton m_Btn_Play;
    /// <summary>
    /// 新增编号输入框
    /// </summary>
    public TMP_InputField m_ITxt_AddCoordAnimID;
    /// <summary>
    /// 新增动作按钮
    /// </summary>
    public CustomButton m_Btn_AddCoord;
    /// <summary>
    /// 搜索按钮
    /// </summary>
    public CustomButton m_Btn_Search;
    /// <summary>
    /// 搜索输入框
    /// </summary>
    public TMP_InputField m_ITxt_Search;
    /// <summary>
    /// 页签按钮
    /// </summary>
    public GameObject m_Obj_TabList;
    /// <summary>
    /// 页签头饰按钮
    /// </summary>
    public CustomToggle m_Tog_Tab_1;
    /// <summary>
    /// 页签武器按钮
    /// </summary>
    public CustomToggle m_Tog_Tab_2;
    /// <summary>
    /// 页签法器按钮
    /// </summary>
    public CustomToggle m_Tog_Tab_3;
    /// <summary>
    /// 页签动作按钮
    /// </summary>
    public CustomToggle m_Tog_Tab_4;
    /// <summary>
    /// 页签地图按钮
    /// </summary>
    public CustomToggle m_Tog_Tab_5;
    /// <summary>
    /// 批量处理
    /// </summary>
    public Com_Mulit m_Com_Mulit;
    /// <summary>
    /// 通用货币
    /// </summary>
    public Com_Currency m_Currency;

    /// <summary>
    /// Overload taking a GameObject: it looks up the object's ReferenceCollector and does nothing
    /// when there is none, which leaves all control fields unassigned.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds controls by fixed position in ReferenceMap (0 to 43), so the entry order in the
    /// prefab's collector must match this list exactly. A mismatched type makes the 'as' cast yield
    /// null rather than throw. The four menu templates and the two component wrappers are new
    /// objects, each initialised from its nested ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;

        m_Btn_Close = data[0] as CustomButton;
        m_Txt_Title = data[1] as TextMeshProUGUI;
        m_Obj_Default = data[2] as GameObject;
        m_GRoll_ItemScrollView = data[3] as LoopGridScroll;
        m_Com_MenuItemTemplate = new Com_MenuTemplate();
        m_Com_MenuItemTemplate.InitGeneralObjects(data[4] as ExportUI);
        m_Rollv_AnimtionTypeScrollView = data[5] as ScrollRect;
        m_Com_AnimtionTypeTemplate = new Com_MenuTemplate();
        m_Com_AnimtionTypeTemplate.InitGeneralObjects(data[6] as ExportUI);
        m_Rollv_DirectionScrollView = data[7] as ScrollRect;
        m_Com_DirectionTemplate = new Com_MenuTemplate();
        m_Com_DirectionTemplate.InitGeneralObjects(data[8] as ExportUI);
        m_Rollv_AnimationScrollView = data[9] as ScrollRect;
        m_Com_AnimationTemplate = new Com_MenuTemplate();
        m_Com_AnimationTemplate.InitGeneralObjects(data[10] as ExportUI);
        m_Obj_Frame = data[11] as GameObject;
        m_Img_FrameBase = data[12] as Image;
        m_Img_FrameFinal = data[13] as Image;
        m_Drd_HeadOrMount = data[14] as TMP_Dropdown;
        m_ITxt_CharacterID = data[15] as TMP_InputField;
        m_Btn_ConfirmChange = data[16] as CustomButton;
        m_ITxt_XFrameOffset = data[17] as TMP_InputField;
        m_Btn_XFrameOffsetAdd = data[18] as CustomButton;
        m_Btn_XFrameOffsetSub = data[19] as CustomButton;
        m_ITxt_YFrameOffset = data[20] as TMP_InputField;
        m_Btn_YFrameOffsetAdd = data[21] as CustomButton;
        m_Btn_YFrameOffsetSub = data[22] as CustomButton;
        m_ITxt_XAnimOffset = data[23] as TMP_InputField;
        m_Btn_XAnimOffsetAdd = data[24] as CustomButton;
        m_Btn_XAnimOffsetSub = data[25] as CustomButton;
        m_ITxt_YAnimOffset = data[26] as TMP_InputField;
        m_Btn_YAnimOffsetAdd = data[27] as CustomButton;
        m_Btn_YAnimOffsetSub = data[28] as CustomButton;
        m_Btn_Stress = data[29] as CustomButton;
        m_Btn_Save = data[30] as CustomButton;
        m_Btn_Play = data[31] as CustomButton;
        m_ITxt_AddCoordAnimID = data[32] as TMP_InputField;
        m_Btn_AddCoord = data[33] as CustomButton;
        m_Btn_Search = data[34] as CustomButton;
        m_ITxt_Search = data[35] as TMP_InputField;
        m_Obj_TabList = data[36] as GameObject;
        m_Tog_Tab_1 = data[37] as CustomToggle;
        m_Tog_Tab_2 = data[38] as CustomToggle;
        m_Tog_Tab_3 = data[39] as CustomToggle;
        m_Tog_Tab_4 = data[40] as CustomToggle;
        m_Tog_Tab_5 = data[41] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(data[42] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(data[43] as ExportUI);
    }

    /// <summary>
    /// Reverses InitGeneralObjects, clearing each nested wrapper before dropping it. It therefore
    /// expects InitGeneralObjects to have run first, because the wrappers are dereferenced here.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_Default = null;
        m_GRoll_ItemScrollView = null;
        m_Com_MenuItemTemplate.ClearGeneralObjects();
        m_Com_MenuItemTemplate = null;
        m_Rollv_AnimtionTypeScrollView = null;
        m_Com_AnimtionTypeTemplate.ClearGeneralObjects();
        m_Com_AnimtionTypeTemplate = null;
        m_Rollv_DirectionScrollView = null;
        m_Com_DirectionTemplate.ClearGeneralObjects();
        m_Com_DirectionTemplate = null;
        m_Rollv_AnimationScrollView = null;
        m_Com_AnimationTemplate.ClearGeneralObjects();
        m_Com_AnimationTemplate = null;
        m_Obj_Frame = null;
        m_Img_FrameBase = null;
        m_Img_FrameFinal = null;
        m_Drd_HeadOrMount = null;
        m_ITxt_CharacterID = null;
        m_Btn_ConfirmChange = null;
        m_ITxt_XFrameOffset = null;
        m_Btn_XFrameOffsetAdd = null;
        m_Btn_XFrameOffsetSub = null;
        m_ITxt_YFrameOffset = null;
        m_Btn_YFrameOffsetAdd = null;
        m_Btn_YFrameOffsetSub = null;
        m_ITxt_XAnimOffset = null;
        m_Btn_XAnimOffsetAdd = null;
        m_Btn_XAnimOffsetSub = null;
        m_ITxt_YAnimOffset = null;
        m_Btn_YAnimOffsetAdd = null;
        m_Btn_YAnimOffsetSub = null;
        m_Btn_Stress = null;
        m_Btn_Save = null;
        m_Btn_Play = null;
        m_ITxt_AddCoordAnimID = null;
        m_Btn_AddCoord = null;
        m_Btn_Search = null;
        m_ITxt_Search = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    #endregion

    /// <summary>
    /// Places the panel on the Top layer with no repel type in either argument and assigns it to
    /// the ALL repel group.
    /// </summary>
    public GMAnimationSettingPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// Reference character id whose sprite ShowFrame overlays. HandleInput keeps it in step with
    /// the character id field, and its start value equals the text DropdownValueChanged writes for
    /// the headwear option.
    /// </summary>
    uint input = 114198;
    /// <summary>
    /// While true, OnTimeCall steps through frames; the Play button toggles it, and choosing an
    /// action type sets it false.
    /// </summary>
    bool isPlayAnim = true;
    /// <summary>
    /// Creates every container before InitDrop, because InitDrop selects the headwear option, and
    /// that can reload the left list and reach ItemOnCellValid, which writes into codeIndexDic and
    /// m_menuTemplateDic. The input field listeners are also attached before InitDrop, so the id
    /// text written by DropdownValueChanged reaches HandleInput.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = "头饰设置";
        m_Btn_Close.onClick.AddListener(Close);
        // Called before the dropdown is initialised, since DropdownValueChanged and GetAnimName
        // read HeaddressAnimIdDic and GMHeaddressConfig from GmManager.
        Manager<GmManager>.Instance.InitGMHeaddressData();
        m_menuTemplateDic = new Dictionary<int, Com_MenuTemplate>();
        m_animationTypeTempList = new List<Com_MenuTemplate>();
        m_directionTempList = new List<Com_MenuTemplate>();
        m_animIDList = new List<uint>();
        m_frameTempList = new List<Com_MenuTemplate>();
        m_Data = new Dictionary<ActionType, Dictionary<Direction, AnimationInfo>>();
        codeIndexDic = new Dictionary<int, int>();
        //动画输入
        m_ITxt_CharacterID.onValueChanged.AddListener(HandleInput);
        //修改帧坐标X
        m_ITxt_XFrameOffset.onValueChanged.AddListener(HandleXValueInput);
        //修改帧坐标Y
        m_ITxt_YFrameOffset.onValueChanged.AddListener(HandleYValueInput);
        //修改动作X
        m_ITxt_XAnimOffset.onValueChanged.AddListener(HandleXValueAnimInput);
        //修改动作Y
        m_ITxt_YAnimOffset.onValueChanged.AddListener(HandleYValueAnimInput);
        //修改切换动作按钮点击回调
        m_Btn_ConfirmChange.onClick.AddListener(OnClickBtnChangeCallback);
        //重置按钮点击回调
        m_Btn_Stress.onClick.AddListener(OnClickStressCallback);
        //保存按钮点击回调
        m_Btn_Save.onClick.AddListener(OnClickSaveBtnCallback);
        //播放按钮点击回调
        m_Btn_Play.onClick.AddListener(OnClickPlayBtnCallback);
        //修改帧坐标X增加按钮点击回调
        m_Btn_XFrameOffsetAdd.onClick.AddListener(OnClickAddX);
        // A long press repeats the same single step. Each step rewrites the matching text field,
        // and that is what stores and redraws the offset through the field's onValueChanged
        // handler; the other seven step buttons follow the same pattern.
        m_Btn_XFrameOffsetAdd.SetLongPressListener((button) =>
        {
            OnClickAddX();
        }, 9999);
        //修改帧坐标Y增加按钮点击回调
        m_Btn_YFrameOffsetAdd.onClick.AddListener(OnClickAddY);
        m_Btn_YFrameOffsetAdd.SetLongPressListener((button) =>
        {
            OnClickAddY();
        }, 9999);
        //修改帧坐标X减少按钮点击回调
        m_Btn_XFrameOffsetSub.onClick.AddListener(OnClickSubX);
        m_Btn_XFrameOffsetSub.SetLongPressListener((button) =>
        {
            OnClickSubX();
        },9999);
        //修改帧坐标Y减少按钮点击回调
        m_Btn_YFrameOffsetSub.onClick.AddListener(OnClickSubY);
        m_Btn_YFrameOffsetSub.SetLongPressListener((button) =>
        {
            OnClickSubY();
        }, 9999);
        //修改动作X增加按钮点击回调
        m_Btn_XAnimOffsetAdd.onClick.AddListener(OnClickAnimAddX);
        m_Btn_XAnimOffsetAdd.SetLongPressListener((button) =>
        {
            OnClickAnimAddX();
        }, 9999);
        //修改动作Y增加按钮点击回调
        m_Btn_YAnimOffsetAdd.onClick.AddListener(OnClickAnimAddY);
        m_Btn_YAnimOffsetAdd.SetLongPressListener((button) =>
        {
            OnClickAnimAddY();
        }, 9999);
        //修改动作X减少按钮点击回调
        m_Btn_XAnimOffsetSub.onClick.AddListener(OnClickAnimSubX);
        m_Btn_XAnimOffsetSub.SetLongPressListener((button) =>
        {
            OnClickAnimSubX();
        }, 9999);
        //修改动作Y减少按钮点击回调
        m_Btn_YAnimOffsetSub.onClick.AddListener(OnClickAnimSubY);
        m_Btn_YAnimOffsetSub.SetLongPressListener((button) =>
        {
            OnClickAnimSubY();
        }, 9999);
        //新增编号输入
        m_ITxt_AddCoordAnimID.onValueChanged.AddListener(AddCoordAnimHandleInput);
        //新增动作
        m_Btn_AddCoord.onClick.AddListener(OnClickAddAnimCallback);
        //搜索按钮点击回调
        m_Btn_Search.onClick.AddListener(OnClickSearchCallBack);
        //刷新左侧列表
        m_GRoll_ItemScrollView.OnCellValid = ItemOnCellValid;
        //初始化下拉框
        InitDrop();
        //帧参考框
        m_Obj_Frame.gameObject.SetActive(true);
        //每0.15秒执行一次
        m_Time = Timer.Create(OnTimeCall, 0.15f, - 1,false ,1.0f);
        // Starts the playback timer whose callback is OnTimeCall; OnDestroy destroys it.
        m_Time.Start();
        NeedUpdate = true;
    }


    /// <summary>
    /// Arrow keys move the left-list selection: a press steps one row, and holding past
    /// longPressThreshold (0.5 s) repeats a step every interval (0.1 s). Each step clamps the index
    /// to the list bounds, scrolls to it, and clicks the cell's button, found through codeIndexDic
    /// (row to cell hash) and m_menuTemplateDic (hash to template). Example: holding Down from row
    /// 3 moves to row 4 on the press frame, then after 0.5 s moves roughly one row every 0.1 s.
    /// </summary>
    protected override void Update()
    {
        base.Update();
       
        if (Input.GetKeyDown(KeyCode.UpArrow))   // 上方向键
        {
            m_SelectItemIndex--;
            if (m_SelectItemIndex < 0)
            {
                m_SelectItemIndex = 0;
            }
            m_GRoll_ItemScrollView.ScrollTo(m_SelectItemIndex);//滚动的index
            // The simulated click runs the row's own listener, so keyboard navigation reloads the
            // animation data exactly as a mouse click would.
            m_menuTemplateDic[codeIndexDic[m_SelectItemIndex]].collector.GetComponent<CustomButton>().onClick?.Invoke();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))   // 下方向键
        {
            m_SelectItemIndex++;
            if (m_SelectItemIndex >= m_animIDList.Count)
            {
                m_SelectItemIndex = m_animIDList.Count - 1;
            }
            m_GRoll_ItemScrollView.ScrollTo(m_SelectItemIndex);//滚动的index
            m_menuTemplateDic[codeIndexDic[m_SelectItemIndex]].collector.GetComponent<CustomButton>().onClick?.Invoke();
        }

        if (Input.GetKey(KeyCode.UpArrow)) // 上方向键按住
        {
            upArrowHoldTime += Time.deltaTime;

            // intervalThresholdTime starts at 0.1, so the first repeat can fire on the first frame
            // past the threshold. It is shared by both keys and reset only after a step.
            if (upArrowHoldTime >= longPressThreshold)
            {
                intervalThresholdTime += Time.deltaTime;
                if (intervalThresholdTime >= interval)
                {
                    m_SelectItemIndex--;
                    if (m_SelectItemIndex < 0)
                    {
                        m_SelectItemIndex = 0;
                    }
                    m_GRoll_ItemScrollView.ScrollTo(m_SelectItemIndex);//滚动的index
                    m_menuTemplateDic[codeIndexDic[m_SelectItemIndex]].collector.GetComponent<CustomButton>().onClick?.Invoke();
                    intervalThresholdTime = 0;
                }
            }
        }
        else
        {
            // Releasing the key resets the hold time, so the next press must wait the full
            // threshold again before repeating.
            upArrowHoldTime = 0;
        }

        if (Input.GetKey(KeyCode.DownArrow)) // 下方向键按住
        {
            downArrowHoldTime += Time.deltaTime;

            if (downArrowHoldTime >= longPressThreshold)
            {
                intervalThresholdTime += Time.deltaTime;
                if (intervalThresholdTime >= interval)
                {
                    m_SelectItemIndex++;
                    if (m_SelectItemIndex >= m_animIDList.Count)
                    {
                        m_SelectItemIndex = m_animIDList.Count - 1;
                    }
                    m_GRoll_ItemScrollView.ScrollTo(m_SelectItemIndex);//滚动的index
                    m_menuTemplateDic[codeIndexDic[m_SelectItemIndex]].collector.GetComponent<CustomButton>().onClick?.Invoke();
                    intervalThresholdTime = 0;
                }
            }
        }
        else
        {
            downArrowHoldTime = 0;
        }

    }

    #region 帧播放
    /// <summary>
    /// Frame index last drawn by ShowFrame; -1 forces the next ShowFrame to redraw even when the
    /// offsets are unchanged.
    /// </summary>
    int m_LastSelectFrame = -1;
    /// <summary>
    /// Timer callback: while playing and with frames present, it wraps m_frameRollIndex to 0 once
    /// it reaches frameCount, then clicks that frame's button, which selects the frame and redraws.
    /// Example with frameCount 4: indices run 0, 1, 2, 3, 0 and so on. The index is not reset on a
    /// direction change, so playback continues from its old position, or from 0 if the new
    /// animation is shorter.
    /// </summary>
    private void OnTimeCall()
    {
        if (isPlayAnim && m_frameTempList.Count > 0)
        {
            if (m_frameRollIndex >= m_animationInfo.frameCount)
            {
                m_frameRollIndex = 0;
            }
            m_frameTempList[m_frameRollIndex].collector.GetComponent<CustomButton>().onClick?.Invoke();
            m_frameRollIndex++;
        }
    }
    #endregion
    /// <summary>
    /// 初始化下拉框
    /// </summary>
    private void InitDrop()
    {
        // Rebuilds the options so that index 0 is headwear and 1 is mount, matching the
        // dropDownValue values and the HeaddressAnimIdDic keys used below.
        m_Drd_HeadOrMount.options.Clear();
        m_Drd_HeadOrMount.options.Add(new TMP_Dropdown.OptionData("头饰"));
        m_Drd_HeadOrMount.options.Add(new TMP_Dropdown.OptionData("骑宠"));
        m_Drd_HeadOrMount.onValueChanged.AddListener(DropdownValueChanged);
        m_Drd_HeadOrMount.value = 0;
        // Invokes the handler directly, so the headwear list loads on show whether or not setting
        // value raised the event.
        m_Drd_HeadOrMount.onValueChanged?.Invoke(0);
    }

    /// <summary>
    /// 下拉框回调
    /// </summary>
    int dropDownValue = 0; //0：头饰  1：骑宠
    /// <summary>
    /// Writes the default reference character id for the category, which fires HandleInput and
    /// updates input. It then swaps the left list to that category's ids from HeaddressAnimIdDic
    /// and reloads it. Values other than 0 and 1 leave the id text unchanged but still index the
    /// dictionary.
    /// </summary>
    private void DropdownValueChanged(int value)
    {
        dropDownValue = value;
        if (dropDownValue == 0)
        {
            m_ITxt_CharacterID.text = "114198";
        }
        else if (dropDownValue == 1)
        {
            m_ITxt_CharacterID.text = "100002";
        }
        // Assigns the manager's list itself; search replaces m_animIDList with a new filtered list
        // rather than editing this one.
        m_animIDList = Manager<GmManager>.Instance.HeaddressAnimIdDic[dropDownValue];
        RefershLeftList();
    }

    /// <summary>
    /// Clears the template wrappers, empties and nulls each container, returns both animation data
    /// groups to AnimationManager, and destroys the timer so OnTimeCall stops. The containers are
    /// created in OnShow, so this expects OnShow to have run.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in m_menuTemplateDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_menuTemplateDic.Clear();
        m_menuTemplateDic = null;

        foreach (var item in m_animationTypeTempList)
        {
            item.ClearGeneralObjects();
        }
        m_animationTypeTempList.Clear();
        m_animationTypeTempList = null;

        foreach (var item in m_directionTempList)
        {
            item.ClearGeneralObjects();
        }
        m_directionTempList.Clear();
        m_directionTempList = null;

        foreach (var item in m_frameTempList)
        {
            item.ClearGeneralObjects();
        }
        m_frameTempList.Clear();
        m_frameTempList = null;

        m_animIDList.Clear();
        m_animIDList = null;

        m_Data.Clear();
        m_Data = null;

        if (animDataGroupBase != null)
            Manager<AnimationManager>.Instance.RecycleAnimationData(animDataGroupBase);
        
        if (animDataGroupFinal != null)
            Manager<AnimationManager>.Instance.RecycleAnimationData(animDataGroupFinal);

        m_Time?.Destroy();
        m_Time = null;

        codeIndexDic.Clear();
        codeIndexDic = null;
    }

    #region 模型动作数据获取
    /// <summary>
    /// Animation data for the selected left-list id; frame sprites and coordinates come from it,
    /// and LoadAnimationInfo recycles and replaces it.
    /// </summary>
    AnimationGroupData animDataGroupBase;

    /// <summary>
    /// Animation data for the reference character in input; it is recycled and fetched again on
    /// every ShowFrame that draws.
    /// </summary>
    AnimationGroupData animDataGroupFinal;
    /// <summary>
    /// 更新左侧列表信息的相关参数
    /// </summary>
    Dictionary<int, Com_MenuTemplate> m_menuTemplateDic;
    /// <summary>
    /// 每次更新列表传进来的list会改变，这里存一份防止list改变
    /// </summary>
    List<uint> m_animIDList;
    /// <summary>
    /// 查看模型可以用的角色Id
    /// </summary>
    uint AnimationID;
    /// <summary>
    /// 右侧动作类型列表相关参数
    /// </summary>
    List<Com_MenuTemplate> m_animationTypeTempList;
    /// <summary>
    /// 右侧列表相关参数
    /// </summary>
    List<Com_MenuTemplate> m_directionTempList;
    /// <summary>
    /// 右侧帧列表相关参数
    /// </summary>
    List<Com_MenuTemplate> m_frameTempList;
    /// <summary>
    /// 动画详细
    /// </summary>
    AnimationInfo m_animationInfo;
    /// <summary>
    /// 动作类型与方向对应的动画数据
    /// </summary>
    Dictionary<ActionType, Dictionary<Direction, AnimationInfo>> m_Data;
    /// <summary>
    /// 自动播放的帧索引
    /// </summary>
    int m_frameRollIndex = 0;
    /// <summary>
    /// 播放定时器
    /// </summary>
    Timer m_Time;

    /// <summary>
    /// 新增动作编号
    /// </summary>
    uint addCoordId;
    /// <summary>
    /// 当前点击的索引
    /// </summary>
    int m_SelectItemIndex;
    /// <summary>
    /// 用于记录左侧列表的索引 用于点击使用上下箭头时选中列表项
    /// </summary>
    Dictionary<int, int> codeIndexDic ;
    /// <summary>
    /// Seconds each arrow key has been held, counted only while the key stays down.
    /// </summary>
    float upArrowHoldTime = 0f;
    float downArrowHoldTime = 0f;
    float longPressThreshold = 0.5f; // 长按的时间阈值，单位秒
    /// <summary>
    /// Time accumulated since the last repeated step; it starts equal to interval, so the first
    /// repeat fires without extra delay.
    /// </summary>
    float intervalThresholdTime = 0.1f;
    float interval = 0.1f; // 连续发送信号的时间间隔，单位秒

    /// <summary>
    /// 刷新左侧列表
    /// </summary>
    private void RefershLeftList()
    {
        // Load receives only the row count; ItemOnCellValid reads m_animIDList by index, so
        // m_animIDList must be assigned before this call.
        m_GRoll_ItemScrollView.Load(m_animIDList.Count);
    }
    /// <summary>
    /// 左侧列表点击回调
    /// </summary>
    GameObject m_itemSelectObj;
    /// <summary>
    /// Binds a cell GameObject to row rIndex. Templates are cached by the cell object's hash code,
    /// so a cell passed again reuses its wrapper, and codeIndexDic records which cell currently
    /// shows each row for arrow navigation. The click listener is replaced on each bind and
    /// captures rIndex and the id; a click moves the selection mark, sets AnimationID, loads that
    /// id's data and rebuilds the action type list. Row 0 is clicked whenever it is bound, so
    /// reloading the list selects the first id.
    /// </summary>
    private void ItemOnCellValid(int rIndex, GameObject rObj)
    {
        var data = m_animIDList[rIndex];
        //设置这个rIndex关联的是ID为哪个 切换列表回调时使用
        if (codeIndexDic.ContainsKey(rIndex))
        {
            codeIndexDic[rIndex] = rObj.GetHashCode();
        }
        else
        {
            codeIndexDic.Add(rIndex,rObj.GetHashCode());
        }
       
        Com_MenuTemplate temp;
        if (m_menuTemplateDic.ContainsKey(rObj.GetHashCode()))
        {
            temp = m_menuTemplateDic[rObj.GetHashCode()];
        }
        else
        {
            temp = new Com_MenuTemplate();
            temp.InitGeneralObjects(rObj);
            m_menuTemplateDic.Add(rObj.GetHashCode(), temp);
        }
        temp.collector.gameObject.SetActive(true);
        temp.SetNmae(GetAnimName(data));
        // The mark is hidden on bind; m_itemSelectObj still refers to the last marked object, and
        // the next click hides that one.
        var Obj_Select = temp.m_Obj_Select;
        if (Obj_Select.activeSelf)
        {
            Obj_Select.SetActive(false);
        }
        var btn = temp.collector.GetComponent<CustomButton>();
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            if (m_itemSelectObj != null)
                m_itemSelectObj.SetActive(false);
            m_itemSelectObj = Obj_Select;
            m_itemSelectObj.SetActive(true);
            m_SelectItemIndex = rIndex;
            AnimationID = data;
            LoadAnimationInfo();
            RefreshAnimationTypeList();
        });
        //自动触发第一个
        if (rIndex == 0)
        {
            btn.onClick?.Invoke();
        }
    }
    /// <summary>
    /// 获取动画名称
    /// </summary>
    private string GetAnimName(uint Id)
    {
        // Linear scan of the headwear config for the first entry whose Grano equals Id. Type 1
        // gets the headwear suffix and any other Type gets the mount suffix. With no match the id
        // itself names the row, so for example 5 becomes "5_未知".
        string name = string.Empty;
        List<cfg.Gm.GmHeaddressConfig> dataList = Manager<GmManager>.Instance.GMHeaddressConfig.DataList;
        bool isExist = false;
        foreach (var item in dataList)
        {
            if (item.Grano == Id)
            {
                if (item.Type == 1)
                {
                    name = item.Name + "_头饰";
                }
                else
                {
                    name = item.Name + "_骑宠";
                }
                isExist = true;
                break;
            }
        }
        if (!isExist)
        {
            name = string.Format("{0}_未知", Id);
        }
        
        return name;
    }
    /// <summary>
    /// 加载动画信息
    /// </summary>
    private void LoadAnimationInfo()
    {
        // Groups every animation of the selected id into m_Data by action type, then by direction.
        // The previous base data is recycled before the new one is fetched, and a later entry with
        // the same type and direction replaces an earlier one. Example: entries (Action1, Down),
        // (Action1, Left) and (Mount1, Down) give two types, the first holding two directions.
        m_Data.Clear();
        if (animDataGroupBase != null)
            Manager<AnimationManager>.Instance.RecycleAnimationData(animDataGroupBase);

        animDataGroupBase = Manager<AnimationManager>.Instance.GetAnimationData(AnimationID);

        for (int i = 0; i < animDataGroupBase.animationCount; i++)
        {
            AnimationInfo info = animDataGroupBase.GetAnimInfo(i);
            // 尝试获取ActionType对应的字典
            if (m_Data.TryGetValue(info.animType, out var directionDict))
            {
                // 如果存在，更新或添加Direction和AnimationInfo
                if (directionDict.ContainsKey(info.animDirection))
                {
                    directionDict[info.animDirection] = info;
                }
                else
                {
                    directionDict.Add(info.animDirection, info);
                }
                // 更新m_Data中的ActionType对应的字典
                m_Data[info.animType] = directionDict;
            }
            else
            {
                // 如果不存在，新建Direction和AnimationInfo的字典
                var newDirectionDict = new Dictionary<Direction, AnimationInfo> { { info.animDirection, info } };
                // 将ActionType和新建的字典添加到m_Data中
                m_Data.Add(info.animType, newDirectionDict);
            }
        }
    }
    /// <summary>
    /// 更新右侧动作类型列表
    /// </summary>
    GameObject m_typeSelectObj;
    /// <summary>
    /// Shows one button per action type in m_Data. It reuses pooled clones by position and clones
    /// the template under the scroll content only when the pool is too small; extra pooled buttons
    /// stay hidden. Each listener captures its own type entry, marks it, pauses playback and
    /// rebuilds the direction list. The first pooled button is clicked at the end, so the first
    /// type is selected by default.
    /// </summary>
    private void RefreshAnimationTypeList()
    {
        if (m_Data != null && m_Data.Count > 0)
        {
            foreach (var item in m_animationTypeTempList)
            {
                item.collector.gameObject.SetActive(false);
            }
            int temp = 0;
            foreach (var item in m_Data)
            {
                Com_MenuTemplate menuTemplate;
                if (m_animationTypeTempList.Count > temp)
                {
                    menuTemplate = m_animationTypeTempList[temp];
                }
                else
                {
                    menuTemplate = new Com_MenuTemplate();
                    var item_btn_clone = GameObject.Instantiate(m_Com_AnimtionTypeTemplate.collector.gameObject, m_Rollv_AnimtionTypeScrollView.content);
                    menuTemplate.InitGeneralObjects(item_btn_clone);
                    m_animationTypeTempList.Add(menuTemplate);
                }
                menuTemplate.collector.gameObject.SetActive(true);
                menuTemplate.SetNmae(string.Format("{0}", item.Key));
                var Obj_Select = menuTemplate.m_Obj_Select;
                if (Obj_Select.activeSelf)
                {
                    Obj_Select.SetActive(false);
                }
                var btn = menuTemplate.collector.GetComponent<CustomButton>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() =>
                {
                    if (m_typeSelectObj != null)
                        m_typeSelectObj.SetActive(false);
                    m_typeSelectObj = Obj_Select;
                    m_typeSelectObj.SetActive(true);
                    // Selecting a type pauses playback and updates the Play label;
                    // IsPlayAnim(false) also draws the current frame before the new direction
                    // replaces m_animationInfo.
                    isPlayAnim = false;
                    IsPlayAnim(false);
                    RefreshDirectionList(item.Value);
                });
                temp++;
            }
        }
        //默认选中
        m_animationTypeTempList[0].collector.GetComponent<CustomButton>().onClick?.Invoke();
    }

    /// <summary>
    /// 更新右侧方位列表
    /// </summary>
    GameObject m_directionSelectObj;
    /// <summary>
    /// 当前选中的方向
    /// </summary>
    Direction m_direction;
    /// <summary>
    /// Uses the same pooling as the type list, over the directions of one type after
    /// SortDirectionList has ordered them. A direction click sets m_animationInfo and m_direction,
    /// resets m_LastSelectFrame to -1 and m_frameIndex to 0, fills the animation offset fields, and
    /// then rebuilds the frame list. SetAnimXYInputValue reads m_frameIndex, so it must run after
    /// that reset. The first direction is clicked at the end.
    /// </summary>
    private void RefreshDirectionList(Dictionary<Direction, AnimationInfo> dic)
    {
        if (dic != null && dic.Count > 0)
        {
            dic = SortDirectionList(dic);
            foreach (var item in m_directionTempList)
            {
                item.collector.gameObject.SetActive(false);
            }
            int temp = 0;
            foreach (var item in dic)
            {
                Com_MenuTemplate menuTemplate;
                if (m_directionTempList.Count > temp)
                {
                    menuTemplate = m_directionTempList[temp];
                }
                else
                {
                    menuTemplate = new Com_MenuTemplate();
                    var item_btn_clone = GameObject.Instantiate(m_Com_DirectionTemplate.collector.gameObject, m_Rollv_DirectionScrollView.content);
                    menuTemplate.InitGeneralObjects(item_btn_clone);
                    m_directionTempList.Add(menuTemplate);
                }
                menuTemplate.collector.gameObject.SetActive(true);
                menuTemplate.SetNmae(string.Format("{0}", item.Key));
                var Obj_Select = menuTemplate.m_Obj_Select;
                if (Obj_Select.activeSelf)
                {
                    Obj_Select.SetActive(false);
                }
                var btn = menuTemplate.collector.GetComponent<CustomButton>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() =>
                {
                    if (m_directionSelectObj != null)
                        m_directionSelectObj.SetActive(false);
                    m_directionSelectObj = Obj_Select;
                    m_directionSelectObj.SetActive(true);
                    m_animationInfo = item.Value;
                    m_direction = item.Key;
                    m_LastSelectFrame = -1;
                    m_frameIndex = 0;
                    // Writing these fields' text fires HandleXValueAnimInput and
                    // HandleYValueAnimInput whenever the text changes, which stores the offset and
                    // redraws.
                    SetAnimXYInputValue();
                    RefreshFrameList();
                });
                temp++;
            }
            m_directionTempList[0].collector.GetComponent<CustomButton>().onClick?.Invoke();
        }
    }
    /// <summary>
    /// 安装指定顺序进行排序
    /// </summary>
    private Dictionary<Direction, AnimationInfo> SortDirectionList(Dictionary<Direction, AnimationInfo> rDic)
    {
        // Builds a new dictionary whose keys are inserted with Down, LeftDown, Left, LeftUp and Up
        // first, then any others in rDic's order; RefreshDirectionList creates its buttons in this
        // enumeration order. The switch runs once per entry of rDic: step n tries the n-th
        // preferred direction and, when it is absent, writes the current entry instead and logs an
        // error. Example: rDic {Left, Down, Right} gives step 1 Down, step 2 LeftDown missing so
        // Down is rewritten in place, step 3 Left, and the final loop adds Right, for Down, Left,
        // Right.
        Dictionary<Direction, AnimationInfo> tempDic = new Dictionary<Direction, AnimationInfo>();
        int tempIndex = 1;
        foreach (var item in rDic)
        {
            switch (tempIndex)
            {
                case 1:
                    AnimationInfo value;
                    if (rDic.TryGetValue(Direction.Down, out value))
                    {
                        tempDic[Direction.Down] = value;
                    }
                    else
                    {
                        tempDic[item.Key] = item.Value;
                        Debug.LogError("未找到Direction.Down");
                    }
                    break;
                case 2:
                    AnimationInfo value1;
                    if (rDic.TryGetValue(Direction.LeftDown, out value1))
                    {
                        tempDic[Direction.LeftDown] = value1;
                    }
                    else
                    {
                        tempDic[item.Key] = item.Value;
                        Debug.LogError("未找到Direction.LeftDown");
                    }
                    break;
                case 3:
                    AnimationInfo value2;
                    if (rDic.TryGetValue(Direction.Left, out value2))
                    {
                        tempDic[Direction.Left] = value2;
                    }
                    else
                    {
                        tempDic[item.Key] = item.Value;
                        Debug.LogError("未找到Direction.Left");
                    }
                    break;
                case 4:
                    AnimationInfo value3;
                    if (rDic.TryGetValue(Direction.LeftUp, out value3))
                    {
                        tempDic[Direction.LeftUp] = value3;
                    }
                    else
                    {
                        tempDic[item.Key] = item.Value;
                        Debug.LogError("未找到Direction.LeftUp");
                    }
                    break;
                case 5:
                    AnimationInfo value4;
                    if (rDic.TryGetValue(Direction.Up, out value4))
                    {
                        tempDic[Direction.Up] = value4;
                    }
                    else
                    {
                        tempDic[item.Key] = item.Value;
                        Debug.LogError("未找到Direction.Up");
                    }
                    break;
                default:
                    tempDic[item.Key] = item.Value;
                    break;
            }
            tempIndex++;
        }
        // Adds every key the switch did not place, which covers directions after the fifth step
        // and any that were passed over when a preferred direction was missing.
        foreach (var item in rDic)
        {
            if (!tempDic.ContainsKey(item.Key))
                tempDic.Add(item.Key, item.Value);
        }
        return tempDic;
    }
    /// <summary>
    /// 刷新右侧帧列表
    /// </summary>
    GameObject m_frameSelectObj;

    /// <summary>
    /// Shows one button per frame of m_animationInfo, labelled with its zero-based index, and
    /// reuses pooled clones as the other lists do. A frame click marks the frame, sets m_frameIndex
    /// and loads its offsets through SetXYInputValue, which leads to a redraw. OnTimeCall drives
    /// playback through these same buttons by position, so pool position i must stay frame i. Frame
    /// 0 is clicked at the end.
    /// </summary>
    private void RefreshFrameList()
    {
        if (m_animationInfo != null && m_animationInfo.frameCount > 0)
        {
            foreach (var item in m_frameTempList)
            {
                item.collector.gameObject.SetActive(false);
            }
            for (int i = 0; i < m_animationInfo.frameCount; i++)
            {
                // Copy of the loop variable, so each listener captures its own frame index rather
                // than the final value of i.
                int index = i;
                Com_MenuTemplate menuTemplate;
                if (m_frameTempList.Count > i)
                {
                    menuTemplate = m_frameTempList[i];
                }
                else
                {
                    menuTemplate = new Com_MenuTemplate();
                    var item_btn_clone = GameObject.Instantiate(m_Com_AnimationTemplate.collector.gameObject, m_Rollv_AnimationScrollView.content);
                    menuTemplate.InitGeneralObjects(item_btn_clone);
                    m_frameTempList.Add(menuTemplate);
                }
                menuTemplate.collector.gameObject.SetActive(true);
                menuTemplate.SetNmae(string.Format("第{0}帧", index));
                var Obj_Select = menuTemplate.m_Obj_Select;
                if (Obj_Select.activeSelf)
                {
                    Obj_Select.SetActive(false);
                }
                var btn = menuTemplate.collector.GetComponent<CustomButton>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() =>
                {
                    if (m_frameSelectObj != null)
                        m_frameSelectObj.SetActive(false);
                    m_frameSelectObj = Obj_Select;
                    m_frameSelectObj.SetActive(true);
                    m_frameIndex = index;
                    SetXYInputValue();
                });
            }
            m_frameTempList[0].collector.GetComponent<CustomButton>().onClick?.Invoke();
        }
    }

    /// <summary>
    /// Selected frame; ShowFrame, SetXYInputValue and the per-frame offset handlers all read it.
    /// </summary>
    int m_frameIndex;
    /// <summary>
    /// Offsets from the last draw, with Y already negated; they are compared together with
    /// m_LastSelectFrame to skip repeated draws.
    /// </summary>
    float lastCoordX;
    float lastCorrdY;
    /// <summary>
    /// 展示选中的帧
    /// </summary>
    private void ShowFrame()
    {
        // Draws the selected frame of the base animation and, over it, the reference character's
        // sprite for the same direction, moved by the frame's stored coordinate. It returns
        // without drawing when the coordinate and frame match the last draw, so callers that need
        // a redraw set m_LastSelectFrame to -1 first. The reference data is fetched from input on
        // each draw, so a changed character id takes effect on the next draw.
        if (m_animationInfo != null && m_animationInfo.frameSprites != null && m_animationInfo.coordInfos.Length > m_frameIndex)
        {
            //偏移量
            Vector2 coord = new Vector2(0, 0);
            if (m_animationInfo.coordInfos != null)
            {
                coord = m_animationInfo.coordInfos[m_frameIndex];
            }
            // The UI position uses the negated stored Y, so stored (12, 30) places the reference
            // sprite at anchored (12, -30).
            coord.y = -coord.y; //Y要取相反数
            if (lastCoordX == coord.x && lastCorrdY == coord.y && m_frameIndex == m_LastSelectFrame)
            {
                //和上一次xy偏量值相同忽略
                //或者是同一帧
                return;
            }
            m_Img_FrameBase.sprite = animDataGroupBase.GetSprite(m_animationInfo.frameSprites[m_frameIndex]);
            if (animDataGroupFinal != null)
                Manager<AnimationManager>.Instance.RecycleAnimationData(animDataGroupFinal);
            animDataGroupFinal = Manager<AnimationManager>.Instance.GetAnimationData(input);

            // Headwear is matched against the reference's Action1 animation and mounts against
            // Mount1. GetSprite is called with 0 as its third argument and returns the animation
            // info it used in RefAnimInfo.
            ActionType actionType = ActionType.Action1;
            if (dropDownValue == 1)
            {
                actionType = ActionType.Mount1;
            }
            else
            {
                actionType = ActionType.Action1;
            }
            m_Img_FrameFinal.sprite = animDataGroupFinal.GetSprite(actionType, m_direction, 0, out var RefAnimInfo);

            var transformFinal = m_Img_FrameFinal.transform.localPosition;
            transformFinal.x = coord.x;
            transformFinal.y = coord.y;
            //此处特殊处理,序章主角动作在最终坐标不在帧图片中心点,跑到图片上面去了
            if (RefAnimInfo.id == 114260 || RefAnimInfo.id == 114258)
            {
                // For the two reference animation ids listed, the sprite is drawn 20 units lower,
                // so coord.y -30 becomes -50.
                transformFinal.y = coord.y - 20;
            }
            m_Img_FrameFinal.rectTransform.anchoredPosition = new Vector2(transformFinal.x, transformFinal.y);

            // Converts each sprite's pixel pivot into a normalised RectTransform pivot so the
            // image is placed about the sprite's own pivot; for example, pivot (50, 20) in a
            // 100x80 sprite gives (0.5, 0.25). SetNativeSize then sizes each image to its sprite's
            // pixels.
            float x = m_Img_FrameBase.sprite.pivot.x / m_Img_FrameBase.sprite.rect.width;
            float y = m_Img_FrameBase.sprite.pivot.y / m_Img_FrameBase.sprite.rect.height;
            m_Img_FrameBase.rectTransform.pivot = new Vector2(x, y);
            float x1 = m_Img_FrameFinal.sprite.pivot.x / m_Img_FrameFinal.sprite.rect.width;
            float y1 = m_Img_FrameFinal.sprite.pivot.y / m_Img_FrameFinal.sprite.rect.height;
            m_Img_FrameFinal.rectTransform.pivot = new Vector2(x1, y1);
            m_Img_FrameBase.SetNativeSize();
            m_Img_FrameFinal.SetNativeSize();
            // The cache is updated only after a full draw, so an early return leaves it unchanged.
            lastCoordX = coord.x;
            lastCorrdY = coord.y;
            m_LastSelectFrame = m_frameIndex;
        }
    }
    /// <summary>
    /// 获取模型输入
    /// </summary>
    private void HandleInput(string inputText)
    {
        // Keeps input in step with the character id field; the new id is used at the next
        // ShowFrame that draws, such as after Change is clicked.
        input = inputText.ToUInt();
    }
    /// <summary>
    /// 切换动作按钮点击回调
    /// </summary>
    private void OnClickBtnChangeCallback()
    {
        // Clears the last-frame marker so ShowFrame redraws even when the offsets are unchanged,
        // which loads the reference sprite for the id just typed.
        m_LastSelectFrame = -1;
        ShowFrame();
    }

    /// <summary>
    /// Toggles playback; the timer keeps running, and OnTimeCall checks isPlayAnim on every tick.
    /// </summary>
    private void OnClickPlayBtnCallback()
    {
        isPlayAnim = !isPlayAnim;
        IsPlayAnim(isPlayAnim);
    }

    /// <summary>
    /// Updates only the Play button label, and pausing also draws the current frame; callers set
    /// isPlayAnim themselves.
    /// </summary>
    private void IsPlayAnim(bool isAnim)
    {
        if (isAnim)
        {
            m_Btn_Play.Title.text = "暂 停";            
        }
        else
        {
            m_Btn_Play.Title.text = "播 放";            
            ShowFrame();
        }
    }

    #region X,Y偏移量赋值
    /// <summary>
    /// Per-frame offset last shown in the X/Y frame fields; the step buttons change these values
    /// and write them back as text.
    /// </summary>
    float xValue;
    float yValue;
    /// <summary>
    /// 设置XY输入框是当前帧的偏移值
    /// </summary>
    private void SetXYInputValue()
    {
        // Asks the base data to refresh this animation's coordinates when none are loaded, since
        // the lines below index coordInfos.
        if (m_animationInfo.coordInfos == null) 
        {
            animDataGroupBase.RefreshAnimCoord(AnimationID, m_animationInfo.id);
        }
        if (m_animationInfo.coordInfos.Length > m_frameIndex)
        {
            var value = m_animationInfo.coordInfos[m_frameIndex];
            // When the frame's stored offset differs from the cached values, writing the text
            // fires HandleXValueInput and HandleYValueInput, which store the values and redraw.
            // When they match, no text would change, so ShowFrame is called directly. The X
            // handler runs before yValue is updated, so it stores the new X with the previous Y
            // until the Y text is written.
            if (xValue != value.x || yValue != value.y)
            {
                m_ITxt_XFrameOffset.text = value.x.ToString();
                m_ITxt_YFrameOffset.text = value.y.ToString();
                xValue = value.x;
                yValue = value.y;
            }
            else 
            {
                ShowFrame();
            }
        }
    }
    /// <summary>
    /// 设置动作偏移量输入框的值
    /// </summary>
    private void SetAnimXYInputValue()
    {
        // Shows how far the current frame's coordinate is from the table AnimationManager returns
        // for this id, or for its accessory id when that id is non-zero. Example: current (15, 40)
        // against table (10, 35) shows 5 and 5; equal values or no table entry show 0 and 0. Only
        // m_frameIndex is compared, and RefreshDirectionList has reset it to 0. Writing the text
        // fires the animation offset handlers whenever it changes.
        uint accessoryId = Manager<AnimationManager>.Instance.GetAccessoryId(AnimationID);
        Dictionary<int, Vector2[]> dic = Manager<AnimationManager>.Instance.GetAnimationCoordInfo(accessoryId == 0? AnimationID : accessoryId);
        if (dic != null && dic.TryGetValue(m_animationInfo.id, out var tempinfo))
        {
            if (tempinfo[m_frameIndex] != m_animationInfo.coordInfos[m_frameIndex])
            {
                float x = m_animationInfo.coordInfos[m_frameIndex].x - tempinfo[m_frameIndex].x;
                float y = m_animationInfo.coordInfos[m_frameIndex].y - tempinfo[m_frameIndex].y;
                m_ITxt_XAnimOffset.text = x.ToString();
                m_ITxt_YAnimOffset.text = y.ToString();
                xAnimValue = x;
                yAnimValue = y;
            }
            else
            {
                m_ITxt_XAnimOffset.text = 0.ToString();
                m_ITxt_YAnimOffset.text = 0.ToString();
                xAnimValue = 0;
                yAnimValue = 0;
            }
        }
        else
        {
            m_ITxt_XAnimOffset.text = 0.ToString();
            m_ITxt_YAnimOffset.text = 0.ToString();
            xAnimValue = 0.0f;
            yAnimValue = 0.0f;
        }
    }

    /// <summary>
    /// Parses the X field, stores (xValue, yValue) for the selected frame of the current animation
    /// in AnimationManager, refreshes the base data's coordinates for that animation, and redraws.
    /// It also fires when code writes the field's text, including the step buttons and
    /// SetXYInputValue.
    /// </summary>
    private void HandleXValueInput(string inputText)
    {
        xValue = inputText.ToInt(0);
        Manager<AnimationManager>.Instance.SetAnimationCoordInfo(AnimationID, m_frameIndex, m_animationInfo.id, new Vector2(xValue, yValue));
        animDataGroupBase.RefreshAnimCoord(AnimationID, m_animationInfo.id);
        ShowFrame();
    }

    /// <summary>
    /// Y counterpart of HandleXValueInput, storing the same pair for the same frame.
    /// </summary>
    private void HandleYValueInput(string inputText)
    {
        yValue = inputText.ToInt(0);
        Manager<AnimationManager>.Instance.SetAnimationCoordInfo(AnimationID, m_frameIndex, m_animationInfo.id, new Vector2(xValue, yValue));
        animDataGroupBase.RefreshAnimCoord(AnimationID, m_animationInfo.id);
        ShowFrame();
    }
    /// <summary>
    /// Animation-wide offset shown in the X/Y animation fields; SetAnimXYInputValue and the step
    /// buttons set it.
    /// </summary>
    float xAnimValue;
    float yAnimValue;
    /// <summary>
    /// Stores (xAnimValue, yAnimValue) through the AnimationManager overload that takes no frame
    /// index, then refreshes and redraws like the per-frame handlers.
    /// </summary>
    private void HandleXValueAnimInput(string inputText)
    {
        xAnimValue = inputText.ToInt(0);
        Manager<AnimationManager>.Instance.SetAnimationCoordInfo(AnimationID, m_animationInfo.id, xAnimValue, yAnimValue);
        animDataGroupBase.RefreshAnimCoord(AnimationID, m_animationInfo.id);
        ShowFrame();
    }

    /// <summary>
    /// Y counterpart of HandleXValueAnimInput.
    /// </summary>
    private void HandleYValueAnimInput(string inputText)
    {
        yAnimValue = inputText.ToInt(0);
        Manager<AnimationManager>.Instance.SetAnimationCoordInfo(AnimationID, m_animationInfo.id, xAnimValue, yAnimValue);
        animDataGroupBase.RefreshAnimCoord(AnimationID, m_animationInfo.id);
        ShowFrame();
    }
    /// <summary>
    /// 重置动作函数
    /// </summary>
    private void OnClickStressCallback()
    {
        // Re-reads the coordinates in AnimationManager, refreshes the current animation, and
        // redraws. ShowFrame skips the draw if the reloaded offset of the current frame equals the
        // last one drawn. The offset fields are not rewritten here.
        Manager<AnimationManager>.Instance.ReloadCoordInfo();
        animDataGroupBase.RefreshAnimCoord(AnimationID, m_animationInfo.id);
        Manager<NotifyManager>.Instance.Tip("重读成功");
        ShowFrame();
    }
    /// <summary>
    /// 保存按钮回调函数
    /// </summary>
    private void OnClickSaveBtnCallback()
    {
        // Passes AnimationManager's current coordinate data to WriteCoordInfo; the panel's fields
        // are not read here.
        Manager<AnimationManager>.Instance.WriteCoordInfo();
        Manager<NotifyManager>.Instance.Tip("保存成功");
    }

    private void OnClickAddX()
    {
        // Steps by one and writes the text, relying on onValueChanged to store the value and
        // redraw; changing the field text is the only way the step reaches AnimationManager.
        xValue++;
        m_ITxt_XFrameOffset.text = xValue.ToString();

    }

    private void OnClickAddY()
    {
        yValue++;
        m_ITxt_YFrameOffset.text = yValue.ToString();
    }

    private void OnClickSubX()
    {
        xValue--;
        m_ITxt_XFrameOffset.text = xValue.ToString();
    }

    private void OnClickSubY()
    {
        yValue--;
        m_ITxt_YFrameOffset.text = yValue.ToString();
    }
    private void AddCoordAnimHandleInput(string inputText)
    {
        // Id used by the add button, updated on every change to the field.
        addCoordId =  inputText.ToUInt();
    }
    private void OnClickAddAnimCallback()
    {
        // Registers coordinate data for addCoordId, rebuilds the GM data, and reloads the current
        // category's list; the reload clicks row 0, so the selection returns to the first id.
        Manager<AnimationManager>.Instance.AddCoordInfo(addCoordId);
        Manager<GmManager>.Instance.InitGMHeaddressData();
        m_animIDList = Manager<GmManager>.Instance.HeaddressAnimIdDic[dropDownValue];
        RefershLeftList();
    }

    private void OnClickAnimAddX()
    {
        // Same text-driven pattern as OnClickAddX, applied to the animation offset fields.
        xAnimValue++;
        m_ITxt_XAnimOffset.text = xAnimValue.ToString();
    }

    private void OnClickAnimAddY()
    {
        yAnimValue++;
        m_ITxt_YAnimOffset.text = yAnimValue.ToString();
    }

    private void OnClickAnimSubX()
    {
        xAnimValue--;
        m_ITxt_XAnimOffset.text = xAnimValue.ToString();
    }

    private void OnClickAnimSubY()
    {
        yAnimValue--;
        m_ITxt_YAnimOffset.text = yAnimValue.ToString();
    }
    /// <summary>
    /// 搜索按钮回调
    /// </summary>
    private void OnClickSearchCallBack()
    {
        // Filters the current category's ids by substring match on their decimal text into a new
        // list, leaving the manager's list unchanged. Example: "42" keeps 114258 but not 114198.
        // An empty field restores the full list, and a category key missing from
        // HeaddressAnimIdDic gives an empty result.
        if (!string.IsNullOrEmpty(m_ITxt_Search.text))
        {
            List<uint> temp = new List<uint>();
            if (Manager<GmManager>.Instance.HeaddressAnimIdDic.TryGetValue(dropDownValue, out var tempList))
            {
                foreach (var item in tempList)
                {
                    if (item.ToString().Contains(m_ITxt_Search.text))
                    {
                        temp.Add(item);
                    }
                }
            }           
            // Reloading the list clicks its new row 0, which loads that id's data.
            m_animIDList = temp;
            RefershLeftList();
        }
        else 
        {
            m_animIDList = Manager<GmManager>.Instance.HeaddressAnimIdDic[dropDownValue];
            RefershLeftList();
        }        
    }
    #endregion
    #endregion
}
