// Stand-in for UniRx (UniRx): Unit, the schedulers, Observable.FromCoroutine/SelectMany/Timer/Interval/EveryUpdate/Start,
// ObserveOnMainThread, DoOnError, Subscribe and AddTo — run on the Player's frames by MainThreadDispatcher.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace UniRx
{
    [Serializable]
    public struct Unit : IEquatable<Unit>
    {
        public static readonly Unit Default = new Unit();
        public bool Equals(Unit other) => true;
        public override bool Equals(object obj) => obj is Unit;
        public override int GetHashCode() => 0;
        public override string ToString() => "()";
    }

    /// <summary>Where timed observables count their time: scaled game time or real time.</summary>
    public sealed class Scheduler
    {
        public static readonly Scheduler MainThread = new Scheduler(false);
        public static readonly Scheduler MainThreadIgnoreTimeScale = new Scheduler(true);

        internal readonly bool ignoreTimeScale;
        Scheduler(bool ignoreTimeScale) { this.ignoreTimeScale = ignoreTimeScale; }
        internal float DeltaTime => ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
    }

    /// <summary>A subscription that can be stopped once.</summary>
    internal sealed class Cancel : IDisposable
    {
        Action onDispose;
        public volatile bool disposed;
        public Cancel(Action onDispose = null) { this.onDispose = onDispose; }
        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            var a = onDispose;
            onDispose = null;
            a?.Invoke();
        }
    }

    /// <summary>An observer that stops forwarding after the end (completion, error or dispose).</summary>
    internal sealed class Observer<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        readonly Action<Exception> onError;
        readonly Action onCompleted;
        internal Cancel cancel;
        bool stopped;

        public Observer(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            this.onNext = onNext;
            this.onError = onError;
            this.onCompleted = onCompleted;
        }

        bool Stopped => stopped || (cancel != null && cancel.disposed);

        public void OnNext(T value) { if (!Stopped) onNext?.Invoke(value); }

        public void OnError(Exception error)
        {
            if (Stopped) return;
            stopped = true;
            if (onError != null) onError(error);
            else System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        public void OnCompleted()
        {
            if (Stopped) return;
            stopped = true;
            onCompleted?.Invoke();
        }
    }

    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;
        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }
        public IDisposable Subscribe(IObserver<T> observer) => subscribe(observer);
    }

    public static class Observable
    {
        /// <summary>Runs the coroutine on the dispatcher when subscribed; emits Unit and completes when it ends,
        /// sends its exception as an error, and stops it when disposed.</summary>
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine)
        {
            return new AnonymousObservable<Unit>(observer =>
            {
                var cancel = new Cancel();
                MainThreadDispatcher.Run(Wrap(coroutine(), observer, cancel));
                return cancel;
            });
        }

        static IEnumerator Wrap(IEnumerator routine, IObserver<Unit> observer, Cancel cancel)
        {
            while (true)
            {
                if (cancel.disposed) yield break;
                bool hasNext;
                try { hasNext = routine != null && routine.MoveNext(); }
                catch (Exception ex)
                {
                    if (!cancel.disposed) observer.OnError(ex);
                    yield break;
                }
                if (cancel.disposed) yield break;
                if (!hasNext) break;
                yield return routine.Current;
            }
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

        /// <summary>For each value of the source runs the coroutine (FromCoroutine) and emits Unit when it ends;
        /// completes when the source and every started coroutine have completed.</summary>
        public static IObservable<Unit> SelectMany<T>(this IObservable<T> source, Func<IEnumerator> coroutine)
        {
            return new AnonymousObservable<Unit>(observer =>
            {
                var inner = new List<IDisposable>();
                int running = 0;
                bool sourceDone = false;
                IDisposable outer = null;
                var cancel = new Cancel(() => { outer?.Dispose(); foreach (var d in inner.ToArray()) d.Dispose(); });
                outer = source.Subscribe(new Observer<T>(_ =>
                {
                    running++;
                    inner.Add(FromCoroutine(coroutine).Subscribe(new Observer<Unit>(observer.OnNext, observer.OnError, () =>
                    {
                        running--;
                        if (sourceDone && running == 0) observer.OnCompleted();
                    })));
                }, observer.OnError, () =>
                {
                    sourceDone = true;
                    if (running == 0) observer.OnCompleted();
                }));
                return cancel;
            });
        }

        /// <summary>Emits 0 once after dueTime and completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime, Scheduler scheduler)
            => Ticking((float)dueTime.TotalSeconds, scheduler ?? Scheduler.MainThread, false);

        /// <summary>Emits 0, 1, 2… once every period (at most once a frame) until disposed.</summary>
        public static IObservable<long> Interval(TimeSpan period, Scheduler scheduler)
            => Ticking((float)period.TotalSeconds, scheduler ?? Scheduler.MainThread, true);

        public static IObservable<long> Interval(TimeSpan period) => Interval(period, Scheduler.MainThread);

        static IObservable<long> Ticking(float seconds, Scheduler scheduler, bool periodic)
        {
            return new AnonymousObservable<long>(observer =>
            {
                var cancel = new Cancel();
                float elapsed = 0;
                long count = 0;
                MainThreadDispatcher.AddTicker(() =>
                {
                    if (cancel.disposed) return false;
                    elapsed += scheduler.DeltaTime;
                    if (elapsed < seconds) return true;
                    elapsed = 0;
                    observer.OnNext(count++);
                    if (periodic && !cancel.disposed) return true;
                    if (!periodic) observer.OnCompleted();
                    return false;
                });
                return cancel;
            });
        }

        /// <summary>Emits the frame count on every frame until disposed.</summary>
        public static IObservable<long> EveryUpdate()
        {
            return new AnonymousObservable<long>(observer =>
            {
                var cancel = new Cancel();
                MainThreadDispatcher.AddTicker(() =>
                {
                    if (cancel.disposed) return false;
                    // The value is Time.frameCount in this stub, unlike UniRx, whose EveryUpdate
                    // emits its own count starting at 0 for each subscription.
                    observer.OnNext(Time.frameCount);
                    return !cancel.disposed;
                });
                return cancel;
            });
        }

        /// <summary>Runs the function on the thread pool; emits its result and completes (or sends its exception).</summary>
        public static IObservable<T> Start<T>(Func<T> function)
        {
            return new AnonymousObservable<T>(observer =>
            {
                var cancel = new Cancel();
                Task.Run(() =>
                {
                    if (cancel.disposed) return;
                    T result;
                    try { result = function(); }
                    catch (Exception ex) { observer.OnError(ex); return; }
                    observer.OnNext(result);
                    observer.OnCompleted();
                });
                return cancel;
            });
        }

        public static IObservable<Unit> Start(Action action) => Start(() => { action(); return Unit.Default; });

        /// <summary>Hands each notification on to the next frame of the main thread.</summary>
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source)
        {
            return new AnonymousObservable<T>(observer =>
            {
                _ = MainThreadDispatcher.Instance;
                var cancel = new Cancel();
                var inner = source.Subscribe(new Observer<T>(
                    x => MainThreadDispatcher.Post(() => { if (!cancel.disposed) observer.OnNext(x); }),
                    ex => MainThreadDispatcher.Post(() => { if (!cancel.disposed) observer.OnError(ex); }),
                    () => MainThreadDispatcher.Post(() => { if (!cancel.disposed) observer.OnCompleted(); })));
                return new Cancel(() => { cancel.Dispose(); inner.Dispose(); });
            });
        }

        /// <summary>Calls onError when the source fails, then passes the error on.</summary>
        public static IObservable<T> DoOnError<T>(this IObservable<T> source, Action<Exception> onError)
        {
            return new AnonymousObservable<T>(observer => source.Subscribe(new Observer<T>(
                observer.OnNext,
                ex => { onError(ex); observer.OnError(ex); },
                observer.OnCompleted)));
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source) => Subscribe(source, null, null, null);
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) => Subscribe(source, onNext, null, null);
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) => Subscribe(source, onNext, onError, null);

        static IDisposable Subscribe<T>(IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            var observer = new Observer<T>(onNext, onError, onCompleted);
            var cancel = new Cancel();
            observer.cancel = cancel;
            var inner = source.Subscribe(observer);
            return new Cancel(() => { cancel.Dispose(); inner.Dispose(); });
        }
    }

    public static class DisposableExtensions
    {
        /// <summary>Disposes the subscription when the GameObject is destroyed (at once when it is already gone).</summary>
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null)
            {
                disposable.Dispose();
                return disposable;
            }
            var trigger = gameObject.GetComponent<ObservableDestroyTrigger>();
            if (trigger == null) trigger = gameObject.AddComponent<ObservableDestroyTrigger>();
            // This stub only adds the subscription, even when the GameObject has never been
            // active, unlike UniRx, whose AddTo watches such an object because Unity calls no
            // OnDestroy on it.
            trigger.Add(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            if (gameObjectComponent == null)
            {
                disposable.Dispose();
                return disposable;
            }
            return AddTo(disposable, gameObjectComponent.gameObject);
        }
    }

    /// <summary>Holds the subscriptions tied to a GameObject and disposes them in its OnDestroy.</summary>
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        readonly List<IDisposable> disposables = new List<IDisposable>();
        bool destroyed;

        internal void Add(IDisposable d)
        {
            if (destroyed) d.Dispose();
            else disposables.Add(d);
        }

        void OnDestroy()
        {
            destroyed = true;
            foreach (var d in disposables.ToArray()) d.Dispose();
            disposables.Clear();
        }
    }
}
