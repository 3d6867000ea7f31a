namespace IxmeFen.Mvvm;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

/// <summary>
/// Base of bindable objects: PropertyChanged for bindings, PropChanged for handlers that are
/// added and removed in code.
/// </summary>
public abstract class PropNotify : INotifyPropertyChanged {
    public event PropertyChangedEventHandler PropertyChanged;

    public PropChangedRef PropChanged => m_propChanged ??= new PropChangedRef(this);

    public void RaisePropChanged([CallerMemberName] string propName = "") => RaisePropChanged(new PropChangedArgs(propName));

    public void RaisePropChanged(PropertyChangedEventArgs eArgs) => PropertyChanged?.Invoke(this, eArgs);

    /// <summary>
    /// Stores a different value, raises the change and then runs changeAction; an equal value
    /// changes nothing and gives false.
    /// </summary>
    public bool SetPropChanged<TResult>(ref TResult curValue, TResult newValue, Action changeAction = null, [CallerMemberName] string propName = "") {
        if (EqualityComparer<TResult>.Default.Equals(curValue, newValue))
            return false;
        curValue = newValue;
        RaisePropChanged(new PropChangedArgs(propName));
        changeAction?.Invoke();
        return true;
    }

    private PropChangedRef m_propChanged;
}

public class PropChangedArgs : PropertyChangedEventArgs {
    public PropChangedArgs(string propName) : base(propName) { }
}

/// <summary>
/// The PropertyChanged event of a source as an object: handlers are added and removed by
/// method, and Dispose removes all that are left.
/// </summary>
public sealed class PropChangedRef : IDisposable {
    private readonly INotifyPropertyChanged m_source;
    private readonly List<PropertyChangedEventHandler> m_handlers = new List<PropertyChangedEventHandler>();

    public PropChangedRef(INotifyPropertyChanged source) { m_source = source; }

    public void AddHandler(PropertyChangedEventHandler handler) {
        m_source.PropertyChanged += handler;
        m_handlers.Add(handler);
    }

    public void DelHandler(PropertyChangedEventHandler handler) {
        m_source.PropertyChanged -= handler;
        m_handlers.Remove(handler);
    }

    public void Dispose() {
        foreach (var handler in m_handlers) m_source.PropertyChanged -= handler;
        m_handlers.Clear();
    }
}
