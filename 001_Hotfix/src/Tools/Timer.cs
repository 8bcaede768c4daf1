/*
 * Runs delayed and repeating callbacks from one per-frame Update call, which HotfixEntry.Update
 * makes every frame. Two mechanisms share that call. Static delay calls are kept as pooled
 * TimeTrigger records in invokeList and are addressed by an integer id. Pooled Timer instances
 * hook their own update into the static selfUpdate delegate while they run. Update first stores
 * the frame's delta times and frame count, then runs selfUpdate so every running Timer ticks with
 * those values, and only then walks invokeList. Create returns a Timer unstarted, so it needs
 * Start, and Destroy ends it by returning it to ClassPool.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// 基于资源池的Timer对象，定时器对象
/// </summary>
public class Timer
{
    /// <summary>
    /// 所有定时器的公共刷新对象函数
    /// </summary>
    private static Action selfUpdate = null;

    #region 给DelayCallMgr使用

    /// <summary>
    /// One pending delay call; valid false means paused, so Update skips it without counting its
    /// time or frames down. Records are recycled through ClassPool.
    /// </summary>
    private class TimeTrigger
    {
        public Action callBack = null;                 //超时回调方法
        public Action<object> callBackObj = null;      //带参超时回调方法
        public object callBackParam = null;            //超时回调方法参数
        public int id = 0;                             //唯一id
        public int leaveFrameCount = 0;                // 剩余帧数
        public int curFrameCount;                      // 当前帧
        public bool isTimeModel = false;               // 是否按时间执行
        public float leaveTime = 0;                    // 剩余时间
        public bool valid = true;                      // 触发器有效标识，无效状态不会执行更新
        public static TimeTrigger Get()
        {
            // Reuses a pooled record when ClassPool has one; valid is reset because Destroy leaves
            // it false, and createInvoke then sets the remaining fields.
            TimeTrigger trigger = SingletonExt<ClassPool>.Instance.Pop<TimeTrigger>();
            if (null == trigger)
            {
                trigger = new TimeTrigger();
            }
            trigger.valid = true;
            return trigger;
        }

        /// <summary>
        /// Clears the delegate and parameter references so a pooled record holds none of them, then
        /// pushes itself back to ClassPool; callers remove it from invokeList themselves.
        /// </summary>
        public void Destroy()
        {
            callBack = null;
            valid = false;
            callBackObj = null;
            callBackParam = null;
            SingletonExt<ClassPool>.Instance.Push(this);
        }
    }

    /// <summary>
    /// Set at the start of each Update so running Timer instances read this frame's values while
    /// selfUpdate runs.
    /// </summary>
    public static float deltaTime { get; private set; }
    public static float unscaledDeltaTime { get; private set; }
    public static int frameCount { get; private set; }

    private static readonly List<TimeTrigger> invokeList = new List<TimeTrigger>();        //存储所有正在执行的定时器的列表(注意和池的列表的区分)

    /// <summary>
    /// 用于兼容旧版延迟调用处理更新，请不要增加新的代码调用
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="udt"></param>
    /// <param name="fct"></param>
    public static void Update(float dt, float udt, int fct)
    {
        deltaTime = dt;
        unscaledDeltaTime = udt;
        frameCount = fct;
        // The delegate is read once here, so a Timer started during this pass first ticks on the
        // next Update, while one paused during it may still be reached and unsubscribes itself in
        // update.
        selfUpdate?.Invoke();

        bool isInvoke = false;
        // Count is re-read on each pass, so triggers that a callback adds are appended and visited
        // in this same pass.
        for (int i = 0; i < invokeList.Count; i++)
        {
            TimeTrigger trigger = invokeList[i];

            if (!trigger.valid) { continue; }

            isInvoke = false;
            if (trigger.isTimeModel)
            {
                // Time mode counts down the scaled delta: AddTimeInvoke(0.5f) with dt 0.2 leaves
                // 0.3, then 0.1, then -0.1, so it fires on the third Update; the frame fields play
                // no part in this mode.
                trigger.leaveTime -= dt;
                if (trigger.leaveTime <= 0)
                {
                    isInvoke = true;
                }
            }
            else
            {
                // Frame mode decrements once per distinct frame number, so a second Update with
                // the same frame count does not count twice. AddFrameInvoke(2) created at frame 10
                // drops to 1 at frame 11 and to 0 at frame 12, when it fires.
                if (trigger.curFrameCount != frameCount)
                {
                    trigger.curFrameCount = frameCount;
                    trigger.leaveFrameCount--;
                }

                if (trigger.leaveFrameCount <= 0)
                {
                    isInvoke = true;
                }
            }

            if (isInvoke)
            {
                // Callbacks are copied before Destroy clears them. The record is removed and i
                // stepped back before the call, so the callback may add or kill invokes and the
                // loop resumes at the element that moved into slot i.
                var callBack = trigger.callBack;
                var callBackObj = trigger.callBackObj;
                var cpr = trigger.callBackParam;
                trigger.callBack = null;
                invokeList[i].Destroy();
                invokeList.RemoveAt(i);
                i--;
                // An exception is logged and swallowed so the remaining triggers still run this
                // frame.
                try
                {
                    if (callBack != null)
                    {
                        callBack.Invoke();
                    }
                    else if (callBackObj != null)
                    {
                        callBackObj(cpr);
                    }
                }
                catch (Exception exception)
                {
                    //使用Error以便统计到日志服务器
                    Log.Error("Delay Call Exception::Source:" + exception.Source +
                                " Error:" + exception.Message +
                                "\n" + exception.StackTrace);
                }
            }
        }
    }

    private static int triggerIDSpawn = 0;
    private static int createInvoke(bool isTimeModel, float delayTime, int frameCount, Action callBack, Action<object> callBackObj, object callBackParam)
    {
        // Ids skip 0 when the counter wraps, so 0 never names a live trigger and KillInvoke can
        // treat it as no timer.
        if (++Timer.triggerIDSpawn == 0)
        {
            ++Timer.triggerIDSpawn;
        }

        TimeTrigger callbackObj = TimeTrigger.Get();
        callbackObj.id = Timer.triggerIDSpawn;
        callbackObj.isTimeModel = isTimeModel;
        callbackObj.leaveTime = delayTime;
        callbackObj.callBack = callBack;
        callbackObj.callBackObj = callBackObj;
        callbackObj.callBackParam = callBackParam;
        callbackObj.leaveFrameCount = frameCount;
        // curFrameCount is stamped only when a frame delay is given, so the first decrement waits
        // for a later frame number; a delay of 0 or less fires on the first Update either way.
        if (frameCount > 0)
        {
            callbackObj.curFrameCount = UnityEngine.Time.frameCount;
        }

        invokeList.Add(callbackObj);

        return callbackObj.id;
    }

    /// <summary>
    /// 按时间定时器
    /// </summary>
    /// <param name="delayTime">延迟X秒执行</param>
    /// <param name="callBack"></param>
    /// <returns></returns>
    public static int AddTimeInvoke(float delayTime, System.Action callBack)
    {
        return createInvoke(true, delayTime, frameCount, callBack , null, null);
    }

    // 按时间定时器（带参数）
    public static int AddTimeInvoke(float delayTime, System.Action<object> callBackObj, object callBackParam)
    {
        return createInvoke(true, delayTime, frameCount, null, callBackObj, callBackParam);
    }

    /// <summary>
    /// 按帧定时器
    /// </summary>
    /// <param name="delayFrameCount">延迟X帧执行</param>
    /// <param name="callBack"></param>
    /// <returns></returns>
    public static int AddFrameInvoke(int delayFrameCount, System.Action callBack)
    {
        return createInvoke(false, 0, delayFrameCount, callBack, null, null);
    }

    // 按帧定时器（带参数）
    public static int AddFrameInvoke(int delayFrameCount, System.Action<object> callBackObj, object callBackParam)
    {
        return createInvoke(false, 0, delayFrameCount, null, callBackObj, callBackParam);
    }

    /// <summary>
    /// 移除定时器
    /// </summary>
    /// <param name="triggerId">createInvoke方法的返回值</param>
    public static void KillInvoke(int triggerId)
    {
        // createInvoke never issues 0, so that id is ignored; an unknown or already fired id
        // matches nothing and does nothing.
        if (triggerId == 0) return;

        for (int i = 0, count = invokeList.Count; i < count; i++)
        {
            if (invokeList[i].id == triggerId)
            {
                invokeList[i].Destroy();
                invokeList.RemoveAt(i);
                return;
            }
        }
    }

    public static void KillAllInvoke()
    {
        // Every record goes back to the pool before the list is emptied, so ids still held by
        // callers then match nothing.
        int count = invokeList.Count;
        for (int i = 0; i < count; i++)
        {
            invokeList[i].Destroy();
        }
        invokeList.Clear();
    }

    /// <summary>
    /// 暂停计时器
    /// </summary>
    /// <param name="triggerId"></param>
    public static void PauseInvoke(int triggerId)
    {
        // Pausing only flips valid, keeping the remaining time or frame count; Update stops
        // counting it until ResumeInvoke sets valid back.
        for (int i = 0, count = invokeList.Count; i < count; i++)
        {
            if (invokeList[i].id == triggerId)
            {
                invokeList[i].valid = false;
                break;
            }
        }
    }

    /// <summary>
    /// 恢复计时器
    /// </summary>
    /// <param name="triggerId"></param>
    public static void ResumeInvoke(int triggerId)
    {
        for (int i = 0, count = invokeList.Count; i < count; i++)
        {
            if (invokeList[i].id == triggerId)
            {
                invokeList[i].valid = true;
                break;
            }
        }
    }
    #endregion


    #region 常规给游戏业务逻辑创建Timer定时器的接口

    private Action mFunc;
    private Action<int> mFuncInt;
    private Action<float> mFuncFloat;
    private Action<string> mFuncString;
    private Action<object> mFuncObj;
    private float mDuration;
    private float mOriginalTime;
    private float mTime;
    private int mOriginalLoop;
    private bool mUnscaled;
    private int mParamInt;
    private float mParamFloat;
    private string mParamString;
    private object mParamObj;

    /// <summary>
    /// Returns null for a null callback or a non-positive duration, so callers must check the
    /// result. loopTimes n of 1 or more fires n times, 0 also fires once, and a negative value
    /// repeats until stopped.
    /// </summary>
    public static Timer Create(System.Action func, float duration, int loopTimes, bool unscaled = false, float timeScale = 1)
    {
        if (func == null || duration <= 0)
        {
            return null;
        }
        // Reuses a pooled instance when one is available; onConstruct resets the timing state, and
        // mCallBackState picks which delegate callBack invokes.
        Timer timer = (Timer)SingletonExt<ClassPool>.Instance.Pop(typeof(Timer));
        if (timer == null)
        {
            timer = new Timer();
        }
        timer.mCallBackState = ECallBackType.None;
        timer.mFunc = func;
        timer.onConstruct(duration, loopTimes, unscaled, timeScale);
        return timer;
    }

    public static Timer Create(System.Action<int> func, int paramInt, float duration, int loopTimes, bool unscaled = false, float timeScale = 1f)
    {
        if (func == null || duration <= 0)
        {
            return null;
        }
        Timer timer = (Timer)SingletonExt<ClassPool>.Instance.Pop(typeof(Timer));
        if (timer == null)
        {
            timer = new Timer();
        }
        timer.mCallBackState = ECallBackType.Int;
        timer.mFuncInt = func;
        timer.mParamInt = paramInt;
        timer.onConstruct(duration, loopTimes, unscaled, timeScale);
        return timer;
    }

    public static Timer Create(System.Action<float> func, float paramFloat, float duration, int loopTimes, bool unscaled = false, float timeScale = 1f)
    {
        if (func == null || duration <= 0)
        {
            return null;
        }
        Timer timer = (Timer)SingletonExt<ClassPool>.Instance.Pop(typeof(Timer));
        if (timer == null)
        {
            timer = new Timer();
        }
        timer.mCallBackState = ECallBackType.Float;
        timer.mFuncFloat = func;
        timer.mParamFloat = paramFloat;
        timer.onConstruct(duration, loopTimes, unscaled, timeScale);
        return timer;
    }

    public static Timer Create(System.Action<string> func, string paramString, float duration, int loopTimes, bool unscaled = false, float timeScale = 1f)
    {
        if (func == null || duration <= 0)
        {
            return null;
        }
        Timer timer = (Timer)SingletonExt<ClassPool>.Instance.Pop(typeof(Timer));
        if (timer == null)
        {
            timer = new Timer();
        }
        timer.mCallBackState = ECallBackType.String;

        timer.mFuncString = func;
        timer.mParamString = paramString;
        timer.onConstruct(duration, loopTimes, unscaled, timeScale);
        return timer;
    }

    public static Timer Create(System.Action<object> func, object paramObject, float duration, int loopTimes, bool unscaled = false, float timeScale = 1f)
    {
        if (func == null || duration <= 0)
        {
            return null;
        }
        Timer timer = (Timer)SingletonExt<ClassPool>.Instance.Pop(typeof(Timer));
        if (timer == null)
        {
            timer = new Timer();
        }
        timer.mCallBackState = ECallBackType.Object;

        timer.mFuncObj = func;
        timer.mParamObj = paramObject;
        timer.onConstruct(duration, loopTimes, unscaled, timeScale);
        return timer;
    }

    /// <summary>
    /// Loops still left to run; a negative value means endless, and 0 makes the next expiry the
    /// last one.
    /// </summary>
    public int CurLoopTimes { get; private set; }
    public bool IsRunning { get; private set; }
    /// <summary>
    /// Multiplier on each tick's delta; a value of 0 or less freezes the countdown without stopping
    /// the timer.
    /// </summary>
    public float TimeScale { get; private set; }

    /// <summary>
    /// Selects which delegate and stored parameter callBack uses; each Create overload sets it to
    /// match the delegate it stores.
    /// </summary>
    private ECallBackType mCallBackState = ECallBackType.None;

    private enum ECallBackType
    {
        None,
        Int,
        Float,
        String,
        Object,
    }

    private Timer()
    {
    }

    /// <summary>
    /// mOriginalTime and mOriginalLoop keep the first delay and loop count that Stop and ReStart
    /// return to, while mDuration is the interval added after each fire.
    /// </summary>
    private void onConstruct(float duration, int loopTimes, bool unscaled = false, float timeScale = 1f)
    {
        mDuration = duration;
        mOriginalTime = duration;
        mTime = duration;
        CurLoopTimes = loopTimes;
        mOriginalLoop = loopTimes;
        mUnscaled = unscaled;
        TimeScale = timeScale;
        IsRunning = false;
    }

    /// <summary>
    /// 开始计时
    /// </summary>
    public void Start()
    {
        // The guard keeps update subscribed once; a second += would make the timer tick twice per
        // frame.
        if (IsRunning) { return; }
        IsRunning = true;
        selfUpdate += update;
    }

    /// <summary>
    /// 重新开始计时
    /// </summary>
    public void ReStart()
    {
        IsRunning = true;
        mTime = mOriginalTime;
        CurLoopTimes = mOriginalLoop;
        // Removing before adding leaves exactly one subscription, whether the timer was running or
        // not.
        selfUpdate -= update;
        selfUpdate += update;
    }

    /// <summary>
    /// 停止计时
    /// </summary>
    public void Stop()
    {
        // Unlike Pause, this also rewinds the time and the loop count, so a later Start begins
        // again from the original delay.
        IsRunning = false;
        mTime = mOriginalTime;
        CurLoopTimes = mOriginalLoop;
        selfUpdate -= update;
    }

    /// <summary>
    /// 暂停计时
    /// </summary>
    public void Pause()
    {
        // Keeps mTime and CurLoopTimes, so a later Start resumes the countdown where it stopped.
        IsRunning = false;
        selfUpdate -= update;
    }

    /// <summary>
    /// 设置执行的时间比例
    /// </summary>
    /// <param name="timeScale"></param>
    public void SetTimeScale(float timeScale)
    {
        TimeScale = timeScale;
    }

    /// <summary>
    /// 设置间隔时间
    /// </summary>
    /// <param name="duration"></param>
    public void SetDuration(float duration)
    {
        // Only the interval added after later fires changes; the current countdown and the delay
        // that Stop or ReStart return to stay as they were.
        mDuration = duration;
    }

    /// <summary>
    /// 设置循环次数
    /// </summary>
    /// <param name="loopTimes"></param>
    public void SetLoop(int loopTimes)
    {
        // Also updates the count that Stop and ReStart restore.
        CurLoopTimes = loopTimes;
        mOriginalLoop = loopTimes;
    }


    private void update()
    {
        // A timer no longer marked running unsubscribes itself here if it is still reached.
        if (!IsRunning)
        {
            Stop();
            return;
        }

        if (0 >= TimeScale)
            return;

        // Example: with duration 1, TimeScale 2 and a delta of 0.1, each update removes 0.2, so
        // the timer fires after five updates.
        mTime -= (mUnscaled ? unscaledDeltaTime : deltaTime) * TimeScale;

        // At most one fire per update: with duration 0.1 and a step of 0.35, mTime goes to -0.25
        // and then to -0.15 after the interval is added, so the timer fires again on the next
        // update rather than catching up now.
        if (mTime <= 0)
        {
            if (CurLoopTimes > 0)
            {
                CurLoopTimes--;
                mTime += mDuration;
            }
            else if (CurLoopTimes < 0)
            {
                mTime += mDuration;
            }
            // Pausing before the callback lets the callback rearm the timer with Start or ReStart.
            // Trace with loopTimes 2: the first expiry leaves 1 and fires, and the second leaves
            // 0, pauses and fires.
            if (CurLoopTimes == 0)
            {
                Pause();
            }
            callBack();
        }
    }

    private void callBack()
    {
        // Exceptions are logged here because an uncaught one would abort the rest of the
        // selfUpdate chain for this frame.
        try
        {
            switch (mCallBackState)
            {
                case ECallBackType.None:
                    mFunc();
                    break;
                case ECallBackType.Object:
                    mFuncObj(mParamObj);
                    break;
                case ECallBackType.Int:
                    mFuncInt(mParamInt);
                    break;
                case ECallBackType.Float:
                    mFuncFloat(mParamFloat);
                    break;
                case ECallBackType.String:
                    mFuncString(mParamString);
                    break;
            }
        }
        catch (Exception e)
        {
            //使用Error以便统计到日志服务器
            Log.Error("Timer Call Exception::Source:" + e.Source +
                     " Error:" + e.Message +
                     ", Stack:" + e.StackTrace);
        }
    }

    /// <summary>
    /// Stops and unsubscribes first so the object is no longer ticked, then drops the delegates and
    /// reference parameters and pushes itself into ClassPool, the pool Create pops from, so a
    /// reference kept afterwards may point at a reissued timer.
    /// </summary>
    public void Destroy()
    {
        Stop();
        mFunc = null;
        mFuncInt = null;
        mFuncFloat = null;
        mFuncString = null;
        mFuncObj = null;
        mParamObj = null;
        mParamString = null;

        SingletonExt<ClassPool>.Instance.Push(this);
    }

    #endregion
}
