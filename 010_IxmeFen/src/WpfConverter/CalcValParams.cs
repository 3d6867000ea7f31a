using System.Windows;
using System.Windows.Markup;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Optionen für Calc-Converter
/// </summary>
public class CalcValParams
{
    //--------------------------------------------------------------------------------------------+
    // Constructors                                                                               ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Erzeugt eine neue Instanz der CalcValParams
    /// </summary>
    public CalcValParams(IProvideValueTarget target, ECalcType calcType, object paramValue1)
    {
        // The target control and property are kept for reference only and are null when the markup
        // target is not of the expected type.
        TargetControl = target.TargetObject as FrameworkElement;
        TargetProperty = target.TargetProperty as DependencyProperty;
        // CalcType selects the calculation in CalcConverter; ParamValue1 is read there as the
        // reference date and must then be a DateTime or null.
        CalcType = calcType;
        // FallbackValue and TargetNullValue are never assigned here and so stay null.
        ParamValue1 = paramValue1;
    }

    //--------------------------------------------------------------------------------------------+
    // Properties                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Gets das verwendente Controlelement
    /// </summary>
    public FrameworkElement TargetControl { get; internal set; }

    /// <summary>
    /// Gets die verwendente Zielungseigenschaft des Controlelements
    /// </summary>
    public DependencyProperty TargetProperty { get; internal set; }

    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Gets den BerechnungsTyp
    /// </summary>
    public ECalcType CalcType { get; private set; }

    /// <summary>
    /// Gets Vergleichswert 1
    /// </summary>
    public object ParamValue1 { get; private set; }

    /// <summary>
    /// Gets den Rückgabewert im Fehlerfall
    /// </summary>
    public object FallbackValue { get; private set; }

    /// <summary>
    /// Gets den Rückgabewert wenn der ursprungswert null ist
    /// </summary>
    public object TargetNullValue { get; private set; }

    //--------------------------------------------------------------------------------------------+
}
