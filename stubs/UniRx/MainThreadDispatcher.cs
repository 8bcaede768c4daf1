// Stand-in for UniRx's MainThreadDispatcher (UniRx): the object that runs UniRx's work on the Player's
// frames — coroutines of Observable.FromCoroutine, timers, EveryUpdate and ObserveOnMainThread.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        /// <summary>Set by the game when it answers a quit request; read back by whoever asks.</summary>
        public static bool canQuit = true;

        static MainThreadDispatcher instance;
        static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
        static readonly List<Func<bool>> tickers = new List<Func<bool>>();

        internal static MainThreadDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MainThreadDispatcher>();
                }
                return instance;
            }
        }

        /// <summary>Runs the action on the next frame, from any thread (the dispatcher is made on the main thread first).</summary>
        internal static void Post(Action action) => queue.Enqueue(action);

        /// <summary>Calls the ticker every frame until it answers false.</summary>
        internal static void AddTicker(Func<bool> ticker)
        {
            _ = Instance;
            tickers.Add(ticker);
        }

        internal static void Run(IEnumerator routine) => Instance.StartCoroutine(routine);

        void Update()
        {
            while (queue.TryDequeue(out var action))
            {
                try { action(); }
                catch (Exception ex) { Debug.LogException(ex); }
            }
            foreach (var ticker in tickers.ToArray())
            {
                bool keep;
                try { keep = ticker(); }
                catch (Exception ex) { Debug.LogException(ex); keep = false; }
                if (!keep) tickers.Remove(ticker);
            }
        }

        void OnDestroy()
        {
            if (instance == this) instance = null;
        }
    }
}
