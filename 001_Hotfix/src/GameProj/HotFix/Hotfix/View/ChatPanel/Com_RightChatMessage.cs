/*
 * Renders one chat message row and keeps the row's height matched to its content.
 * InitGeneralObjects binds twelve view references by their fixed position in the prefab's
 * ReferenceCollector, then OnInit wires the link and image-click listeners, so binding must come
 * before SetData or any Show call. SetData fills in the sender name, head, VIP mark and channel
 * badge, plus either a text bubble or an emoji image. ShowMsg and ShowLoadImagFail switch the
 * content area through ChangeState. SetData rebuilds the layout only when the message or index
 * changed; ChangeState always rebuilds and copies the new height onto the row's root
 * RectTransform.
 */
using System;
using TMPro;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class Com_RightChatMessage : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_rightchatmessage.prefab";
    public ReferenceCollector collector;
    public Com_PlayerHead m_Com_PlayerHead;
    public Image m_Img_Channel;
    public TextMeshProUGUI m_Txt_Channel;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Msg;
    public Image m_Img_Bubble;
    public TextMeshProUGUI m_Txt_Status;
    public TMP_MessageText m_Txt_Msg;
    public GameObject m_Obj_Loading;
    public Image m_Img_ShowImage;
    public GameObject m_Obj_ImgBroken;
    public Image m_Img_Msg;
    /// <summary>
    /// Message last passed to SetData; OnLinkClicked reads its attachments and channel, so links
    /// only resolve after SetData.
    /// </summary>
    private ChatMessageInfo m_Info;
    private TMP_MessageText m_MsgLabel;
    /// <summary>
    /// Starts at -1 so the first SetData with any non-negative index always rebuilds the layout.
    /// </summary>
    private int m_Index = -1;
    /// <summary>
    /// Root RectTransform of the row, taken from the collector's object; its instance ID identifies
    /// this row in ChatMessageInfo.instanceId.
    /// </summary>
    private RectTransform m_Tran_Main;
    private Button button;
    /// <summary>
    /// Callback and path passed on when the shown image is clicked; ShowMsg and ShowLoadImagFail
    /// reset both.
    /// </summary>
    private Action<string> m_Action;
    private string m_FullPath;
    private LayoutElement m_ImgLayout;

    private void OnInit()
    {
        m_MsgLabel = m_Txt_Msg.GetComponent<TMP_MessageText>();
        m_MsgLabel.onLinkClicked.Add(OnLinkClicked);
        m_Tran_Main = collector.GetComponent<RectTransform>();
        button = m_Img_ShowImage.GetComponent<Button>();
        // The image may have no Button, in which case clicks on it are simply not handled.
        button?.onClick.AddListener(OnClickImage);
        m_ImgLayout = m_Img_ShowImage.GetComponent<LayoutElement>();
    }

    private void OnClear()
    {
        m_MsgLabel = null;
        m_Info = null;
        m_Tran_Main = null;
        m_Action = null;
        button = null;
        m_FullPath = "";
        m_ImgLayout = null;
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
        m_Com_PlayerHead = new Com_PlayerHead();
        // Entry 0 is a nested ExportUI bound into a new Com_PlayerHead; the other entries are cast
        // with 'as', so a type mismatch in the prefab leaves that field null rather than throwing
        // here.
        m_Com_PlayerHead.InitGeneralObjects(Objs[0] as ExportUI);             //Com_PlayerHead
        m_Img_Channel = Objs[1] as Image;           //m_Img_Channel
        m_Txt_Channel = Objs[2] as TextMeshProUGUI;           //m_Txt_Channel
        m_Txt_Name = Objs[3] as TextMeshProUGUI;           //m_Txt_Name
        m_Obj_Msg = Objs[4] as GameObject;          //m_Obj_Msg
        m_Img_Bubble = Objs[5] as Image;            //m_Img_Bubble
        m_Txt_Status = Objs[6] as TextMeshProUGUI;            //m_Txt_Status
        m_Txt_Msg = Objs[7] as TMP_MessageText;             //m_Txt_Msg
        m_Obj_Loading = Objs[8] as GameObject;            //m_Obj_Loading
        m_Img_ShowImage = Objs[9] as Image;            //m_Img_ShowImage
        m_Obj_ImgBroken = Objs[10] as GameObject;           //m_Obj_ImgBroken
        m_Img_Msg = Objs[11] as Image;          //m_Img_Msg
        // OnInit runs last because it reads m_Txt_Msg, m_Img_ShowImage and collector, all set
        // above.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear runs first and only drops cached references; the bound scene objects are left
        // untouched.
        OnClear();
        this.collector = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;       
        m_Img_Channel = null;       
        m_Txt_Channel = null;       
        m_Txt_Name = null;       
        m_Obj_Msg = null;       
        m_Img_Bubble = null;       
        m_Txt_Status = null;       
        m_Txt_Msg = null;       
        m_Obj_Loading = null;       
        m_Img_ShowImage = null;       
        m_Obj_ImgBroken = null;       
        m_Img_Msg = null;       
    }

    private void OnLinkClicked(TMP_LinkInfo linkInfo)
    {
        // Link ids are either the literal privateChat or a decimal index into m_Info.talk.Attach;
        // int.Parse throws on any other text, such as an id of abc.
        string messageId = linkInfo.GetLinkID();
        if (messageId == "privateChat")
        {
        }
        else
        {
            int index = int.Parse(messageId);
            var info = m_Info.talk.Attach[index];
            if (info == null) return;
            switch (info.Type)
            {
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_PLAYER:
                    break;
                case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_ITEM:
                    // In friend chat the item panel opens at a fixed offset of (-258, 0) with
                    // centred anchors and pivot; in other channels it is placed against the
                    // message text's RectTransform, with 60 as the extra argument.
                    if (m_Info.talk.Channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND)
                    {
                        Manager<ItemManager>.Instance.ShowItem(info.Item, new UnityEngine.Vector2(-258,0), new UnityEngine.Vector2(0.5f, 0.5f), new UnityEngine.Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE, null, null,false);
                    }
                    else
                    {
                        Manager<ItemManager>.Instance.ShowItem(info.Item, m_Txt_Msg.rectTransform(), 60);
                    }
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
                // Unknown attachment types return without showing anything; of the listed types,
                // only item and pet open a panel.
                default:
                    return;
            }
        }
    }

    public void SetData(ChatMessageInfo info, int index, PlayerData player = null)
    {
        // Instance ID of this row's root, compared below with info.instanceId to tell whether this
        // row already laid out this message.
        int id = m_Tran_Main.GetInstanceID();
        m_Info = info;
        // A negative id means no face matched, so the text bubble is shown; otherwise only the
        // emoji image is shown and the bubble is hidden.
        int imageId = Manager<ChatManager>.Instance.MatchChatFace(info.talk.Msg);
        if (imageId < 0)
        {
            m_Obj_Msg.SetActive(true);
            m_Img_Msg.gameObject.SetActive(false);
            // The bubble frame comes from the sender's MessageFrame value; for example, 3 loads
            // chatbox_3.png.
            m_Img_Bubble.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/CommonIconResource/chatbox_{0}.png", info.talk.Player.MessageFrame));
            m_MsgLabel.text = Manager<ChatManager>.Instance.InitChatMessageColor(info, 0, 0);
            // Ensures no emoji sprite from an earlier SetData stays on the hidden image.
            m_Img_Msg.sprite = null;
        }
        else
        {
            m_Obj_Msg.SetActive(false);
            m_Img_Msg.gameObject.SetActive(true);
            m_Img_Msg.sprite = Manager<ChatManager>.Instance.GetEmojiSprite(imageId);
        }
        m_Txt_Name.text = info.talk.Player.Name ?? "";
        int currentTime = TimeManager.GetServerTime();
        bool isShowVip = false;
        // Without an explicit player, the head and VIP mark come from the sender and its two
        // AdvVipTime values; with one, they come from that PlayerData's MonthCardTime and
        // PlayCardTime. VIP shows when either time is later than server time; for example, server
        // time 1000 and AdvVipTime1 1200 give true.
        if (player == null)
        {
            var talkPlayer = info.talk.Player;
            m_Com_PlayerHead.SetData(talkPlayer);
            if (talkPlayer.AdvVipTime1 > currentTime || talkPlayer.AdvVipTime2 > currentTime)
            {
                isShowVip = true;
            }
        }
        else
        {
            m_Com_PlayerHead.SetData(player);
            if (player.MonthCardTime > currentTime || player.PlayCardTime > currentTime)
            {
                isShowVip = true;
            }
        }
        m_Com_PlayerHead.ShowVip(isShowVip);
        int channel = 0;
        // A friend-channel message whose Toplayer.Uid is not in the friend index map is mapped to
        // slot 8, which picks ChatBgImg[8] and the fixed label text. Every other message uses its
        // channel enum value as the ChatBgImg index.
        var friendIdx = PlayerDataHolder.GetFriendInfoIndexByUid(info.talk.KUid, FRIEND_INFO_TYPE.FRIEND_INDEX);
        if (info.talk.Channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND && !friendIdx.ContainsKey(info.talk.Toplayer.Uid))
        {
            channel = 8;
        }
        else
        {
            channel = (int)info.talk.Channel;
        }        
        m_Img_Channel.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/chatresource/{0}.png", Manager<ChatManager>.Instance.ChatBgImg[channel]));
        if (channel == 8)
        {
            m_Txt_Channel.text = "私聊";
        }
        else
        {
            m_Txt_Channel.text = Manager<ChatManager>.Instance.GetChannelName(info.talk.Channel);
        }
        // The rebuild is skipped when this row already sized this same message at this index.
        // Storing the row's id on info marks the message as laid out here. The rebuild must run
        // before rect.height is read, and that height becomes the row's fixed vertical size.
        if (m_Index != index || info.instanceId != id)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(m_Tran_Main);
            m_Index = index;
            info.instanceId = id;
            m_Tran_Main.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_Tran_Main.rect.height);
        }
    }

    /// <summary>
    /// Null or empty text shows the loading indicator (state 1) instead of the label.
    /// </summary>
    public void ShowMsg(string msg)
    {
        m_FullPath = "";
        m_Action = null;
        if (!string.IsNullOrEmpty(msg))
        {
            m_MsgLabel.text = msg;
            ChangeState(0);
        }
        else
        {
            m_MsgLabel.text = "";
            ChangeState(1);
        }
    }

    public void ShowImage(string path, Action<string> action)
    {
    }

    /// <summary>
    /// Clears the text and any image callback, then shows the broken-image state 3.
    /// </summary>
    public void ShowLoadImagFail()
    {
        m_FullPath = "";
        m_Action = null;
        m_MsgLabel.text = "";
        ChangeState(3);
    }

    private void OnClickImage()
    {
        if (m_Action != null)
        {
            m_Action(m_FullPath);
        }
    }

    /// <summary>
    /// Types 0 to 3 each activate exactly one of label, loading, image and broken marker; any other
    /// value hides all four. It also overwrites the name and head with PlayerDataHolder.playerData,
    /// replacing what SetData set, then rebuilds and fixes the row height every time.
    /// </summary>
    private void ChangeState(int type)
    {
        m_MsgLabel.gameObject.SetActive(0 == type);
        m_Obj_Loading.SetActive(1 == type);
        m_Img_ShowImage.gameObject.SetActive(2 == type);
        m_Obj_ImgBroken.gameObject.SetActive(3 == type);
        m_Txt_Name.text = PlayerDataHolder.playerData.name;
        m_Com_PlayerHead.SetData(PlayerDataHolder.playerData);
        LayoutRebuilder.ForceRebuildLayoutImmediate(m_Tran_Main);
        m_Tran_Main.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_Tran_Main.rect.height);
    }
}
