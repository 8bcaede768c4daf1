/*
 * Drives a login panel with two modes, password login and SMS code login, using seventeen
 * references taken by position from a ReferenceCollector. InitGeneralObjects assigns those
 * references and then runs OnInit, which wires listeners, restores the saved account list once per
 * process, creates the countdown timer and schedules a LOGIN_PANEL event. ClearGeneralObjects
 * undoes this through OnClear. Both modes share fullPhoneNumber and m_phoneNumCanUse: the input
 * fields show a masked number while fullPhoneNumber holds the real one. A login request goes
 * through NetManager.LoginGetToken, and on success OnLoginCallback rebuilds the server and role
 * lists, rewrites the encrypted account file and dispatches the route and close events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

/// <summary>
/// 登录模块
/// </summary>
public class Com_Login : IUIGeneral
{
    /// <summary>
    /// 资源路径（String）
    /// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/com_login.prefab";

    /// <summary>
    /// 本地账号文件加密密钥
    /// </summary>
    private const string AccountFileKey = "YOUR_ACCOUNT_FILE_KEY";

    #region UI组件

    /// <summary>
    /// UI组件集合
    /// </summary>
    public ReferenceCollector collector;

    /// <summary>
    /// 手机号登录
    /// </summary>
    public CustomToggle m_UTog_Phone;
    
    /// <summary>
    /// 验证码登录
    /// </summary>
    public CustomToggle m_UTog_Code;

    /// <summary>
    /// 手机号登录面板
    /// </summary>
    public GameObject m_Obj_PhoneLogin;

    /// <summary>
    /// 手机号输入框
    /// </summary>
    public TMP_InputField m_ITxt_PhoneAccount;

    /// <summary>
    /// 密码输入框
    /// </summary>
    public TMP_InputField m_ITxt_PhonePasswd;
    
    /// <summary>
    /// 验证码登录面板
    /// </summary>
    public GameObject m_Obj_MessageLogin;
    
    /// <summary>
    /// 验证码手机号输入框
    /// </summary>
    public TMP_InputField m_ITxt_MessageAccount;

    /// <summary>
    /// 验证码输入框
    /// </summary>
    public TMP_InputField m_ITxt_MessagePasswd;

    /// <summary>
    /// 获取验证码
    /// </summary>
    public CustomButton m_Btn_MessageCode;

    /// <summary>
    /// 获取验证码
    /// </summary>
    public TextMeshProUGUI m_Txt_GetCode;

    /// <summary>
    /// 验证码有效计时器
    /// </summary>
    public TextMeshProUGUI m_Txt_Countdown;

    /// <summary>
    /// 已阅读并同意以下选项
    /// </summary>
    public CustomToggle m_UTog_ReadAgree;

    /// <summary>
    /// 进入游戏
    /// </summary>
    public CustomButton m_Btn_Login;

    /// <summary>
    /// 立即注册
    /// </summary>
    public CustomButton m_Btn_Register;

    /// <summary>
    /// 忘记密码
    /// </summary>
    public CustomButton m_Btn_ForgotPassword;

    /// <summary>
    /// 查看本地账户下拉列表
    /// </summary>
    public CustomButton m_Btn_AccountPulldown;
    
    /// <summary>
    /// 本地账号列表
    /// </summary>
    public UnityEngine.UI.ScrollRect m_URollv_Account;
    #endregion

    /// <summary>
    /// 延时调用id
    /// </summary>
    private int m_Timeid;

    /// <summary>
    /// 验证码倒计时计时器
    /// </summary>
    private Timer m_Timer;

    /// <summary>
    /// 当前登录方式
    /// </summary>
    private LoginType m_LoginType;

    /// <summary>
    /// 账号列表子项缓存
    /// </summary>
    private Dictionary<int, Com_LoginAccount> m_ItemPool;

    /// <summary>
    /// 账号列表
    /// </summary>
    private SuperScrollView.LoopListView2 m_LoopListView;

    /// <summary>
    /// 是否已加载本地账号信息
    /// </summary>
    private static bool s_HasLoadRecordAccountInfo;

    /// <summary>
    /// 手机号是否可用
    /// </summary>
    private bool m_phoneNumCanUse;

    /// <summary>
    /// 完整手机号
    /// </summary>
    private string fullPhoneNumber;

    /// <summary>
    /// 初始化
    /// </summary>
    private void OnInit()
    {
        // The pool maps each list item's hash code to its Com_LoginAccount wrapper, so
        // OnGetItemByIndex builds a wrapper only the first time it sees an item object; OnClear
        // releases the pool and sets it to null.
        m_ItemPool = new Dictionary<int, Com_LoginAccount>();

        m_Btn_Login.onClick.AddListener(OnClicklogin);
        m_Btn_Register.onClick.AddListener(OnClickSignin);
        m_Btn_ForgotPassword.onClick.AddListener(OnClickForgot);
        m_Btn_MessageCode.onClick.AddListener(OnClickGetCode);
        
        // The list starts with zero entries. RefreshAccountList sets the real count when the
        // pulldown opens, and OnGetItemByIndex fills each item.
        m_LoopListView = m_URollv_Account.GetComponent<SuperScrollView.LoopListView2>();
        m_LoopListView.InitListView(0, OnGetItemByIndex);
        
        m_ITxt_PhoneAccount.onValueChanged.AddListener(OnValueChangedPhoneAccount);
        m_ITxt_MessageAccount.onValueChanged.AddListener(OnValueChageMessageAccount);
        m_UTog_Phone.onValueChanged.AddListener(OnClickPhoneLogin);
        m_UTog_Code.onValueChanged.AddListener(OnClickMessageLogin);
        m_Btn_AccountPulldown.onClick.AddListener(OnClickAccountPulldownCallback);
        // Both account fields share the select and end-edit handlers, which switch both fields
        // together between the masked and the full number.
        m_ITxt_PhoneAccount.onEndEdit.AddListener(OnInputFieldEndEdit);
        m_ITxt_PhoneAccount.onSelect.AddListener(OnInputFieldSelected);
        m_ITxt_MessageAccount.onEndEdit.AddListener(OnInputFieldEndEdit);
        m_ITxt_MessageAccount.onSelect.AddListener(OnInputFieldSelected);
        
        //加载账号信息
        LoadRecordAccountInfo();

        //初始化默认选项
        m_UTog_Phone.IsOn = true;
        m_UTog_ReadAgree.IsOn = true;
        
        // One timer is created per panel and reused. OnTelCodeCallback restarts it after a code is
        // sent, and OnTimeCall stops it once the stored expiry has passed.
        m_Timer    = Timer.Create(OnTimeCall, 1f, -1, true, 1f);
        
        // A nonzero m_Timeid means a delayed call is still pending; it is cancelled so only one
        // LOGIN_PANEL dispatch is queued.
        if (this.m_Timeid != 0)
        {
            Timer.KillInvoke(this.m_Timeid);
        }
        
        this.m_Timeid = Timer.AddTimeInvoke(1f, () =>
        {
            // Resetting the id before dispatching marks the call as finished, so OnClear does not
            // try to kill an invoke that has already run.
            this.m_Timeid = 0;
            
            Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_PANEL, null);
        });
    }

    /// <summary>
    /// 清理组件
    /// </summary>
    private void OnClear()
    {
        // Each pooled wrapper releases its own references before the pool is dropped. After this
        // m_ItemPool is null, so InitGeneralObjects must run again before the list can be used.
        foreach (var item in m_ItemPool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemPool.Clear();
        m_ItemPool = null;
        
        if (this.m_Timeid != 0)
        {
            Timer.KillInvoke(this.m_Timeid);
        }
        this.m_Timeid = 0;
        
        // The countdown timer is stopped, destroyed and set to null here, so any later OnTimeCall
        // or ReStart needs a fresh OnInit.
        m_Timer.Stop();
        m_Timer.Destroy();
        m_Timer = null;
    }

    /// <summary>
    /// 获取资源路径
    /// </summary>
    /// <returns>资源路径</returns>
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    /// <param name="collectorObj">UI组件集合对象</param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is initialised and OnInit never runs.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    /// <param name="collector">UI组件集合</param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // These indices must match the order of ReferenceMap in the prefab. A wrong type in any
        // slot leaves that field null through the as cast, and the failure shows up later when
        // OnInit adds listeners.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_UTog_Phone = objs[0] as CustomToggle;
        m_UTog_Code = objs[1] as CustomToggle;
        m_Obj_PhoneLogin = objs[2] as GameObject;
        m_ITxt_PhoneAccount = objs[3] as TMP_InputField;
        m_ITxt_PhonePasswd = objs[4] as TMP_InputField;
        m_Obj_MessageLogin = objs[5] as GameObject;
        m_ITxt_MessageAccount = objs[6] as TMP_InputField;
        m_ITxt_MessagePasswd = objs[7] as TMP_InputField;
        m_Btn_MessageCode = objs[8] as CustomButton;
        m_Txt_GetCode = objs[9] as TextMeshProUGUI;
        m_Txt_Countdown = objs[10] as TextMeshProUGUI;
        m_UTog_ReadAgree = objs[11] as CustomToggle;
        m_Btn_Login = objs[12] as CustomButton;
        m_Btn_Register = objs[13] as CustomButton;
        m_Btn_ForgotPassword = objs[14] as CustomButton;
        m_Btn_AccountPulldown = objs[15] as CustomButton;
        m_URollv_Account = objs[16] as UnityEngine.UI.ScrollRect;

        // OnInit runs last because it adds listeners to the fields assigned above.
        OnInit();
    }

    /// <summary>
    /// 清理组件
    /// </summary>
    public void ClearGeneralObjects()
    {
        // OnClear runs first because it still needs the timer and the pool before the references
        // are dropped.
        OnClear();

        collector = null;
        m_UTog_Phone = null;
        m_UTog_Code = null;
        m_Obj_PhoneLogin = null;
        m_ITxt_PhoneAccount = null;
        m_ITxt_PhonePasswd = null;
        m_Obj_MessageLogin = null;
        m_ITxt_MessageAccount = null;
        m_ITxt_MessagePasswd = null;
        m_Btn_MessageCode = null;
        m_Txt_GetCode = null;
        m_Txt_Countdown = null;
        m_UTog_ReadAgree = null;
        m_Btn_Login = null;
        m_Btn_Register = null;
        m_Btn_ForgotPassword = null;
        m_Btn_AccountPulldown = null;
        m_URollv_Account = null;
    }

    /// <summary>
    /// 点击账号列表以外区域时关闭账号列表
    /// </summary>
    public void Update()
    {
        // The list closes on a left-button press only when the press lands outside both the list
        // and the pulldown button. The button is excluded so that its own click handler alone
        // decides whether the list toggles.
        if (m_URollv_Account.gameObject.activeSelf && Input.GetMouseButtonDown(0)
            && !RectTransformUtility.RectangleContainsScreenPoint(m_URollv_Account.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera)
            && !RectTransformUtility.RectangleContainsScreenPoint(m_Btn_AccountPulldown.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
        {
            m_URollv_Account.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 验证码倒计时
    /// </summary>
    private void OnTimeCall()
    {
        string tel = Manager<NetManager>.Instance.GetTel(MessageCode.YZDL);
        // The remaining time is the expiry that NetManager stored for the last number a code was
        // sent to, minus the current Unix time in seconds, then one less. With the expiry 60
        // seconds ahead, the label shows 59.
        long remain = Manager<NetManager>.Instance.GetTelCodeTime(tel, MessageCode.YZDL) - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        remain--;
        // Once the expiry is reached, remain drops to -1. The account field, code field and
        // request button then become usable again, the request label returns, and the timer stops
        // until the next code is sent.
        if (remain < 0)
        {
            m_ITxt_MessageAccount.interactable = true;
            m_ITxt_MessagePasswd.interactable = true;
            m_Btn_MessageCode.interactable = true;
            m_Txt_GetCode.gameObject.SetActive(true);
            m_Txt_Countdown.gameObject.SetActive(false);
            m_Timer.Stop();
            return;
        }

        m_Txt_GetCode.gameObject.SetActive(false);
        m_Txt_Countdown.gameObject.SetActive(true);
        // The label is refreshed on every tick while remain is zero or more.
        m_Txt_Countdown.text = $"重新获取({remain})";
    }

    /// <summary>
    /// 立即注册
    /// </summary>
    private void OnClickSignin()
    {
        Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_REGISTER, null);
    }

    /// <summary>
    /// 获取验证码
    /// </summary>
    private void OnClickGetCode()
    {
        // The flag reflects whichever account field changed last. The code is sent to
        // fullPhoneNumber, not to the masked text shown in the field.
        if (m_phoneNumCanUse)
        {
            Manager<NetManager>.Instance.SendCode(MessageCode.YZDL, fullPhoneNumber, "", OnTelCodeCallback);
            return;
        }

        Manager<NotifyManager>.Instance.Tip("手机号格式不正确");
    }

    /// <summary>
    /// 获取验证码回调
    /// </summary>
    private void OnTelCodeCallback(bool flg, string json)
    {
        // The button is re-enabled on every reply; a state of 1 disables it again below for the
        // countdown.
        m_Btn_MessageCode.interactable = true;
        if (flg)
        {
            // The reply is read as a flat string dictionary. State 0 shows the server message,
            // state 1 starts the countdown, and any other state or a failed request does nothing
            // more.
            var result = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            if (result["state"].Equals("0"))
            {
                Manager<NotifyManager>.Instance.Tip(result["msg"]);
                return;
            }

            if (result["state"].Equals("1"))
            {
                Manager<NotifyManager>.Instance.Tip(result["msg"]);
                Manager<NetManager>.Instance.SetTel(MessageCode.YZDL, fullPhoneNumber);
                // The expiry is stored as now plus 60 seconds in Unix time, which is the value
                // OnTimeCall counts down against.
                Manager<NetManager>.Instance.SetTelCodeTime(fullPhoneNumber, MessageCode.YZDL, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60);
                m_ITxt_MessageAccount.interactable = false;
                m_Btn_MessageCode.interactable = false;
                m_Txt_GetCode.gameObject.SetActive(false);
                m_Txt_Countdown.gameObject.SetActive(true);
                m_Txt_Countdown.text = "重新获取(60)";
                // The label starts at 60, and the restarted timer replaces it with the computed
                // remainder on its next tick.
                m_Timer.ReStart();
            }
        }
    }

    /// <summary>
    /// 验证码手机号输入变化
    /// </summary>
    private void OnValueChageMessageAccount(string str)
    {
        // Only the length is checked, so any 11-character text counts as usable. A masked number
        // also has 11 characters, so masking the field keeps the flag true.
        if (str.Length == 11)
        {
            m_phoneNumCanUse = true;
            return;
        }

        m_phoneNumCanUse = false;
    }

    /// <summary>
    /// 手机号输入变化
    /// </summary>
    private void OnValueChangedPhoneAccount(string str)
    {
        // This follows the same rule as the code-login field, and both fields write the same flag.
        if (str.Length == 11)
        {
            m_phoneNumCanUse = true;
            return;
        }

        m_phoneNumCanUse = false;
    }

    /// <summary>
    /// 忘记密码
    /// </summary>
    private void OnClickForgot()
    {
        Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_CHANGE_PASSWD, null);
    }

    /// <summary>
    /// 切换到验证码登录
    /// </summary>
    private void OnClickMessageLogin(bool ison)
    {
        if (ison)
        {
            // Switching to code login clears both code-login fields and shows the stored account
            // masked. fullPhoneNumber is not updated here and keeps its last value.
            m_Obj_MessageLogin.SetActive(true);
            m_Obj_PhoneLogin.SetActive(false);
            m_ITxt_MessageAccount.text = m_ITxt_MessagePasswd.text = string.Empty;
            m_ITxt_MessageAccount.text = MaskPhoneNumber(PlayerDataHolder.account);
            m_LoginType = LoginType.Message;

            if (!string.IsNullOrEmpty(m_ITxt_MessagePasswd.text) && m_ITxt_MessagePasswd.text.Length == 11)
            {
                if (Manager<NetManager>.Instance.GetTelCodeTime(m_ITxt_MessagePasswd.text, MessageCode.YZDL) - DateTimeOffset.UtcNow.ToUnixTimeSeconds() > 0)
                {
                    m_ITxt_MessagePasswd.interactable = false;
                    m_Btn_MessageCode.interactable = false;
                    m_Btn_MessageCode.gameObject.SetActive(true);
                    m_Txt_GetCode.gameObject.SetActive(false);
                    m_Txt_Countdown.gameObject.SetActive(true);
                    m_Txt_Countdown.text = "重新获取(60)";
                    m_Timer.ReStart();
                }
            }
        }
    }

    /// <summary>
    /// 切换到手机号密码登录
    /// </summary>
    public void OnClickPhoneLogin(bool ison)
    {
        if (ison)
        {
            // Passing through OnInputFieldEndEdit sets fullPhoneNumber to the stored account and
            // masks both fields when it has 11 characters. The stored password is filled in
            // unchanged.
            m_Obj_PhoneLogin.SetActive(true);
            m_Obj_MessageLogin.SetActive(false);
            OnInputFieldEndEdit(PlayerDataHolder.account);
            m_ITxt_PhonePasswd.text = PlayerDataHolder.password;
            m_LoginType = LoginType.Phone;
        }
    }

    /// <summary>
    /// 选中输入框时显示完整手机号
    /// </summary>
    private void OnInputFieldSelected(string str)
    {
        // On focus both fields show the full number, so the user edits the real digits rather than
        // the masked text.
        m_ITxt_PhoneAccount.text = fullPhoneNumber;
        m_ITxt_MessageAccount.text = fullPhoneNumber;
    }

    /// <summary>
    /// 手机号打码显示
    /// </summary>
    private string MaskPhoneNumber(string phoneNumber)
    {
        // A null input gives an empty string, and anything shorter than eight characters is
        // returned unchanged.
        if (phoneNumber == null)
        {
            return string.Empty;
        }

        if (phoneNumber.Length < 8)
        {
            return phoneNumber;
        }

        // Characters 0 to 2 and everything from position 8 on are kept, with five asterisks
        // between them, so "12345678901" becomes "123*****901". A ten-character input keeps only
        // two tail characters.
        return phoneNumber.Substring(0, 3) + "*****" + phoneNumber.Substring(8);
    }

    /// <summary>
    /// 输入结束时记录完整手机号并打码显示
    /// </summary>
    private void OnInputFieldEndEdit(string str)
    {
        // The raw text is stored even when it is not 11 characters long. Only an 11-character
        // value is masked, and an empty string clears the stored number without touching the
        // fields.
        fullPhoneNumber = str;
        if (!string.IsNullOrEmpty(fullPhoneNumber) && fullPhoneNumber.Length == 11)
        {
            string masked = MaskPhoneNumber(fullPhoneNumber);
            m_ITxt_PhoneAccount.text = masked;
            m_ITxt_MessageAccount.text = masked;
        }
    }

    /// <summary>
    /// 获取账号列表子项
    /// </summary>
    private SuperScrollView.LoopListViewItem2 OnGetItemByIndex(SuperScrollView.LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }

        SuperScrollView.LoopListViewItem2 item = listView.NewListViewItem("Com_LoginAccount");
        // The item object's hash code keys the pool, so a recycled item reuses its wrapper, and
        // the top-center anchors and pivot are set only once per item object.
        int hashCode = item.GetHashCode();
        Com_LoginAccount accountItem;
        if (!m_ItemPool.ContainsKey(hashCode))
        {
            accountItem = new Com_LoginAccount();
            accountItem.InitGeneralObjects(item.gameObject);
            m_ItemPool.Add(hashCode, accountItem);
            item.CachedRectTransform.anchorMin = new Vector2(0.5f, 1f);
            item.CachedRectTransform.anchorMax = new Vector2(0.5f, 1f);
            item.CachedRectTransform.pivot = new Vector2(0.5f, 1f);
        }
        else
        {
            accountItem = m_ItemPool[hashCode];
        }

        // Callbacks and data are set on every call because a recycled item may now show a
        // different account. The index must be within PlayerDataHolder.Accounts.
        accountItem.SetSelectCallback(OnClickAccountItemCallback, OnClickDeleteItemCallback);
        accountItem.SetData(PlayerDataHolder.Accounts[index].phone);
        return item;
    }

    /// <summary>
    /// 账号密码输入框登录
    /// </summary>
    public void OnClicklogin()
    {
        // Nothing is sent unless the agreement toggle is on.
        if (!m_UTog_ReadAgree.IsOn)
        {
            Manager<NotifyManager>.Instance.Tip("请阅读并同意《用户协议》和《隐私政策》");
            return;
        }

        switch (m_LoginType)
        {
            case LoginType.Phone:
                // Password mode checks fullPhoneNumber, not the masked field text, together with
                // the password field.
                if (string.IsNullOrWhiteSpace(fullPhoneNumber) ||  string.IsNullOrWhiteSpace(m_ITxt_PhonePasswd.text))
                {
                    Manager<NotifyManager>.Instance.Tip("账号名或密码不能为空");
                    return;
                }

                if (!m_phoneNumCanUse)
                {
                    Manager<NotifyManager>.Instance.Tip("手机号格式不正确");
                    return;
                }

                // The credentials go into PlayerDataHolder before the request, so that a
                // successful reply can save them through WriteRecordAccountInfo.
                PlayerDataHolder.account = fullPhoneNumber;
                PlayerDataHolder.password = m_ITxt_PhonePasswd.text;
                
                Manager<NetManager>.Instance.LoginGetToken("login", fullPhoneNumber, m_ITxt_PhonePasswd.text, OnLoginCallback);
                break;
            case LoginType.Message:
                // Code mode checks the displayed account text, which may be masked, while the
                // request itself uses fullPhoneNumber.
                if (string.IsNullOrWhiteSpace(m_ITxt_MessageAccount.text) ||  string.IsNullOrWhiteSpace(m_ITxt_MessagePasswd.text))
                {
                    Manager<NotifyManager>.Instance.Tip("账号名或验证码不能为空");
                    return;
                }

                if (!m_phoneNumCanUse)
                {
                    Manager<NotifyManager>.Instance.Tip("手机号格式不正确");
                    return;
                }
                
                PlayerDataHolder.account = fullPhoneNumber;
                // The stored password is emptied for code logins, so the saved record for this
                // number carries an empty password.
                PlayerDataHolder.password = string.Empty;
                
                // The account record is written before the request is sent, and written again in
                // OnLoginCallback on success.
                WriteRecordAccountInfo();
                Manager<NetManager>.Instance.LoginGetToken("logincode", fullPhoneNumber, m_ITxt_MessagePasswd.text, OnLoginCallback);
                break;
            default:
                break;
        }
    }
    
    #region 本地账号记录

    /// <summary>
    /// 保存记录账户的文件路径
    /// </summary>
    private static string m_AccountFilePath;
    /// <summary>
    /// 加载账户信息(仅首次加载)
    /// </summary>
    private void LoadRecordAccountInfo()
    {
        // The static flag limits loading to once per process. This also means m_AccountFilePath,
        // which WriteRecordAccountInfo needs, is set only by the first call.
        if (s_HasLoadRecordAccountInfo)
        {
            return;
        }
        
        m_AccountFilePath = Path.Combine(Application.persistentDataPath, "accountEx");
        // The list is created even when no file exists, so later code can add to it and the list
        // view can read its count.
        PlayerDataHolder.Accounts ??= new();
        if (File.Exists(m_AccountFilePath))
        {
            string str = XXTEA1.DecryptToString(File.ReadAllBytes(m_AccountFilePath), AccountFileKey);

            // The decrypted text is a series of "phone,password,time;" records. Any piece that
            // does not split into exactly three fields is skipped, such as the empty piece after
            // the final semicolon, so a phone or password must not contain a comma or semicolon to
            // load back.
            string[] items = str.Split(';');
            if (items.Length != 0)
            {
                for (var i = 0; i < items.Length; i++)
                {
                    var infos = items[i].Split(',');
                    if (infos.Length == 3)
                    {
                        var accountData = new AccountData();
                        accountData.phone = infos[0];
                        accountData.passwd = infos[1];
                        accountData.time = infos[2].ToUInt();
                        PlayerDataHolder.Accounts.Add(accountData);
                    }
                }
            }

            // The account saved by the last successful login is restored with its stored password
            // when FindAccount still finds it in the list.
            var lastLoginAccount = PlayerPrefs.GetString("LastLoginAccount", "");
            if (!string.IsNullOrEmpty(lastLoginAccount))
            {
                var idx = Manager<LoginManager>.Instance.FindAccount(lastLoginAccount);
                if (idx != -1)
                {
                    PlayerDataHolder.account = lastLoginAccount;
                    PlayerDataHolder.password = PlayerDataHolder.Accounts[idx].passwd;
                }
                else
                {
                    if (PlayerDataHolder.Accounts.Count > 1)
                    {
                        PlayerDataHolder.account = PlayerDataHolder.Accounts[0].phone;
                        PlayerDataHolder.password = PlayerDataHolder.Accounts[0].passwd;
                    }
                }
            }
          
        }

        // The flag is set whether or not the file existed.
        s_HasLoadRecordAccountInfo = true;
    }

    /// <summary>
    /// 记录当前登录账户(账户、密码)
    /// </summary>
    private void WriteRecordAccountInfo()
    {
        // An empty current account skips UpAccount, but the whole list is still rewritten.
        if (!string.IsNullOrEmpty(PlayerDataHolder.account))
        {
            Manager<LoginManager>.Instance.UpAccount(PlayerDataHolder.account, PlayerDataHolder.password);
        }
        
        string str = string.Empty;
        // Each account becomes "phone,password,time;", so two accounts give "a,p,1;b,q,2;", the
        // format that LoadRecordAccountInfo splits apart again.
        for (int i = 0; i < PlayerDataHolder.Accounts.Count; i++)
        {
            var accountData = PlayerDataHolder.Accounts[i];
            str += $"{accountData.phone},{accountData.passwd},{accountData.time};";
        }

        // The whole file is replaced with the encrypted UTF-8 bytes, using the same key as
        // loading.
        byte[] datas = XXTEA1.Encrypt(System.Text.Encoding.UTF8.GetBytes(str), AccountFileKey);
        File.WriteAllBytes(m_AccountFilePath, datas);
    }

    #endregion
    
    /// <summary>
    ///请求账号登录回调
    /// </summary>
    private void OnLoginCallback(bool flg, string json)
    {
        // The loading state is closed first on every reply, whether the request succeeded or not.
        Manager<LoginManager>.Instance.CloseLoading();
        if (flg)
        {
            // The account is saved as the last login as soon as the request itself succeeds,
            // before the reply body is checked.
            PlayerPrefs.SetString("LastLoginAccount", PlayerDataHolder.account);
            
            SignInState signInState = null;
            try
            {
                // A body that does not parse as SignInState shows a contact-support tip and stops;
                // a null result stops silently.
                signInState = JsonConvert.DeserializeObject<SignInState>(json);
            }
            catch
            {
                Manager<NotifyManager>.Instance.Tip("请联系客服");
                Manager<LoginManager>.Instance.CloseLoading();
                return;
            }
            
            if (null == signInState) return;
            
            // State 0 means the server refused the login, and only its message is shown; other
            // states continue.
            if (signInState.state == 0)
            {
                Manager<LoginManager>.Instance.CloseLoading();
                Manager<NotifyManager>.Instance.Tip(signInState.msg);
            }
            else
            {
                // The first server group must exist, and a zero gate port there stops the login
                // before any data is stored.
                if (signInState.server[0].gate_port == 0)
                {
                    Manager<NotifyManager>.Instance.Tip("未获取到端口信息，请联系客服");
                    Manager<LoginManager>.Instance.CloseLoading();
                    return;
                }
                
                // Only state 1 builds the session; any other nonzero state with a valid port does
                // nothing more.
                if (signInState.state == 1)
                {
                    // Roles are sorted by regtime, so the account role list is filled in that
                    // order.
                    signInState.role = signInState.role.OrderBy(r => r.regtime).ToArray();
                    DataCenterHotfix.serverList = new GameServerList();
                    DataCenterHotfix.serverList.ListServer = new List<GameServerGroupInfo>();
                    foreach (var server in signInState.server)
                    {
                        var groupInfo = new GameServerGroupInfo()
                        {
                            GroupId = server.id,
                            GroupName = server.name,
                            GatePort = server.gate_port
                        };

                        // Each group's lines are copied into GameServerInfo entries that also
                        // carry the group's name.
                        groupInfo.Servers = new List<GameServerInfo>();

                        foreach (var line in server.list)
                        {
                            var serverInfo = new GameServerInfo()
                            {
                                serverid = line.id,
                                name = line.name,
                                yunCengGroup = server.name,
                                hot = line.type,
                                host = line.ip,
                                port = line.port,
                                mobiFlag = line.mobi
                            };

                            groupInfo.Servers.Add(serverInfo);
                        }

                        // Each line entry gets its position inside its group as index, and each
                        // group gets its position in the list just below, so indices follow the
                        // server's order.
                        for (var idx = 0; idx < groupInfo.Servers.Count; idx++)
                        {
                            groupInfo.Servers[idx].index = idx;
                        }

                        DataCenterHotfix.serverList.ListServer.Add(groupInfo);
                    }

                    for (var idx = 0; idx < DataCenterHotfix.serverList.ListServer.Count; idx++)
                    {
                        DataCenterHotfix.serverList.ListServer[idx].index = idx;
                    }
                    
                    // When ZoneId is above 100, CreateInternalServerData appends an extra group
                    // after the indexing loop, so that group keeps its own index of 999.
                    if (Manager<NetManager>.Instance.ZoneId > 100)
                    {
                        CreateInternalServerData();
                    }
                    
                    // The role list is rebuilt from scratch on each successful login.
                    DataCenterHotfix.Instance.Account.Clear();
                    foreach (var role in signInState.role)
                    {
                        if (role.deleteTime > 0)
                        {
                            // A positive deleteTime is shifted by the current Unix time, so 3600
                            // received now becomes now plus 3600; zero or negative values pass
                            // unchanged.
                            long curTimeSeconds = ((DateTimeOffset)DateTime.UtcNow).ToUnixTimeSeconds();
                            role.deleteTime += (int)curTimeSeconds;
                        }
                        
                        DataCenterHotfix.Instance.Account.Add(role);
                    }
                    
                    // The account list is saved only after the server data has been built.
                    WriteRecordAccountInfo();
                    
                    // The route event is dispatched first, then the connect packet is prepared
                    // with the account and the returned token, and the login panel is closed last.
                    Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.SHOW_ROUTE, null);
                    
                    EncryptionManager.Instance.InitConnectPacket(PlayerDataHolder.account, signInState.token, Manager<LoginManager>.Instance.ProtoIds);
                    
                    Manager<LoginManager>.Instance.OnEvent.Dispatch(LOGIN_TYPE_EVENT.CLOSE_LOGIN, null);
                }
            }
        }
    }

    /// <summary>
    /// 打开或关闭本地账号列表
    /// </summary>
    private void OnClickAccountPulldownCallback()
    {
        // The button toggles the list, and the data is refreshed only when the list opens.
        var isActive = m_URollv_Account.gameObject.activeSelf;
        if (isActive)
        {
           m_URollv_Account.gameObject.SetActive(false);
           return;
        }
        
        m_URollv_Account.gameObject.SetActive(true);
        RefreshAccountList();
    }
    
    /// <summary>
    /// 刷新账号列表
    /// </summary>
    private void RefreshAccountList()
    {
        // The item count follows PlayerDataHolder.Accounts, so changes to that list show only
        // after this runs.
        m_LoopListView.SetListItemCount(PlayerDataHolder.Accounts.Count, true);
        m_LoopListView.RefreshAllShownItem();
    }
    
    // 点击子物体选中账号并关闭账号列表
    private void OnClickAccountItemCallback(string account)
    {
        // Both modes set the displayed number and the current account, then take the stored
        // password from the saved record, or clear it when FindAccount returns -1. Only password
        // mode also puts the password in the password field.
        switch (m_LoginType)
        {
            case LoginType.Phone:
                OnInputFieldEndEdit(account);
                PlayerDataHolder.account = account;
                int targetIdx = Manager<LoginManager>.Instance.FindAccount(account);
                if (targetIdx > -1)
                {
                    PlayerDataHolder.password = m_ITxt_PhonePasswd.text = PlayerDataHolder.Accounts[targetIdx].passwd;
                }
                else
                {
                    PlayerDataHolder.password = m_ITxt_PhonePasswd.text = string.Empty;
                }
                break;
            case LoginType.Message:
                OnInputFieldEndEdit(account);
                PlayerDataHolder.account = account;
                int messageTargetIdx = Manager<LoginManager>.Instance.FindAccount(account);
                if (messageTargetIdx > -1)
                {
                    PlayerDataHolder.password = PlayerDataHolder.Accounts[messageTargetIdx].passwd;
                }
                else
                {
                    PlayerDataHolder.password = string.Empty;
                }
                break;
            default:
                break;
        }
        
        CloceAccountlist();
    }
    
    /// <summary>
    /// 点击删除账号
    /// </summary>
    /// <param name="account"></param>
    private void OnClickDeleteItemCallback(string account)
    {
        // If the account is missing, the list is unchanged, but the file is still rewritten and
        // the list refreshed.
        var index = Manager<LoginManager>.Instance.FindAccount(account);
        if (index != -1)
        {
            PlayerDataHolder.Accounts.RemoveAt(index);
        }

        // Deleting the current account clears the stored credentials and every field.
        // OnInputFieldEndEdit with an empty string also empties fullPhoneNumber.
        if (PlayerDataHolder.account == account)
        {
            PlayerDataHolder.account = string.Empty;
            PlayerDataHolder.password = string.Empty;
            OnInputFieldEndEdit("");
            m_ITxt_PhonePasswd.text = string.Empty;
            m_ITxt_MessageAccount.text = m_ITxt_MessagePasswd.text = string.Empty;
        }

        WriteRecordAccountInfo();
        RefreshAccountList();
    }
    
    /// <summary>
    /// 关闭账号选择列表
    /// </summary>
    private void CloceAccountlist()
    {
        m_URollv_Account.gameObject.SetActive(false);
    }

    /// <summary>
    /// 内部账号服务器
    /// </summary>
    private void CreateInternalServerData()
    {
        // The selection is read from PlayerPrefs under a key built by FileUtil.GetStrMd5 from
        // Application.dataPath. Only the values 1, 2, 8, 9, 12 and 13 choose a port list; any
        // other value, including the default 0, adds nothing.
        var value = PlayerPrefs.GetInt(FileUtil.GetStrMd5(Application.dataPath, true) + "_connect_select_server");
        int[] array;
        if (value == 1)
        {
            array = new[] { 61605, 61606, 61607 };
        }
        else if (value == 2)
        {
            array = new[] { 61536, 61537, 61538, 61539, 61540 };
        }
        else if (value == 8)
        {
            array = new[] { 63600, 63601, 63602, 63603, 63604, 63605 };
        }
        else if (value == 9)
        {
            array = new[] { 61541, 61542 };
        }
        else if (value == 12)
        {
            array = new[] { 63864, 63865, 63866, 63867, 63868 };
        }
        else if (value == 13)
        {
            array = new[] { 63851, 63852, 63853, 63854, 63855 };
        }
        else
        {
            return;
        }

        GameServerGroupInfo groupInfo = new GameServerGroupInfo()
        {
            GroupId = 999,
            GroupName = "内部线路"
        };
        
        groupInfo.Servers = new List<GameServerInfo>();
        
        // Each port becomes one line whose serverid is its position and whose name counts from 1,
        // so three ports give ids 0 to 2 named 1 to 3 with the suffix.
        for (int idx = 0; idx < array.Length; idx++)
        {
            var line = idx;
            var str = "线";
            var serverInfo = new GameServerInfo()
            {
                serverid = line,
                name = $"{line + 1}{str}",
                yunCengGroup = "内部线路",
                hot = 1,
                host = "192.168.111.198",
                port = array[line],
                mobiFlag = 1
            };
            groupInfo.Servers.Add(serverInfo);
        }

        // The group index is fixed at 999 rather than set to its position in the list.
        groupInfo.index = 999;

        DataCenterHotfix.serverList.ListServer.Add(groupInfo);
    }

    /// <summary>
    /// 登录方式
    /// </summary>
    private enum LoginType
    {
        /// <summary>
        /// Phone is the zero value, so m_LoginType starts in password mode before any toggle fires.
        /// </summary>
        Phone = 0,
        Message = 1,
    }
}
