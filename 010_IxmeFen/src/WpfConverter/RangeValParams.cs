using System;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Optionen für Mehrfach-Konvertierung
/// </summary>
public class RangeValParams : ParamValBase, IRangeParams
{
    //--------------------------------------------------------------------------------------------+
    // Constructors                                                                               ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Erstellt eine neue Instanz des RangeParams
    /// </summary>
    public RangeValParams(IProvideValueTarget target,
                          object rangeFrom,
                          object rangeTo,
                          object resultLo,
                          object resultIn,
                          object resultHi)
        : base(target)
    {
        // The bounds are read in the invariant culture, so "1.5" always means one and a half. A
        // null bound becomes 0, and text that is not a number throws.
        RangeFrom = System.Convert.ToDouble(rangeFrom, CultureInfo.InvariantCulture);
        RangeTo = System.Convert.ToDouble(rangeTo, CultureInfo.InvariantCulture);
        // The results are kept as given, with no resource lookup and no update when they change.
        ResultLo = resultLo;
        ResultIn = resultIn;
        ResultHi = resultHi;
    }

    //--------------------------------------------------------------------------------------------+
    // Properties                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Gets den unteren Bereichswert
    /// </summary>
    public double RangeFrom { get; private set; }

    /// <summary>
    /// Gets den oberen Bereichswert
    /// </summary>
    public double RangeTo { get; private set; }

    /// <summary>
    /// Gets den Rückgabewert unter unteren Bereichswert
    /// </summary>
    public object ResultLo { get; private set; }

    /// <summary>
    /// Gets den Rückgabewert im Bereich
    /// </summary>
    public object ResultIn { get; private set; }

    /// <summary>
    /// Gets den Rückgabewert über oberen Bereich
    /// </summary>
    public object ResultHi { get; private set; }

    //--------------------------------------------------------------------------------------------+
}
