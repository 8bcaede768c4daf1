/*
 * Renders one incoming chat message row: sender head, name, channel badge, either a text bubble or
 * a single large emoji, and link handling inside the text. SetData fills the row from a
 * ChatMessageInfo and rebuilds layout only when the row index or the view bound to that message
 * changes. ShowMsg, ShowLoading, ShowImage and ShowLoadImagFail instead switch the row between
 * text, loading, image and broken-image states through ChangeState, each setting or clearing the
 * image click callback. Clicks on the head or on a privateChat link query the sender's info unless
 * the sender is the local player.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_LeftChatMessage : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_leftchatmessage.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_System;
    public Com_PlayerHead m_Com_PlayerHead;
    public Image m_Img_Channel;
    public TextMeshProUGUI m_Txt_Channel;
    public TextMeshProUGUI m_Txt_Name;

    public GameObject m_Obj_Msg;
    public Image m_Img_Bubble;
    public TMP_MessageText m_Txt_Msg;

    public GameObject m_Obj_Loading;
    public Image m_Img_ShowImage;
    public GameObject m_Obj_ImgBroken;
    public Image m_Img_Msg;

    //缓存
    private ChatMessageInfo m_Info;
    private int m_Index = -1;
    /// <summary>
    /// Same component as m_Txt_Msg, fetched again in OnInit; all text writes go through this field.
    /// </summary>
    private TMP_MessageText m_MsgLabel;
    private RectTransform m_Tran_Main;

    private Button m_Button;
    private Action<string> m_Action;
    private string m_FullPath;
    private LayoutElement m_ImgLayout;
    private void OnInit()
    {
        m_MsgLabel = m_Txt_Msg.GetComponent<TMP_MessageText>();
        m_Com_PlayerHead.button.onClick.AddListener(OnClickPlayer);
        m_MsgLabel.onLinkClicked.Add(OnLinkClicked);
        m_Tran_Main = collector.GetComponent<RectTransform>();
        m_Button = m_Img_ShowImage.GetComponent<Button>();
        // The image may have no Button, in which case image clicks are never wired.
        m_Button?.onClick.AddListener(OnClickImage);
        m_ImgLayout = m_Img_ShowImage.GetComponent<LayoutElement>();
    }

    private void OnClear()
    {
        m_MsgLabel = null;
        m_Info = null;
        m_Tran_Main = null;
        m_Button = null;
        m_Action = null;
        m_FullPath = "";
        m_ImgLayout = null;
    }


    public string GetResPath()
        => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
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
        m_Obj_System = uiBind[0] as GameObject;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(uiBind[1] as ExportUI);
        m_Img_Channel = uiBind[2] as Image;
        m_Txt_Channel = uiBind[3] as TextMeshProUGUI;
        m_Txt_Name = uiBind[4] as TextMeshProUGUI;
        m_Obj_Msg = uiBind[5] as GameObject;
        m_Img_Bubble = uiBind[6] as Image;
        m_Txt_Msg = uiBind[7] as TMP_MessageText;
        m_Obj_Loading = uiBind[8] as GameObject;
        m_Img_ShowImage = uiBind[9] as Image;
        m_Obj_ImgBroken = uiBind[10] as GameObject;
        m_Img_Msg = uiBind[11] as Image;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_System = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Img_Channel = null;
        m_Txt_Channel = null;
        m_Txt_Name = null;
        m_Obj_Msg = null;
        m_Img_Bubble = null;
        m_Txt_Msg = null;
        m_Obj_Loading = null;
        m_Img_ShowImage = null;
        m_Obj_ImgBroken = null;
        m_Img_Msg = null;
    }

    private void OnLinkClicked(TMPro.TMP_LinkInfo linkInfo)
    {
        var str = linkInfo.GetLinkID();
        // A privateChat link opens the sender's info. Every other link ID must be a decimal index
        // into the message's attachments, since int.Parse throws otherwise.
        if (str == "privateChat")
        {
            if(PlayerDataHolder.playerData.Uid != m_Info.talk.Player.Uid)
            PlayerDataHolder.initQueryCharacterInfo(m_Info.talk.Player.Uid, null, ShowPlayerInfo);
            return;
        }
        int index_ = int.Parse(str);
        Proto_AttachInfo attachInfo  = m_Info.talk.Attach[index_];
        if (attachInfo == null)
            return;
        switch(attachInfo.Type)
        {
            case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_ITEM:
                // Items in the friend channel open at a fixed position with centred anchors; other
                // channels place the item panel relative to the message text.
                if (m_Info.talk.Channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND)
                {
                    Manager<ItemManager>.Instance.ShowItem(attachInfo.Item, new Vector2(-258f, 0f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f),
                         ITEM_INFO_PANEL_TYPE.NONE, null, null, false);
                }
                else
                {
                    Manager<ItemManager>.Instance.ShowItem(attachInfo.Item, m_Txt_Msg.rectTransform(), 60f);
                }
                break;
            case PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_PET:
                Manager<PetManager>.Instance.ShowPet(attachInfo.Pet, Vector2.zero, PET_INFO_CLICK_TYPE.NONE);
                break;
            // Attachment types other than item and pet do nothing.
            default:
                return;
        }
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void SetData(ChatMessageInfo info,int index,Proto_PlayerInfo player = null)
    {
        int ins = m_Tran_Main.GetInstanceID();
        m_Info = info;
        // A negative result means the text does not match a chat face, so the bubble path runs;
        // otherwise only the emoji image is shown.
        int index_ = Manager<ChatManager>.Instance.MatchChatFace(info.talk.Msg);
        if (index_ < 0)
        {
            m_Obj_Msg.SetActive(true);
            m_Img_Msg.gameObject.SetActive(false);
            //气泡
            m_Img_Bubble.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/chatbox_{info.talk.Player.MessageFrame}.png");
            m_MsgLabel.text = Manager<ChatManager>.Instance.InitChatMessageColor(info, 0, 0);
            m_Img_Msg.sprite = null;
        }
        else
        {
            m_Obj_Msg.SetActive(false);
            m_Img_Msg.gameObject.SetActive(true);
            m_Img_Msg.sprite = Manager<ChatManager>.Instance.GetEmojiSprite(index_);
        }

        m_Txt_Name.text = info.talk.Player.Name??"";
        // An explicit player overrides the message sender for the head and the VIP check, while
        // the name label still comes from the sender.
        Proto_PlayerInfo _player = player == null ? info.talk.Player : player;
        m_Com_PlayerHead.collector.gameObject.SetActive(true);
        m_Com_PlayerHead.SetData(_player);
        int time = TimeManager.GetServerTime();
        bool isVip = false;
        // VIP shows when either advanced VIP time lies after the current server time.
        if (_player.AdvVipTime1 > time || _player.AdvVipTime2 > time)
        {
            isVip = true;
        }
        m_Com_PlayerHead.ShowVip(isVip);
        int index2 = 0;
        var dic = PlayerDataHolder.GetFriendInfoIndexByUid(info.talk.KUid, FRIEND_INFO_TYPE.FRIEND_INDEX);
        // A friend-channel message from someone absent from the friend index uses badge slot 8 and
        // the private-chat label. Every other case uses the channel's numeric value as the
        // ChatBgImg slot.
        if (info.talk.Channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND && !dic.ContainsKey(info.talk.Player.Uid))
        {
            index2 = 8;
        }
        else index2 = (int)info.talk.Channel;
        m_Obj_System.SetActive(false);
        m_Img_Channel.gameObject.SetActive(true);
        m_Txt_Channel.gameObject.SetActive(true);
        m_Txt_Name.gameObject.SetActive(true);
        m_Img_Channel.LoadSpriteFromProject("assets/res/art/ui/atlastex/chatresource/" + Manager<ChatManager>.Instance.ChatBgImg[index2] + ".png");
        if (index2 == 8)
        {
            m_Txt_Channel.text = "私聊";
        }
        else
        {
            m_Txt_Channel.text = Manager<ChatManager>.Instance.GetChannelName(info.talk.Channel);
        }
        // info.instanceId records which view last laid out this message. For example, rebinding
        // the same view to row 5 with the same message skips the rebuild, while a recycled view or
        // a new index forces it. The height is then pinned to the rebuilt rect.
        if (m_Index != index || info.instanceId != ins)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(m_Tran_Main);
            m_Index = index;
            info.instanceId = ins;
            m_Tran_Main.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_Tran_Main.rect.height);
        }
    }

    private void OnClickPlayer()
    {
        if (PlayerDataHolder.playerData.Uid != m_Info.talk.Player.Uid)
            PlayerDataHolder.initQueryCharacterInfo(m_Info.talk.Player.Uid, null, ShowPlayerInfo);
    }

    private void ShowPlayerInfo(Proto_PlayerInfo info)
    {
        PlayerInfoData data = new PlayerInfoData();
        data.info = info;
        data.ismid = false;
        data.fixedpos = true;
        data.pos = new Vector2(155f, 0f);
        data.min = Vector2.one * 0.5f;
        data.max = Vector2.one * 0.5f;
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(data,"");
    }

    public void ShowMsg(string name,string msg)
    {
        m_Action = null;
        m_FullPath = "";
        m_MsgLabel.text = msg;
        m_Txt_Name.text = name;
        ChangeState(0);
    }

    public void ShowLoading(string name)
    {
        m_Action = null;
        m_FullPath = "";
        m_MsgLabel.text = "";
        m_Txt_Name.text = name;
        ChangeState(1);
    }

    public void ShowImage(string path,string name,Action<string> action, Sprite newSprite)
    {
        m_FullPath = path;
        m_Action = action;
        m_MsgLabel.text = "";
        m_Txt_Name.text = name;
        m_Img_ShowImage.sprite = newSprite;
        RectTransform rectTransform = m_Img_ShowImage.transform.rectTransform();
        // The scale keeps the picture within 100 by 100 and preserves its aspect. A 400 by 200
        // texture gets 0.25 from its width, and the height's 0.5 is not smaller, so the limits
        // become 100 by 50. A 50 by 300 texture gets 100/300, giving about 16.7 by 100.
        float size = 1f;
        if (newSprite.texture.width > 100f)
        {
            size = 100f / newSprite.texture.width;
        }
        if(newSprite.texture.height > 100f)
        {
            float size1 = 100f / newSprite.texture.height;
            if (size1 < size)
            {
                size = size1;
            }
        }
        m_ImgLayout.maxWidth = newSprite.texture.width * size;
        m_ImgLayout.maxHeight = newSprite.texture.height * size;
        ChangeState(2);
    }

    private void OnClickImage()
    {
        // The callback gets the path passed to ShowImage; the text, loading and failure states
        // clear it, so clicks then do nothing.
        m_Action?.Invoke(m_FullPath);
    }

    public void ShowLoadImagFail()
    {
        m_FullPath = "";
        m_Action = null;
        m_MsgLabel.text = "";
        ChangeState(3);
    }

    /// <summary>
    /// type 0 shows the text, 1 the loading marker, 2 the image and 3 the broken marker. The forced
    /// rebuild and size set make the parent layout see the new height immediately.
    /// </summary>
    private void ChangeState(int type)
    {
        m_MsgLabel.gameObject.SetActive(type == 0);
        m_Obj_Loading.SetActive(type == 1);
        m_Img_ShowImage.gameObject.SetActive(type == 2);
        m_Obj_ImgBroken.gameObject.SetActive(type == 3);
        LayoutRebuilder.ForceRebuildLayoutImmediate(m_Tran_Main);
        m_Tran_Main.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_Tran_Main.rect.height);
    }
}
