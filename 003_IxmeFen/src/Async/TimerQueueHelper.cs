using System;
using System.Collections.Generic;
using System.Threading;

namespace IxmeFen.Async;

/// <summary>
/// Collects items and hands them over together, msDelay after the first one was collected
/// (Restart waits msDelay from the latest one). An item already waiting is not taken twice.
/// The callback runs on a pool thread.
/// </summary>
public class TimerQueueHelper<TSource> {
    private readonly int m_msDelay;
    private readonly Action<List<TSource>> m_callback;
    private readonly List<TSource> m_items = new List<TSource>();
    private readonly Timer m_timer;
    private bool m_isRunning;

    public TimerQueueHelper(int msDelay, Action<List<TSource>> callback) {
        m_msDelay = msDelay;
        m_callback = callback;
        m_timer = new Timer(_ => Elapsed());
    }

    /// <summary>Adds the item; the timer starts unless it runs already.</summary>
    public void Collect(TSource item) {
        lock (m_items) {
            if (!m_items.Contains(item)) m_items.Add(item);
            if (!m_isRunning) StartTimer();
        }
    }

    /// <summary>Adds the item and starts the delay anew (msDelay, where given, instead of the helper's).</summary>
    public void Restart(TSource item, int msDelay = 0) {
        lock (m_items) {
            if (!m_items.Contains(item)) m_items.Add(item);
            StartTimer(msDelay);
        }
    }

    /// <summary>Stops the timer; items collected so far wait for the next start.</summary>
    public void Stop() {
        lock (m_items) {
            m_timer.Change(Timeout.Infinite, Timeout.Infinite);
            m_isRunning = false;
        }
    }

    private void StartTimer(int msDelay = 0) {
        m_timer.Change(msDelay > 0 ? msDelay : m_msDelay, Timeout.Infinite);
        m_isRunning = true;
    }

    private void Elapsed() {
        List<TSource> items;
        lock (m_items) {
            if (!m_isRunning) return;
            m_isRunning = false;
            items = new List<TSource>(m_items);
            m_items.Clear();
        }
        m_callback(items);
    }
}
