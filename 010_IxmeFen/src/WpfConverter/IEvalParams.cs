using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace IxmeFen.WpfConverter;

/// <summary>Test an evaluating binding applies to its value.</summary>
public enum ECheckType
{
    None,
    Equals,
    IsNot,
    Contains,
    StartsWith,
    EndsWith,
    Greater,
    GreaterOrEqual,
    Less,
    LessOrEqual,
    FlagContains,
    IsNull,
    NotNull,
    TypeOf,
    NONE = None,
}

/// <summary>What an evaluating binding gives: the result, a bool or a visibility.</summary>
public enum EBindType
{
    None,
    Eval,
    True,
    False,
    Show,
    Hide,
    Showed,
    Hidden,
}

/// <summary>Computation of a calculating binding.</summary>
public enum ECalcType
{
    None,
    Age,
    AgeCaptionFromDate,
}

/// <summary>Parameters of EvalConverter (EvalValParams, EvalObjParams).</summary>
public interface IEvalParams
{
    EBindType BindType { get; }
    ECheckType CheckType { get; }
    object CheckValue { get; }
    object FallbackValue { get; }
    object TargetNullValue { get; }
    object ResultTrue { get; }
    object ResultFalse { get; }
    object ConvertFalse { get; }
}

/// <summary>Parameters of RangeConverter (RangeValParams, RangeObjParams).</summary>
public interface IRangeParams
{
    double RangeFrom { get; }
    double RangeTo { get; }
    object ResultLo { get; }
    object ResultIn { get; }
    object ResultHi { get; }
}

/// <summary>
/// Base of the binding markup extensions (BindEx, BindCalc): the binding they describe, which
/// ProvideValue gives its converter and parameters.
/// </summary>
public abstract class BindBase : MarkupExtension
{
    protected BindBase() { }

    protected BindBase(string path) { Path = path; }

    [ConstructorArgument("path")]
    public string Path { get; set; }
    public string ElementName { get; set; }
    public RelativeSource RelativeSource { get; set; }
    public BindingMode Mode { get; set; } = BindingMode.Default;

    /// <summary>A new binding on Path with the source this extension names.</summary>
    protected Binding GetBinding(object targetObject)
    {
        var binding = new Binding(Path ?? string.Empty) { Mode = Mode };
        if (ElementName != null) binding.ElementName = ElementName;
        else if (RelativeSource != null) binding.RelativeSource = RelativeSource;
        return binding;
    }

    /// <summary>True where a result is itself a binding, so it must be followed.</summary>
    protected static bool IsDynamicBinding(object value)
    {
        return value is BindingBase;
    }
}
