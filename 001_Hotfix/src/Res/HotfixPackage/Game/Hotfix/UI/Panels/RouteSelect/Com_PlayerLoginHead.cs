/*
 * A role head slot for the login screen. It shows a role's avatar, level and online or deleted
 * status, or an add button for an empty slot, and reports click, add and long press to its owner
 * through delegates that receive this instance. InitGeneralObjects binds the prefab references,
 * then OnInit wires click, long press and pointer up on the root CustomButton. SetData stores the
 * role, delegates and index. A long press runs a 0.4 second tween that fills the slider and fires
 * the long-press delegate on completion, while pointer up kills the tween and resets the slider.
 * ClearGeneralObjects runs OnClear first, which kills any running tween and drops the delegates.
 */
using System;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Com_PlayerLoginHead : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/routeselectpanel/com_playerloginhead.prefab";
    #region Field

    public ReferenceCollector collector;
    public Com_PlayerHead m_Com_PlayerHead; //com_playerhead
    public Image m_Img_Status; //状态
    public Slider m_Sld_LongPress;
    public CustomButton m_Btn_Add;

    /// <summary>
    /// The role last set through SetData. It is left unchanged by a null SetData or by SetEmpty.
    /// </summary>
    public SignInRole Info;

    public CustomButton m_button;
    System.Action<Com_PlayerLoginHead> m_clickAction;
    System.Action<Com_PlayerLoginHead> m_longPressAction;
    System.Action<Com_PlayerLoginHead> m_addAction;

    /// <summary>
    /// Slot position given by the owner, read back from the instance passed to the callbacks.
    /// </summary>
    public int Index;

    /// <summary>
    /// The running long-press tween. While it is non-null, another long press does not start a
    /// second one.
    /// </summary>
    Tween m_Tw;
        
    #endregion
    
    private void OnInit()
    {
        m_button = collector.GetComponent<CustomButton>();
        m_button.onClick.AddListener(OnClickHeadCallback);
        m_button.SetLongPressListener(OnLongPressHeadCallback, 1, 0.4f);
        m_button.SetPointerUpListener(OnPointerUpCallback);
    }

    private void OnClear()
    {
        if (m_Tw != null)
        {
            m_Tw.Kill();
            m_Tw = null;
        }
        Info = null;

        m_button = null;
        m_clickAction = null;
        m_longPressAction = null;
        m_addAction = null;
    }
    #region UIDesigner Generated

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(collector.ReferenceMap[0] as ExportUI);
        m_Img_Status = collector.ReferenceMap[1] as Image;
        m_Sld_LongPress = collector.ReferenceMap[2] as Slider;
        m_Btn_Add = collector.ReferenceMap[3] as CustomButton;
        OnInit();

    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;

        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Img_Status = null;
        m_Sld_LongPress = null;
        m_Btn_Add = null;
    }

    #endregion
    public void SetData(SignInRole data,System.Action<Com_PlayerLoginHead> clickAction,int index,System.Action<Com_PlayerLoginHead> addAction,System.Action<Com_PlayerLoginHead> longPressAction)
    {
        if(data != null)
        {
            Info = data;
            m_clickAction = clickAction;
            m_longPressAction = longPressAction;
            m_addAction = addAction;
            Index = index;
            // The icon id is head_id minus 2. Ids from 104998 to 105421 are shifted down by 5000,
            // so head_id 105002 gives 105000 and then 100000. An id of 0 or below hides the icon.
            int id = data.head_id - 2;
            if(Info.face != 0)
            {
                m_Com_PlayerHead.collector.gameObject.SetActive(true);
                m_Btn_Add.gameObject.SetActive(false);
                m_Com_PlayerHead.m_Txt_Level.text = data.lv.ToString();
                if (id >= 104998 && id <= 105421)
                {
                    id = id - 5000;
                }
                if(id <= 0)
                {
                    m_Com_PlayerHead.m_Img_Icon.enabled = false;
                }
                else
                {
                    // The sprite loader is reset before the head icon is set for the new id.
                    SpriteLoader.Get(m_Com_PlayerHead.m_Img_Icon.gameObject).SetToNull();
                    Manager<ResourceManagerHotfix>.Instance.SetPlayerHeadIcon(m_Com_PlayerHead.m_Img_Icon, (uint)id);
                    m_Com_PlayerHead.m_Img_Icon.enabled = true;
                }
                
                // A nonzero deleteTime shows the deleted icon whatever the online state. Otherwise
                // the online icon shows only when online is nonzero.
                if (Info.deleteTime == 0)
                {
                    if(Info.online == 0)
                    {
                        m_Img_Status.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_Img_Status.gameObject.SetActive(true);
                        m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/login/online.png");
                    }   
                }
                else
                {
                    m_Img_Status.gameObject.SetActive(true);
                    m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/login/del.png");
                }
            }
            else
            {
                // A face of 0 is shown as an empty slot with the add button, although the role and
                // all delegates are still stored.
                m_Com_PlayerHead.collector.gameObject.SetActive(false);
                m_Img_Status.gameObject.SetActive(false);
                m_Btn_Add.gameObject.SetActive(true);
            }
        }
        else
        {
              // With null data, only the add delegate and index are replaced. The previous role,
              // click delegate and long-press delegate stay.
              m_Com_PlayerHead.collector.gameObject.SetActive(false);
              m_Img_Status.gameObject.SetActive(false);
              m_Btn_Add.gameObject.SetActive(true);
              m_addAction = addAction;
              Index = index;
        }
    }

    /// <summary>
    /// Only changes what is shown. Info, the delegates and Index keep their values.
    /// </summary>
    public void SetEmpty()
    {
        m_Com_PlayerHead.collector.gameObject.SetActive(false);
        m_Img_Status.gameObject.SetActive(false);
        m_Btn_Add.gameObject.SetActive(true);
    }

    void OnClickHeadCallback()
    {
        // The add button's visibility decides whether a click goes to the add delegate or the
        // click delegate.
        if(m_Btn_Add.gameObject.activeSelf)
        {
            m_addAction?.Invoke(this);
            return;
        }
        m_clickAction?.Invoke(this);
    }

    void OnLongPressHeadCallback(CustomButton btn)
    {
        // Ignored when there is no long-press handler or a tween is already running.
        if(m_longPressAction == null)
            return;
        if (m_Tw != null)
            return;
        float action = 0;
        m_Sld_LongPress.gameObject.SetActive(true);
        // Tweens a local value from 0 to 1 over 0.4 seconds and copies it into the slider. On
        // completion it fires the long-press delegate and clears m_Tw.
        m_Tw = DOTween.To(() => action, x => action = x, 1f, 0.4f).OnUpdate(delegate
        {
            m_Sld_LongPress.value = action;
        }).OnComplete(delegate
        {
            m_longPressAction?.Invoke(this);
            m_Tw = null;
        });
    }   
    void OnPointerUpCallback(CustomButton btn)
    {
        // Releasing before the 0.4 seconds end kills the tween, so the long-press delegate never
        // fires, and the slider is hidden and reset to 0.
        m_Tw.Kill();
        m_Tw = null;
        m_Sld_LongPress.gameObject.SetActive(false);
        m_Sld_LongPress.value = 0;
    }
}
