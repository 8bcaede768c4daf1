/*
 * Drives a small pop-up chat menu whose five buttons either hide the menu or open one of the chat
 * bottom panels. InitGeneralObjects takes the buttons from the collector's ReferenceMap by
 * position. OnInit then wires the click handlers and starts the menu hidden. ShowMe must run
 * before any share, history or face button is clicked, because it is the only place that stores
 * the Com_ChatBottom each handler forwards to. Each of those handlers asks that bottom to show its
 * panel type and then deactivates the menu.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_ChatRichMenu : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_chatrichmenu.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_HideExpandMenu;
    public CustomButton m_Btn_PetShare;
    public CustomButton m_Btn_ItemShare;
    public CustomButton m_Btn_ChatHostory;
    public CustomButton m_Btn_ChatFace;

    private GameObject gameObjectSelf;
    /// <summary>
    /// Set only by ShowMe and cleared by OnClear, yet dereferenced by every panel-opening click
    /// handler.
    /// </summary>
    private Com_ChatBottom com_ChatBottom;

    private void OnInit()
    {
        gameObjectSelf = collector.gameObject;

        m_Btn_HideExpandMenu.onClick.AddListener(HideMe);
        m_Btn_PetShare.onClick.AddListener(onPetShareClick);
        m_Btn_ItemShare.onClick.AddListener(onItemShareClick);
        m_Btn_ChatHostory.onClick.AddListener(onChatHostoryClick);
        m_Btn_ChatFace.onClick.AddListener(onChatFaceClick);

        // Starts hidden so the menu appears only after ShowMe activates it.
        HideMe();
    }

    private void OnClear()
    {   
        gameObjectSelf = null;
        com_ChatBottom = null;
    }


    public string GetResPath()
        => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is bound and OnInit never runs.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiBind = collector.ReferenceMap;
        // Slots 0 to 4 of ReferenceMap must hold the buttons in this order; a slot holding another
        // type becomes null through the as cast.
        m_Btn_HideExpandMenu = uiBind[0] as CustomButton;
        m_Btn_PetShare = uiBind[1] as CustomButton;
        m_Btn_ItemShare = uiBind[2] as CustomButton;
        m_Btn_ChatHostory = uiBind[3] as CustomButton;
        m_Btn_ChatFace = uiBind[4] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Btn_HideExpandMenu = null;
        m_Btn_PetShare = null;
        m_Btn_ItemShare = null;
        m_Btn_ChatHostory = null;
        m_Btn_ChatFace = null;
    }

    public void ShowMe(Com_ChatBottom com_ChatBottom)
    {
        this.com_ChatBottom = com_ChatBottom;
        gameObjectSelf.SetActive(true);
    }

    #region UI事件
    /// <summary>
    /// 隐藏自己
    /// </summary>
    public void HideMe()
    {
        gameObjectSelf.SetActive(false);
    }

    /// <summary>
    /// 宠物分享
    /// </summary>
    private void onPetShareClick()
    {
        com_ChatBottom.ShowBottom(EChatBottomPanelType.PetShare);
        gameObjectSelf.SetActive(false);
    }

    /// <summary>
    /// 物品分享
    /// </summary>
    private void onItemShareClick()
    {
        com_ChatBottom.ShowBottom(EChatBottomPanelType.ItemShare);
        gameObjectSelf.SetActive(false);
    }

    /// <summary>
    /// 聊天历史
    /// </summary>
    private void onChatHostoryClick()
    {
        com_ChatBottom.ShowBottom(EChatBottomPanelType.ChatHostory);
        gameObjectSelf.SetActive(false);
    }

    /// <summary>
    /// 表情
    /// </summary>
    private void onChatFaceClick()
    {
        com_ChatBottom.ShowBottom(EChatBottomPanelType.ChatFace);
        gameObjectSelf.SetActive(false);
    }
    #endregion
}
