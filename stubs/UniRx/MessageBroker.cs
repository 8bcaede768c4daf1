// Stand-in for UniRx's MessageBroker (UniRx): messages published by type, heard by the observers of that type.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public class MessageBroker
    {
        public static readonly MessageBroker Default = new MessageBroker();

        readonly Dictionary<Type, List<object>> observers = new Dictionary<Type, List<object>>();

        /// <summary>Passes the message to every current observer of its type.</summary>
        public void Publish<T>(T message)
        {
            if (!observers.TryGetValue(typeof(T), out var list)) return;
            foreach (var o in list.ToArray()) ((IObserver<T>)o).OnNext(message);
        }

        /// <summary>The messages of type T published from now on.</summary>
        public IObservable<T> Receive<T>()
        {
            return new AnonymousObservable<T>(observer =>
            {
                if (!observers.TryGetValue(typeof(T), out var list)) observers[typeof(T)] = list = new List<object>();
                list.Add(observer);
                return new Cancel(() => list.Remove(observer));
            });
        }
    }
}
