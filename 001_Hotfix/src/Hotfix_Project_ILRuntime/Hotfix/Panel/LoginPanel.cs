/*
 * Runs the login screen, whose login, register and change-password subviews are switched by
 * LoginManager events. OnShow clears the client login flag, stops the LoginManager stopwatch,
 * wires the buttons, shows the asset version and plays an entrance tween. The m_Tran_QQUrl side
 * panel slides in with links from a dictionary fetched once over the web and cached on
 * LoginManager. Update drives Com_Login each frame while the panel is active.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Newtonsoft.Json;
using System.Collections.Generic;
using Proto;
using Hotfix;
using Google.Protobuf;
using TMPro;

public class LoginPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/loginpanel.prefab";
    public ReferenceCollector collector;

    #region 通用普通引用
    public RectTransform m_Tran_Window;
    public Com_Login m_Com_Login;
    public Com_Register m_Com_Register;
    public Com_ChangePasswd m_Com_ChangePasswd;
    public RectTransform m_Tran_QQUrl;
    public CustomButton m_Btn_QQUrlClose;
    public CustomButton m_Btn_Group;
    public CustomButton m_Btn_Support;
    public CustomButton m_Btn_Guide;
    public GameObject m_Obj_Btns;
    public CustomButton m_Btn_Homepage;
    public CustomButton m_Btn_Bulletin;
    public CustomButton m_Btn_SwitchVer;
    public CustomButton m_Btn_Custom;
    public CustomButton m_Btn_Community;
    public TextMeshProUGUI m_Txt_Version;
    #endregion
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Fields come from fixed ReferenceMap positions 0 to 15, which must match the prefab's
    /// reference order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Tran_Window = objs[0] as RectTransform;
        m_Com_Login = new Com_Login();
        m_Com_Login.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_Register = new Com_Register();
        m_Com_Register.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_ChangePasswd = new Com_ChangePasswd();
        m_Com_ChangePasswd.InitGeneralObjects(objs[3] as ExportUI);
        m_Tran_QQUrl = objs[4] as RectTransform;
        m_Btn_QQUrlClose = objs[5] as CustomButton;
        m_Btn_Group = objs[6] as CustomButton;
        m_Btn_Support = objs[7] as CustomButton;
        m_Btn_Guide = objs[8] as CustomButton;
        m_Obj_Btns = objs[9] as GameObject;
        m_Btn_Homepage = objs[10] as CustomButton;
        m_Btn_Bulletin = objs[11] as CustomButton;
        m_Btn_SwitchVer = objs[12] as CustomButton;
        m_Btn_Custom = objs[13] as CustomButton;
        m_Btn_Community = objs[14] as CustomButton;
        m_Txt_Version = objs[15] as TextMeshProUGUI;
    }
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Tran_Window = null;
        m_Com_Login.ClearGeneralObjects();
        m_Com_Login = null;
        m_Com_Register.ClearGeneralObjects();
        m_Com_Register = null;
        m_Com_ChangePasswd.ClearGeneralObjects();
        m_Com_ChangePasswd = null;
        m_Tran_QQUrl = null;
        m_Btn_QQUrlClose = null;
        m_Btn_Group = null;
        m_Btn_Support = null;
        m_Btn_Guide = null;
        m_Obj_Btns = null;
        m_Btn_Homepage = null;
        m_Btn_Bulletin = null;
        m_Btn_SwitchVer = null;
        m_Btn_Custom = null;
        m_Btn_Community = null;
        m_Txt_Version = null;
    }

    /// <summary>
    /// Placed on the bottom UI layer, with no repel behaviour in either direction.
    /// </summary>
    public LoginPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None)
    {
       
    }

    protected override void OnShow()
    {
        Manager<NetManager>.Instance.IsClientLogin = false;
        Manager<LoginManager>.Instance.stopwatch.Stop();
        this.TrustEventHandle(Manager<LoginManager>.Instance.OnEvent.Add(OnEvent));
        m_Btn_Community.onClick.AddListener(OpenQQ);
        m_Btn_Bulletin.onClick.AddListener(OnclickNaticeBtn);
        m_Btn_Homepage.onClick.AddListener(OnClickHomeWeb);
        m_Btn_Group.onClick.AddListener(OnClickGroupCallback);
        m_Btn_Support.onClick.AddListener(OnClickSupportCallback);
        m_Btn_Guide.onClick.AddListener(OnClickGuideCallback);
        m_Btn_Custom.onClick.AddListener(OnClickCustom);
        m_Btn_QQUrlClose.onClick.AddListener(QQUrlDoToweenEnd);
        m_Txt_Version.text = $"资源号:{GameManager.curAssetVersion.assetVersion}";
        Singleton<AudioUtil>.Instance.PlayBGM(18);
        // The window starts 200 units low at half scale. Both tweens run 0.5 s with OutBack, so it
        // overshoots slightly and settles at y 0, scale 1.
        if (m_Tran_Window)
        {
            m_Tran_Window.anchoredPosition = new Vector2(0, -200);
            m_Tran_Window.localScale = Vector3.one * 0.5f;
            m_Tran_Window.DOScale(1f, 0.5f)
                .SetEase(Ease.OutBack);
            m_Tran_Window.DOAnchorPosY(0, 0.5f)
                .SetEase(Ease.OutBack);
        }
        m_Btn_SwitchVer.onClick.AddListener(OnClickSwithZone);
        Manager<LoginManager>.Instance.AutoShowNotice();
        NeedUpdate = true;
    }

    /// <summary>
    /// Kills the window tweens and the side-panel tween so none keeps running on this panel's
    /// transforms after destroy.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Tran_Window.DOKill();
        tw5?.Kill();
    }

    /// <summary>
    /// Login input handling lives in Com_Login, so it is advanced only while this panel's
    /// GameObject is active.
    /// </summary>
    protected override void Update()
    {
        if (gameObject.activeSelf) {
            m_Com_Login.Update();
        }
    }

    /// <summary>
    /// The slide tween of m_Tran_QQUrl. It is paused before a new slide starts and killed in
    /// OnDestroy.
    /// </summary>
    Tween tw5;

    /// <summary>
    /// CLOSE_PASSWORD and LOGIN_MAIN both return to the login view and hide the other two. The
    /// register and change-password cases only hide the login view and show their own.
    /// </summary>
    private void OnEvent(LOGIN_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case LOGIN_TYPE_EVENT.UPDATE_ACCOUNT:
                m_Com_Login.OnClickPhoneLogin(true);
                break;
            case LOGIN_TYPE_EVENT.CLOSE_LOGIN:
                Close();
                break;
            case LOGIN_TYPE_EVENT.CLOSE_PASSWORD:
            case LOGIN_TYPE_EVENT.LOGIN_MAIN:
                m_Com_Login.collector.gameObject.SetActive(true);
                m_Com_Register.collector.gameObject.SetActive(false);
                m_Com_ChangePasswd.collector.gameObject.SetActive(false);
                break;
            case LOGIN_TYPE_EVENT.LOGIN_REGISTER:
                m_Com_Login.collector.gameObject.SetActive(false);
                m_Com_Register.collector.gameObject.SetActive(true);
                break;
            case LOGIN_TYPE_EVENT.LOGIN_CHANGE_PASSWD:
                m_Com_Login.collector.gameObject.SetActive(false);
                m_Com_ChangePasswd.collector.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// With a cached, non-empty link dictionary the panel toggles at once. Otherwise a web request
    /// is sent with a 5-second loading screen and a timeout message, and the panel opens from the
    /// callback.
    /// </summary>
    void OpenQQ()
    {
        if (Manager<LoginManager>.Instance.QQUrlDic != null && Manager<LoginManager>.Instance.QQUrlDic.Count > 0)
        {
            QQUrlDoToween();
        }
        else
        {
            Manager<NetManager>.Instance.GetWWWFrom("QQ");
            Manager<LoginManager>.Instance.OpenLoading(5, "服务器连接超时,请重试");
            Manager<NetManager>.Instance.SendWeb(OnQQUrlFromWebCallback);
        }
    }

    /// <summary>
    /// Only a successful reply is parsed and cached. On failure the dictionary is unchanged and the
    /// panel stays closed.
    /// </summary>
    void OnQQUrlFromWebCallback(bool flg, string json)
    {
        if (flg)
        {
            Manager<LoginManager>.Instance.QQUrlDic = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            QQUrlDoToween();
        }
    }

    /// <summary>
    /// Acts as a toggle: a visible panel is closed; a hidden one is shown and slides to x -306 over
    /// 0.3 s.
    /// </summary>
    void QQUrlDoToween()
    {
        if (m_Tran_QQUrl.gameObject.activeSelf)
        {
            QQUrlDoToweenEnd();
        }
        else
        {
            tw5?.Pause();
            m_Tran_QQUrl.gameObject.SetActive(true);
            tw5 = m_Tran_QQUrl.DOAnchorPosX(-306, 0.3f).SetEase(Ease.OutCubic);
        }
    }

    /// <summary>
    /// Resets to local position (1000, 200, 0) so the next opening slides in from the same spot.
    /// </summary>
    void QQUrlDoToweenEnd()
    {
        m_Tran_QQUrl.gameObject.SetActive(false);
        m_Tran_QQUrl.localPosition = new Vector3(1000, 200, 0);
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException if the fetched dictionary has no "qq_group" entry;
    /// the two handlers below depend on their keys the same way.
    /// </summary>
    void OnClickGroupCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_group"]);
        QQUrlDoToweenEnd();
    }

    void OnClickSupportCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_support"]);
        QQUrlDoToweenEnd();
    }

    void OnClickGuideCallback()
    {
        PlatformBridge.OpenURL(Manager<LoginManager>.Instance.QQUrlDic["qq_guide"]);
        QQUrlDoToweenEnd();
    }

    void OnclickNaticeBtn()
    {
        Manager<LoginManager>.Instance.OpenNoticePanel();
    }

    void OnClickHomeWeb()
    {
    }

    void OnClickCustom()
    {
    }

    /// <summary>
    /// Opens ChoseVersionPanel, then closes this panel one frame later instead of in the same call.
    /// </summary>
    void OnClickSwithZone()
    {
        UIManager.GetUIPanel<ChoseVersionPanel>().Open();
        CommonUtils.DelayFrameDoAction(1, Close);
    }
}
