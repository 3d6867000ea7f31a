using IxmeFen.Events;


namespace IxmeFen.Objects
{
/// <summary>
/// Helper functions for raising change notifications for modifications to an field change.
/// </summary>
public abstract class ObjFieldNotify : ObjBinary
	{
	/// <summary>Gets event source for event notification registry.</summary>
	public EventRef<FieldChangedArgs> FieldChanged
		{
		// Created on first access, so merely reading this property allocates the event source.
		get { return m_fieldChanged ??= new EventRef<FieldChangedArgs>(); }
		}
	private EventRef<FieldChangedArgs> m_fieldChanged;


	/// <summary>Gets a value indicating whether INFC subscribers have registered.</summary>
	public bool ActiveINFC => m_fieldChanged?.EventSource.HasSubscribers == true;

	/// <summary>
	/// Raises the INFC for changed event details.
	/// </summary>
	/// <param name="objTrack">The base property.</param>
	public void RaiseFieldChanged(ObjEdit objTrack) => RaiseFieldChanged(new FieldChangedArgs(objTrack));

	/// <summary>
	/// Raises the changed event.
	/// </summary>
	/// <param name="eArgs">FieldChangedArgs provides edit details.</param>
	protected void RaiseFieldChanged(FieldChangedArgs eArgs) => m_fieldChanged?.RaiseEvent(this, eArgs);
	}
}
