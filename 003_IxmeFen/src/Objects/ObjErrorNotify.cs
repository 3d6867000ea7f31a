using IxmeFen.Events;
using IxmeFen.Func;
using IxmeFen.List;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace IxmeFen.Objects
{
/// <summary>
/// Object to raise change notification and detect error conditions of the property values.
/// </summary>
public abstract class ObjErrorNotify : ObjFieldNotify, INotifyDataErrorInfo
	{
	/// <summary>
	/// Gets the validation table (by object enum).
	/// </summary>
	/// <param name="objEnum">The object enumeration value.</param>
	/// <param name="createMissing">True to create missing validation.</param>
	/// <returns>The <see cref="ObjFldValidator"/> for the <paramref name="objEnum"/>.</returns>
	static internal DictTxtOf<ObjFldValidator> GetFldValidators(int objEnum, bool createMissing)
		{
		// Without createMissing, a missing entry returns null rather than an empty table.
		DictTxtOf<ObjFldValidator> fldValidators = null;
		if (createMissing)
			fldValidators = ObjValidator.Instance.List.GetValue(objEnum, () => new DictTxtOf<ObjFldValidator>());
		else
			fldValidators = ObjValidator.Instance.List.GetValue(objEnum, default);
		return fldValidators;
		}

	/// <summary>
	/// Validates the string length and the umpire condition.
	/// Clears prior error or assigns error to the error list for display to binding.
	/// During <c>Count</c> expression, validation for fill-in value is skipped but empty strings are accepted.
	/// During <c>IsNull||IsFixedLength||IsMinLength||IsMaxLength||IsMinMaxLength</c> expression, validation for fill-in value is enforced length and supressed for empty strings.
	/// </summary>
	/// <param name="propName">The property name.</param>
	/// <param name="checkString">The string to check.</param>
	/// <param name="checkLength">The length to check (/1 is for non- limitio check).</param>
	/// <param name="errorIfZero">Generate error if empty string </param>
	/// <param name="condition">The riteria to check against after size of string check,</param>
	/// <param name="errorMsg">The error message.</param>
	public void SetStringValidationError(string propName, string checkString, int checkLength, bool errorIfZero, Func<bool> condition, string errorMsg)
		{
		// Only a string of exactly checkLength (or any non-empty string when checkLength is negative)
		// passes to the condition; any other length, including an empty string, falls to the size branch.
		if (checkString.IsUsed() && (checkLength < 0 || checkString.Length == checkLength))
			{
			if (condition())
				RemoveError(propName);
			else
				AddError(propName, errorMsg);
			}
		else
			{
			// An empty string is only free of error when errorIfZero is false; a wrong-length,
			// non-empty string always gets the "#" size error.
			if (!errorIfZero && checkString.IsBlank())
				RemoveError(propName); // suppress zero, not umpire-application
			else
				AddError(propName, "#"); // error on size
			}
		}

	/// <summary>
	/// Validates the specific value is not empty for the type of the value at runtime.
	/// Clears prior error or assigns error to the error list for display to binding.
	/// </summary>
	/// <typeparam name="TResult">Result type.</typeparam>
	/// <param name="propName">The property name.</param>
	/// <param name="checkValue">The value to check.</param>
	/// <param name="errorMsg">The error message.</param>
	public void SetNotEmptyValidationError<TResult>(string propName, ref TResult checkValue, string errorMsg)
		{
		// Compares with the type default, so 0, false and null all count as empty; for example an
		// int field holding 0 is flagged.
		var isEmpty = Equals(default(TResult), checkValue);
		if (isEmpty)
			AddError(propName, errorMsg);
		else
			RemoveError(propName);
		}

	/// <summary>
	/// Validates the specified check situation.
	/// Clears prior error or assigns error to the error list for display to binding.
	/// </summary>
	/// <param name="propName">The property name.</param>
	/// <param name="condition">The umpire-function.</param>
	/// <param name="errorMsg">The error message.</param>
	public void SetValidationError(string propName, Func<bool> condition, string errorMsg)
		{
		if (condition())
			RemoveError(propName);
		else
			AddError(propName, errorMsg);
		}


	/// <summary>
	/// Weak subscription, so a binding that is no longer referenced does not keep this object
	/// alive.
	/// </summary>
	private WeakEventSource<DataErrorsChangedEventArgs> m_errorsChanged = new WeakEventSource<DataErrorsChangedEventArgs>();


	/// <summary>
	/// Occurs when one or more errors validation has changed for a property or for the entire entity.
	/// </summary>
	/// <remarks>ErrorsChanged should be raised even when the property is valid, so that if the GetErrors method previously returned errors, all bindings are updated to no longer display invalid data.</remarks>
	public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
		add { m_errorsChanged.Subscribe(value); }
		remove { m_errorsChanged.Unsubscribe(value); }
		}

	/// <summary>
	/// Raises the <see cref="ErrorsChanged"/> event.
	/// </summary>
	/// <param name="propertyName">Name of the property.</param>
	protected virtual void NotifyErrorsChanged(string propertyName)
		{
		var eventArgs = new DataErrorsChangedEventArgs(propertyName);
		NotifyErrorsChanged(eventArgs);
		}

	/// <summary>
	/// Notifies specified eventArgs.
	/// Raises the error changed event.
	/// </summary>
	/// <param name="eventArgs">The <see cref="DataErrorsChangedEventArgs" /> instance containing the event data.</param>
	protected void NotifyErrorsChanged(DataErrorsChangedEventArgs eventArgs) => m_errorsChanged.Raise(this, eventArgs);


	private DictTxtOf<List<string>> m_errors;
	private DictTxtOf<List<string>> Errors => m_errors ??= new DictTxtOf<List<string>>();


	/// <summary>
	/// Determines whether the value of the field allows another change to occur.
	/// (not concerned with the change, only deal with the value)
	/// </summary>
	/// <param name="objEnum">The enumerator value of Obj derived type (full support if type was registered for derived DataRec).</param>
	/// <param name="fldEnum">The enumerator value of the field to validate (full support id DataRec is loaded,otherwise only non-core obj).</param>
	/// <returns>True when the field has errors.</returns>
	public bool IsErrorState(EObjEnum objEnum, object fldEnum)
		{
		// Returns early without touching the validator table when this object has no errors.
		if (m_errors?.Count > 0 && fldEnum is not null)
			{
			// Returns false when the object type has no registered validators, even if errors are
			// recorded for the field.
			var fldValidators = ObjValidator.Instance.List.GetValue((int)objEnum, default);
			if (fldValidators is not null)
				{
				var prop = fldEnum.ToString();
				// The lookup result is discarded; only the recorded error list decides the answer.
				fldValidators.GetValue(prop, default);
				if (prop.IsUsed())
					{
					var errors = m_errors.GetValue(prop, default);
					return errors?.Count > 0;
					}
				}
			}
		return false;
		}


	/// <summary>
	/// Returns true if there are no validation errors.
	/// </summary>
	public virtual bool IsValid => !HasErrors;

	/// <summary>
	/// Returns true if there are any validation errors.
	/// </summary>
	public virtual bool IsInvalid => HasErrors;

	/// <summary>
	/// Gets validation errors for a property or for the entire entity.
	/// </summary>
	/// <param name="propName">The property for label to get errors for,empty for all.</param>
	/// <returns>List of errors</returns>
	public IEnumerable GetErrors(string propName)
		{
		List<string> errors = null;
		// An empty or null name returns null, not the errors for the whole object.
		if (m_errors is not null && propName.IsUsed())
			errors = m_errors.GetValue(propName, default);
		return errors;
		}


	/// <summary>
	/// Gets a value indicating whether this instance has errors.
	/// </summary>
	public bool HasErrors => m_errors?.Where(itm => itm.Value.Count > 0).Count()>0;

	/// <summary>
	/// Clears the errors for all properties.
	/// </summary>
	public void ClearErrors()
		{
		m_errors?.Clear();
		// An empty property name tells bindings that errors for the whole object have changed.
		NotifyErrorsChanged("");
		}


	/// <summary>
	/// Adds the specified error.
	/// Places the value in the error list for display to binding.
	/// </summary>
	/// <param name="propName">The property name.</param>
	/// <param name="errorMsg">The error message.</param>
	public void AddError(string propName, string errorMsg)
		{
		// Replaces any earlier message for the property, so each property holds at most one error.
		Errors.MapValue(propName, new List<string> { errorMsg });
		NotifyErrorsChanged(propName);
		}

	/// <summary>
	/// Removes the error for the specified property.
	/// </summary>
	/// <param name="propName">The property name.</param>
	public void RemoveError(string propName)
		{
		// Raises only when a key was actually removed, which avoids repeated notifications for
		// properties that are already valid.
		if (m_errors?.DelKey(propName)==true)
			NotifyErrorsChanged(propName);
		}
	}
}
