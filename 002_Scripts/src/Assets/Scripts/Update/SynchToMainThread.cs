/*
 * Lets other threads hand work to Unity's main thread. Post queues an action under a lock. Update
 * then swaps the queue into a second list, runs each action, logs any exception without stopping
 * the rest, and calls each registered tick. Actions posted while Update runs wait for the next
 * frame. The instance is created on first access and survives scene loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 把其他线程的调用转到主线程：Post的调用在下一帧的Update里执行；Tick每帧执行
/// </summary>
public class SynchToMainThread : MonoBehaviour
{
    private static SynchToMainThread instance;

    public static SynchToMainThread Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("SynchToMainThread");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<SynchToMainThread>();
            }
            return instance;
        }
    }

    private readonly object locker = new object();
    private readonly List<Action> posted = new List<Action>();
    private readonly List<Action> running = new List<Action>();
    private readonly List<Action> ticks = new List<Action>();

    public void Post(Action action)
    {
        lock (locker)
        {
            posted.Add(action);
        }
    }

    public void Post<T>(Action<T> action, T param)
    {
        Post(() => action(param));
    }

    public void AddTick(Action tick)
    {
        ticks.Add(tick);
    }

    public void RemoveTick(Action tick)
    {
        ticks.Remove(tick);
    }

    private void Update()
    {
        lock (locker)
        {
            running.AddRange(posted);
            posted.Clear();
        }
        for (int i = 0; i < running.Count; i++)
        {
            try
            {
                running[i]();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        running.Clear();
        // Iterating a copy lets a tick add or remove ticks during the loop.
        foreach (Action tick in ticks.ToArray())
        {
            tick();
        }
    }
}
