/*
 * Mouse hit dispatch for objects with 2D colliders, offering per-object mouse-down, mouse-up and
 * long-press callbacks. Each trigger keeps a count per kind of callback and sits in the static
 * down or up table, keyed by its GameObject's instance id, only while that count is above zero.
 * While AutoUpdate is on and at least one trigger is enabled, a static update runs on
 * Events.UpdateEvent: CheckEvent ray-casts at the mouse position on left-button down or up,
 * ignoring clicks over UI, and then the shared updateEvent ticks each trigger's long-press timers.
 * Long-press timers are pooled longPressHandle objects reset on each press.
 */
using Hotfix.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 3dTrigger
/// </summary>
[DisallowMultipleComponent]
public class MEvent3DTrigger : MonoBehaviour
{
    /// <summary>
    /// Each table holds one entry per GameObject; registering again for the same object replaces
    /// the entry.
    /// </summary>
    private static Dictionary<int, MEvent3DTrigger> dicMouseDownListener = new Dictionary<int, MEvent3DTrigger>();
    private static Dictionary<int, MEvent3DTrigger> dicMouseUpListener = new Dictionary<int, MEvent3DTrigger>();

    /// <summary>
    /// Turning this off unsubscribes the static update, so nothing is dispatched unless CheckEvent
    /// is called from elsewhere, and CheckEvent then skips the UI test.
    /// </summary>
    private static bool _autoUpdate = true;

    [HideInInspector]
    public int Sign;
    private Action<GameObject> mouseDownEvent;
    private Action<GameObject> mouseUpEvent;
    private List<longPressHandle> listLongPressHandles = new List<longPressHandle>();

    /// <summary>
    /// Callback counts per kind; a trigger joins a table when its count goes from 0 to 1 and leaves
    /// it when the count returns to 0.
    /// </summary>
    private int _mouseDownNeedCount;
    private int _mouseUpNeedCount;
    private int _mouseLongPressNeedCount;

    /// <summary>
    /// True between a mouse-down hit on this object and the next release; long-press timers advance
    /// only while it is set.
    /// </summary>
    private bool isPress;
    private bool haveLongPress;

    private static bool isInit;
    private static Camera curCamera;

    private static bool isMouseDowning;

    private static int _triggerCount;

    private static Action updateEvent;

    /// <summary>
    /// Runs once; if the camera manager is not there yet the camera stays null and CheckEvent looks
    /// it up later.
    /// </summary>
    public static void Init()
    {
        if (isInit)
        {
            return;
        }

        isInit = true;

        if (MonoSingleton<CameraManager>.instance != null)
        {
            curCamera = MonoSingleton<CameraManager>.instance.MainCamera;
        }
    }

    private static void refreshUpdate()
    {
        // Removing before adding keeps update subscribed at most once.
        Events.UpdateEvent -= update;
        if (_autoUpdate && _triggerCount > 0)
        {
            Events.UpdateEvent += update;
        }
    }

    protected static int TriggerCount
    {
        get
        {
            return _triggerCount;
        }
        set
        {
            var preValue = _triggerCount;

            _triggerCount = value;

            if (_triggerCount < 0)
            {
                _triggerCount = 0;
            }

            // Only crossings of zero change the subscription: 0 to 1 subscribes, 1 to 0
            // unsubscribes, 2 to 3 does nothing. A value below zero is clamped to 0 first.
            if ((preValue == 0 && _triggerCount > 0) || (preValue > 0 && _triggerCount == 0))
            {
                refreshUpdate();
            }
        }
    }

    public static bool AutoUpdate
    {
        get
        {
            return _autoUpdate;
        }
        set
        {
            if (_autoUpdate != value)
            {
                _autoUpdate = value;
                refreshUpdate();
            }
        }
    }

    private static GameObject GetRayGameObject()
    {
        if (curCamera == null)
        {
            return null;
        }

        //2dray
        RaycastHit2D hit = Physics2D.Raycast(curCamera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        if (hit.collider != null)
        {
            return hit.collider.gameObject;
        }

        return null;
    }

    /// <summary>
    /// Set when a press hit a registered trigger; the next release clears it together with the
    /// press state of every mouse-up listener.
    /// </summary>
    public static bool havePressObj { get; private set; }

    internal static void CheckEvent()
    {
        if (curCamera == null)
        {
            if (MonoSingleton<CameraManager>.instance == null)
            {
                return;
            }
            else
            {
                curCamera = MonoSingleton<CameraManager>.instance.MainCamera;
            }
        }
        // Only the left button is handled, and a frame with both down and up handles only the
        // down.
        if (Input.GetMouseButtonDown(0))
        {
            if (_autoUpdate)
            {
                // Presses over UI are dropped before any ray-cast.
                if (UIManager.IsClickUI())
                {
                    return;
                }
            }

            if (dicMouseDownListener.Count > 0)
            {
                var rayObj = GetRayGameObject();
                if (rayObj != null)
                {
                    MEvent3DTrigger trigger;
                    if (dicMouseDownListener.TryGetValue(rayObj.GetInstanceID(), out trigger))
                    {
                        havePressObj = true;
                        trigger.onEvent(true);
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (_autoUpdate)
            {
                if (UIManager.IsClickUI())
                {
                    // A release over UI still ends any running press, so long-press timers stop,
                    // but no mouse-up callback fires.
                    if (havePressObj)
                    {
                        foreach (var item in dicMouseUpListener)
                        {
                            item.Value.isPress = false;
                        }
                    }

                    havePressObj = false;
                    return;
                }
            }

            if (dicMouseUpListener.Count > 0)
            {
                var rayObj = GetRayGameObject();
                if (rayObj != null)
                {
                    MEvent3DTrigger trigger;
                    if (dicMouseUpListener.TryGetValue(rayObj.GetInstanceID(), out trigger))
                    {
                        // Mouse-up fires on the object under the cursor at release, which need not
                        // be the one that was pressed.
                        trigger.onEvent(false);
                    }
                }

                // Whatever was hit, all mouse-up listeners leave the pressed state.
                if (havePressObj)
                {
                    foreach (var item in dicMouseUpListener)
                    {
                        item.Value.isPress = false;
                    }
                }

                havePressObj = false;
            }
        }
    }

    private static void update()
    {
        if (_autoUpdate)
        {
            CheckEvent();
        }
        // Long-press ticking runs after the hit check, so a press taken this frame is already
        // timed with this frame's delta.
        updateEvent?.Invoke();
    }

    private static void addMouseListener(MEvent3DTrigger trigger, bool isDown)
    {
        if (isDown)
        {
            dicMouseDownListener[trigger.gameObject.GetInstanceID()] = trigger;
        }
        else
        {
            dicMouseUpListener[trigger.gameObject.GetInstanceID()] = trigger;
        }
    }

    private static void removeMouseListener(MEvent3DTrigger trigger, bool isDown)
    {
        if (isDown)
        {
            dicMouseDownListener.Remove(trigger.gameObject.GetInstanceID());
        }
        else
        {
            dicMouseUpListener.Remove(trigger.gameObject.GetInstanceID());
        }
    }

    public static void SetCustomEventCamera(Camera camera)
    {
        curCamera = camera;
        if (curCamera == null && MonoSingleton<CameraManager>.instance != null)
        {
            curCamera = MonoSingleton<CameraManager>.instance.MainCamera;
        }
    }

    public static void SetCustomEventCamera(GameObject cameraObj)
    {
        curCamera = cameraObj.GetComponent<Camera>();
        if (curCamera == null && MonoSingleton<CameraManager>.instance != null)
        {
            curCamera = MonoSingleton<CameraManager>.instance.MainCamera;
        }
    }

    public static Camera GetCustomEventCamera()
    {
        return curCamera;
    }

    /// <summary>
    /// Reference-counted flag: assigning true adds one and false removes one; the table entry
    /// follows the 0 and 1 crossings, and a count below zero is reset to 0.
    /// </summary>
    private bool requireMouseDown
    {
        get
        {
            return _mouseDownNeedCount > 0;
        }
        set
        {
            if (value)
            {
                _mouseDownNeedCount++;
                if (_mouseDownNeedCount == 1)
                {
                    addMouseListener(this, true);
                }
            }
            else
            {
                _mouseDownNeedCount--;
                if (_mouseDownNeedCount == 0)
                {
                    removeMouseListener(this, true);
                }
                else if (_mouseDownNeedCount < 0)
                {
                    _mouseDownNeedCount = 0;
                }
            }
        }
    }

    private bool requireMouseUp
    {
        get
        {
            return _mouseUpNeedCount > 0;
        }
        set
        {
            if (value)
            {
                _mouseUpNeedCount++;
                if (_mouseUpNeedCount == 1)
                {
                    addMouseListener(this, false);
                }
            }
            else
            {
                _mouseUpNeedCount--;
                if (_mouseUpNeedCount == 0)
                {
                    removeMouseListener(this, false);
                }
                else if (_mouseUpNeedCount < 0)
                {
                    _mouseUpNeedCount = 0;
                }
            }
        }
    }

    private bool requireLongPress
    {
        get
        {
            return _mouseLongPressNeedCount > 0;
        }
        set
        {
            // A long press needs the down event to start timing and the up event to stop it, so it
            // holds one count on each.
            requireMouseDown = value;
            requireMouseUp = value;

            if (value)
            {
                _mouseLongPressNeedCount++;
                haveLongPress = true;
                if (_mouseLongPressNeedCount == 1)
                {
                    // Each trigger adds its onUpdate to the shared static updateEvent at most
                    // once, however many long-press callbacks it has.
                    updateEvent -= onUpdate;
                    updateEvent += onUpdate;
                }
            }
            else
            {
                _mouseLongPressNeedCount--;
                if (_mouseLongPressNeedCount == 0)
                {
                    haveLongPress = false;
                    updateEvent -= onUpdate;
                }
                else if (_mouseLongPressNeedCount < 0)
                {
                    _mouseLongPressNeedCount = 0;
                }
            }
        }
    }

    private void Awake()
    {
        Init();
    }

    private void OnEnable()
    {
        // Only enabled triggers count toward starting the static update; disabling leaves the
        // table entries in place.
        TriggerCount++;
    }

    private void OnDisable()
    {
        TriggerCount--;
    }

    private void onEvent(bool isMouseDown)
    {
        if (isMouseDown)
        {
            isPress = true;
            if (haveLongPress)
            {
                // Each press restarts every timer from zero.
                for (int i = 0, max = listLongPressHandles.Count; i < max; ++i)
                {
                    listLongPressHandles[i].clearState();
                }
            }

            mouseDownEvent?.Invoke(gameObject);
        }
        else
        {
            isPress = false;
            mouseUpEvent?.Invoke(gameObject);
        }
    }

    /// <summary>
    /// With firstDuration 1 and loopDuration 0.5 the callback fires 1 second after the press and
    /// then every 0.5 seconds until release; with loopDuration 0 it fires once per press.
    /// </summary>
    private void onUpdate()
    {
        if (!isPress || !haveLongPress)
        {
            return;
        }

        var t = Time.deltaTime;
        for (int i = 0, max = listLongPressHandles.Count; i < max; ++i)
        {
            var handle = listLongPressHandles[i];
            if (handle.updateState(t))
            {
                handle.callBack?.Invoke(gameObject);
            }
        }
    }

    public void AddMouseDownCallBack(Action<GameObject> callBack)
    {
        // A null callback changes neither the event nor the count.
        if (callBack == null)
        {
            return;
        }

        mouseDownEvent += callBack;
        requireMouseDown = true;
    }

    public void RemoveMouseDownCallBack(Action<GameObject> callBack)
    {
        if (callBack == null)
        {
            return;
        }

        mouseDownEvent -= callBack;
        requireMouseDown = false;
    }

    public void AddMouseUpCallBack(Action<GameObject> callBack)
    {
        if (callBack == null)
        {
            return;
        }

        requireMouseUp = true;
        mouseUpEvent += callBack;
    }

    public void RemoveMouseUpCallBack(Action<GameObject> callBack)
    {
        if (callBack == null)
        {
            return;
        }

        mouseUpEvent -= callBack;
        requireMouseUp = false;
    }

    /// <summary>
    /// Negative durations are clamped to 0. Adding the same callback again creates a separate
    /// timer.
    /// </summary>
    public void AddLongPressCallBack(Action<GameObject> callBack, float firstDuration = 1f, float loopDuration = 0)
    {
        if (firstDuration < 0)
        {
            firstDuration = 0;
        }
        if (loopDuration < 0)
        {
            loopDuration = 0;
        }

        listLongPressHandles.Add(longPressHandle.Create(callBack, firstDuration, loopDuration));
        requireLongPress = true;
    }

    public void RemoveLongPressCallBack(Action<GameObject> callBack)
    {
        // Removes only the first timer with this callback and releases one long-press count, which
        // also drops one down and one up count.
        for (int i = 0, max = listLongPressHandles.Count; i < max; ++i)
        {
            var d = listLongPressHandles[i];
            if (d.callBack == callBack)
            {
                requireLongPress = false;
                listLongPressHandles.RemoveAt(i);
                d.Destroy();
                return;
            }
        }
    }

    /// <summary>
    /// Tears down all listener state and returns every timer to the pool.
    /// </summary>
    protected virtual void OnDestroy()
    {
        updateEvent -= onUpdate;
        removeMouseListener(this, true);
        removeMouseListener(this, false);
        mouseDownEvent = null;
        mouseUpEvent = null;
        _mouseDownNeedCount = _mouseUpNeedCount = _mouseLongPressNeedCount = 0;

        isPress = false;
        haveLongPress = false;

        for (int i = 0, max = listLongPressHandles.Count; i < max; ++i)
        {
            listLongPressHandles[i].Destroy();
        }
        listLongPressHandles = null;
    }
}

/// <summary>
/// Pooled timer for one long-press callback: executeTimes counts firings since the last press, and
/// curDuration the time since the last firing or press.
/// </summary>
internal class longPressHandle
{
    private static int spawnID;

    internal Action<GameObject> callBack;
    internal bool needLoop;
    internal int executeTimes;
    internal float firstDuration;
    internal float loopDuration;

    internal float curDuration;

    internal static longPressHandle Create(Action<GameObject> callBack, float firstDuration, float loopDuration)
    {
        // An empty pool yields null, so a fresh instance is made; pooled instances keep their
        // instanceId.
        var handle = ClassPool.Instance.Pop(typeof(longPressHandle)) as longPressHandle;
        if (handle == null)
        {
            handle = new longPressHandle();
        }

        handle.callBack = callBack;
        handle.firstDuration = firstDuration;
        handle.loopDuration = loopDuration;
        handle.needLoop = loopDuration > 0;

        return handle;
    }

    internal int instanceId { get; private set; }

    private longPressHandle()
    {
        // Ids start at 1 and skip 0 if the counter wraps.
        instanceId = ++spawnID;
        if (instanceId == 0)
        {
            instanceId = ++spawnID;
        }
    }

    internal void clearState()
    {
        executeTimes = 0;
        curDuration = 0f;
    }

    /// <summary>
    /// Returns true on the frame the callback should fire. With firstDuration 1, loopDuration 0.5
    /// and 0.4-second frames: 0.4, 0.8, then 1.2 fires and resets to 0, then 0.4, 0.8 fires again;
    /// time past the threshold is dropped, not carried over.
    /// </summary>
    internal bool updateState(float deltaTime)
    {
        // A non-looping timer fires once and then waits for clearState on the next press.
        if (!needLoop && executeTimes > 0)
        {
            return false;
        }

        curDuration += deltaTime;

        if (executeTimes == 0)
        {
            if (curDuration >= firstDuration)
            {
                curDuration = 0f;
                executeTimes++;
                return true;
            }
        }
        else if (needLoop && curDuration >= loopDuration)
        {
            curDuration = 0f;
            executeTimes++;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Clears the handle and returns it to the pool, so the caller must not keep using it.
    /// </summary>
    internal void Destroy()
    {
        callBack = null;
        needLoop = false;
        executeTimes = 0;
        firstDuration = 0f;
        loopDuration = 0f;
        curDuration = 0f;

        ClassPool.Instance.Push(this);
    }
}
