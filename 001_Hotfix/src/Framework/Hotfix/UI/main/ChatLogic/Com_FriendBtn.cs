/*
 * Renders one row of a friend list and routes its buttons to chat-manager friend requests.
 * InitGeneralObjects binds fourteen ReferenceMap slots, building a nested Com_PlayerHead from slot
 * 1, and OnInit wires the agree, delete, refuse, head and row clicks. SetData fills the row from a
 * FriendInfo and a display type, keeping the row height measured on the first call. The uid passed
 * to SetData is forwarded with every friend request and to the player-info panel. A row click
 * reports the stored index through the callback from SetAction.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_FriendBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_friendbtn.prefab";
    public ReferenceCollector collector;

    public GameObject m_Obj_Select;
    public Com_PlayerHead m_Com_PlayerHead;
    public GameObject m_Obj_Dot;
    public TextMeshProUGUI m_Txt_Name;

    public GameObject m_Obj_Status;
    public TextMeshProUGUI m_Txt_Status;

    public GameObject m_Obj_Message;
    public TextMeshProUGUI m_Txt_Time;
    public TextMeshProUGUI m_Txt_Msg;
    public GameObject m_Obj_Apply;
    public TextMeshProUGUI m_Txt_Status1;
    public CustomButton m_Btn_Refuse;
    public CustomButton m_Btn_Delect;
    public CustomButton m_Btn_Agree;

    private FriendInfo m_Info;
    private Button m_Button;
    private RectTransform m_Tran_Main;
    /// <summary>
    /// -1 marks the height as not yet measured; SetData replaces it with the first laid-out height.
    /// </summary>
    private float m_Hight = -1;
    private int m_Index = -1;
    private Action<int> m_Action;

    private string m_Uid;
    private void OnInit()
    {
        m_Btn_Agree.onClick.AddListener(OnClickAgree);
        m_Btn_Delect.onClick.AddListener(OnClickDelect);
        m_Btn_Refuse.onClick.AddListener(OnClickRefuse);
        m_Com_PlayerHead.button.onClick.AddListener(OnClickPlayer);
        m_Button = collector.GetComponent<Button>();
        m_Button.onClick.AddListener(OnClickFriend);
        m_Tran_Main = collector.GetComponent<RectTransform>();
    }

    private void OnClear()
    {
        m_Info = null;
        m_Button = null;
        m_Tran_Main = null;
        m_Hight = -1;
        m_Action = null;
        m_Index = -1;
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
        m_Obj_Select = uiBind[0] as GameObject;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(uiBind[1] as ExportUI);
        m_Obj_Dot = uiBind[2] as GameObject;
        m_Txt_Name = uiBind[3] as TextMeshProUGUI;
        m_Obj_Status = uiBind[4] as GameObject;
        m_Txt_Status = uiBind[5] as TextMeshProUGUI;
        m_Obj_Message = uiBind[6] as GameObject;
        m_Txt_Time = uiBind[7] as TextMeshProUGUI;
        m_Txt_Msg = uiBind[8] as TextMeshProUGUI;
        m_Obj_Apply = uiBind[9] as GameObject;
        m_Txt_Status1 = uiBind[10] as TextMeshProUGUI;
        m_Btn_Refuse = uiBind[11] as CustomButton;
        m_Btn_Delect = uiBind[12] as CustomButton;
        m_Btn_Agree = uiBind[13] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Select = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Obj_Dot = null;
        m_Txt_Name = null;
        m_Obj_Status = null;
        m_Txt_Status = null;
        m_Obj_Message = null;
        m_Txt_Time = null;
        m_Txt_Msg = null;
        m_Obj_Apply = null;
        m_Txt_Status1 = null;
        m_Btn_Refuse = null;
        m_Btn_Delect = null;
        m_Btn_Agree = null;
    }

    public void SetData(FriendInfo info, int type, int index,string uid)
    {
        m_Info = info;
        m_Index = index;
        m_Uid = uid;
        // type 0 shows the last-message preview, 1 the online status, 2 the apply block with
        // refuse and agree, and 3 the apply block with only delete. Any other value hides all
        // three blocks.
        m_Obj_Message.SetActive(type == 0);
        m_Obj_Status.SetActive(type == 1);
        m_Obj_Apply.SetActive(type == 2 || type == 3);

        m_Btn_Refuse.gameObject.SetActive(type == 2);
        m_Btn_Agree.gameObject.SetActive(type == 2);
        m_Btn_Delect.gameObject.SetActive(type == 3);

        m_Txt_Name.text = info.player.Name;
        m_Com_PlayerHead.SetData(info.player);
        // Both status labels get the same text: Online equal to 0 counts as offline, and any other
        // value as online.
        m_Txt_Status1.text = m_Txt_Status.text = info.player.Online == 0 ? "<color=#E01D53>离线</color>" : $"<color=#3dd53d>在线</color>";

        if (info.FriendMessage.Count > 0)
        {
            // Only entry 0 of FriendMessage is previewed, with its time shown as hours and
            // minutes.
            var talk = info.FriendMessage.Get(0);
            m_Txt_Time.text = TimeFormat.GetDateTime(talk.talk.Time.ToString()).ToString("HH:mm");
            string msg = Manager<ChatManager>.Instance.InitChatMessageColor(talk, 0, 0);
            int faceIndex = Manager<ChatManager>.Instance.MatchChatFace(msg);
            // If the message matches a chat face, an ellipsis is shown instead of the raw text.
            m_Txt_Msg.text = faceIndex < 0 ? msg : $"……";
        }
        else
        {
            m_Txt_Time.text = "";
            m_Txt_Msg.text = "";
        }
        
        // Layout is rebuilt and measured only on the first fill; later calls reuse that height, so
        // the row keeps one height whatever text it shows afterwards.
        if (m_Hight == -1f)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(m_Tran_Main);
            m_Hight = m_Tran_Main.rect.height;
        }
        m_Tran_Main.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_Hight);
    }

    private void OnClickAgree()
    {
        // The request carries the friend's uid together with the uid given to SetData.
        Manager<ChatManager>.Instance.ProcessSendFriend("同意好友", m_Info.player.Uid, m_Uid);
    }

    private void OnClickDelect()
    {
        Manager<ChatManager>.Instance.ProcessSendFriend("删除好友", m_Info.player.Uid, m_Uid);
    }

    private void OnClickRefuse()
    {
        Manager<ChatManager>.Instance.ProcessSendFriend("删除好友", m_Info.player.Uid, m_Uid);
    }

    private void OnClickPlayer()
    {
        PlayerDataHolder.initQueryCharacterInfo(m_Info.player.Uid, m_Info.player, showPlayerInfo);
    }

    private void showPlayerInfo(Proto_PlayerInfo info)
    {
        PlayerInfoData data = new PlayerInfoData();
        data.info = info;
        // ismid is true here, unlike the chat message row, which opens the panel at a fixed
        // position.
        data.ismid =true;
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(data,m_Uid);
    }

    public void SetAction(Action<int> action)
    {
        m_Action = action;
    }

    private void OnClickFriend()
    {
        // Requires SetAction to have run; the callback receives the index passed to SetData.
        m_Action.Invoke(m_Index);
    }
}
