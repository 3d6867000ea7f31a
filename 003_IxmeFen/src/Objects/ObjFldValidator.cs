namespace IxmeFen.Objects;

using System;

/// <summary>
/// A rule on one field of a record type: a mandatory field must not be empty, and a field with a
/// value must pass the check, which gets the field, its value and the rule's arguments.
/// </summary>
public class ObjFldValidator
{
    public ObjFldValidator(object fieldEnum, bool isMandatory, Func<IObjData, object[], bool> validator, string errorMsg, object[] validatorArgs)
    {
        FieldEnum = fieldEnum;
        IsMandatory = isMandatory;
        Validator = validator;
        ErrorMsg = errorMsg;
        ValidatorArgs = validatorArgs ?? Array.Empty<object>();
    }

    public object FieldEnum { get; private set; }
    public bool IsMandatory { get; private set; }
    public Func<IObjData, object[], bool> Validator { get; private set; }
    public string ErrorMsg { get; private set; }
    public object[] ValidatorArgs { get; private set; }

    /// <summary>True when the value passes: an empty value passes only where the field is not mandatory.</summary>
    public bool IsValid(IObjData objInstance, object fldValue)
    {
        bool isEmpty = fldValue == null || fldValue is string text && text.IsBlank() || fldValue.Equals(0);
        if (isEmpty)
            return !IsMandatory;
        if (Validator == null)
            return true;
        var args = new object[2 + ValidatorArgs.Length];
        args[0] = FieldEnum;
        args[1] = fldValue;
        ValidatorArgs.CopyTo(args, 2);
        return Validator(objInstance, args);
    }
}
