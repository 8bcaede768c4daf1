/*
 * Singleton event hub that combines two mechanisms. MEvent fields cover frame beats, entering the
 * game, battle, screen transitions and effects, map loading and connection changes. A bus maps
 * each EnumEventType to a list of GameEvent callbacks. SendEvent wraps its arguments in a
 * GameEvent and delivers it at once to every listener registered for that type.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;

public class EventCenter : SingletonExt<EventCenter>
{
    public MEvent UpdateBeat = MEvent.Create();
    public MEvent FixedUpdateBeat = MEvent.Create();
    public MEvent LateUpdateBeat = MEvent.Create();
    public MEvent<ENRER_GAME_TYPE> EnrerGame = MEvent<ENRER_GAME_TYPE>.Create();

    public MEvent EnterBattle = MEvent.Create();
    public MEvent ExitBattle = MEvent.Create();
    public MEvent<SCREEN_TYPE> ScreenTransiton = MEvent<SCREEN_TYPE>.Create();

    public MEvent<SCREEN_EFFECT_TYPE> ScreenEffect = MEvent<SCREEN_EFFECT_TYPE>.Create();    
    public MEvent<int> BeginLoadMap = MEvent<int>.Create();
    public MEvent<int> EndLoadMap = MEvent<int>.Create();

    // 网络断开事件通知
    public MEvent OnDisconnect = MEvent.Create();
    public MEvent OnConnect = MEvent.Create();

    private Dictionary<EnumEventType, List<Action<GameEvent>>> eventDic = new Dictionary<EnumEventType, List<Action<GameEvent>>>();

    public void SendEvent(EnumEventType mType, float delayTime, params object[] mParams)
    {
        GameEvent mGameEvent = new GameEvent();
        mGameEvent.Params = mParams;
        // DelayTime is only stored in the event; dispatch below is immediate and nothing here
        // waits for the delay.
        mGameEvent.DelayTime = delayTime;
        SendEvent(mType, mGameEvent);
    }

    /// <summary>
    /// The default argument is an empty GameEvent with DelayTime 0 and Params null.
    /// </summary>
    public void SendEvent(EnumEventType mType, GameEvent mEvent = new GameEvent())
    {
        DispatchEvent(mType, mEvent);
    }

    public void RegisterListener(EnumEventType mType, Action<GameEvent> callback)
    {
        List<Action<GameEvent>> mList = null;
        if (eventDic.TryGetValue(mType, out mList))
        {
            // The same callback can be added twice and then runs twice per dispatch;
            // UnRegisterListener removes one copy per call.
            mList.Add(callback);
        }
        else
        {
            mList = new List<Action<GameEvent>>();
            mList.Add(callback);
            eventDic.Add(mType, mList);
        }
    }

    public void UnRegisterListener(EnumEventType mType, Action<GameEvent> callback)
    {
        List<Action<GameEvent>> mList = null;
        if (eventDic.TryGetValue(mType, out mList))
        {
            mList.Remove(callback);
        }
    }

    private void DispatchEvent(EnumEventType mType, GameEvent mEvent)
    {
        List<Action<GameEvent>> mList = null;
        if (eventDic.TryGetValue(mType, out mList))
        {
            // Listeners run in reverse registration order, and a listener that unregisters itself
            // during its call does not make the loop skip the others.
            for (int i = mList.Count - 1; i >= 0; i--)
            {
                mList[i](mEvent);
            }
        }
    }

    public bool ContainEvent(EnumEventType mType)
    {
        // Stays true after every listener of a type is unregistered, because the empty list keeps
        // its key.
        return eventDic.ContainsKey(mType);
    }

    public void Clear()
    {
        foreach (KeyValuePair<EnumEventType, List<Action<GameEvent>>> item in eventDic)
        {
            item.Value.Clear();
        }
        eventDic.Clear();
    }

    public void Init()
    {
        eventDic = new Dictionary<EnumEventType, List<Action<GameEvent>>>();
    }

    public void Update()
    {
    }

    public void Destroy()
    {
    }
}

public struct GameEvent
{
    public GameEvent(float mDelay, params object[] mParams)
    {
        DelayTime = mDelay;
        Params = mParams;
    }

    public float DelayTime { get; set; }
    public object[] Params { get; set; }
}
