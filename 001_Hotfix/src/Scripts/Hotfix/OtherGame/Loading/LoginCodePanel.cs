/*
 * Shows a popup that asks for an SMS verification code, with its subtitle set to role deletion,
 * and hands the entered code to a callback supplied by the caller. Open stores the SignInRole and
 * the callback before opening, and OnShow reads them to fill the player head, name and number.
 * OnShow also prefills the phone box with the stored account and restores any resend cooldown that
 * is still running. That cooldown lives in NetManager under MessageCode.SCRW as a stored number
 * plus an expiry time, so it survives closing and reopening the panel; OnDestroy destroys the
 * timer created on show.
 */
using System;
using System.Collections.Generic;
using cfg.Item;
using Elravex;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LoginCodePanel
    : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/logincodepanel.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_SubTitle;
    public CustomButton m_Btn_CloseEx;
    public Com_PlayerHead m_Com_PlayerHead;
    public TextMeshProUGUI m_Txt_PlayerName;
    public TextMeshProUGUI m_Txt_PlayerCdKey;
    public TextMeshProUGUI m_Txt_Message;
    public TMP_InputField m_ITxt_PhoneNumber;
    public TMP_InputField m_ITxt_CodeNumber;
    public CustomButton m_Btn_GetCode;
    public CustomButton m_Btn_Submit;
    public TextMeshProUGUI m_Txt_SubmitText;
    /// <summary>
    /// Receives the entered code on submit; it is set through Open.
    /// </summary>
    public System.Action<string> m_SubmitCallback;
    private Timer m_Timer;
    private SignInRole m_Info;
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
        UnityEngine.Object[] objs = collector.ReferenceMap;
        this.m_Txt_SubTitle = objs[0] as TextMeshProUGUI;
        this.m_Btn_CloseEx = objs[1] as CustomButton;
        // The player head is a nested component built here and bound from the ExportUI at index 2;
        // ClearGeneralObjects clears it before dropping the reference.
        this.m_Com_PlayerHead = new Com_PlayerHead();
        this.m_Com_PlayerHead.InitGeneralObjects(objs[2] as ExportUI);
        this.m_Txt_PlayerName = objs[3] as TextMeshProUGUI;
        this.m_Txt_PlayerCdKey = objs[4] as TextMeshProUGUI;
        this.m_Txt_Message = objs[5] as TextMeshProUGUI;
        this.m_ITxt_PhoneNumber = objs[6] as TMP_InputField;
        this.m_ITxt_CodeNumber = objs[7] as TMP_InputField;
        this.m_Btn_GetCode = objs[8] as CustomButton;
        this.m_Btn_Submit = objs[9] as CustomButton;
        this.m_Txt_SubmitText = objs[10] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_SubTitle = null;
        this.m_Btn_CloseEx = null;
        this.m_Com_PlayerHead.ClearGeneralObjects();
        this.m_Com_PlayerHead = null;
        this.m_Txt_PlayerName = null;
        this.m_Txt_PlayerCdKey = null;
        this.m_Txt_Message = null;
        this.m_ITxt_PhoneNumber = null;
        this.m_ITxt_CodeNumber = null;
        this.m_Btn_GetCode = null;
        this.m_Btn_Submit = null;
        this.m_Txt_SubmitText = null;
    }

    #endregion

    public LoginCodePanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
    {

    }

    public void Open(SignInRole data, System.Action<string> action)
    {
        // The data and callback must be set before base.Open, because OnShow dereferences m_Info.
        m_Info = data;
        m_SubmitCallback = action;
        base.Open();
    }

    protected override void OnShow()
    {
        // A timer is created on each show, and OnDestroy destroys it.
        m_Timer = Timer.Create(OnTimeCall, 1, -1, true, 1);
        string tel = Manager<NetManager>.Instance.GetTel(MessageCode.SCRW);
        long lastTiem = Manager<NetManager>.Instance.GetTelCodeTime(tel, MessageCode.SCRW);
        // Seconds left on the stored expiry; if it lies 30 seconds ahead, the button shows 30 and
        // the phone box and button start locked.
        long timer = lastTiem - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (timer > 0)
        {
            m_Btn_GetCode.Title.text = $"重新获取({timer})";
            m_ITxt_PhoneNumber.interactable = false;
            m_Btn_GetCode.interactable = false;
        }
        // The timer starts even when no cooldown is left; its first tick then finds a negative
        // remainder, resets the label and stops.
        m_Timer.Start();
        m_Btn_GetCode.onClick.AddListener(OnClickGetCode);
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        m_Btn_CloseEx.onClick.AddListener(this.Close);
        m_Com_PlayerHead.m_Txt_Level.text = m_Info.lv.ToString();
        // Derives the head sprite id: a head_id of 105000 gives 104998, which lies in the remapped
        // range and becomes 99998, while a head_id of 1 gives -1, so the icon is hidden.
        int resId = m_Info.head_id - 2;

        // 判断是否在 104998 ~ 105421 范围内
        if (resId >= 104998 && resId <= 105421) {
            resId -= 5000;
        }

        if (resId > 0)
        {
            SpriteLoader.Get(m_Com_PlayerHead.m_Img_Icon.gameObject).SetToNull();
            Manager<ResourceManagerHotfix>.Instance.SetPlayerHeadIcon(m_Com_PlayerHead.m_Img_Icon, (uint)resId);
            m_Com_PlayerHead.m_Img_Icon.enabled = true;
        }
        else
            m_Com_PlayerHead.m_Img_Icon.enabled = false;

        m_ITxt_CodeNumber.text = "";
        m_Txt_SubTitle.text = "删除角色";
        // The phone box is prefilled with the account saved in PlayerDataHolder, not with the
        // number stored for the cooldown.
        m_ITxt_PhoneNumber.text = PlayerDataHolder.account;
        m_Txt_PlayerName.text = m_Info.name;
        m_Txt_PlayerCdKey.text = $"编号:{m_Info.cdkey}";
    }

    protected override void OnDestroy()
    {
        // Re-enables submit so a reused panel starts with an active button, and destroys the timer
        // so no tick touches the controls after teardown.
        m_Btn_Submit.interactable = true;
        if (m_Timer != null)
        {
            m_Timer.Destroy();
            m_Timer = null;
        }
    }

    //点击提交
    private void OnClickSubmit()
    {
        // Only an empty code is rejected, and the callback receives the text before Close runs.
        if (string.IsNullOrEmpty(m_ITxt_CodeNumber.text))
        {
            Manager<NotifyManager>.Instance.Tip("验证码不能为空");
            return;
        }
        m_SubmitCallback?.Invoke(this.m_ITxt_CodeNumber.text);
        Close();
    }

    //获取验证码
    private void OnClickGetCode()
    {
        // Requires exactly 11 characters and LoginManager's mobile validator; the button stays
        // disabled until OnTelCodeCallback re-enables it.
        if (m_ITxt_PhoneNumber.text.Length == 11 && Manager<LoginManager>.Instance.ValidateMobileNumber(m_ITxt_PhoneNumber.text))
        {
            Manager<NetManager>.Instance.SendCode(MessageCode.SCRW, m_ITxt_PhoneNumber.text, "", OnTelCodeCallback);
            m_Btn_GetCode.interactable = false;
        }
        else
            Manager<NotifyManager>.Instance.Tip("非法的手机号码");
    }

    //验证码回调
    private void OnTelCodeCallback(bool flg, string json)
    {
        // Re-enabled first, so a failed request or a state of "0" allows another try.
        m_Btn_GetCode.interactable = true;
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
                // On state "1" the number and an expiry 60 seconds ahead are stored, and OnShow
                // and OnTimeCall read these to drive the countdown.
                Manager<NetManager>.Instance.SetTel(MessageCode.SCRW, m_ITxt_PhoneNumber.text);
                Manager<NetManager>.Instance.SetTelCodeTime(m_ITxt_PhoneNumber.text, MessageCode.SCRW, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60);
                m_ITxt_PhoneNumber.interactable = false;
                m_Btn_GetCode.interactable = false;
                m_Btn_GetCode.Title.text = "重新获取(60)";
                m_Timer.ReStart();
            }
        }
    }

    //获取验证码倒计时
    private void OnTimeCall()
    {
        string tel = Manager<NetManager>.Instance.GetTel(MessageCode.SCRW);
        long lastTiem = Manager<NetManager>.Instance.GetTelCodeTime(tel, MessageCode.SCRW);
        // Remaining seconds minus one: an expiry 10 seconds ahead shows 9, and once the expiry has
        // passed the result is negative, so the controls unlock, the label returns to its default
        // and the timer stops.
        long timer = lastTiem - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        --timer;
        if (timer < 0)
        {
            m_ITxt_PhoneNumber.interactable = true;
            m_Btn_GetCode.interactable = true;
            m_Btn_GetCode.Title.text = "获取验证码";
            m_Timer.Stop();
        }
        else
        {
            m_Btn_GetCode.Title.text = $"重新获取({timer})";
            // Each tick locks the phone box and button again, so they stay disabled for as long as
            // the cooldown lasts.
            m_ITxt_PhoneNumber.interactable = false;
            m_Btn_GetCode.interactable = false;
        }
    }
}
