/*
 * Drives the battle-watch bullet-comment input bar: it binds nine UI references from a
 * ReferenceCollector, wires their buttons and sends typed text through BattleWatchManager.
 * InitGeneralObjects must run first, because OnInit reads the bound fields when it registers
 * listeners and builds the tweens. ClearGeneralObjects tells ChatManager to hide the emoji UI and
 * then drops the references. The main area and the arrow button share one collapse/expand toggle
 * made of three paused, reusable tweens, and the direction of the main tween records whether the
 * bar is open.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_BulletInput : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_bulletinput.prefab";

    public ReferenceCollector collector;

    public CustomButton m_Btn_BG;
    public RectTransform m_Tran_Main;
    public TMP_InputField m_ITxt_Input;
    public CustomButton m_Btn_Emoj;
    public CustomButton m_Btn_Setting;
    public CustomButton m_Btn_SendBullet;
    public TextMeshProUGUI m_Txt_WordsCount;
    public CustomButton m_Btn_CleanMsg;
    public CustomButton m_Btn_Arrow;

    /// <summary>
    /// Built once in OnInit with auto-kill off so they can be replayed in either direction;
    /// m_MainTween.isBackwards serves as the open flag read by OnClickArrow.
    /// </summary>
    private Tweener m_MainTween;
    private Tweener m_ArrowTween;
    private Tweener m_ArrowRotate;

    /// <summary>
    /// 初始化时候执行函数
    /// </summary>
    void OnInit()
    {
        m_Btn_SendBullet.onClick.AddListener(this.OnClickSend);
        m_Btn_Emoj.onClick.AddListener(this.OnClickEmoj);
        m_Btn_Setting.onClick.AddListener(OnClickSetting);
        RectTransform mainTr = m_Tran_Main.rectTransform();
        // Forward slides the main area to x = -1000 in 0.1 s; playing it backwards right after
        // creation leaves the area where it started but marks the tween as reversed, which means
        // open.
        m_MainTween = mainTr.DOAnchorPosX(-1000f, 0.1f).SetEase(Ease.Linear)
            .SetAutoKill(false)
            .Pause()
            .OnComplete(() =>
            {
                // Hides the main area only after a forward run, the collapse; OnClickArrow
                // reactivates the object before it plays backwards.
                if (!m_MainTween.isBackwards)
                {
                    m_Tran_Main.gameObject.SetActive(false);
                }
            });
        m_MainTween.PlayBackwards();

        RectTransform arrowTr = m_Btn_Arrow.rectTransform();
        // Alongside the collapse the arrow moves to x = 25 and rotates to zero; both arrow tweens
        // also start reversed so the arrow keeps its start pose.
        m_ArrowTween = arrowTr.DOAnchorPosX(25, 0.1f).SetEase(Ease.Linear)
            .SetAutoKill(false)
            .Pause();
        m_ArrowRotate = arrowTr.DOLocalRotate(new Vector3(0, 0, 0), 0.1f).SetAutoKill(false).Pause();
        m_ArrowTween.PlayBackwards();
        m_ArrowRotate.PlayBackwards();

        m_Btn_Arrow.onClick.AddListener(OnClickArrow);

        m_ITxt_Input.onValueChanged.AddListener(onSendInputValueChange);
        m_Btn_CleanMsg.onClick?.AddListener(onClearSendMsgClick);

        TMP_Text msgText = m_ITxt_Input.textComponent;
        if (msgText != null)
        {
            // Hands the input text's sprite asset to ChatManager and sets every sprite glyph's
            // scale to 1.35; ForceMeshUpdate regenerates the text so the new scale shows.
            Manager<ChatManager>.Instance.EmojiAsset = msgText.spriteAsset;
            foreach (var item in Manager<ChatManager>.Instance.EmojiAsset.spriteCharacterTable)
            {
                item.scale = 1.35f;
            }
            //强制刷新
            msgText.ForceMeshUpdate();
        }

        m_Btn_BG.onClick?.AddListener(OnClcikBgCallback);
    }

    /// <summary>
    /// 清理函数
    /// </summary>
    void OnClear()
    {
        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.SHOW_BATTLEWATCH_EMOJ_UI, false);
    }

	#region
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector coll = collectorObj.GetComponent<ReferenceCollector>();
        if (coll != null)
        {
            InitGeneralObjects(coll);
        }
    }

    /// <summary>
    /// The comRefs indices must match the entry order in the prefab's ReferenceCollector; an entry
    /// of the wrong type becomes null through the as cast. OnInit runs last because it uses these
    /// fields.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var comRefs = collector.ReferenceMap;
        m_Btn_BG = comRefs[0] as CustomButton;
        m_Tran_Main = comRefs[1] as RectTransform;
        m_ITxt_Input = comRefs[2] as TMP_InputField;
        m_Btn_Emoj = comRefs[3] as CustomButton;
        m_Btn_Setting = comRefs[4] as CustomButton;
        m_Btn_SendBullet = comRefs[5] as CustomButton;
        m_Txt_WordsCount = comRefs[6] as TextMeshProUGUI;
        m_Btn_CleanMsg = comRefs[7] as CustomButton;
        m_Btn_Arrow = comRefs[8] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // Runs before the references are nulled, so the emoji-hide event is still dispatched.
        OnClear();
        this.collector = null;
        m_Btn_BG = null;
        m_Tran_Main = null;
        m_ITxt_Input = null;
        m_Btn_Emoj = null;
        m_Btn_Setting = null;
        m_Btn_SendBullet = null;
        m_Txt_WordsCount = null;
        m_Btn_CleanMsg = null;
        m_Btn_Arrow = null;
    }
	#endregion

    #region
    private void OnClickSend()
    {
        // Whitespace-only text is not sent: a tip and a sound play, the field is emptied and focus
        // is restored so the user can retype.
        if (string.IsNullOrWhiteSpace(m_ITxt_Input.text))
        {
            Manager<NotifyManager>.Instance.Tip("发送内容不能为空");
            AudioUtil.Instance.PlaySE(218);
            m_ITxt_Input.text = string.Empty;
            if (!m_ITxt_Input.isFocused)
            {
                m_ITxt_Input.ActivateInputField();
            }
            return;
        }
        string text = m_ITxt_Input.text;
        // After sending, the field is emptied, the emoji UI is hidden and focus returns, so
        // several messages can be sent in a row.
        Manager<BattleWatchManager>.Instance.SendWatchBullet(text);
        m_ITxt_Input.text = string.Empty;
        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.SHOW_BATTLEWATCH_EMOJ_UI, false);
        if (!m_ITxt_Input.isFocused)
        {
            m_ITxt_Input.ActivateInputField();
        }
    }

    private void OnClickEmoj()
    {
        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.SHOW_BATTLEWATCH_EMOJ_UI, true);
    }

    private void OnClickSetting()
    {
        UIManager.GetUIPanel<RoleInfoPanel>().Open();
    }

    public void AddEmoj(string emoj)
    {
        // The emoji string is appended at the end of the text, not at the caret.
        m_ITxt_Input.text += emoj;
        m_ITxt_Input.Select();

        //下一帧操做，确保emoj加完光标再移动
        CommonUtils.DelayFrameDoAction(1, () =>
        {
            // Passing false moves the caret after the appended text without extending a selection.
            m_ITxt_Input.MoveTextEnd(false);
        });
    }

    private void OnClickArrow()
    {
        // When the bar is open, the tweens play forward to collapse it; when it is closed, the
        // main area is reactivated first, because the collapse left it inactive, and then all
        // three tweens run backwards to expand.
        if (m_MainTween.isBackwards)
        {
            m_MainTween.PlayForward();
            m_ArrowTween.PlayForward();
            m_ArrowRotate.PlayForward();
        }
        else
        {
            m_Tran_Main.gameObject.SetActive(true);
            m_MainTween.PlayBackwards();
            m_ArrowTween.PlayBackwards();
            m_ArrowRotate.PlayBackwards();
        }
    }

    private void OnClcikBgCallback()
    {
        // Hides the whole component object, not just the main area.
        collector.gameObject.SetActive(false);
    }

    private void onSendInputValueChange(string text)
    {
        // Shows the character count against 50: "hello" gives 5/50, and null or empty text gives
        // 0/50. This only displays the count.
        int messageCount = 0;
        if (!string.IsNullOrEmpty(text))
        {
            messageCount = text.Length;
        }
        m_Txt_WordsCount.text = $"{messageCount}/50";
    }

    // 清除发送内容
    private void onClearSendMsgClick()
    {
        m_ITxt_Input.text = string.Empty;
    }
    #endregion
}
