/*
 * Renders one system-channel chat row. Its content is either rich text or an emoji with the
 * sender's name (messagetype 0), or a Com_Message tooltip (messagetype 1), beside a channel badge.
 * InitGeneralObjects binds five references by position, and OnInit subscribes the label's link and
 * after-click events; OnClear removes the after-click subscription. Clicking the sender name
 * queries that player and opens PlayerInfoPanel positioned from the mini chat panel. Item and pet
 * links open their info panels. The after-click handler dispatches SWITCH_CHANNEL with the system
 * channel.
 */
using TMPro;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class Com_SystemChatMessage : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_systemchatmessage.prefab";
    public ReferenceCollector collector;
    public Image m_Img_Channel;
    public TextMeshProUGUI m_Txt_Channel;
    public TMP_MessageText m_Txt_Msg;
    public Image m_Img_Msg;
    public Com_Message m_Com_Message;
    private ChatMessageInfo m_Info;
    private TMP_MessageText m_MsgLabel;
    /// <summary>
    /// Starts at -1 so the first SetData with a non-negative index lays the row out.
    /// </summary>
    private int m_Index = -1;
    private RectTransform m_Tran_Main;
    /// <summary>
    /// When false, OnLinkClicked ignores every link; OnLinkAfterClicked does not check this flag.
    /// </summary>
    public bool IsSystem = true;
    private void OnInit()
    {
        m_MsgLabel = m_Txt_Msg.GetComponent<TMP_MessageText>();
        m_MsgLabel.onLinkClicked.Add(OnLinkClicked);
        m_MsgLabel.onHrefAfterClick += OnLinkAfterClicked;
        m_Tran_Main = collector.GetComponent<RectTransform>();
    }

    private void OnClear()
    {
        // Must unsubscribe before m_MsgLabel is nulled, because after that the handler can no
        // longer be removed.
        m_MsgLabel.onHrefAfterClick -= OnLinkAfterClicked;
        m_MsgLabel = null;
        m_Tran_Main = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var Objs = collector.ReferenceMap;
        m_Img_Channel = Objs[0] as Image;           //m_Img_Channel
        m_Txt_Channel = Objs[1] as TextMeshProUGUI;           //m_Txt_Channel
        m_Txt_Msg = Objs[2] as TMP_MessageText;             //m_Txt_Msg
        m_Img_Msg = Objs[3] as Image;           //m_Img_Msg
        m_Com_Message = new Com_Message();
        // Entry 4 is a nested ExportUI bound into a new Com_Message, whose collector object
        // SetData shows or hides.
        m_Com_Message.InitGeneralObjects(Objs[4] as ExportUI);             //Com_Message
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Img_Channel = null;       
        m_Txt_Channel = null;       
        m_Txt_Msg = null;       
        m_Img_Msg = null;       
        m_Com_Message.ClearGeneralObjects();
        m_Com_Message = null;       
    }

    private void OnLinkClicked(TMP_LinkInfo linkInfo)
    {
        if (IsSystem == false)
        {
            return;
        }
        string messageId = linkInfo.GetLinkID();
        if (messageId == "privateChat")
        {
            // Clicking your own name opens nothing; only another sender triggers the character
            // query.
            if (PlayerDataHolder.playerData.Uid != m_Info.talk.Player.Uid)
            {
                PlayerDataHolder.initQueryCharacterInfo(m_Info.talk.Player.Uid, null, ShowPlayerInfo);
            }
        }
        else
        {
            // Any id other than privateChat must be a decimal index into the attachments;
            // int.Parse throws otherwise.
            int index = int.Parse(messageId);
            var info = m_Info.talk.Attach[index];
            if (info == null) return;
            switch (info.Type)
            {
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_PLAYER:
                    break;
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_ITEM:
                    Manager<ItemManager>.Instance.ShowItem(info.Item, m_Txt_Msg.rectTransform(), 330);
                    break;
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_PET:
                    Manager<PetManager>.Instance.ShowPet(info.Pet, Vector2.zero, PET_INFO_CLICK_TYPE.NONE, null, null);
                    break;
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_TEAM:
                    break;
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_FAMILY:
                    break;
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_WATCH:
                    break;
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_TASK:
                    break;
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_URL:
                    break;
                default:
                    return;
            }
        }
    }
    private void ShowPlayerInfo(Proto_PlayerInfo info)
    {
        var RectTransform = Manager<ChatManager>.Instance.MiniChatPanel;
        var data = new PlayerInfoData(); 

        // X is fixed at 425; y is the mini panel's height plus its anchored y plus 228. For
        // example, height 300 and y 50 give 578.
        Vector2 pos = new Vector2(425, RectTransform.rect.height + RectTransform.anchoredPosition.y + 228);
        data.info = info;
        data.ismid = false;
        data.fixedpos = true;
        data.pos = pos;
        data.min = Vector2.zero;
        data.max = Vector2.zero;

        PlayerInfoPanel panel = UIManager.GetUIPanel<PlayerInfoPanel>();
        panel.Open(data, "");
    }
    public void SetData(ChatMessageInfo info, int index, int type = 0)
    {
        int id = m_Tran_Main.GetInstanceID();
        m_Info = info;
        // messagetype 0 shows the label and 1 shows the tooltip; any other value hides both,
        // though the channel badge is still set.
        m_MsgLabel.gameObject.SetActive(info.messagetype == 0);
        m_Com_Message.collector.gameObject.SetActive(info.messagetype == 1);
        if (info.messagetype == 0)
        {
            int imageId = Manager<ChatManager>.Instance.MatchChatFace(info.talk.Msg);
            if (imageId < 0)
            {
                // The indent and pos tags offset where the text starts inside the label;
                // InitChatMessageColor receives mode 1 and the caller's type.
                m_MsgLabel.text = "<indent=6px><pos=58px>" +  Manager<ChatManager>.Instance.InitChatMessageColor(m_Info, 1, type);
                m_Img_Msg.sprite = null;
            }
            else
            {
                // For an emoji, the label keeps only the sender name, wrapped in the privateChat
                // link so clicking it opens the sender's info.
                m_MsgLabel.text = "<indent=6px><pos=58px><color=#1EE6F2><link=privateChat>[" + info.talk.Player.Name + "]</color>";
                m_Img_Msg.sprite = Manager<ChatManager>.Instance.GetEmojiSprite(imageId);
            }
        }
        else
        {
            m_Img_Msg.sprite = null;
            m_Com_Message.SetData(info.tooltip, true);
        }
        // The channel enum value indexes ChatBgImg directly, with no remapping.
        m_Img_Channel.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/chatresource/{0}.png", Manager<ChatManager>.Instance.ChatBgImg[(int)info.talk.Channel]));
        m_Txt_Channel.text = Manager<ChatManager>.Instance.GetChannelName(info.talk.Channel);
        // Rebuilds only when the index or the owning row changed; rect.height is read after the
        // rebuild, so the row takes its new content's height.
        if (m_Index != index || info.instanceId != id)
        {
            m_Index = index;
            info.instanceId = id;
            LayoutRebuilder.ForceRebuildLayoutImmediate(m_Tran_Main);
            m_Tran_Main.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_Tran_Main.rect.height);
        }
    }

    private void OnLinkAfterClicked()
    {
        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.SWITCH_CHANNEL, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM);
    }
}
