/*
 * Supplies event argument types and a weak-reference event layer. The generic EventArgs classes
 * carry one to three values. Each arity adds a property on top of the previous one, so a larger
 * one can be passed where a smaller one is expected. EventRef routes every subscribe, unsubscribe
 * and raise through one WeakEventSource that it creates when first needed. WeakEventClient holds
 * weak references to an EventRef and a target and subscribes its own handler. It forwards each
 * raised event to the target, tagged with an id, and unsubscribes itself once the target has been
 * collected.
 */
using IxmeFen.Objects;
using System.Runtime;

namespace IxmeFen.Events;

#region class EventArgs templates

public class EventArgs<TValue1> : EventArgs
{
    #region Public properties

    public TValue1 Value1 { get; set; }
    
    #endregion

    public EventArgs(TValue1 value1)
    {
        Value1 = value1;
    }
}

/// <summary>
/// Value1 is inherited from the one-value form, so a handler written for EventArgs&lt;TValue1&gt;
/// can read the first value here too.
/// </summary>
public class EventArgs<TValue1, TValue2> : EventArgs<TValue1>
{
    #region Public properties

    public TValue2 Value2 { get; set; }
    
    #endregion

    public EventArgs(TValue1 value1, TValue2 value2) : base(value1)
    {
        Value2 = value2;
    }
}

public class EventArgs<TValue1, TValue2, TValue3> : EventArgs<TValue1, TValue2>
{
    #region Public properties

    public TValue3 Value3 { get; set; }
    
    #endregion

    public EventArgs(TValue1 value1, TValue2 value2, TValue3 value3) : base(value1, value2)
    {
        Value3 = value3;
    }
}

#endregion
#region class FieldChangedArgs

public class FieldChangedArgs : EventArgs
{
    #region Public properties

    public ObjEdit ObjTrack { get; private set; }
    
    #endregion
    #region Constructor

    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    public FieldChangedArgs(ObjEdit objTrack)
    {
        ObjTrack = objTrack;
    }
    
    #endregion
}

#endregion
#region class StoreListChangedArgs

public class StoreListChangedArgs : EventArgs
{
    #region Public properties

    public ObjStore ObjStore { get; private set; }
    public IObjList[] ObjLists { get; private set; }
    
    #endregion
    #region Constructor

    public StoreListChangedArgs(ObjStore objStore, IObjList[] objLists)
    {
        ObjStore = objStore;
        ObjLists = objLists;
    }

    #endregion
}

#endregion
#region class ValueChangedArgs

public class ValueChangedArgs : EventArgs
{
    #region Public properties
    
    /// <summary>
    /// The values are readonly and set only in the constructor, so an instance cannot change after
    /// it is raised.
    /// </summary>
    private readonly string m_propertyName;
    private readonly object m_curValue;
    private readonly object m_newValue;
    
    public string PropertyName => m_propertyName;
    public object CurValue => m_curValue;
    public object NewValue => m_newValue;
    
    #endregion
    #region Constructor

    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    public ValueChangedArgs(string propertyName, object curValue, object newValue)
    {
        m_propertyName = propertyName;
        m_curValue = curValue;
        m_newValue = newValue;
    }

    #endregion
}

#endregion
#region class EventRef

public class EventRef<TArgs> where TArgs : EventArgs
{
    #region Private fields

    private WeakEventSource<TArgs> m_eventSource;
    
    #endregion
    #region Public properties

    /// <summary>
    /// Created on first access, so an EventRef that nobody subscribes to or raises never allocates
    /// a source.
    /// </summary>
    public WeakEventSource<TArgs> EventSource => m_eventSource ??= new WeakEventSource<TArgs>();
    
    #endregion
    #region Public events

    /// <summary>
    /// The custom accessors send += and -= to the same source as AddHandler and DelHandler, so both
    /// styles can be mixed on one instance.
    /// </summary>
    public event EventHandler<TArgs> EventHandler
    {
        add => EventSource.Subscribe(value);
        remove => EventSource.Unsubscribe(value);
    }

    #endregion
    #region Public methods

    public void AddHandler(EventHandler<TArgs> handler)
    {
        EventSource.Subscribe(handler);
    }

    public void DelHandler(EventHandler<TArgs> handler)
    {
        EventSource.Unsubscribe(handler);
    }

    public void RaiseEvent(object sender, TArgs args)
    {
        EventSource.Raise(sender, args);
    }
    
    #endregion
}

#endregion
#region class WeakEventClient

public class WeakEventClient<TArgs> where TArgs : EventArgs
{
    #region Private fields

    /// <summary>
    /// Handed back to the target with every event, so one target can serve several clients and tell
    /// them apart.
    /// </summary>
    private readonly int m_eventId;
    /// <summary>
    /// Weak references mean this client keeps neither the source nor the target alive.
    /// </summary>
    private readonly WeakReference<EventRef<TArgs>> m_weakSource;
    private readonly WeakReference<IWeakEventClient> m_weakTarget;
    /// <summary>
    /// Guards against subscribing OnSourceEvent twice or removing it when it is not subscribed.
    /// </summary>
    private bool m_isActive;
    
    #endregion
    #region Constructor

    public WeakEventClient(int eventId, EventRef<TArgs> eventSource, IWeakEventClient eventTarget)
    {
        m_eventId = eventId;
        m_weakSource = new WeakReference<EventRef<TArgs>>(eventSource);
        m_weakTarget = new WeakReference<IWeakEventClient>(eventTarget);
    }
    
    #endregion
    #region Event handlers

    /// <summary>
    /// Cleanup is lazy: a collected target is only noticed on the next raise, which then
    /// unsubscribes this client.
    /// </summary>
    private void OnSourceEvent(object sender, TArgs eArgs)
    {
        IWeakEventClient client = m_weakTarget.GetTarget();
        if (client != null)
        {
            client?.OnWeakEventClient(m_eventId, eArgs);
        }
        else
        {
            DelHandler();
        }
    }

    #endregion
    #region Public methods

    /// <summary>
    /// m_isActive becomes true even when the source has already been collected, so later calls do
    /// nothing until DelHandler resets it.
    /// </summary>
    public void AddHandler()
    {
        if (!m_isActive)
        {
            EventRef<TArgs> source = m_weakSource.GetTarget();
            if (source != null)
            {
                source.AddHandler(OnSourceEvent);
            }
        }
        m_isActive = true;
    }

    public void DelHandler()
    {
        if (m_isActive)
        {
            EventRef<TArgs> source = m_weakSource.GetTarget();
            if (source != null)
            {
                source.DelHandler(OnSourceEvent);
            }
        }
        m_isActive = false;
    }
    
    #endregion
}

#endregion
