/*
 * Builds the converter parameter for EvalConverter as a FrameworkElement, so ResultTrue and
 * ResultFalse are dependency properties. Through SetOrBindResult, each can hold a fixed value or a
 * resource reference written as "@Key". The constructor maps the bind type to a check type, a
 * check value and default results: True and False give booleans, Show, Hide, Showed and Hidden
 * give Visibility values, and Eval takes everything as given. A change of either result property
 * runs OnResultChanged, which refreshes the target's binding so the converter runs again.
 */
#nullable disable
using System;
using System.Windows;
using System.Windows.Markup;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Optionen für Boolean-Eval-Converter
/// </summary>
public class EvalObjParams : ParamObjBase, IEvalParams
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    private static readonly Type ThisType = typeof(ParamObjBase);

    /// <summary>
    /// Identifiziert die AbhängikeiEigenschaft.
    /// </summary>
    public static readonly DependencyProperty ResultTrueProperty =
        DependencyProperty.Register("ResultTrue", typeof(object), ThisType, new PropertyMetadata(default, ParamObjBase.OnResultChanged));

    /// <summary>
    /// Identifiziert die AbhängikeiEigenschaft.
    /// </summary>
    public static readonly DependencyProperty ResultFalseProperty =
        DependencyProperty.Register("ResultFalse", typeof(object), ThisType, new PropertyMetadata(default, ParamObjBase.OnResultChanged));

    //--------------------------------------------------------------------------------------------+
    // Constructors                                                                               ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Erzeugt eine neue Instanz der EvalObjParams
    /// </summary>
    public EvalObjParams(IProvideValueTarget target,
                         EBindType bindType,
                         ECheckType evalType,
                         object checkValue,
                         object resultTrue,
                         object resultFalse,
                         object convertFalse)
        : base(target)
    {
        // BindType and ConvertFalse are stored before the switch and are not changed by it.
        // ConvertFalse is what EvalConverter.ConvertBack returns for anything but true.
        BindType = bindType;
        ConvertFalse = convertFalse;

        switch (BindType)
        {
            case EBindType.Eval:
                // Eval keeps check type and check value exactly as given, with no defaults. A null
                // result is left unset and reads as null.
                CheckType = evalType;
                CheckValue = checkValue;
                SetOrBindResult(ResultTrueProperty, resultTrue);
                SetOrBindResult(ResultFalseProperty, resultFalse);
                break;

            case EBindType.True:
                // True ignores the passed results and evaluation type: it checks Equals against
                // CheckValue, which defaults to true, and returns true or false.
                CheckType = ECheckType.Equals;
                CheckValue = checkValue ?? true;
                ResultTrue = true;
                ResultFalse = false;
                break;

            case EBindType.False:
                // False runs the same check with the results swapped, so a bound true gives false.
                // Unlike EvalValParams, it also replaces IsNull and NotNull with Equals.
                CheckType = ECheckType.Equals;
                CheckValue = checkValue ?? true;
                ResultTrue = false;
                ResultFalse = true;
                break;

            case EBindType.Show:
                // For IsNull and NotNull the check type is taken as given and the check value keeps
                // its default.
                CheckType = evalType;
                if (evalType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
                {
                    // An unset evaluation type (NONE) means Equals against a default of true, so a
                    // plain Show makes the element visible when the bound value is true.
                    CheckType = evalType == ECheckType.NONE ? ECheckType.Equals : evalType;
                    CheckValue = checkValue ?? true;
                }
                // Results given by the caller win; only null results fall back to Visible for a
                // match and Collapsed otherwise.
                SetOrBindResult(ResultTrueProperty, resultTrue, Visibility.Visible);
                SetOrBindResult(ResultFalseProperty, resultFalse, Visibility.Collapsed);
                break;

            case EBindType.Hide:
                CheckType = evalType;
                if (evalType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
                {
                    CheckType = evalType == ECheckType.NONE ? ECheckType.Equals : evalType;
                    CheckValue = checkValue ?? true;
                }
                // Hide swaps the defaults, so a matching check collapses the element.
                SetOrBindResult(ResultTrueProperty, resultTrue, Visibility.Collapsed);
                SetOrBindResult(ResultFalseProperty, resultFalse, Visibility.Visible);
                break;

            case EBindType.Showed:
                CheckType = evalType;
                if (evalType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
                {
                    CheckType = evalType == ECheckType.NONE ? ECheckType.Equals : evalType;
                    CheckValue = checkValue ?? true;
                }
                SetOrBindResult(ResultTrueProperty, resultTrue, Visibility.Visible);
                // Showed differs from Show only by using Hidden instead of Collapsed, which keeps
                // the element's layout space.
                SetOrBindResult(ResultFalseProperty, resultFalse, Visibility.Hidden);
                break;

            case EBindType.Hidden:
                CheckType = evalType;
                if (evalType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
                {
                    CheckType = evalType == ECheckType.NONE ? ECheckType.Equals : evalType;
                    CheckValue = checkValue ?? true;
                }
                // Hidden is the inverse of Showed: a match hides the element but keeps its space.
                SetOrBindResult(ResultTrueProperty, resultTrue, Visibility.Hidden);
                SetOrBindResult(ResultFalseProperty, resultFalse, Visibility.Visible);
                break;

            // None leaves check type, check value and results at their defaults.
            case EBindType.None:
                break;
        }

        // FallbackValue copies ResultFalse once, at this point. Later changes of ResultFalse, such
        // as those coming through a resource reference, do not reach it.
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

    /// <summary>
    /// Gets den Konvertierungswert zwischen Falsch und Ursprung
    /// </summary>
    public object ConvertFalse { get; private set; }

    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Gets Rückgabewert wenn Check zutrifft
    /// </summary>
    public object ResultTrue
    {
        // The getter reads the dependency property, so it returns the current value of a resource
        // reference set up by SetOrBindResult. The private setter writes a local value, which
        // replaces such a reference.
        get => GetValue(ResultTrueProperty);
        private set => SetValue(ResultTrueProperty, value);
    }

    /// <summary>
    /// Gets Rückgabewert wenn Check nicht zutrifft
    /// </summary>
    public object ResultFalse
    {
        // Like ResultTrue, this reads and writes the dependency property, so a change here also
        // runs OnResultChanged.
        get => GetValue(ResultFalseProperty);
        private set => SetValue(ResultFalseProperty, value);
    }

    //--------------------------------------------------------------------------------------------+
}
