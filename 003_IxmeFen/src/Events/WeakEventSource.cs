using System;
using System.Collections.Generic;
using System.Reflection;

namespace IxmeFen.Events;

/// <summary>
/// An event whose handlers do not keep their objects alive: a handler of an object that is
/// gone is dropped. Static handlers are held strongly.
/// </summary>
public class WeakEventSource<TArgs> where TArgs : EventArgs {
    private readonly List<WeakHandler> m_handlers = new List<WeakHandler>();

    public bool HasSubscribers {
        get { lock (m_handlers) { Purge(); return m_handlers.Count > 0; } }
    }

    public void Subscribe(EventHandler<TArgs> handler) {
        if (handler == null) return;
        lock (m_handlers) {
            foreach (var single in handler.GetInvocationList()) m_handlers.Add(new WeakHandler(single));
        }
    }

    /// <summary>Removes the last subscription of the same object and method.</summary>
    public void Unsubscribe(EventHandler<TArgs> handler) {
        if (handler == null) return;
        lock (m_handlers) {
            foreach (var single in handler.GetInvocationList()) {
                var index = m_handlers.FindLastIndex(itm => itm.Matches(single));
                if (index >= 0) m_handlers.RemoveAt(index);
            }
        }
    }

    /// <summary>Calls the live handlers in the order they subscribed.</summary>
    public void Raise(object sender, TArgs eArgs) {
        WeakHandler[] handlers;
        lock (m_handlers) {
            Purge();
            handlers = m_handlers.ToArray();
        }
        foreach (var handler in handlers) handler.Invoke(sender, eArgs);
    }

    private void Purge() => m_handlers.RemoveAll(itm => !itm.IsAlive);

    private sealed class WeakHandler {
        private readonly WeakReference m_target;
        private readonly MethodInfo m_method;

        public WeakHandler(Delegate handler) {
            m_target = handler.Target == null ? null : new WeakReference(handler.Target);
            m_method = handler.Method;
        }

        public bool IsAlive => m_target == null || m_target.IsAlive;

        public bool Matches(Delegate handler) => handler.Method == m_method && ReferenceEquals(handler.Target, m_target?.Target);

        public void Invoke(object sender, TArgs eArgs) {
            var target = m_target?.Target;
            if (m_target == null || target != null)
                m_method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, new object[] { sender, eArgs }, null);
        }
    }
}
