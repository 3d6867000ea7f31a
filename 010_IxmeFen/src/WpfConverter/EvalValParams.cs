/*
 * Plain-object counterpart of EvalObjParams for EvalConverter. It holds check type, check value
 * and results as ordinary properties, so the results are fixed at construction and cannot follow
 * resources. Null arguments are replaced by defaults with ??, the Eval case included. IsNull and
 * NotNull are applied before the switch, so the bind types that skip them keep them.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Optionen für Boolean-Eval-Converter
/// </summary>
public class EvalValParams : ParamValBase , IEvalParams
{
    //--------------------------------------------------------------------------------------------+
    // Constructors                                                                               ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Erstellt eine neue Instanz des EvalParams
    /// </summary>
    public EvalValParams(IProvideValueTarget target,
                         EBindType bindType,
                         ECheckType evalType,
                         object checkValue,
                         object resultTrue,
                         object resultFalse,
                         object convertFalse)
        : base(target)
    {
        // ConvertFalse is returned by EvalConverter.ConvertBack for any value other than true,
        // whatever the bind type.
        BindType = bindType;
        ConvertFalse = convertFalse;

        // IsNull and NotNull are set first, with no check value. False, Show, Hide, Showed and
        // Hidden keep them, Eval sets the same type again, and True replaces it with Equals.
        if (evalType.IsAnyOf(ECheckType.IsNull, ECheckType.NotNull))
        {
            CheckType = evalType;
            CheckValue = null;
        }
        switch (BindType)
        {
            case EBindType.Eval:
                CheckType = evalType;
                // Unlike EvalObjParams, Eval fills gaps here: check value true and results true
                // and false. A bare Eval with Equals therefore acts like True.
                CheckValue = checkValue ?? true;
                ResultTrue = resultTrue ?? true;
                ResultFalse = resultFalse ?? false;
                break;

            case EBindType.True:
                CheckType = ECheckType.Equals;
                // True always compares with Equals and returns plain booleans, whatever results
                // were passed.
                CheckValue = checkValue ?? true;
                ResultTrue = true;
                ResultFalse = false;
                break;

            case EBindType.False:
                // False keeps IsNull and NotNull. With NotNull, a null value fails the check and
                // yields true, while a set value yields false.
                if (evalType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
                {
                    CheckType = ECheckType.Equals;
                    CheckValue = checkValue ?? true;
                }
                ResultTrue = false;
                ResultFalse = true;
                break;

            case EBindType.Show:
                if (evalType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
                {
                    // NONE becomes Equals against true, so a plain Show reacts to a bound true.
                    CheckType = evalType == ECheckType.NONE ? ECheckType.Equals : evalType;
                    CheckValue = checkValue ?? true;
                }
                // Caller results win; null ones fall back to Visible for a match and Collapsed
                // otherwise.
                ResultTrue = resultTrue ?? Visibility.Visible;
                ResultFalse = resultFalse ?? Visibility.Collapsed;
                break;

            case EBindType.Hide:
                if (evalType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
                {
                    CheckType = evalType == ECheckType.NONE ? ECheckType.Equals : evalType;
                    CheckValue = checkValue ?? true;
                }
                // Hide swaps the defaults, so a match collapses the element.
                ResultTrue = resultTrue ?? Visibility.Collapsed;
                ResultFalse = resultFalse ?? Visibility.Visible;
                break;

            case EBindType.Showed:
                if (evalType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
                {
                    CheckType = evalType == ECheckType.NONE ? ECheckType.Equals : evalType;
                    CheckValue = checkValue ?? true;
                }
                // Showed uses Hidden instead of Collapsed, which keeps the element's layout space.
                ResultTrue = resultTrue ?? Visibility.Visible;
                ResultFalse = resultFalse ?? Visibility.Hidden;
                break;

            case EBindType.Hidden:
                if (evalType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
                {
                    CheckType = evalType == ECheckType.NONE ? ECheckType.Equals : evalType;
                    CheckValue = checkValue ?? true;
                }
                // Hidden is the inverse of Showed.
                ResultTrue = resultTrue ?? Visibility.Hidden;
                ResultFalse = resultFalse ?? Visibility.Visible;
                break;

            // None sets nothing in the switch: the results stay null, and the check type is set
            // only when it is IsNull or NotNull.
            case EBindType.None:
                break;
        }

        // FallbackValue takes the final ResultFalse, including any default chosen above.
        FallbackValue = ResultFalse;
    }

    //--------------------------------------------------------------------------------------------+
    // Properties                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Gets den Binding-Typ
    /// </summary>
    public EBindType BindType { get; private set; }

    /// <summary>
    /// Gets den Vergleichstyp
    /// </summary>
    public ECheckType CheckType { get; private set; }

    /// <summary>
    /// Gets den Vergleichswert
    /// </summary>
    public object CheckValue { get; private set; }

    /// <summary>
    /// Gets den Rückgabewert im Fehlerfall
    /// </summary>
    public object FallbackValue { get; private set; }

    /// <summary>
    /// Gets den Rückgabewert wenn der ursprungswert null ist
    /// </summary>
    public object TargetNullValue { get; private set; }

    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Gets Rückgabewert wenn Check zutrifft
    /// </summary>
    public object ResultTrue { get; private set; }

    /// <summary>
    /// Gets Rückgabewert wenn Check nicht zutrifft
    /// </summary>
    public object ResultFalse { get; private set; }

    /// <summary>
    /// Gets den Konvertierungswert zwischen Falsch und Ursprung
    /// </summary>
    public object ConvertFalse { get; private set; }

    //--------------------------------------------------------------------------------------------+
}
