namespace IxmeFen.Mvvm;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using IxmeFen.Events;

public abstract class ValueNotify : PropNotify, INotifyValueChanged {
    /// <summary>
    /// The event object is created on first access; until then RaiseValueChanged does nothing.
    /// </summary>
    public EventRef<ValueChangedArgs> ValueChanged => m_valueChanged ??= new EventRef<ValueChangedArgs>();

    public void RaiseValueChanged(string propName, object? curVal, object? newVal)
        => RaiseValueChanged(new ValueChangedArgs(propName, curVal, newVal));
    protected void RaiseValueChanged(ValueChangedArgs eArgs) => m_valueChanged?.RaiseEvent(this, eArgs);

    // SetChangedValue will check for change in value and notify after value is set
    // notifiyPropList is used to notify other property change that don't actually change the property that is directly set
    public bool SetChangedValue<TResult>(ref TResult curValue, TResult newValue, [CallerMemberName] string propName = "", params string[] notifyPropList) {
        // Equal values return false and raise no event.
        if (EqualityComparer<TResult>.Default.Equals(curValue, newValue))
            return false; // no change

        var oldVal = curValue;
        curValue = newValue;
        // The value is stored before any event fires, so handlers read the new value. Property
        // change comes first, then value change, then the extra names in notifyPropList.
        RaisePropChanged(new PropChangedArgs(propName));
        RaiseValueChanged(new ValueChangedArgs(propName, oldVal, newValue));
        if (notifyPropList != null)
            for (var i = 0; i < notifyPropList.Length; i++) {
                RaisePropChanged(new PropChangedArgs(notifyPropList[i]));
            }
        return true;
    }

    private EventRef<ValueChangedArgs>? m_valueChanged;
}
