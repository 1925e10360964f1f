// Stand-in for Zenject.SignalBus (Zenject), for running the game headless.
using System;
using System.Collections.Generic;

namespace Zenject
{
    /// <summary>
    /// Only parameterless callbacks exist here. Zenject's SignalBus also has Fire(signal) and
    /// Subscribe&lt;TSignal&gt;(Action&lt;TSignal&gt;).
    /// </summary>
    public class SignalBus
    {
        private class Subscription
        {
            public Action callback;
        }

        private readonly Dictionary<Type, List<Subscription>> _signals = new Dictionary<Type, List<Subscription>>();

        public void DeclareSignal(Type signalType)
        {
            if (_signals.ContainsKey(signalType))
            {
                throw new ZenjectException($"Signal '{signalType}' is already declared");
            }
            _signals.Add(signalType, new List<Subscription>());
        }

        // Iterates over a snapshot; a callback removed during the fire is skipped if not yet called.
        public void Fire<TSignal>()
        {
            var subscriptions = Declared(typeof(TSignal), "Fired");
            foreach (var subscription in subscriptions.ToArray())
            {
                if (subscriptions.Contains(subscription))
                {
                    subscription.callback();
                }
            }
        }

        public void Subscribe<TSignal>(Action callback)
        {
            Add(typeof(TSignal), callback);
        }

        public void Unsubscribe<TSignal>(Action callback)
        {
            Remove(typeof(TSignal), callback, true);
        }

        public void TryUnsubscribe<TSignal>(Action callback)
        {
            Remove(typeof(TSignal), callback, false);
        }

        private void Add(Type signalType, Action callback)
        {
            var subscriptions = Declared(signalType, "Subscribed to");
            if (subscriptions.Exists(s => s.callback.Equals(callback)))
            {
                throw new ZenjectException($"Callback {callback.Method.Name} is already subscribed to signal '{signalType}'");
            }
            subscriptions.Add(new Subscription { callback = callback });
        }

        private void Remove(Type signalType, Action callback, bool mustExist)
        {
            var subscriptions = Declared(signalType, "Unsubscribed from");
            int index = subscriptions.FindIndex(s => s.callback.Equals(callback));
            if (index >= 0)
            {
                subscriptions.RemoveAt(index);
            }
            else if (mustExist)
            {
                throw new ZenjectException($"Called Unsubscribe for signal '{signalType}' with callback {callback.Method.Name}, which is not subscribed");
            }
        }

        private List<Subscription> Declared(Type signalType, string action)
        {
            if (!_signals.TryGetValue(signalType, out var subscriptions))
            {
                throw new ZenjectException($"{action} undeclared signal '{signalType}'");
            }
            return subscriptions;
        }
    }
}
