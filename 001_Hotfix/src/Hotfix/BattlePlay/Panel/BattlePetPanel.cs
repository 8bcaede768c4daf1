/*
 * Pop-up for picking one of up to five pet slots to summon or recall. Open stores the uid and
 * callbacks, then either opens the panel or, if it is already open, only refreshes it. OnShow
 * gathers the five head buttons into an array and wires their toggles so at most one stays
 * selected, with m_Index tracking it. Confirm passes the chosen slot to the callback, or -1 when
 * that slot is the pet already in battle. The close button or a click outside the panel closes it
 * only after a GlobalDefine.HideTime delay, and then calls the hide callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//Generate Time:2020/6/7 18:20:46
public class BattlePetPanel : UIPanel , IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/battlepetpanel.prefab";
	public ReferenceCollector collector;
    public RectTransform m_Tran_Main;
    public GameObject m_Obj_SingleHead;
    public Com_PlayerHead m_Com_PlayerHead;
    public GameObject m_Obj_Main;
    public Com_PetHeadBtn m_Com_PetHeadBtn1;
    public Com_PetHeadBtn m_Com_PetHeadBtn2;
    public Com_PetHeadBtn m_Com_PetHeadBtn3;
    public Com_PetHeadBtn m_Com_PetHeadBtn4;
    public Com_PetHeadBtn m_Com_PetHeadBtn5;
    public CustomButton m_Btn_Confirm;
    public CustomButton m_Btn_Close;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            this.InitGeneralObjects(collector);
    }

    /// <summary>
    /// Indices 0 to 10 must follow the prefab's ReferenceMap order. The player head and the five
    /// pet heads are created new and bound to their ExportUI entries.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Tran_Main = objs[0] as RectTransform;
        m_Obj_SingleHead = objs[1] as GameObject;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(objs[2] as ExportUI);
        m_Obj_Main = objs[3] as GameObject;
        m_Com_PetHeadBtn1 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn1.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_PetHeadBtn2 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn2.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_PetHeadBtn3 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn3.InitGeneralObjects(objs[6] as ExportUI);
        m_Com_PetHeadBtn4 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn4.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_PetHeadBtn5 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn5.InitGeneralObjects(objs[8] as ExportUI);
        m_Btn_Confirm = objs[9] as CustomButton;
        m_Btn_Close = objs[10] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Tran_Main = null;
        this.m_Obj_SingleHead = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        this.m_Obj_Main = null;
        m_Com_PetHeadBtn1.ClearGeneralObjects();
        m_Com_PetHeadBtn1 = null;
        m_Com_PetHeadBtn2.ClearGeneralObjects();
        m_Com_PetHeadBtn2 = null;
        m_Com_PetHeadBtn3.ClearGeneralObjects();
        m_Com_PetHeadBtn3 = null;
        m_Com_PetHeadBtn4.ClearGeneralObjects();
        m_Com_PetHeadBtn4 = null;
        m_Com_PetHeadBtn5.ClearGeneralObjects();
        m_Com_PetHeadBtn5 = null;
        this.m_Btn_Confirm = null;
        this.m_Btn_Close = null;
    }

	/// <summary>
	/// Pop-up layer with no repel in either direction.
	/// </summary>
	public BattlePetPanel() : 
		base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None)
	{
    }

    /// <summary>
    /// Set by MyClose; decides whether OnTimeCallback invokes m_HideCallback.
    /// </summary>
    bool m_HideCallbackFlag;
    System.Action m_HideCallback;
    Action<int> m_Callback;
    string m_Uid;
    private Com_PetHeadBtn[] m_PetHeads;
    UnityEngine.UI.Toggle m_Select;
    /// <summary>
    /// Selected slot 0 to 4, or -1 when nothing is selected.
    /// </summary>
    private int m_Index = -1;
    /// <summary>
    /// Lets the deselect branch of the toggle listener return early when a new selection turns the
    /// old toggle off.
    /// </summary>
    bool m_IsSetFlag = false;//是否是由程序设置toggle
    /// <summary>
    /// Cleared by Open and set by MyClose. The timer closes the panel only if it is still set, so
    /// calling Open during the delay cancels the pending close.
    /// </summary>
    public bool IsHideFlag = false;
    /// <summary>
    /// Id of the pending hide timer; 0 means none.
    /// </summary>
    int m_TimeId;

    /// <summary>
    /// Clears the selection index for each call; an already open panel is refreshed in place rather
    /// than reopened.
    /// </summary>
    public void Open(string uid, Action<int> _callback, System.Action _hidecallback)
    {
        m_HideCallback = _hidecallback;
        m_Callback = _callback;
        m_Index = -1;
        m_Uid = uid;
        IsHideFlag = false;
        if (eUIState == EUIState.Open)
        {
            RefreshUI();
        }else {
            base.Open();
        }
    }

    /// <summary>
    /// Kills any pending hide timer, so OnTimeCallback cannot run after destruction.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Uid = "";
        m_Callback = null;
        m_PetHeads = null;
        m_HideCallback = null;
        if (m_TimeId != 0)
            Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
    }

    RectTransform[] m_RectTransforms;
    protected override void OnShow()
    {
        // Main body and single head rects; Update treats clicks inside either as inside the panel.
        m_RectTransforms = new RectTransform[2];
        m_RectTransforms[0] = m_Obj_Main.GetComponent <RectTransform>();
        m_RectTransforms[1] = m_Obj_SingleHead.GetComponent<RectTransform>();
        TrustEventHandle(SingletonExt<EventCenter>.Instance.ScreenEffect.Add(OnScreenEffectEvent));
        m_PetHeads = new Com_PetHeadBtn[5];
        m_PetHeads[0] = m_Com_PetHeadBtn1;
        m_PetHeads[1] = m_Com_PetHeadBtn2;
        m_PetHeads[2] = m_Com_PetHeadBtn3;
        m_PetHeads[3] = m_Com_PetHeadBtn4;
        m_PetHeads[4] = m_Com_PetHeadBtn5;

        // Copying i into index gives each toggle listener its own slot number.
        for (int i = 0; i < 5; i ++)
        {
            int index = i;
            m_PetHeads[i].Toggle.onValueChanged.AddListener(
                (bool ison) =>
                {
                    // Turning on a new toggle switches the previous one off under m_IsSetFlag, so
                    // the new m_Select and m_Index are not undone. The confirm title reads recall
                    // when the slot matches battlePetID and summon otherwise.
                    if (ison)
                    {
                        if (m_Select != null)
                        {
                            m_IsSetFlag = true;
                            m_Select.isOn = false;
                            m_IsSetFlag = false;
                        }
                        
                        m_Select = m_PetHeads[index].Toggle;
                        m_Index = index;
                        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
                        m_Btn_Confirm.gameObject.SetActive(true);
                        m_Btn_Close.gameObject.SetActive(false);
                        if (index == playerData.battlePetID)
                        {
                            m_Btn_Confirm.Title.text = "召 回";
                        }
                        else {
                            m_Btn_Confirm.Title.text = "召 唤";
                        }
                    }
                    else
                    {
                        // On a user deselect, the confirm button is swapped back to close only if
                        // this slot was the current selection.
                        if (m_IsSetFlag)
                        {
                            return;
                        }
                        m_Select = null;
                        if (m_Index == index)
                        {
                            m_Index = -1;
                            m_Btn_Confirm.gameObject.SetActive(false);
                            m_Btn_Close.gameObject.SetActive(true);
                        }
                }
           }
        );
        }
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
        m_Btn_Close.onClick.AddListener(MyClose);
        if (AppManager.NeedsMainUIScale())
        {
            m_Tran_Main.localScale = AppManager.ScaleUI;
            m_Tran_Main.rectTransform().anchoredPosition = new Vector2(400f, -20f);
        }
        RefreshUI();
        NeedUpdate = true;
    }

    /// <summary>
    /// Leaving battle closes the panel at once, without the hide delay or hide callback.
    /// </summary>
    private void OnScreenEffectEvent(SCREEN_EFFECT_TYPE type)
    {
        if (type == SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT)
        {
            Close();
        }
    }

    /// <summary>
    /// A slot is shown only when its pet exists, useFlag is 1 and the low four bits of
    /// DepartureBattleStatus are 1 or 2. For example, 0x21 masks to 1 and is shown, while 0x13
    /// masks to 3 and is hidden.
    /// </summary>
    void RefreshUI()
    {
        List<PetData> petDatas = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        // Reads entries 0 to 4, so the pet list needs at least five elements.
        for (int i = 0; i < 5; i ++)
        {
            bool first = false;
            
            if (petDatas[i] != null && petDatas[i].useFlag == 1)
            {
                int status = petDatas[i].data.DepartureBattleStatus & 0x0F;
                if (status == 1 || status == 2)
                {
                    first = true;
                    m_PetHeads[i].SetData(petDatas[i], true);
                    m_PetHeads[i].Toggle.isOn = false;
                }
            }
            if (!first)
            {
                m_PetHeads[i].SetVisible(false);
                m_PetHeads[i].Toggle.isOn = false;
            }
        }
        // Every toggle ends up off, so the panel returns to its no-selection buttons.
        m_Btn_Confirm.gameObject.SetActive(false);
        m_Btn_Close.gameObject.SetActive(true);
        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_Com_PlayerHead.SetData(playerData);
        // A null name is shown as empty text.
        m_Com_PlayerHead.m_Txt_Name.text = playerData.name??"";
        m_Com_PlayerHead.m_Txt_Level.text = string.Format("{0}", playerData.level);

    }

    /// <summary>
    /// One-shot callback: kills its own timer and clears the id, then closes only if no Open has
    /// cleared IsHideFlag in between.
    /// </summary>
    void OnTimeCallback()
    {
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        if (IsHideFlag)
        {
            IsHideFlag = false;
            if (m_HideCallbackFlag) {
                m_HideCallback?.Invoke();
            }
            Close();
        }
    }

    /// <summary>
    /// A repeated call kills the earlier timer first, so only the latest delay counts.
    /// </summary>
    void MyClose()
    {
        m_HideCallbackFlag = true;
        IsHideFlag = true;
        if (m_TimeId != 0)
            Timer.KillInvoke(m_TimeId);
        m_TimeId = Timer.AddTimeInvoke(GlobalDefine.HideTime, OnTimeCallback);
    }

    /// <summary>
    /// The callback fires only with a selection. Picking the pet already in battle reports -1, and
    /// the panel closes in every case.
    /// </summary>
    void OnClickConfirm()
    {
        if (m_Index != -1)
        {
            if (PlayerDataHolder.GetPlayerFromUid(m_Uid).battlePetID == m_Index)
            {
                m_Index = -1;
            }
            m_Callback?.Invoke(m_Index);
        }
        Close();
    }

    /// <summary>
    /// Any left click outside every active rect starts the delayed close. Inactive rects are
    /// skipped, so a hidden single head never counts as inside.
    /// </summary>
    protected override void Update()
    {
        if (this.gameObject.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool contains = false;
                for (int i = 0; i < m_RectTransforms.Length; i ++)
                {
                    if (m_RectTransforms[i].gameObject.activeSelf)
                    {
                        if (RectTransformUtility.RectangleContainsScreenPoint(m_RectTransforms[i], Input.mousePosition, UIManager.UICamera))
                        {
                            contains = true;
                            break;
                        }
                    }
                }
                if (!contains)
                    MyClose();
            }
        }
    }
}
