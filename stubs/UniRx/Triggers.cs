// Stand-in for UniRx.Triggers (UniRx): drag events of a UI object as observables. A trigger component
// on the object receives the EventSystems drag calls and passes their PointerEventData on.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UniRx.Triggers
{
    /// <summary>Passes each value on to the current subscribers.</summary>
    internal sealed class Subject<T> : IObservable<T>
    {
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();

        public IDisposable Subscribe(IObserver<T> observer)
        {
            // A subscriber added after OnCompleted is kept in this stub and never hears anything,
            // unlike UniRx's Subject, which sends OnCompleted to a late subscriber at once.
            observers.Add(observer);
            return new Cancel(() => observers.Remove(observer));
        }

        public void OnNext(T value)
        {
            foreach (var o in observers.ToArray()) o.OnNext(value);
        }

        public void OnCompleted()
        {
            foreach (var o in observers.ToArray()) o.OnCompleted();
            observers.Clear();
        }
    }

    public class ObservableBeginDragTrigger : UnityEngine.MonoBehaviour, IBeginDragHandler
    {
        internal readonly Subject<PointerEventData> subject = new Subject<PointerEventData>();
        void IBeginDragHandler.OnBeginDrag(PointerEventData eventData) => subject.OnNext(eventData);
        void OnDestroy() => subject.OnCompleted();
    }

    public class ObservableDragTrigger : UnityEngine.MonoBehaviour, IDragHandler
    {
        internal readonly Subject<PointerEventData> subject = new Subject<PointerEventData>();
        void IDragHandler.OnDrag(PointerEventData eventData) => subject.OnNext(eventData);
        void OnDestroy() => subject.OnCompleted();
    }

    public class ObservableEndDragTrigger : UnityEngine.MonoBehaviour, IEndDragHandler
    {
        internal readonly Subject<PointerEventData> subject = new Subject<PointerEventData>();
        void IEndDragHandler.OnEndDrag(PointerEventData eventData) => subject.OnNext(eventData);
        void OnDestroy() => subject.OnCompleted();
    }

    public static class ObservableTriggerExtensions
    {
        static T Trigger<T>(UIBehaviour component) where T : UnityEngine.Component
        {
            // A null or destroyed component throws here, unlike UniRx, whose drag extensions
            // return an empty observable for it.
            var go = component.gameObject;
            var t = go.GetComponent<T>();
            return t != null ? t : go.AddComponent<T>();
        }

        public static IObservable<PointerEventData> OnBeginDragAsObservable(this UIBehaviour component)
            => Trigger<ObservableBeginDragTrigger>(component).subject;

        public static IObservable<PointerEventData> OnDragAsObservable(this UIBehaviour component)
            => Trigger<ObservableDragTrigger>(component).subject;

        public static IObservable<PointerEventData> OnEndDragAsObservable(this UIBehaviour component)
            => Trigger<ObservableEndDragTrigger>(component).subject;
    }
}
