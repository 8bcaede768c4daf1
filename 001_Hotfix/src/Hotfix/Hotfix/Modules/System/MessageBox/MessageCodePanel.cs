/*
 * Shows a phone verification dialog: it requests an SMS code through NetManager.SendCode and
 * passes the typed code to the submit callback from the VerificationMessageData given to Open. The
 * resend cooldown lives in NetManager as a stored number and an expiry time in Unix seconds per
 * data type, so it outlasts closing and reopening the panel. A repeating Timer created in OnShow
 * recomputes the remaining seconds on each tick. It locks the number field and get-code button
 * while time remains and stops when time runs out; a successful send sets a 60-second expiry and
 * restarts it.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class messageCodePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/messagecodepanel.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_SubTitle;

    public CustomButton m_Btn_CloseEx;

    public TextMeshProUGUI m_Txt_Message;

    public TMP_InputField m_ITxt_PhoneNumber;

    public TMP_InputField m_ITxt_CodeNumber;

    public CustomButton m_Btn_Cancel;
    public TextMeshProUGUI m_Txt_CancelText;

    public CustomButton m_Btn_Submit;
    public TextMeshProUGUI m_Txt_SubmitText;

    public CustomButton m_Btn_GetCode;

    /// <summary>
    /// Only OnCancel assigns this; OnClickHide invokes it and then clears it.
    /// </summary>
    private Action m_CancelCallback;
    public Action<string> m_SubmitCallback;

    MEventHandle m_EventHandle;
    Timer m_Timer;
    VerificationMessageData m_messageBoxData;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tReferenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tReferenceCollector != null)
        {
            InitGeneralObjects(tReferenceCollector);
        }
    }

    /// <summary>
    /// Slots are read by position from the prefab's ReferenceMap and must follow this order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_SubTitle = objs[0] as TextMeshProUGUI;
        m_Btn_CloseEx = objs[1] as CustomButton;
        m_Txt_Message = objs[2] as TextMeshProUGUI;
        m_ITxt_PhoneNumber = objs[3] as TMP_InputField;
        m_ITxt_CodeNumber = objs[4] as TMP_InputField;
        m_Btn_Cancel = objs[5] as CustomButton;
        m_Txt_CancelText = objs[6] as TextMeshProUGUI;
        m_Btn_Submit = objs[7] as CustomButton;
        m_Txt_SubmitText = objs[8] as TextMeshProUGUI;
        m_Btn_GetCode = objs[9] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_SubTitle = null;
        m_Btn_CloseEx = null;
        m_Txt_Message = null;
        m_ITxt_PhoneNumber = null;
        m_ITxt_CodeNumber = null;
        m_Btn_Cancel = null;
        m_Txt_CancelText = null;
        m_Btn_Submit = null;
        m_Txt_SubmitText = null;
        m_Btn_GetCode = null;
    }

    public messageCodePanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None, 0)
    {
    }

    public void Open(object _obj)
    {
        m_messageBoxData = (VerificationMessageData)_obj;
        Open();
    }

    protected override void OnShow()
    {
        m_EventHandle = Manager<NotifyManager>.Instance.OnEvent.Add(OnEvent);

        // The timer is built here but started only after the first countdown check below;
        // OnDestroy destroys it.
        m_Timer = Timer.Create(OnTimeCall, 1, -1, true, 1);

        string Tel = Manager<NetManager>.Instance.GetTel(m_messageBoxData.type);

        // Remaining cooldown for the number last stored for this type. For example, an expiry 40
        // seconds ahead locks both controls and labels the button with 40.
        long tSeconds = Manager<NetManager>.Instance.GetTelCodeTime(Tel, m_messageBoxData.type) - DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        if (tSeconds > 0)
        {
            m_Btn_GetCode.Title.text = $"重新获取({tSeconds})";
            m_ITxt_PhoneNumber.interactable = false;
            m_Btn_GetCode.interactable = false;
        }

        m_Timer.Start();

        m_Btn_GetCode.onClick.AddListener(OnClickGetCode);
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        m_Btn_Cancel.onClick.AddListener(OnClickHide);
        
        m_ITxt_CodeNumber.text = "";

        SetType(MessageBoxType.Confirm);

        SetTitle(m_messageBoxData.winTitle);
        SetContent(m_messageBoxData.msgContent);
        SetButtonText(m_messageBoxData.txtBtnSubmit, m_messageBoxData.txtBtnCancel);

        // The data's callback becomes the submit callback that receives the typed code.
        OnConfirm(m_messageBoxData._callback);
        // The number field is filled from PlayerDataHolder.account on every show, after the
        // countdown check above.
        m_ITxt_PhoneNumber.text = PlayerDataHolder.account;
    }

    protected override void OnDestroy()
    {
        // The event handle and timer are released here, and the submit button is made interactable
        // again.
        Manager<NotifyManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        m_Btn_Submit.interactable = true;
        if (m_Timer != null)
        {
            m_Timer.Destroy();
            m_Timer = null;
        }
    }

    /// <summary>
    /// 按下确定按钮
    /// </summary>
    private void OnClickSubmit()
    {
        // An empty code only shows a tip and keeps the dialog open.
        if (string.IsNullOrEmpty(m_ITxt_CodeNumber.text))
        {
            Manager<NotifyManager>.Instance.Tip("验证码不能为空");
            return;
        }
        m_SubmitCallback?.Invoke(m_ITxt_CodeNumber.text);
        Close();
    }

    /// <summary>
    /// 获取验证码
    /// </summary>
    private void OnClickGetCode()
    {
        // The number must be exactly 11 characters and pass LoginManager's check; the button stays
        // disabled until OnTelCodeCallback answers.
        if (m_ITxt_PhoneNumber.text.Length == 11 && Manager<LoginManager>.Instance.ValidateMobileNumber(m_ITxt_PhoneNumber.text))
        {
            Manager<NetManager>.Instance.SendCode(m_messageBoxData.type, m_ITxt_PhoneNumber.text, m_messageBoxData.m_Uid, OnTelCodeCallback);
            m_Btn_GetCode.interactable = false;

        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("非法的手机号码");
        }
    }

    /// <summary>
    /// 按下取消按钮
    /// </summary>
    private void OnClickHide()
    {
        m_CancelCallback?.Invoke();
        m_ITxt_PhoneNumber.text = "";
        m_CancelCallback = null;
        Close();
    }

    private void OnEvent(NOTIFY_TYPE_EVENT type, object _obj)
    {
        // While this panel listens, an open request calls Open again with the new data.
        if (type == NOTIFY_TYPE_EVENT.OPEN_VERIFICATIONPANEL)
        {
            Open(_obj);
        }
    }

    /// <summary>
    /// 设置按钮组合类型
    /// </summary>
    /// <param name="type"></param>
    private void SetType(MessageBoxType type)
    {
        switch (type)
        {
            case MessageBoxType.Confirm:
                m_Btn_Cancel.gameObject.SetActive(true);
                break;
            case MessageBoxType.Hint:
                m_Btn_Cancel.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 设置面板标题
    /// </summary>
    /// <param name="str"></param>
    private void SetTitle(string str)
    {
        // Only an exact empty string gets the default heading; null is assigned as is.
        if (str == "")
        {
            m_Txt_SubTitle.text = "温馨提示";
        }
        else
        {
            m_Txt_SubTitle.text = str;
        }
    }

    /// <summary>
    /// 设置消息内容
    /// </summary>
    /// <param name="content"></param>
    private void SetContent(string content)
    {
        m_Txt_Message.text = content;
    }

    /// <summary>
    /// 设置按钮文本
    /// </summary>
    /// <param name="confirmText"></param>
    /// <param name="cancelText"></param>
    private void SetButtonText(string confirmText, string cancelText)
    {
        m_Txt_SubmitText.text = confirmText;
        m_Txt_CancelText.text = cancelText;
    }

    /// <summary>
    /// 确认按钮的回调
    /// </summary>
    /// <param name="callback"></param>
    private void OnConfirm(Action<string> callback)
    {
        m_SubmitCallback = callback;
    }

    /// <summary>
    /// 取消按钮的回调
    /// </summary>
    /// <param name="callback"></param>
    private void OnCancel(Action callback)
    {
        m_CancelCallback = callback;
    }

    /// <summary>
    /// 发送验证码回调
    /// </summary>
    /// <param name="json"></param>
    private void OnTelCodeCallback(bool flg, string json)
    {
        // The button is re-enabled on every reply; on a failed request (flg false), nothing else
        // happens.
        m_Btn_GetCode.interactable = true;
        if (flg)
        {
            var jsonDic = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            // The reply is a JSON string map. State "0" only shows msg; state "1" also stores the
            // number and an expiry 60 seconds from now, locks the controls and restarts the
            // countdown.
            if (jsonDic["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(jsonDic["msg"]);
            }
            else if (jsonDic["state"].Equals("1"))
            {
                Manager<NotifyManager>.Instance.Tip(jsonDic["msg"]);
                
                Manager<NetManager>.Instance.SetTel(m_messageBoxData.type, m_ITxt_PhoneNumber.text);
                long time = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60;
                Manager<NetManager>.Instance.SetTelCodeTime(m_ITxt_PhoneNumber.text, m_messageBoxData.type, time);
                m_ITxt_PhoneNumber.interactable = false;
                m_Btn_GetCode.interactable = false;
                m_Btn_GetCode.Title.text = "重新获取(60)";

                m_Timer.ReStart();
            }
        }
    }

    private void OnTimeCall()
    {
        string Tel = Manager<NetManager>.Instance.GetTel(m_messageBoxData.type);

        // The difference is decremented before use, so an expiry 10 seconds ahead shows 9, and a
        // difference of 0 becomes -1 and ends the countdown.
        long seconds = Manager<NetManager>.Instance.GetTelCodeTime(Tel, m_messageBoxData.type) - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        seconds--;

        // Out of time: both controls unlock, the label resets and the timer stops until ReStart.
        if (seconds < 0)
        {
            m_ITxt_PhoneNumber.interactable = true;
            m_Btn_GetCode.interactable = true;
            m_Btn_GetCode.Title.text = "获取验证码";
            m_Timer.Stop();
        }
        else
        {
            m_Btn_GetCode.Title.text = $"重新获取({seconds})";
            m_ITxt_PhoneNumber.interactable = false;
            m_Btn_GetCode.interactable = false;
        }
    }
}
