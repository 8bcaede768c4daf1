/*
 * A password-reset form on the login screen: the player enters a phone number, asks for an SMS
 * code, then submits the code with the new password typed twice. NetManager stores the phone
 * number and the code's expiry time under MessageCode.XGMM, so the resend countdown survives the
 * form being rebuilt. OnInit reads that expiry and resumes the countdown, and OnTimeCall works out
 * the remaining seconds from it on each tick. A successful change saves the credentials to
 * PlayerDataHolder and hands control back through LoginManager events.
 */
using DG.Tweening;
using Hotfix;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Com_ChangePasswd : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/com_changepasswd.prefab";
    public ReferenceCollector collector;
    public TMP_InputField m_ITxt_Phone;
    public TMP_InputField m_ITxt_Code;
    public CustomButton m_Btn_Verification;
    public TextMeshProUGUI m_Txt_GetCode;
    public TextMeshProUGUI m_Txt_Countdown;
    public TMP_InputField m_ITxt_Password1;
    public TMP_InputField m_ITxt_Password2;
    public CustomButton m_Btn_Return;
    public CustomButton m_Btn_Submit;

    /// <summary>
    /// The countdown timer is created in OnInit and destroyed in OnClear; ReStart starts a
    /// countdown and Stop ends it.
    /// </summary>
    private Timer m_Timer;
    private void OnInit()
    {
        m_Btn_Submit.onClick.AddListener(OnClickRegister);
        m_Btn_Return.onClick.AddListener(OnClose);
        m_Btn_Verification.onClick.AddListener(OnClickVerificationCode);

        m_Txt_GetCode.gameObject.SetActive(true);
        m_Txt_Countdown.gameObject.SetActive(false);

        m_Timer = Timer.Create(OnTimeCall, 1, -1, true);

        // The field is prefilled with the number stored at the last successful code request.
        m_ITxt_Phone.text = Manager<NetManager>.Instance.GetTel(MessageCode.XGMM);

        // Example: the expiry was stored as request time plus 60, so reopening 20 seconds later
        // gives 40 and the countdown resumes at 40 with the phone and button locked.
        if(!string.IsNullOrEmpty(m_ITxt_Phone.text)&&m_ITxt_Phone.text.Length==11)
        {
            long remainingSeconds = Manager<NetManager>.Instance.GetTelCodeTime(m_ITxt_Phone.text, MessageCode.XGMM) - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (remainingSeconds > 0)
            {
                m_ITxt_Phone.interactable = false;
                m_Btn_Verification.interactable = false;
                m_Txt_GetCode.gameObject.SetActive(false);
                m_Txt_Countdown.gameObject.SetActive(true);
                m_Txt_Countdown.text = string.Format("重新获取({0})", remainingSeconds);
                m_Timer.ReStart();
            }
        }

    }

    private void OnClear()
    {
        // Clearing the inputs keeps typed passwords and codes out of the next use of this form.
        m_ITxt_Phone.text = m_ITxt_Code.text = m_ITxt_Password1.text = m_ITxt_Password2.text = "";

        if (m_Timer != null)
        {
            m_Timer.Destroy();
            m_Timer = null;
        }
    }

    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_ITxt_Phone = objs[0] as TMP_InputField;
        m_ITxt_Code = objs[1] as TMP_InputField;
        m_Btn_Verification = objs[2] as CustomButton;
        m_Txt_GetCode = objs[3] as TextMeshProUGUI;
        m_Txt_Countdown = objs[4] as TextMeshProUGUI;
        m_ITxt_Password1 = objs[5] as TMP_InputField;
        m_ITxt_Password2 = objs[6] as TMP_InputField;
        m_Btn_Return = objs[7] as CustomButton;
        m_Btn_Submit = objs[8] as CustomButton;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_ITxt_Phone = null;
        m_ITxt_Code = null;
        m_Btn_Verification = null;
        m_Txt_GetCode = null;
        m_Txt_Countdown = null;
        m_ITxt_Password1 = null;
        m_ITxt_Password2 = null;
        m_Btn_Return = null;
        m_Btn_Submit = null;
    }

    private void OnClose() { Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_MAIN); }

    private void OnTimeCall()
    {
        // The countdown uses the stored phone number, not the current field text, because the
        // field is locked while the countdown runs.
        string telPhone = Manager<NetManager>.Instance.GetTel(MessageCode.XGMM);
        long remainingSeconds = Manager<NetManager>.Instance.GetTelCodeTime(telPhone, MessageCode.XGMM) - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // The extra decrement shows one less than the raw gap, e.g. 10 seconds before expiry shows
        // 9; once the expiry is reached the gap becomes -1, so the button is enabled again and the
        // timer stops.
        remainingSeconds--;
        if (remainingSeconds < 0)
        {
            m_ITxt_Phone.interactable = true;
            m_Btn_Verification.interactable = true;
            m_Txt_GetCode.gameObject.SetActive(true);
            m_Txt_Countdown.gameObject.SetActive(false);
            m_Timer.Stop();
        }
        else
        {
            m_Txt_Countdown.text = string.Format("重新获取({0})", remainingSeconds);
        }
    }

    /// <summary>
    /// Checks run in a fixed order and the first failure shows a tip and stops. Because both
    /// passwords must match, the six-character minimum on the repeat field covers the first field
    /// too.
    /// </summary>
    private void OnClickRegister()
    {
        if (string.IsNullOrWhiteSpace(m_ITxt_Password1.text))
        {
            Manager<NotifyManager>.Instance.Tip("密码不能为空", false);
            return;
        }

        if (m_ITxt_Password2.text.Length <6)
        {
            Manager<NotifyManager>.Instance.Tip("密码长度不能小于6位", false);
            return;
        }

        if (string.IsNullOrWhiteSpace(m_ITxt_Password2.text))
        {
            Manager<NotifyManager>.Instance.Tip("重复密码不能为空", false);
            return;
        }

        if (string.IsNullOrWhiteSpace(m_ITxt_Phone.text))
        {
            Manager<NotifyManager>.Instance.Tip("手机号码不能为空", false);
            return;
        }

        if (m_ITxt_Phone.text.Length < 11)
        {
            Manager<NotifyManager>.Instance.Tip("手机号码长度不能小于11位", false);
            return;
        }

        if (string.IsNullOrWhiteSpace(m_ITxt_Code.text))
        {
            Manager<NotifyManager>.Instance.Tip("验证码不能为空", false);
            return;
        }

        if (m_ITxt_Code.text.Length < 4)
        {
            Manager<NotifyManager>.Instance.Tip("验证码长度不能小于4位", false);
            return;
        }

        if (!m_ITxt_Password1.text.Equals(m_ITxt_Password2.text))
        {
            Manager<NotifyManager>.Instance.Tip("两次密码不一致", false);
            return;
        }

        // The phone number is passed in two argument positions, and the result goes to
        // OnRegisterCallback.
        Manager<NetManager>.Instance.ChangePassword(m_ITxt_Phone.text, m_ITxt_Password1.text, m_ITxt_Phone.text, m_ITxt_Code.text, OnRegisterCallback);
    }

    private void OnTelCodeCallback(bool flg, string json)
    {
        // The button is enabled again on any response and locked again below only when the request
        // succeeds.
        m_Btn_Verification.interactable = true;
        if (flg)
        {
            Dictionary<string, string> dicInfo = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            // State "0" shows the server's message; a failed request or any other state shows
            // nothing.
            if (dicInfo["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(dicInfo["msg"], false);
                return;
            }

            if (dicInfo["state"].Equals("1"))
            {
                Manager<NotifyManager>.Instance.Tip(dicInfo["msg"], false);
                Manager<NetManager>.Instance.SetTel(MessageCode.XGMM, m_ITxt_Phone.text);
                // The expiry is stored as now plus 60 seconds, which OnInit and OnTimeCall read to
                // resume or continue the countdown.
                Manager<NetManager>.Instance.SetTelCodeTime(m_ITxt_Phone.text, MessageCode.XGMM, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60);

                m_ITxt_Phone.interactable = false;
                m_Btn_Verification.interactable = false;
                m_Txt_GetCode.gameObject.SetActive(false);
                m_Txt_Countdown.gameObject.SetActive(true);
                m_Txt_Countdown.text = "重新获取(60)";
                m_Timer.ReStart();
            }
        }
    }

    private void OnClickVerificationCode()
    {
        // A code is requested only for exactly 11 characters that also pass the LoginManager
        // check; the button stays locked until OnTelCodeCallback runs.
        if (m_ITxt_Phone.text.Length == 11 && Manager<LoginManager>.Instance.ValidateMobileNumber(m_ITxt_Phone.text))
        {
            Manager<NetManager>.Instance.SendCode(MessageCode.XGMM, m_ITxt_Phone.text, "", OnTelCodeCallback);
            m_Btn_Verification.interactable = false;
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("手机号码不对哟！", false);
        }
    }

    private void OnRegisterCallback(bool flg, string json)
    {
        if (flg)
        {
            Dictionary<string, string> dicInfo = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (dicInfo["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(dicInfo["msg"], false);
                return;
            }

            if (dicInfo["state"].Equals("1"))
            {
                Manager<NotifyManager>.Instance.Tip("找回密码成功", false);
                // Clearing the stored phone and expiry means a reopened form shows no countdown.
                Manager<NetManager>.Instance.SetTel(MessageCode.XGMM, "");
                Manager<NetManager>.Instance.SetTelCodeTime(m_ITxt_Phone.text, MessageCode.XGMM, 0);
                PlayerDataHolder.account = m_ITxt_Phone.text; //服务器登录需要的账号  存储历史用户名 方便登录
                PlayerDataHolder.password = m_ITxt_Password1.text;  //服务器登录需要的密码
                // UPDATE_ACCOUNT is sent before the fields are cleared and CLOSE_PASSWORD after,
                // so listeners see the new account before the form closes.
                Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.UPDATE_ACCOUNT, null);
                m_ITxt_Phone.text = m_ITxt_Code.text = m_ITxt_Password1.text = m_ITxt_Password2.text = "";
                Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.CLOSE_PASSWORD);
            }
        }
    }
}
