/*
 * Exposes a ValueChanged event reference that carries ValueChangedArgs to its subscribers.
 */
namespace IxmeFen.Events;
public interface INotifyValueChanged
{
    EventRef<ValueChangedArgs> ValueChanged { get; }
}
