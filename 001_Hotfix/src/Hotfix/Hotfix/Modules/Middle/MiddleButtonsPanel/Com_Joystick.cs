/*
 * Drives an on-screen joystick. It re-centres where a press starts, keeps its handle within the
 * background's radius and points a direction arrow. It also hands MapManager the player's position
 * plus the stick's unit direction as the walk target. InitGeneralObjects binds the prefab
 * references and calls OnInit; after that, SetAlive starts a press, OnDrag updates it and Hide
 * ends it. Hide stops the walk at once, but MapManager.isJoystickMoving and the reporter sleep are
 * cleared one frame later through a timer handle that SetAlive and OnClear can also cancel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 摇杆UI，可能与自动寻路是同一级别,
/// </summary>
public class Com_Joystick : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/middlebtnspanel/com_joystick.prefab";
    public ReferenceCollector collector;

    public Image m_Img_Move;

    public RectTransform m_Tran_Direction;

    RectTransform m_HandleBg;//底部背景，用于获取相关屏幕坐标和背景大小
    RectTransform m_Handle;//用户拖动的圆环
    bool continueMove = false;//继续移动

    /// <summary>
    /// Half the background's width, which is the farthest the handle may sit from the centre; a
    /// 200-wide background gives 100.
    /// </summary>
    float halfBgW = 0;

    /// <summary>
    /// Timer handle of the pending onFinalHide call, or 0 when none is pending.
    /// </summary>
    int delayHandle;

    void OnInit()
    {
        //这是摇杆底部背景
        m_HandleBg = collector.transform.rectTransform();
        m_Handle = m_Img_Move.transform.rectTransform();

        halfBgW = m_HandleBg.sizeDelta.x * .5f;
    }
    void OnClear()
    {
        if (delayHandle != 0)
        {
            Timer.KillInvoke(delayHandle);
            delayHandle = 0;
        }

        m_HandleBg = null;
        m_Handle = null;
        continueMove = false;
    }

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
    /// References are read by slot: 0 is the draggable image and 1 the direction arrow; OnInit runs
    /// last because it reads both.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Img_Move =
            objs[0] as Image; 
        m_Tran_Direction =
            objs[1] as RectTransform;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Move = null;
        m_Tran_Direction = null;
    }

    #region 
    /// <summary>
    /// 鼠标拖动
    /// </summary>
    public void OnDrag(Vector2 mousePos)
    {
        updateMousePos(mousePos);
    }

    void updateMousePos(Vector2 mousePos)
    {
        // The pointer becomes a point in the background's local space. With halfBgW at 100, a
        // pointer at (120, 160) has length 200, so the handle is clamped to (60, 80) while the
        // direction stays (0.6, 0.8).
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_HandleBg, mousePos, CameraManager.UICamera, out var localPoint);

        Vector2 offset = localPoint.normalized;

        m_Handle.anchoredPosition = offset * Mathf.Min(localPoint.magnitude, halfBgW);

        m_Tran_Direction.up = offset;

        //走过去
        Vector2 movePos = Manager<PlayerManager>.Instance.playerEntity.position2D + offset;

        MonoSingleton<MapManager>.instance.JoyStickUpdateMouse(movePos);
    }

    /// <summary>
    /// 按下
    /// </summary>
    /// <param name="startPos"></param>
    /// <param name="endPos"></param>
    public void SetAlive(Vector2 startPos, Vector2 endPos)
    {
        // The whole joystick is moved to where the press began, expressed in its parent's local
        // space.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(collector.transform.parent.rectTransform(), startPos, CameraManager.UICamera, out var localPoint);

        collector.transform.localPosition = localPoint;

        m_Tran_Direction.gameObject.SetActive(true);

        continueMove = true;

        //此时不需要
        if (delayHandle != 0)
        {
            Timer.KillInvoke(delayHandle);
            delayHandle = 0;
        }

        // Any pending onFinalHide was killed above, so a quick hide followed by a press cannot
        // clear this flag one frame later.
        MonoSingleton<MapManager>.instance.isJoystickMoving = true;

        Debug.Log("==========>clickFlagGameObject.SetActive,pos=1");
        MonoSingleton<MapManager>.instance.clickFlagGameObject.SetActive(false);
        GameManager.SetReporterSleep(true);

        // The handle and walk target come from endPos, so a press that has already moved starts
        // with a direction.
        updateMousePos(endPos);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        // Acts only after SetAlive, so repeated calls stop the walk once.
        if (continueMove)
        {
            m_Handle.anchoredPosition = Vector2.zero;
            m_Tran_Direction.gameObject.SetActive(false);
            continueMove = false;

            Manager<PlayerManager>.Instance.playerEntity?.walkSys.StopMove(false, EWalkError.CustomCancel);

            //摇杆隐藏
            collector.transform.localPosition = new Vector3(0, 0, -999999);

            // The flag and the reporter sleep are released one frame later in onFinalHide, unless
            // SetAlive kills this call first.
            delayHandle = Timer.AddFrameInvoke(1, onFinalHide);
        }
    }

    void onFinalHide()
    {
        delayHandle = 0;

        MonoSingleton<MapManager>.instance.isJoystickMoving = false;
        GameManager.SetReporterSleep(false);
    }
    #endregion
}
