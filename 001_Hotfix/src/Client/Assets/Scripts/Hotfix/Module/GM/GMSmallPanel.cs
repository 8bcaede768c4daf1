/*
 * Opens a small middle-layer input panel that turns typed text into a GM chat command for a target
 * uid and sends it on the GM chat channel. Open(uid, type) stores both values before the base
 * Open, so OnShow can choose a placeholder hint for that type and wire the two buttons.
 * SendMessage then picks the command prefix from the same type and closes the panel. Clicking the
 * background closes the panel without sending anything.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class GMSmallPanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/gmsmallpanel.prefab";

    public ReferenceCollector collector;

    public Button m_Btn_Background;
    public CustomButton m_Btn_Send;
    public TMP_InputField m_ITxt_Message;

    private string m_Uid;
    private int m_Type;
    private string m_NoticeMsg;

    #region IUI

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
            InitGeneralObjects(com);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] objs = collector.ReferenceMap;

        m_Btn_Background = objs[0] as Button;
        m_Btn_Send = objs[1] as CustomButton;
        m_ITxt_Message = objs[2] as TMP_InputField;
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Btn_Background = null;
        m_Btn_Send = null;
        m_ITxt_Message = null;
    }
    #endregion

    public GMSmallPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None) { }

    public void Open(string uid, int type)
    {
        m_Uid = uid;
        m_Type = type;
        Open();
    }

    protected override void OnShow()
    {
        // Types 0, 1 and 2 each get a hint that describes the expected input; for any other value
        // m_NoticeMsg keeps whatever it held before.
        switch (this.m_Type)
        {
            case 0:
                m_NoticeMsg = "给道具,一次可以给10种,输入:1 道具id 数量 1 道具id 数量……";
                break;
            case 1:
                m_NoticeMsg = "给绑定鼠钻，输入:货币id 数量";
                break;
            case 2:
                m_NoticeMsg = "将玩家传送到指定地图，输入:地图类型 ID X坐标 Y坐标";
                break;
        }
        m_ITxt_Message.placeholder.GetComponent<TextMeshProUGUI>().text = this.m_NoticeMsg;
        m_Btn_Send.onClick.AddListener(this.SendMessage);
        m_Btn_Background.onClick.AddListener(Close);
    }

    protected override void OnDestroy()
    {
        this.m_Uid = "";
    }

    public void SendMessage()
    {
        // Empty input only shows a tip and leaves the panel open, so nothing is sent.
        if (string.IsNullOrEmpty(this.m_ITxt_Message.text))
        {
            Manager<NotifyManager>.Instance.Tip("发送内容不能为空");
            return;
        }
        string msg = "";
        // The typed text goes after the uid. For example, uid "123", type 0 and input "1 500 2"
        // give "gmGivePlayer 123 1 500 2". Type 1 inserts a fixed 3 after the uid, and type 2 uses
        // warpOtherPlayer instead.
        switch (this.m_Type)
        {
            case 0:
                msg = "gmGivePlayer " + this.m_Uid + " " + this.m_ITxt_Message.text;
                break;
            case 1:
                msg = "gmGivePlayer " + this.m_Uid + " 3 " + this.m_ITxt_Message.text;
                break;
            case 2:
                msg = "warpOtherPlayer " + this.m_Uid + " " + this.m_ITxt_Message.text;
                break;
        }
        // The message is sent under the main player's uid, and the target uid travels inside the
        // command text.
        Manager<ChatManager>.Instance.SendChatMessage(msg, PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, PlayerDataHolder.MainPlayerUid);
        Close();
    }
}
