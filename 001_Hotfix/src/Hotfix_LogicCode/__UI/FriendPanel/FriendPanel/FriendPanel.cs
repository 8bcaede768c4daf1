/*
 * Runs the friend panel as a two-tab window. Open starts it on the friends tab and OpenMail on the
 * mail tab. OnShow wires the close button, the first two tab toggles, the mail red-dot event and
 * the player switcher. The mail child is created on first use and afterwards only hidden or shown.
 * m_Uid and m_OpenType are shared by tab switches and uid changes to decide which child receives
 * the current uid.
 */
using System.Collections.Generic;
using cfg.Common;
using UnityEngine;
using UnityEngine.UI;

public partial class FriendPanel : UIPanel
{
    private enum OpenType
    {
        Friend,
        Mail
    }
    
    public FriendPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None, EUIAnimaType.ScaleCur) 
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    private ChildMailPanel m_ChildMail;
    private string m_Uid;

    private Proto_PlayerInfo m_OpenPlayer;
    private OpenType m_OpenType;

    public void Open(Proto_PlayerInfo playerInfo = null, string uid = "")
    {
        m_OpenPlayer = playerInfo;
        if (!string.IsNullOrEmpty(uid))
        {
            // An empty uid leaves the previously selected player uid in PlayerDataHolder
            // unchanged.
            PlayerDataHolder.SelectPlayerUid = uid;
        }
        m_OpenType = OpenType.Friend;
        base.Open();
    }

    public void OpenMail(string uid)
    {
        m_Uid = uid;
        m_OpenType = OpenType.Mail;
        PlayerDataHolder.SelectPlayerUid = uid;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        
        m_Tog_Tab_1.onValueChanged.AddListener((ison) => { OpenFriend(ison); });
        
        m_Tog_Tab_2.onValueChanged.AddListener((ison) => { OpenMail(ison); });
        
        TrustEventHandle(RedDotManager.Instance.ChatRedPointEvent.Add(OnRedPointEvent));
        // Called once directly so the mail tab's red dot matches current state before any event
        // fires.
        OnRedPointEvent(CHAT_REDPOINT_TYPE.MAIL);
        
        m_Com_Mulit.Init(OnChangeUid, "", true);
        
        m_ChildFriendPanel.Init(m_OpenPlayer);
        if (m_OpenType == OpenType.Mail)
        {
            // Set after the tab listeners are added, so that if setting IsOn raises onValueChanged
            // the mail tab opens through OpenMail(true).
            m_Tog_Tab_2.IsOn = true;
        }
    }

    protected override void OnDestroy()
    {
        m_OpenPlayer = null;
        m_ChildMail = null;
    }

    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        // Only the child for the current tab gets the uid. The other child reads m_Uid when its
        // tab is next selected.
        if (m_OpenType == OpenType.Friend)
        {
            m_ChildFriendPanel.OnChangeUid(uid);
        }
        else if (m_ChildMail != null && m_OpenType == OpenType.Mail)
        {
            m_ChildMail.OnChangeUid(uid);
        }
    }

    private void OpenFriend(bool ison)
    {
        if (ison)
        {
            m_Txt_Title.text = "好 友";
            m_ChildFriendPanel.collector.gameObject.SetActive(true);
            m_ChildFriendPanel.OnChangeUid(m_Uid);
            m_OpenType = OpenType.Friend;
            if (m_ChildMail != null && !m_ChildMail.isHided)
            {
                m_ChildMail.SetHide(true);
            }
        }
    }

    private void OpenMail(bool ison)
    {
        if (ison)
        {
            m_Txt_Title.text = "邮 件";
            m_OpenType = OpenType.Mail;
            // The first selection creates the child under m_Obj_Default. Later selections only
            // unhide it and refresh its uid, so one instance is reused until OnDestroy drops it.
            if (m_ChildMail == null)
            {
                m_ChildMail = UIManager.GetChildPanel<ChildMailPanel>();
                m_ChildMail.Open(this, m_Obj_Default.transform, m_Uid);
            }
            else
            {
                m_ChildMail.SetHide(false);
                m_ChildMail.OnChangeUid(m_Uid);
            }
            
            if (m_ChildFriendPanel.collector.gameObject.activeSelf)
            {
                m_ChildFriendPanel.collector.gameObject.SetActive(false);
            }
        }
    }
    
    private void OnRedPointEvent(CHAT_REDPOINT_TYPE type)
    {
        switch (type)
        {
            case CHAT_REDPOINT_TYPE.MAIL:
            {
                // The dot shows only when the main player has a mail entry with at least one item.
                // Other red-point types fall through the switch unchanged.
                var b = RedDotManager.Instance.mailRedPointStatus.TryGetValue(PlayerDataHolder.MainPlayerUid, out Dictionary<string, int> dic);
                m_Tog_Tab_2.SetRedDot(b && dic.Count > 0);
            }
                break;
        }
    }
}
