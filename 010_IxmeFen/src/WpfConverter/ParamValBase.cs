using System.Windows;
using System.Windows.Markup;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Basisklasse zur Parametrierung von Konvertern
/// </summary>
public class ParamValBase
{
    //--------------------------------------------------------------------------------------------+
    // Constructors                                                                               ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Initialisiert eine neue Instanz der ParamValBase
    /// </summary>
    public ParamValBase(IProvideValueTarget target)
    {
        // The target control and property are kept for reference only; this base holds plain
        // values and takes no part in the visual tree.
        TargetControl = target.TargetObject as FrameworkElement;
        // This is null when the markup target property is not a dependency property.
        TargetProperty = target.TargetProperty as DependencyProperty;
    }

    //--------------------------------------------------------------------------------------------+
    // Properties                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Gets the Value of the Controlelement
    /// </summary>
    public FrameworkElement TargetControl { get; internal set; }

    /// <summary>
    /// Gets the Value of the Targetproperty of the Controlelement
    /// </summary>
    public DependencyProperty TargetProperty { get; internal set; }

    //--------------------------------------------------------------------------------------------+

}
