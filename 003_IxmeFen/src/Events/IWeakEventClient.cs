/*
 * Receives events by numeric id with untyped arguments, which the implementer must cast.
 */
namespace IxmeFen.Events;
public interface IWeakEventClient
{
    void OnWeakEventClient(int eventId, object eArgs);
}
