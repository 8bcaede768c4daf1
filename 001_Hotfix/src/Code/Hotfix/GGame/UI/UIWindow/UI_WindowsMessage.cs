/*
 * Shows an NPC dialogue panel with up to nine option buttons plus a close button, filled from a
 * UI_WMDataBundle. Open stores the bundle, and OnShow subscribes to NPC, movement and
 * screen-effect events, wires every button and calls RefreshUI. A later WINDOWS_MESSAGE event
 * swaps in a new bundle and refreshes in place, while a movement request, an NPC close event or
 * certain screen effects close the panel. A click sends the button's value back through
 * NpcManager.SendWindows. When the NPC name is wider than its mask, it scrolls back and forth in
 * an endless chain of tweens, which OnDestroy kills along with the pending layout timer.
 */
using Elravex;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using TMPro;

public class UI_WindowsMessage : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/ui_windowsmessage.prefab";
    public ReferenceCollector collector;
    public ScrollRect m_URollv_Btns;
    public CustomButton m_Btn_Commond1;
    public CustomButton m_Btn_Commond2;
    public CustomButton m_Btn_Commond3;
    public CustomButton m_Btn_Commond4;
    public CustomButton m_Btn_Commond5;
    public CustomButton m_Btn_Commond6;
    public CustomButton m_Btn_Commond7;
    public CustomButton m_Btn_Commond8;
    public CustomButton m_Btn_Commond9;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Content;
    public Image m_Img_NameMask;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Npc;
    public Image m_Img_Npc;
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// Slots are read by position: the scroll view, the nine option buttons, the close button, the
    /// content text, the name mask, the name text, the NPC object and the NPC image. The prefab's
    /// list must keep this order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_URollv_Btns = objs[0] as ScrollRect;
        m_Btn_Commond1 = objs[1] as CustomButton;
        m_Btn_Commond2 = objs[2] as CustomButton;
        m_Btn_Commond3 = objs[3] as CustomButton;
        m_Btn_Commond4 = objs[4] as CustomButton;
        m_Btn_Commond5 = objs[5] as CustomButton;
        m_Btn_Commond6 = objs[6] as CustomButton;
        m_Btn_Commond7 = objs[7] as CustomButton;
        m_Btn_Commond8 = objs[8] as CustomButton;
        m_Btn_Commond9 = objs[9] as CustomButton;
        m_Btn_Close = objs[10] as CustomButton;
        m_Txt_Content = objs[11] as TextMeshProUGUI;
        m_Img_NameMask = objs[12] as Image;
        m_Txt_Name = objs[13] as TextMeshProUGUI;
        m_Obj_Npc = objs[14] as GameObject;
        m_Img_Npc = objs[15] as Image;
    }
    
    public void ClearGeneralObjects()
    {
        collector = null;
        m_URollv_Btns = null;
        m_Btn_Commond1 = null;
        m_Btn_Commond2 = null;
        m_Btn_Commond3 = null;
        m_Btn_Commond4 = null;
        m_Btn_Commond5 = null;
        m_Btn_Commond6 = null;
        m_Btn_Commond7 = null;
        m_Btn_Commond8 = null;
        m_Btn_Commond9 = null;
        m_Btn_Close = null;
        m_Txt_Content = null;
        m_Img_NameMask = null;
        m_Txt_Name = null;
        m_Obj_Npc = null;
        m_Img_Npc = null;
    }

    private const int DEFAULT_SELECT = 0;
    private RectTransform m_ControlRect;
    private UI_WMDataBundle m_Info;
    /// <summary>
    /// Built in OnShow; indices 0–8 map to buttonData entries 0–8, and index 9 is the close button.
    /// </summary>
    private CustomButton[] m_Btn_Submits;
    /// <summary>
    /// Set to -1 when no cancel-type entry is present, in which case the close button only closes
    /// the panel locally.
    /// </summary>
    private int m_CloseValue;
    /// <summary>
    /// An id of 0 means no layout timer is pending.
    /// </summary>
    private int m_Timeid;
    private AnimatorBaseEntity npcEntity;
    /// <summary>
    /// The three move tweens and the three one-second wait tweens form the name marquee chain; each
    /// is tracked so a refresh or OnDestroy can kill it.
    /// </summary>
    private Tweener tweer1;
    private Tweener tweer2;
    private Tweener tweer3;
    private Tweener tweerWait1;
    private Tweener tweerWait2;
    private Tweener tweerWait3;
    private float maskWidth;
    private float nameWidth;
    /// <summary>
    /// Seconds of scrolling per 100 units of name width.
    /// </summary>
    private int speed = 2;

    public UI_WindowsMessage() : 
            base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = 352;
    }
    /// <summary>
    /// The argument must be a UI_WMDataBundle, because it is cast without a check and RefreshUI
    /// reads it as soon as the panel shows.
    /// </summary>
    public void Open(object _obj)
    {
        m_Info = (UI_WMDataBundle)_obj;
        Open();
    }
    protected override void OnShow()
    {
        // Registered through TrustEventHandle, and each handler can close the panel or replace its
        // data while it is open.
        TrustEventHandle(Manager<NpcManager>.Instance.OnEvent.Add(OnEvent));
        TrustEventHandle(Manager<PlayerManager>.Instance.walkSystem.OnBeginRequest.Add(onMove));
        TrustEventHandle(SingletonExt<EventCenter>.Instance.ScreenEffect.Add(OnScreenEffectEvent));

        npcEntity = new AnimatorBaseEntity(m_Img_Npc.gameObject);

        m_ControlRect = m_URollv_Btns.GetComponent<RectTransform>();
        m_Btn_Submits = new CustomButton[10] { m_Btn_Commond1,  m_Btn_Commond2, m_Btn_Commond3, m_Btn_Commond4, m_Btn_Commond5,m_Btn_Commond6,m_Btn_Commond7, m_Btn_Commond8, m_Btn_Commond9, m_Btn_Close };
        for (int i = 0; i < m_Btn_Submits.Length; i++)
        {
            // Copies the loop counter so each click handler keeps its own index; the for-loop
            // variable is shared across iterations, so without the copy every handler would see
            // 10.
            int index = i;
            m_Btn_Submits[index].onClick.AddListener(()=> { 
                if (index != 9)
                    OnButtonClick(m_Info.buttonData[index].value);
                else
                {
                    // Clicking close sends the cancel entry's value when one was found in
                    // RefreshUI; otherwise it just closes the panel.
                    if (m_CloseValue == -1)
                    {
                        Close();
                    }
                    else
                    {
                        OnButtonClick(m_CloseValue);
                    }
                }
            });
        }

        RefreshUI();

        NeedUpdate = true;
    }
    protected override void OnDestroy()
    {
        m_Info = null;
        m_Btn_Submits = null;
        m_ControlRect = null;

        npcEntity?.Destroy();
        npcEntity = null;
        // Kills the layout timer only if it is still pending, since its callback resets the id to
        // 0 once it has run.
        if (m_Timeid != 0)
        {
            Timer.KillInvoke(m_Timeid);
            m_Timeid = 0;
        }

        if (tweer1 != null && tweer1.IsActive())
        {
            tweer1.Kill();
        }

        if (tweer2 != null && tweer2.IsActive())
        {
            tweer2.Kill();
        }

        if (tweer3 != null && tweer3.IsActive())
        {
            tweer3.Kill();
        }

        if (tweerWait1 != null && tweerWait1.IsActive())
        {
            tweerWait1.Kill();
        }

        if (tweerWait2 != null && tweerWait2.IsActive())
        {
            tweerWait2.Kill();
        }

        if (tweerWait3 != null && tweerWait3.IsActive())
        {
            tweerWait3.Kill();
        }
        tweer1 = tweer2 = tweer3 = tweerWait1 = tweerWait2 = tweerWait3 = null;

    }

    private void onMove(int requestId)
    {
        Close();
    }

    private void OnEvent(NPC_TYPE_EVENT type, object _param)
    {
        switch (type)
        {
            case NPC_TYPE_EVENT.CLOSE:
                Close();
                break;
            // Replaces the bundle and rebuilds the buttons, text and marquee without reopening the
            // panel.
            case NPC_TYPE_EVENT.WINDOWS_MESSAGE:
                {
                    m_Info = (UI_WMDataBundle)_param;
                    RefreshUI();
                }
                break;
            default:
                break;
        }
    }

    private void OnScreenEffectEvent(SCREEN_EFFECT_TYPE type)
    {
        if (type == SCREEN_EFFECT_TYPE.BLACK || type == SCREEN_EFFECT_TYPE.MAP_FRONT)
        {
            Close();
        }
    }

    /// <summary>
    /// Assumes buttonData has at least nine entries. Empty names hide their button, and the two
    /// cancel-type names hide their own slot and move onto the close button instead. If both names
    /// appear, the later index wins.
    /// </summary>
    private void RefreshUI()
    {
        // Starts at 1 to count the close button, which is always shown.
        int allCount = 1;
        int closeIdx = -1;

        m_CloseValue = -1;
        for (int i = 0; i < 9; i++)
        {
            string name = m_Info.buttonData[i].name;
            if (name == "")
            {
                m_Btn_Submits[i].gameObject.SetActive(false);
            }
            else if(name == "取 消" || name == "删 除")
            {
                closeIdx = i;
                m_CloseValue = m_Info.buttonData[i].value;
                m_Btn_Submits[i].gameObject.SetActive(false);
            }
            else
            {
                allCount += 1;
                m_Btn_Submits[i].gameObject.SetActive(true);
                m_Btn_Submits[i].Title.text = name.Trim();
            }
        }

        // The close button shows the matched entry's name as given (untrimmed), or the default
        // cancel title when no entry matched.
        m_Btn_Submits[9].gameObject.SetActive(true);
        if (closeIdx != -1)
        {
            m_Btn_Submits[9].Title.text = m_Info.buttonData[closeIdx].name;
        }
        else
        {
            m_Btn_Submits[9].Title.text = "取 消";
        }

        Vector2 sizeDelta = m_ControlRect.sizeDelta;
        // Sizes the button list by the number of visible buttons. Close alone gives 78, one option
        // plus close gives 142, and three options plus close gives 4, which is clamped to 205.
        switch (allCount)
        {
            case 1:
                sizeDelta.y = 78f;
                break;
            case 2:
                sizeDelta.y = 142f;
                break;
            default:
                sizeDelta.y = 205f;
                break;
        }
        m_ControlRect.sizeDelta = sizeDelta;

        // Removes only leading line breaks, so the text starts at the top of the box.
        m_Txt_Content.text = m_Info.data.TrimStart('\n', '\r');
        m_Txt_Name.text = m_Info.npcName;
        NameTextStartTween();
        // npc访问播放
            Manager<NpcManager>.Instance.SetNpcAnimation(npcEntity);

        // Uses the current NPC's animation id when that data is valid, and otherwise falls back to
        // the bundle's id.
        if (HotfixDef.CheckIsAnimator(EntityDataHolder.currentNPCData.IsValid() ? EntityDataHolder.currentNPCData.animationDataID : (uint)m_Info.npcAniID))
        {
            m_Obj_Npc.GetComponent<VerticalLayoutGroup>().enabled = true;
            if (m_Timeid != 0)
            {
                Timer.KillInvoke(m_Timeid);
                m_Timeid = 0;
            }

            // For an animated NPC, the layout group is on for 0.3 s and then switched off. Any
            // pending timer is killed first, so only one is ever pending.
            m_Timeid = Timer.AddTimeInvoke(0.3f, () => {
                m_Timeid = 0;
                m_Obj_Npc.GetComponent<VerticalLayoutGroup>().enabled = false;
            });
        }
        else
        {
            m_Obj_Npc.GetComponent<VerticalLayoutGroup>().enabled = true;
        }
    }

    private void OnButtonClick(int value)
    {
        int flag = 0;
        string input = "";
        // Values above 64 are sent as text with flag 0; for example, 70 sends input "6". Values up
        // to and including 64 are sent as the flag with empty input and also stored as LastSelect.
        if (value > 64)
        {
            value -= 64;
            Manager<NpcManager>.Instance.LastSelect = WindowButtonType.None;
            flag = 0;
            input = value.ToString();
        }
        else
        {
            Manager<NpcManager>.Instance.LastSelect = (WindowButtonType)value;
            flag = value;
            input = "";
        }
        string uid = Manager<NpcManager>.Instance.wmdb.m_Uid;
        Manager<NpcManager>.Instance.SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_Info.seqno, m_Info.objindex, flag, input, (int)m_Info.windowType, uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD);
    }

    /// <summary>
    /// Kills every marquee tween first, so a refresh restarts the scroll from a clean state rather
    /// than leaving two chains running.
    /// </summary>
    private void NameTextStartTween()
    {
        if (tweer1 != null && tweer1.IsActive())
        {
            tweer1.Kill();
        }

        if (tweerWait1 != null && tweerWait1.IsActive())
        {
            tweerWait1.Kill();
        }

        if (tweer2 != null && tweer2.IsActive())
        {
            tweer2.Kill();
        }

        if (tweerWait2 != null && tweerWait2.IsActive())
        {
            tweerWait2.Kill();
        }

        if (tweer3 != null && tweer3.IsActive())
        {
            tweer3.Kill();
        }

        if (tweerWait3 != null && tweerWait3.IsActive())
        {
            tweerWait3.Kill();
        }

        // Forces the size fitter to resize the name now, so the width read below matches the new
        // text.
        m_Txt_Name.gameObject.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
        maskWidth = m_Img_NameMask.rectTransform.rect.width;
        nameWidth = m_Txt_Name.rectTransform.rect.width;

        if (nameWidth > maskWidth)
        {
            m_Txt_Name.transform.localPosition = new Vector3(0, 0, 0);
            // Scrolls left until the right edge of the name meets the mask's edge. For example,
            // with name width 300 and mask width 200, it moves to x = -100 over 2 × 3 = 6 s.
            tweer1 = m_Txt_Name.transform.DOLocalMoveX(-(nameWidth - maskWidth), speed * (nameWidth / 100)).SetEase(Ease.Linear).OnComplete(() =>
            {
                // A scale tween to 1 over one second serves as a one-second pause while the scale
                // is already 1, before scrolling back.
                tweer2 = m_Txt_Name.transform.DOScale(1.0f, 1f).OnComplete(() =>
                {
                    NameTextStartTweenRight();
                }).Play();
            }).Play();
        }
        else
        {
            // A name that fits is centred instead; for example, mask 200 and name 120 give x = 40.
            m_Txt_Name.transform.localPosition = new Vector3((maskWidth / 2) - (nameWidth / 2), 0, 0);
        }
    }

    /// <summary>
    /// Part of the endless loop with NameTextStartTweenRight: scroll left, wait one second, scroll
    /// right, wait one second, and repeat until the tweens are killed.
    /// </summary>
    private void NameTextStartTweenLeft()
    {
        if (tweer2 != null && tweer2.IsActive())
        {
            tweer2.Pause();
        }

        if (tweerWait2 != null && tweerWait2.IsActive())
        {
            tweerWait2.Pause();
        }

        tweer2 = m_Txt_Name.transform.DOLocalMoveX(-(nameWidth - maskWidth), speed * (nameWidth / 100)).SetEase(Ease.Linear).OnComplete(() =>
        {
            tweerWait2 = m_Txt_Name.transform.DOScale(1.0f, 1f).OnComplete(() =>
            {
                NameTextStartTweenRight();
            }).Play();
        }).Play();
    }

    /// <summary>
    /// Returns the name to x = 0 at the same speed, then waits one second and hands back to
    /// NameTextStartTweenLeft.
    /// </summary>
    private void NameTextStartTweenRight()
    {
        if (tweer3 != null && tweer3.IsActive())
        {
            tweer3.Kill();
        }

        if (tweerWait3 != null && tweerWait3.IsActive())
        {
            tweerWait3.Kill();
        }

        tweer3 = m_Txt_Name.transform.DOLocalMoveX(0, speed * (nameWidth / 100)).SetEase(Ease.Linear).OnComplete(() =>
        {
            tweerWait3 = m_Txt_Name.transform.DOScale(1.0f, 1f).OnComplete(() =>
            {
                NameTextStartTweenLeft();
            }).Play();
        }).Play();
    }
}
