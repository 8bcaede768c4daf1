/*
 * Drives the account registration panel: it binds the prefab's controls from a ReferenceCollector,
 * requests an SMS code, runs a resend countdown, validates the form and submits the registration
 * through NetManager. InitGeneralObjects must run first, since it fills every control field and
 * then calls OnInit to hook the buttons and create the shared timer; ClearGeneralObjects calls
 * OnClear before nulling those fields. The phone number and code expiry stored in NetManager under
 * MessageCode.CJZH link the code callback, the countdown and the successful registration.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;

public class Com_Register
    : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/com_register.prefab";

    public ReferenceCollector collector;
    public TMP_InputField m_ITxt_Phone;
    public TMP_InputField m_ITxt_Code;
    public CustomButton m_Btn_Verification;
    public TextMeshProUGUI m_Txt_GetCode;
    public TextMeshProUGUI m_Txt_Countdown;
    public TMP_InputField m_ITxt_Password;
    public TMP_InputField m_ITxt_QQInfo;
    public CustomButton m_Btn_Return;
    public CustomButton m_Btn_Register;

    /// <summary>
    /// Countdown timer created in OnInit, restarted after each accepted code request, stopped by
    /// OnTimeCall once the cooldown runs out and destroyed in OnClear.
    /// </summary>
    private Timer m_Timer;
    
    private void OnInit()
    {
        m_Btn_Register.onClick.AddListener(OnClickRegister);
        m_Btn_Return.onClick.AddListener(OnClose);
        m_Btn_Verification.onClick.AddListener(OnClickVerificationCode);

        m_Txt_GetCode.gameObject.SetActive(true);
        m_Txt_Countdown.gameObject.SetActive(false);
        m_Timer = Timer.Create(OnTimeCall, 1, -1, true, 1);

        // Prefills the phone box with the number last stored for CJZH, so a reopened panel shows
        // the number a code was requested for; a successful registration sets that stored number
        // back to empty.
        m_ITxt_Phone.text = Manager<NetManager>.Instance.GetTel(MessageCode.CJZH);
    }

    private void OnClear()
    {
        // Clears all four inputs so a reused instance does not show the previous entry.
        m_ITxt_Phone.text = m_ITxt_Code.text = m_ITxt_Password.text = m_ITxt_QQInfo.text = string.Empty;
        if (m_Timer != null)
        {
            m_Timer.Destroy();
            m_Timer = null;
        }
    }

    #region IUIGeneral

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var col = collectorObj.GetComponent<ReferenceCollector>();
        if (col != null)
        {
            this.InitGeneralObjects(col);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Controls are bound purely by position in ReferenceMap, so the prefab's reference order
        // must match these indices; an entry of the wrong type becomes null through the as cast.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        this.m_ITxt_Phone = objs[0] as TMP_InputField;
        this.m_ITxt_Code = objs[1] as TMP_InputField;
        this.m_Btn_Verification = objs[2] as CustomButton;
        this.m_Txt_GetCode = objs[3] as TextMeshProUGUI;
        this.m_Txt_Countdown = objs[4] as TextMeshProUGUI;
        this.m_ITxt_Password = objs[5] as TMP_InputField;
        this.m_ITxt_QQInfo = objs[6] as TMP_InputField;
        this.m_Btn_Return = objs[7] as CustomButton;
        this.m_Btn_Register = objs[8] as CustomButton;

        // OnInit runs only after every field is bound, because it adds listeners to these controls
        // and writes to them.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear must run before the fields are nulled, since it writes to the input fields and
        // destroys the timer.
        OnClear();

        this.collector = null;
        this.m_ITxt_Phone = null;
        this.m_ITxt_Code = null;
        this.m_Btn_Verification = null;
        this.m_Txt_GetCode = null;
        this.m_Txt_Countdown = null;
        this.m_ITxt_Password = null;
        this.m_ITxt_QQInfo = null;
        this.m_Btn_Return = null;
        this.m_Btn_Register = null;
    }

    #endregion

    private void OnClose()
    {
        // Return hides nothing itself; it only dispatches LOGIN_MAIN on the login event channel.
        Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_MAIN);
    }

    // 倒计时回调
    private void OnTimeCall()
    {
        // Reads the stored number rather than the input box, so the countdown follows the number
        // the code was sent to.
        string tel = Manager<NetManager>.Instance.GetTel(MessageCode.CJZH);
        long lastTiem = Manager<NetManager>.Instance.GetTelCodeTime(tel, MessageCode.CJZH);
        // The stored expiry minus now minus 56, then one less; with an expiry of now+60 set by
        // OnTelCodeCallback, a tick one second later gives 59 - 56 - 1 = 2, and once the result
        // falls below 0 the phone box and button unlock, the labels swap back and the timer stops.
        long timer = lastTiem - DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 56;
        --timer;
        if (timer < 0)
        {
            m_ITxt_Phone.interactable = true;
            m_Btn_Verification.interactable = true;
            m_Txt_GetCode.gameObject.SetActive(true);
            m_Txt_Countdown.gameObject.SetActive(false);
            m_Timer.Stop();
        }
        else
        {
            m_Txt_Countdown.text = $"重新获取({timer})";
        }
    }
    private bool IsValidQQ(string qqNumber)
    {
        // Accepts 5 to 11 digits with no leading zero: "12345" passes, while "01234" and "1234"
        // fail.
        return System.Text.RegularExpressions.Regex.IsMatch(qqNumber, @"^[1-9][0-9]{4,10}$");
    }
    // 注册点击
    private void OnClickRegister()
    {
        // Checks run in a fixed order (password, phone, code, QQ) and the first failure shows a
        // tip and returns, so only one message appears per click.
        if (string.IsNullOrWhiteSpace(m_ITxt_Password.text))
        {
            Manager<NotifyManager>.Instance.Tip("密码不能为空");
            return;
        }
        if (m_ITxt_Password.text.Length < 6)
        {
            Manager<NotifyManager>.Instance.Tip("密码长度不能小于6位");
            return;
        }
        if (string.IsNullOrWhiteSpace(m_ITxt_Phone.text))
        {
            Manager<NotifyManager>.Instance.Tip("手机号码不能为空");
            return;
        }
        if (m_ITxt_Phone.text.Length < 11)
        {
            Manager<NotifyManager>.Instance.Tip("手机号码长度不能小于11位");
            return;
        }
        if (string.IsNullOrWhiteSpace(m_ITxt_Code.text))
        {
            Manager<NotifyManager>.Instance.Tip("验证码不能为空");
            return;
        }
        if (m_ITxt_Code.text.Length < 4)
        {
            Manager<NotifyManager>.Instance.Tip("验证码长度不能小于4位");
            return;
        }
        // An empty QQ field gets its own tip; whitespace-only input falls through to IsValidQQ,
        // which rejects it.
        if (string.IsNullOrEmpty(m_ITxt_QQInfo.text))
        {
            Manager<NotifyManager>.Instance.Tip("QQ号不能为空");
            return;
        }
        if (!IsValidQQ(m_ITxt_QQInfo.text))
        {
            Manager<NotifyManager>.Instance.Tip("请输入有效的QQ号");
            return;
        }
        // The phone text is passed as both the first and the third argument, with an empty string
        // in the sixth; the result arrives in OnRegisterCallback.
        Manager<NetManager>.Instance.RegisterAccount(m_ITxt_Phone.text, m_ITxt_Password.text, m_ITxt_Phone.text, m_ITxt_QQInfo.text, m_ITxt_Code.text, "", OnRegisterCallback);
    }

    //验证码回调
    private void OnTelCodeCallback(bool flg, string json)
    {
        // The button is re-enabled before anything else, so a failed request or a state of "0"
        // lets the user try again at once.
        m_Btn_Verification.interactable = true;
        if (flg)
        {
            var dic = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (dic["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(dic["msg"]);
            }
            else if (dic["state"].Equals("1"))
            {
                Manager<NotifyManager>.Instance.Tip(dic["msg"]);
                // On state "1" the number and an expiry 60 seconds ahead are saved in NetManager,
                // where OnTimeCall and OnInit read them back; the phone box and button stay locked
                // until the countdown ends.
                Manager<NetManager>.Instance.SetTel(MessageCode.CJZH, m_ITxt_Phone.text);
                Manager<NetManager>.Instance.SetTelCodeTime(m_ITxt_Phone.text, MessageCode.CJZH, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60);
                m_ITxt_Phone.interactable = false;
                m_Btn_Verification.interactable = false;
                m_Txt_GetCode.gameObject.SetActive(false);
                m_Txt_Countdown.gameObject.SetActive(true);
                // The label starts at 4, which is what the 56-second offset in OnTimeCall leaves
                // from a 60-second expiry, until the first tick replaces it.
                m_Txt_Countdown.text = "重新获取(4)";
                m_Timer.ReStart();
            }
        }
    }

    // 点击获取验证码
    private void OnClickVerificationCode()
    {
        // A code is requested only when the number is exactly 11 characters and passes
        // LoginManager's validator.
        if (m_ITxt_Phone.text.Length == 11 && Manager<LoginManager>.Instance.ValidateMobileNumber(m_ITxt_Phone.text))
        {
            Manager<NetManager>.Instance.SendCode(MessageCode.CJZH, m_ITxt_Phone.text, "", OnTelCodeCallback);
            // Stays disabled until OnTelCodeCallback runs, so repeated clicks send no further
            // request while one is pending.
            m_Btn_Verification.interactable = false;
        }
        else
            Manager<NotifyManager>.Instance.Tip("手机号码不对哟！");
    }

    // 注册回调
    private void OnRegisterCallback(bool flg, string json)
    {
        if (flg)
        {
            var dic = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (dic["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(dic["msg"]);
            }
            else if (dic["state"].Equals("1"))
            {
                Manager<NotifyManager>.Instance.Tip("注册成功");
                // Clears the stored number and zeroes this number's expiry, so the next
                // registration starts with no countdown and an empty phone box.
                Manager<NetManager>.Instance.SetTel(MessageCode.CJZH, string.Empty);
                Manager<NetManager>.Instance.SetTelCodeTime(m_ITxt_Phone.text, MessageCode.CJZH, 0);
                // Credentials are copied into PlayerDataHolder and UPDATE_ACCOUNT is dispatched
                // before the inputs are cleared, because the clearing line wipes the texts these
                // reads depend on.
                PlayerDataHolder.account = m_ITxt_Phone.text;
                PlayerDataHolder.password = m_ITxt_Password.text;
                Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.UPDATE_ACCOUNT);
                m_ITxt_Password.text = m_ITxt_Phone.text = m_ITxt_Code.text = m_ITxt_QQInfo.text = string.Empty;
                // LOGIN_MAIN goes out last, the same event the Return button sends.
                Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_MAIN);
            }
        }
    }
}
