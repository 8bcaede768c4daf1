/*
 * Bottom-layer HUD panel with mail, HP/MP refill and red-packet buttons plus a virtual joystick.
 * OnShow registers family, role, battle and chat red-dot handlers through TrustEventHandle, hooks
 * the button clicks and the input drag and release events, and enables Update. The showMail and
 * hpMpNeedCharge flags remember visibility, so buttons hidden when a battle starts come back when
 * it ends. While mail is pending, Update plays a DOTween swing on the mail icon every 3 seconds.
 * OnDestroy unhooks the input events and resets this state, and InitGeneralObjects binds the
 * widgets by slot and wraps slot 5 as a Com_Joystick.
 */
using DG.Tweening;
using Hotfix;
using Elravex;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class MiddleBtnsPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/middlebtnspanel/middlebtnspanel.prefab";


    #region Normal

    public ReferenceCollector collector;

    public RectTransform m_Tran_Main;

    public CustomButton m_Btn_Mail;

    public TextMeshProUGUI m_Txt_MailNum;

    public CustomButton m_Btn_HpMp;

    public CustomButton m_Btn_RedPacket;

    public Com_Joystick m_Com_Joystick;


    #endregion

    #region PrivateData
    /// <summary>
    /// Seconds between two mail swings while mail is pending.
    /// </summary>
    private readonly float duration = 3f;

    /// <summary>
    /// Time for the full-width step of one swing. One loop is +20° in 0.05 s, −20° in 0.1 s and
    /// back to 0° in 0.05 s, which is 0.2 s. Four loops take 0.8 s.
    /// </summary>
    private readonly float singleDuration = 0.1f;

    private readonly float swingAngle = 20f;

    private readonly int swingTimes = 4;

    /// <summary>
    /// Current swing sequence. It is killed in OnDestroy.
    /// </summary>
    private Sequence mailSwingSequence;

    /// <summary>
    /// Whether there is unread mail. It drives the mail button's visibility outside battle and the
    /// periodic shake.
    /// </summary>
    private bool showMail;

    /// <summary>
    /// Seconds accumulated since the last shake.
    /// </summary>
    private float timeRecord;

    /// <summary>
    /// Whether the HP/MP button should show, and the request type sent when it is clicked. Both are
    /// set from PLAYER_BUFF events.
    /// </summary>
    private bool hpMpNeedCharge;

    private string hpMpType = "";
    #endregion

    #region 系统函数

    public MiddleBtnsPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None, EUIAnimaType.None)

    {
        customRepelGroupId = 256;
    }

    protected override void OnShow()
    {
        TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnRedPacketEvent));
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnRoleMgsCallback));
        TrustEventHandle(Manager<BattleManager>.Instance.OnEvent.Add(OnBattleEventCallback));
        TrustEventHandle(Manager<RedDotManager>.Instance.ChatRedPointEvent.Add(OnRedPointEvent));
        m_Btn_RedPacket.onClick.AddListener(OnClickRedPacketBtn);
        m_Btn_Mail.onClick.AddListener(OnClickMail);
        m_Btn_HpMp.onClick.AddListener(OnClickHpMp);
        Manager<InputManager>.Instance.OnDrage += OnDrage;
        Manager<InputManager>.Instance.OnClickUp += OnClickUp;

        if (AppManager.NeedsMainUIScale())
        {
            m_Tran_Main.localScale = AppManager.ScaleUI;
        }
        // Set here and cleared in OnDestroy, bracketing the Update-driven mail shake.
        NeedUpdate = true;
    }

    protected override void OnDestroy()
    {
        // The input events are plain C# events, so they are removed explicitly here.
        Manager<InputManager>.Instance.OnDrage -= OnDrage;
        Manager<InputManager>.Instance.OnClickUp -= OnClickUp;
        showMail = false;
        timeRecord = 0;
        mailSwingSequence?.Kill();
        mailSwingSequence = null;
        NeedUpdate = false;
        hpMpType = "";
        hpMpNeedCharge = false;
    }

    protected override void OnCustomCancelRepel()
    {
        // Cancelling the repel shows the whole panel again, and a repel hides it.
        SetActive(true);
    }

    protected override void OnCustomRepel()
    {
        SetActive(false);
    }

    private void OnRedPacketEvent(FamilyEventType type, object obj)
    {
        if(type == FamilyEventType.RedPacket)
        {
            var lst = Manager<FamilyManager>.Instance.m_RedPacketRecord;
            // The button stays visible only while at least one red packet record exists.
            m_Btn_RedPacket.gameObject.SetActive(lst.Count > 0);
        }
    }

    private void OnClickRedPacketBtn()
    {
        var lst = Manager<FamilyManager>.Instance.m_RedPacketRecord;
        if (lst.Count > 0)
        {
            foreach (var info in lst.Values)
            {
                // 取第一个红包
                UIManager.GetUIPanel<RedPacketPanel>().Open(info);
                // The break opens just the first record the enumeration yields.
                break;
            }
        }
    }

    private void OnRoleMgsCallback(ROLE_TYPE_EVENT type, object _obj)
    {
        if (type == ROLE_TYPE_EVENT.GAME_ENTER)
        {
            // 切换地图时清除抢红包记录
            Manager<FamilyManager>.Instance.m_RedPacketRecord.Clear();
            // The mail button is also hidden on map entry. showMail is left unchanged.
            m_Btn_RedPacket.gameObject.SetActive(false);
            m_Btn_Mail.gameObject.SetActive(false);
        }
        else if (type == ROLE_TYPE_EVENT.PLAYER_BUFF)
        {
            var uid = (string)_obj;
            // Buff updates for players other than the main player are ignored.
            if (uid != PlayerDataHolder.MainPlayerUid) { return; }
            Proto_SC_PlayerBuff info;
            if (Manager<RoleManager>.Instance.m_buffInfo.TryGetValue(uid, out info))
            {
                if (info.Type == "玩家BUFF数据")
                {
                    // HP is checked first, and FP only if HP needs no charge, so HP takes
                    // priority. For example, HpfpHp below HpPoolValueTips selects "获取血池道具".
                    // Otherwise HpfpFp below MpPoolValueTips selects "获取魔池道具".
                    if (info.HpStatus)
                    {
                        hpMpNeedCharge = info.HpfpHp < Manager<cfg.ConfigManager>.Instance.GetTbCommonConfig().HpPoolValueTips;
                        hpMpType = "获取血池道具";
                    }
                    else
                        hpMpNeedCharge = false;
                    if (!hpMpNeedCharge)
                    {
                        if (info.FpStatus)
                        {
                            hpMpNeedCharge = info.HpfpFp < Manager<cfg.ConfigManager>.Instance.GetTbCommonConfig().MpPoolValueTips;
                            hpMpType = "获取魔池道具";
                        } else
                            hpMpNeedCharge = false;
                    }
                    // In battle the visibility is not changed here. OUT_BATTEL applies
                    // hpMpNeedCharge later.
                    if (!BattleDataHolder.IsInBattle)

                        m_Btn_HpMp.gameObject.SetActive(hpMpNeedCharge);
                }
            }
        }
    }
    
    private void OnBattleEventCallback(BATTLE_TYPE_EVENT type, object obj)
    {
        if (type == BATTLE_TYPE_EVENT.ENTER_BATTEL)
        {
            // Entering battle hides the joystick, the mail button and the HP/MP button. The
            // red-packet button is left as it is.
            m_Com_Joystick.Hide();
            m_Btn_Mail.gameObject.SetActive(false);
            m_Btn_HpMp.gameObject.SetActive(false);
        }
        else if (type == BATTLE_TYPE_EVENT.OUT_BATTEL)
        {
            m_Btn_Mail.gameObject.SetActive(showMail);
            m_Btn_HpMp.gameObject.SetActive(hpMpNeedCharge);
        }
    }
    #endregion

    private void OnDrage(Vector2 startPos, Vector2 endPos)
    {
        // While the joystick is not moving, a drag places it at the start position; otherwise the
        // drag moves it to the end position.
        if (!MonoSingleton<MapManager>.instance.isJoystickMoving) m_Com_Joystick.SetAlive(startPos, endPos); else m_Com_Joystick.OnDrag(endPos);
    }

    private void OnClickUp(Vector2 upPos)
    {
        m_Com_Joystick.Hide();
    }

    private void OnClickMail()
    {
        UIManager.GetUIPanel<FriendPanel>().OpenMail(PlayerDataHolder.MainPlayerUid);
    }

    private void OnRedPointEvent(CHAT_REDPOINT_TYPE type)
    {
        if(type == CHAT_REDPOINT_TYPE.MAIL)
        {
            // Unread mail is counted per main player uid. A positive count shows the "dot" child
            // and the number. A missing entry only clears showMail and leaves the dot and the text
            // as they were.
            if (Manager<RedDotManager>.Instance.mailRedPointStatus.TryGetValue(PlayerDataHolder.MainPlayerUid, out var info))
            {
                showMail = info.Count > 0;
                m_Btn_Mail.transform.Find("dot").gameObject.SetActive(showMail);
                m_Txt_MailNum.text = info.Count.ToString();
            }
            else
            {
                showMail = false;
            }
            // In battle the button stays hidden until OUT_BATTEL applies showMail.
            if(!BattleDataHolder.IsInBattle)
                m_Btn_Mail.gameObject.SetActive(showMail);
        }
    }

    private void MailShake()
    {
        if (!showMail) return;
        // The "back" child is rotated. Each call stores a new sequence, and the 0.8 s swing ends
        // before the next 3 s trigger.
        var mail = m_Btn_Mail.transform.Find("back").rectTransform();
        mailSwingSequence = DOTween.Sequence();
        mailSwingSequence.Append(mail.DOLocalRotate(new Vector3(0, 0, swingAngle), singleDuration / 2))
            .Append(mail.DOLocalRotate(new Vector3(0, 0, -swingAngle), singleDuration))
            .Append(mail.DOLocalRotate(new Vector3(0,0,0), singleDuration/2))
            .SetLoops(swingTimes);
        
    }


    #region Update

    protected override void Update()
    {
        if (showMail)
        {
            timeRecord += Time.deltaTime;
            // timeRecord is not reset when showMail turns false, so the time already counted
            // carries over to the next pending mail.
            if (timeRecord > duration)
            {
                MailShake();
                timeRecord = 0;
            }
        }
    }
    #endregion

    #region Btn Event
    private void OnClickHpMp()
    {
        // Sends the type chosen by the last PLAYER_BUFF event, for SelectPlayerUid rather than
        // MainPlayerUid.
        Manager<RoleManager>.Instance.SendHpFp(hpMpType, PlayerDataHolder.SelectPlayerUid, 0);
    }
    #endregion

    #region IUIGeneral
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    /// <summary>
    /// No OnInit call here. Event and click wiring happens in OnShow instead.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;

        m_Tran_Main = objs[0] as RectTransform;
        m_Btn_Mail = objs[1] as CustomButton;
        m_Txt_MailNum = objs[2] as TextMeshProUGUI;
        m_Btn_HpMp = objs[3] as CustomButton;
        m_Btn_RedPacket = objs[4] as CustomButton;

        m_Com_Joystick = new Com_Joystick();
        m_Com_Joystick.InitGeneralObjects(objs[5] as ExportUI);

    }

    /// <summary>
    /// Only the references are released here. Event unhooking happens in OnDestroy.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Tran_Main = null;
        m_Btn_Mail = null;
        m_Txt_MailNum = null;
        m_Btn_HpMp = null;
        m_Btn_RedPacket = null;
        m_Com_Joystick.ClearGeneralObjects();
        m_Com_Joystick = null;
    }

    #endregion
}
