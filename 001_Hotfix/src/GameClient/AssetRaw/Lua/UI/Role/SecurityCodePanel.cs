/*
 * Collects a six-digit secondary password and sends the request that matches the player's state.
 * If the selected player's lockFlag is 0, it sets a code. Otherwise m_type 0 unlocks a pet or an
 * item at m_haveIndex, 1 changes the code after a verification prompt, and 2 sends a
 * central-control code to end the safe state. Open stores the uid, type, pet flag and index before
 * the base Open runs OnShow, which picks the message text and wires the input. The code is kept as
 * an int in m_pass, set when editing ends or the keyboard closes, and submit sends that value.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Hotfix;
using Object = UnityEngine.Object;

public class SecurityCodePanel : UIPanel, IUIGeneral
{ 
public const string RESPATH = "assets/res/prefabs/ui/panels/securitycode/securitycodepanel.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_SubTitle;
    public CustomButton m_Btn_CloseEx;
    public TextMeshProUGUI m_Txt_Message;
    public TMP_InputField m_ITxt_SecurityCode;
    public Button m_Btn_SecurityCode;
    public TextMeshProUGUI m_Txt_SecurityCode;
    public CustomButton m_Btn_Submit;
    public CustomButton m_Btn_Cancel;
    //控件变量

    private PlayerData m_playerData;
    /// <summary>
    /// Slot index sent with unlock requests; defaults to 0.
    /// </summary>
    private int m_haveIndex;
    /// <summary>
    /// Action chosen when the player already has a lock: 0 unlock, 1 change, 2 close the safe
    /// state.
    /// </summary>
    private int m_type;
    /// <summary>
    /// Numeric form of the entered code, written by OnInputCodeEnd or OnCloseKeyBord and read on
    /// submit.
    /// </summary>
    private int m_pass;
    private bool m_isPet;
    private string m_uid;


	public  string GetResPath()
	{
		return RESPATH;
	}

	public  void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	public   void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;
		Object[] objs = collector.ReferenceMap;
		this.m_Txt_SubTitle = objs[0] as TextMeshProUGUI;
		this.m_Btn_CloseEx = objs[1] as CustomButton;
		this.m_Txt_Message = objs[2] as TextMeshProUGUI;
		this.m_ITxt_SecurityCode = objs[3] as TMP_InputField;
		this.m_Btn_SecurityCode = objs[4] as Button;
		this.m_Txt_SecurityCode = objs[5] as TextMeshProUGUI;
		this.m_Btn_Submit = objs[6] as CustomButton;
		this.m_Btn_Cancel = objs[7] as CustomButton;
	}

	public   void ClearGeneralObjects()
	{
        this.collector = null;
		this.m_Txt_SubTitle = null;
		this.m_Btn_CloseEx = null;
		this.m_Txt_Message = null;
		this.m_ITxt_SecurityCode = null;
		this.m_Btn_SecurityCode = null;
		this.m_Txt_SecurityCode = null;
		this.m_Btn_Submit = null;
		this.m_Btn_Cancel = null;
	}

    public SecurityCodePanel() : base(EUILayer.PopUp,
        EUIRepelType.None,
        EUIRepelType.None,
        0)
    {

    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void Open(string uid, int type, bool isPet = false,int haveIndex = 0)
    {
        // Stored before Open, since OnShow and the submit handler read these fields.
        this.m_uid = uid;
        this.m_haveIndex = haveIndex;
        this.m_type = type;
        this.m_isPet = isPet;
        Open();
    }

    //固有方法。。。。。。。
    /// <summary>
    /// 显示刷新UI
    /// </summary>
    protected override void OnShow()
    {
        this.m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        this.m_Btn_Cancel.onClick.AddListener(OnClickCancel);

        // lockFlag 0 takes priority over m_type in both the message text and the submit branch.
        m_playerData = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
        if(m_playerData.lockFlag == 0)
        {
            this.m_Txt_Message.text = "设置二级安全密码";
        }
        else if(m_type == 0)
        {
            this.m_Txt_Message.text = "输入二级安全密码";

        }
        else if(m_type == 1)
        {
            this.m_Txt_Message.text = "修改二级安全密码";
        }
        else if(m_type == 2)
        {
            this.m_Txt_Message.text = "关闭安全状态";
        }
        // The keyboard button is shown and then hidden again below, so only the input field ends
        // up visible.
        m_Btn_SecurityCode.gameObject.SetActive(true);
        m_ITxt_SecurityCode.gameObject.SetActive(false);
        m_Btn_SecurityCode.onClick.AddListener(()=>{
            // The keyboard opens without a max callback, offset by 366 on x.
            UIManager.GetUIPanel<SmallKeybordPanel>().Open(OnClickNum,null, OnClickDel, OnCloseKeyBord, new Vector2(366, 0));
        });
        m_Btn_SecurityCode.gameObject.SetActive(false);
        m_ITxt_SecurityCode.gameObject.SetActive(true);
        // Only end of editing stores the code; the value-changed handler does nothing.
        m_ITxt_SecurityCode.onValueChanged.AddListener(OnInputCode);
        m_ITxt_SecurityCode.onEndEdit.AddListener(OnInputCodeEnd);
    }

    /// <summary>
    /// 界面关闭时
    /// </summary>
    protected override void OnDestroy()
    {
        m_playerData = null;
    }

    private void OnClickSubmit()
    {
        // Submission passes when either widget's text has exactly six characters; "123" in the
        // field with an empty label shows the tip and keeps the panel open.
        if(m_ITxt_SecurityCode.text.Length != 6 && m_Txt_SecurityCode.text.Length != 6 )
        {
            Manager<NotifyManager>.Instance.Tip("请输入6位正确格式二级安全密码");
            return;
        }

        if(m_playerData.lockFlag == 0)
        {
            Manager<RoleManager>.Instance.SendSecurityInfo(new Proto_CS_Lock()
            {
                Type = "设置安全码",
                PassWd = m_pass,
                KUid = m_uid,
            });
        }
        else if(m_type == 0)
        {
            Manager<RoleManager>.Instance.SendSecurityInfo(new Proto_CS_Lock()
            {
                Type = m_isPet? "解锁宠物" : "解锁道具",
                PassWd = m_pass,
                Index = m_haveIndex,
                KUid = m_uid,
            });
        }
        else if(m_type == 1)
        {
            // The change request is sent only from the dialog callback with the verification code,
            // reading m_pass at that moment.
            Manager<NotifyManager>.Instance.ShowVerificationMessage(MessageCode.EJMJ, m_uid,
            "确定修改二级安全密码？", "温馨提示", "确 定", "取 消",
            (code) => {
                Manager<RoleManager>.Instance.SendSecurityInfo(new Proto_CS_Lock()
                {
                    Type = "设置安全码",
                    PassWd = m_pass,
                    Code = code,
                    KUid = m_uid,
                });
            });
        }
        else if(m_type == 2)
        {
            Manager<RoleManager>.Instance.SendCentralControlCode("关闭安全状态", m_uid, m_pass);
        }

        // Every branch that passed the length check closes the panel, including type 1 while its
        // dialog is still open.
        Close();
    }

    private void OnClickCancel()
    {
        Close();
    }


    private void OnInputCode(string Str)
    {
    }

    private void OnInputCodeEnd(string Str)
    {
        m_pass = Str.ToInt(0);
    }

    private void OnClickNum(int num)
    {
        // Caps the label at six digits; further taps are ignored.
        if (m_Txt_SecurityCode.text.Length >= 6) return;
        string str = m_Txt_SecurityCode.text + num;
        m_Txt_SecurityCode.text = str;
    }

    private void OnClickDel()
    {
        string itemNumStr = m_Txt_SecurityCode.text;
        if (itemNumStr.Length > 0)
        {
            m_Txt_SecurityCode.text = (itemNumStr.Substring(0, itemNumStr.Length - 1));
        }
    }
    private void OnCloseKeyBord()
    {
        // The keyboard path converts the label to the number sent on submit.
        m_pass = m_Txt_SecurityCode.text.ToInt(0);
       
    }
}
