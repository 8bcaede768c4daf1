/*
 * Lets the user pick who an item is used on: a team member or one of their pets, taken from a
 * backpack payload, or an entry from a role selection payload. Open records the source and
 * payload, then calls the base Open; OnShow wires the buttons, subscribes to ItemManager and
 * RoleManager events, builds the two widget arrays and calls RefreshUI. RefreshUI shows player
 * buttons and, on first show, clicks the one matching m_Uid. OnClickPlayer fills the six toggles
 * with that player and their pets, and OnClickPet records the chosen slot. OnUseBtnClick sends the
 * request that matches openFrom, and later events swap the payload while keeping the current
 * selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Google.Protobuf.Collections;
using Hotfix.Core;
using System;

public partial class SelectPanel : UIPanel
{

    /// <summary>
    /// Five player widgets in team-slot order; RefreshUI and OnClickPlayer index them directly by
    /// payload position.
    /// </summary>
    Com_PlayerMulit[] playerBtnList;
    /// <summary>
    /// Six target toggles: slot 0 is the owner, and slots 1-5 hold the owner's pets (backpack) or
    /// the page entries after the first (player info).
    /// </summary>
    Com_UseItemSelectTog[] petBtnList;

    Proto_SC_Backpack info;//当前使用物品面板
    Proto_SC_SelectObj infoFromPlayer;//当前玩家详细信息

    /// <summary>
    /// Decides which payload, info or infoFromPlayer, every later method reads; only BACKPACK and
    /// PLAYERINFO are handled.
    /// </summary>
    SELECTPANEL_OPEN_FROM openFrom;

    /// <summary>
    /// Uid of the current payload; RefreshUI matches it against team members to choose the default
    /// player.
    /// </summary>
    string m_Uid;

    public SelectPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None) {
    }

    public void Open(SELECTPANEL_OPEN_FROM from,object obj) {
        openFrom = from;
        // Reset so the first RefreshUI clears the selection and auto-clicks the matching player.
        needSelectSelf = true;
        if (from == SELECTPANEL_OPEN_FROM.BACKPACK) {
            info = obj as Proto_SC_Backpack;
            m_Uid = info.KUid;
        }
        else if (from == SELECTPANEL_OPEN_FROM.PLAYERINFO) {
            infoFromPlayer = obj as Proto_SC_SelectObj;
            m_Uid = infoFromPlayer.KUid;
        }
        // openFrom and the payload must be set before this, because OnShow ends in RefreshUI,
        // which reads them.
        Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "使用对象";

        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_CurrSwitch.onClick.AddListener(OnClickSwitch);

        playerBtnList = new Com_PlayerMulit[] { m_Com_CurrPlayerMulit1,m_Com_CurrPlayerMulit2,m_Com_CurrPlayerMulit3,m_Com_CurrPlayerMulit4,m_Com_CurrPlayerMulit5};
        petBtnList = new Com_UseItemSelectTog[] {m_Com_UseItemSelectTog0,m_Com_UseItemSelectTog1,m_Com_UseItemSelectTog2,m_Com_UseItemSelectTog3,m_Com_UseItemSelectTog4,m_Com_UseItemSelectTog5 };

        // The handles are kept so OnDestroy can unsubscribe both listeners.
        mEvent = Manager<ItemManager>.Instance.OnEvent.Add(OnEvent);
        EventPlayer = Manager<RoleManager>.Instance.OnEvent.Add(OnEventFromPlayer);

        for (int i = 0; i < playerBtnList.Length; i++) {
            // Copied on each pass so every lambda captures its own slot and not the final loop
            // value.
            int index = i;
            playerBtnList[i].Button.onClick.AddListener(()=> { OnClickPlayer(index); });
        }


        for (int i = 0; i < petBtnList.Length; i++) {
            int index = i;
            Com_UseItemSelectTog com = petBtnList[i];
            com.collector.gameObject.SetActive(true);
            // Only a toggle turning on changes the choice; turning off never resets
            // selectPetIndex.
            com.toggle.onValueChanged.AddListener((bool ison) => {
                if (ison) {
                    OnClickPet(index);
                }
            });
        }

        m_Btn_Use.onClick.AddListener(OnUseBtnClick);

        RefreshUI();

        // Kills tweens left over from an earlier show before new ones are created.
        if (m_TweenAdd != null) {
            m_TweenAdd.Kill();
        }

        if (m_TweenPlayerAlpha != null) {
            m_TweenPlayerAlpha.Kill();
        }

        if (m_TweenPlayerSize != null) {
            m_TweenPlayerSize.Kill();
        }

        var size = m_Tran_CurrMulitPlayers.sizeDelta;
        // Restores the full list height, since the size tween may have left it at 0.
        size.y = 520;
        m_Tran_CurrMulitPlayers.sizeDelta = size;

        // Three paused, reusable tweens (auto-kill off) collapse the player list: the add icon
        // turns -540 degrees, the list fades out and its height shrinks to 0.
        m_TweenAdd = m_Img_CurrAdd.GetComponent<RectTransform>().DORotate(new Vector3(0,0, -540f),0.2920f).SetEase(Ease.Linear).SetAutoKill(false).Pause();
        m_TweenPlayerAlpha = m_Tran_CurrMulitPlayers.GetComponent<CanvasGroup>().DOFade(0f, 0.292f).SetEase(Ease.OutQuad).SetAutoKill(false).Pause();
        m_TweenPlayerSize = m_Tran_CurrMulitPlayers.DOSizeDelta(new Vector2(m_Tran_CurrMulitPlayers.sizeDelta.x, 0f), 0.333f).SetEase(Ease.OutQuad).SetAutoKill(false).Pause();

        // Playing backwards from the start leaves the list expanded but marks the tweens as
        // backwards, so the first switch click collapses it.
        m_TweenAdd.PlayBackwards();
        m_TweenPlayerAlpha.PlayBackwards();
        m_TweenPlayerSize.PlayBackwards();
    }

    protected override void OnDestroy()
    {
        playerBtnList = null;
        petBtnList = null;
        Manager<ItemManager>.Instance.OnEvent.Remove(mEvent);
        Manager<RoleManager>.Instance.OnEvent.Remove(EventPlayer);
        mEvent = null;

        if (m_TweenAdd != null) {
            m_TweenAdd.Kill();
        }

        if (m_TweenPlayerAlpha != null) {
            m_TweenPlayerAlpha.Kill();
        }

        if (m_TweenPlayerSize != null) {
            m_TweenPlayerSize.Kill();
        }

        m_TweenAdd = null;
        m_TweenPlayerAlpha = null;
        m_TweenPlayerSize = null;
    }

    Hotfix.Core.MEventHandle mEvent;
    Hotfix.Core.MEventHandle EventPlayer;

    DG.Tweening.Tweener m_TweenAdd;
    DG.Tweening.Tweener m_TweenPlayerAlpha;
    DG.Tweening.Tweener m_TweenPlayerSize;

    /// <summary>
    /// A new backpack payload from the item manager replaces the current one and refreshes without
    /// resetting the selection.
    /// </summary>
    void OnEvent(ITEM_TYPE_EVENT type, object obj)
    {
        switch (type)
        {
            case ITEM_TYPE_EVENT.CHOSE_USE_ITEM_TARGET:
                info = obj as Proto_SC_Backpack;
                m_Uid = info.KUid;
                needSelectSelf = false;
                RefreshUI();
                break;
        }
    }

    /// <summary>
    /// Same as OnEvent, but for a new role selection payload.
    /// </summary>
    void OnEventFromPlayer(ROLE_TYPE_EVENT type, object obj)
    {
        switch (type)
        {
            case ROLE_TYPE_EVENT.SELECT_OBJ:
                infoFromPlayer = obj as Proto_SC_SelectObj;
                m_Uid = infoFromPlayer.KUid;
                needSelectSelf = false;
                RefreshUI();
                break;
        }
    }


    /// <summary>
    /// -1 means nothing is chosen; OnUseBtnClick will not send while selectPetIndex is -1.
    /// </summary>
    private int selectPlayerIndex = -1;
    private int selectPetIndex = -1;
    private bool needSelectSelf = true;
    public void RefreshUI()
    {
        // Only on first show: both selections are cleared so the auto-click below rebuilds the
        // toggles.
        if (needSelectSelf) {
            selectPlayerIndex = -1;
            selectPetIndex = -1;
        }

        for (int i = 0; i < playerBtnList.Length; i++) {
            playerBtnList[i].collector.gameObject.SetActive(false);
        }
        // Stays 0 if no team member matches m_Uid, so slot 0 is then auto-selected; if teamData[2]
        // holds the Uid, index becomes 2.
        var index = 0;
        m_Obj_CurrMulit.SetActive(false);
        for (int i = 0; i < PlayerDataHolder.teamData.Length; i++) {
            // Only slots with UseFlag 1 that fall within the five widgets get data, and
            // m_Obj_CurrMulit appears once any slot qualifies.
            if (playerBtnList.Length > i && PlayerDataHolder.teamData[i] != null && PlayerDataHolder.teamData[i].UseFlag == 1) {
                if (!m_Obj_CurrMulit.activeSelf) {
                    m_Obj_CurrMulit.SetActive(true);
                }
                playerBtnList[i].SetData(PlayerDataHolder.teamData[i].Player);
                if (PlayerDataHolder.teamData[i].Player.Uid == m_Uid) {
                    index = i;
                }
            }
        }

        if (openFrom == SELECTPANEL_OPEN_FROM.BACKPACK) {
            // Visible buttons follow the payload entry count, with info.Data[i] paired to
            // playerBtnList[i].
            for (int i = 0; i < info.Data.Count; i++) {
                playerBtnList[i].collector.gameObject.SetActive(true);
                if (index == i && needSelectSelf) {
                    // Invoking the button runs its listener OnClickPlayer(index), so the toggles
                    // fill as if the user had clicked.
                    playerBtnList[i].Button.onClick?.Invoke();
                }
            }
            // After an event-driven refresh, the kept player is re-run; because the index is
            // unchanged it takes the same-player branch and only rewrites the toggle data.
            if (!needSelectSelf && selectPlayerIndex != -1)
            {
                OnClickPlayer(selectPlayerIndex);
            }
        }
        else if (openFrom == SELECTPANEL_OPEN_FROM.PLAYERINFO) {
            for (int i = 0; i < infoFromPlayer.Page.Count; i++) {
                playerBtnList[i].collector.gameObject.SetActive(true);
                if (index == i && needSelectSelf) {
                    playerBtnList[i].Button.onClick?.Invoke();
                }
            }
            if (!needSelectSelf && selectPlayerIndex != -1)
            {
                OnClickPlayer(selectPlayerIndex);
            }
        }
        
    }

    /// <summary>
    /// The highlight of the currently chosen player head; it is hidden before the next one is
    /// shown.
    /// </summary>
    GameObject m_Select;
    void OnClickPlayer(int index)
    {
        if (m_Select != null)
        {
            m_Select.SetActive(false);
        }
        m_Select = playerBtnList[index].m_Com_PlayerHead.m_Obj_Select;
        m_Select.SetActive(true);

        // For a new player, all toggles are hidden and unticked, refilled from the payload, and
        // slot 0 is ticked and selected.
        if (selectPlayerIndex != index) {
            //当前选择不一样 刷新
            for (int i = 0; i < petBtnList.Length; i++) {
                petBtnList[i].collector.gameObject.SetActive(false);
                petBtnList[i].toggle.isOn = false;
            }

            selectPlayerIndex = index;
            selectPetIndex = -1;

            if (openFrom == SELECTPANEL_OPEN_FROM.BACKPACK) {
                var data = info.Data[selectPlayerIndex];
                petBtnList[0].SetData(data);//主人
                petBtnList[0].collector.gameObject.SetActive(true);

                var petData = info.Data[selectPlayerIndex].Pet;//宠物们
                for (int i = 0; i < petData.Count; i++) {
                    // Pet i goes to toggle i+1, so two pets fill toggles 1 and 2 and leave 3-5
                    // hidden.
                    petBtnList[i + 1].SetData(petData[i]);
                    petBtnList[i + 1].collector.gameObject.SetActive(true);
                }

                petBtnList[0].toggle.isOn = true;
                OnClickPet(0);
            }
            else if (openFrom == SELECTPANEL_OPEN_FROM.PLAYERINFO) {
                var msg = infoFromPlayer.Page[selectPlayerIndex].Info;
                for (int j = 0; j < msg.Count; j++)
                {
                    var obj = msg[j];
                    // The page's first entry is the player itself, flagged with isPlayer.
                    bool isPlayer = j == 0;
                    petBtnList[j].SetData(obj, isPlayer);
                    petBtnList[j].collector.gameObject.SetActive(true);
                }
                petBtnList[0].toggle.isOn = true;
                // Sets selectPetIndex directly, as well as any change notice the tick above
                // raised.
                OnClickPet(0);
            }
        }
        else {
            //点了同样的玩家 不用刷新背包
            if (openFrom == SELECTPANEL_OPEN_FROM.BACKPACK) {
                // For the same player only the toggle contents are rewritten; visibility and the
                // ticked toggle stay, so selectPetIndex keeps pointing at the same slot.
                var data = info.Data[selectPlayerIndex];
                petBtnList[0].SetData(data);//主人

                var petData = info.Data[selectPlayerIndex].Pet;//宠物们
                for (int i = 0; i < petData.Count; i++) {
                    petBtnList[i + 1].SetData(petData[i]);
                }
            }
            else if (openFrom == SELECTPANEL_OPEN_FROM.PLAYERINFO)
            {
                var msg = infoFromPlayer.Page[selectPlayerIndex].Info;
                for (int j = 0; j < msg.Count; j++)
                {
                    var obj = msg[j];
                    bool isPlayer = j == 0;
                    petBtnList[j].SetData(obj, isPlayer);
                }
            }
        }
        
    }

    //选中使用道具
    void OnClickPet(int index) {
        selectPetIndex = index;
    }

    //使用
    void OnUseBtnClick() {
        if (selectPetIndex == -1) {
            Manager<NotifyManager>.Instance.Tip("请选择使用对象");
            return;
        }

        if (openFrom == SELECTPANEL_OPEN_FROM.BACKPACK)
        {
            // Looks the item up again in local data by uid and the payload's slot index, so a
            // used-up item is refused before anything is sent.
            ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[info.Haveitemindex];
            if (itemData == null || itemData.useFlag == 0)
            {
                Manager<NotifyManager>.Instance.Tip("该道具已经消耗光了");
                return;
            }
        

            // Slot 0 targets the owner's Data id; any other slot maps to Pet[selectPetIndex-1], so
            // toggle 3 uses Pet[2].
            if (selectPetIndex == 0)
            {
                //使用到自己身上
        
                Manager<ItemManager>.Instance.SendUseItemToTargetMessage("使用道具到指定对象", info.Haveitemindex, info.Data[selectPlayerIndex].Id,m_Uid);
            }
            else
            {
                //使用到宠物身上
                int petid = info.Data[selectPlayerIndex].Pet[selectPetIndex-1].Id;
                Manager<ItemManager>.Instance.SendUseItemToTargetMessage("使用道具到指定对象", info.Haveitemindex,petid,m_Uid);
            }
        }else if (openFrom == SELECTPANEL_OPEN_FROM.PLAYERINFO)
        {
           // Sends the chosen entry's Index with the request's Type and both Append values passed
           // back unchanged.
           Manager<RoleManager>.Instance.SendSelectObj(infoFromPlayer.Type,infoFromPlayer.Page[selectPlayerIndex].Info[selectPetIndex].Index,infoFromPlayer.Append1,infoFromPlayer.Append2);
        }
        
    }

    //切换当前UI
    void OnClickSwitch() {
        // Alternates direction: after a backwards run (expanded) it plays forward to collapse, and
        // otherwise it plays backwards to expand.
        if (m_TweenAdd.isBackwards) {
            m_TweenAdd.PlayForward();
            m_TweenPlayerAlpha.PlayForward();
            m_TweenPlayerSize.PlayForward();
        }
        else {
            m_TweenAdd.PlayBackwards();
            m_TweenPlayerAlpha.PlayBackwards();
            m_TweenPlayerSize.PlayBackwards();
        }
    }
}
