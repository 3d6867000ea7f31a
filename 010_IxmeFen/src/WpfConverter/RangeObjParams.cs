using System;
using System.Windows;
using System.Windows.Markup;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Optionen für Mehrfach-Konvertierung
/// </summary>
public class RangeObjParams : ParamObjBase, IRangeParams
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    private static readonly Type ThisType = typeof(RangeObjParams);

    /// <summary>
    /// Identifiziert die AbhängikeiEigenschaft.
    /// </summary>
    public static readonly DependencyProperty ResultLoProperty =
        DependencyProperty.Register("ResultLo", typeof(object), ThisType, new PropertyMetadata(default, ParamObjBase.OnResultChanged));

    /// <summary>
    /// Identifiziert die AbhängikeiEigenschaft.
    /// </summary>
    public static readonly DependencyProperty ResultInProperty =
        DependencyProperty.Register("ResultIn", typeof(object), ThisType, new PropertyMetadata(default, ParamObjBase.OnResultChanged));

    /// <summary>
    /// Identifiziert die AbhängikeiEigenschaft.
    /// </summary>
    public static readonly DependencyProperty ResultHiProperty =
        DependencyProperty.Register("ResultHi", typeof(object), ThisType, new PropertyMetadata(default, ParamObjBase.OnResultChanged));

    //--------------------------------------------------------------------------------------------+
    // Constructors                                                                               ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Erstellt eine neue Instanz des RangeParams
    /// </summary>
    public RangeObjParams(IProvideValueTarget target,
                          object rangeFrom,
                          object rangeTo,
                          object resultLo,
                          object resultIn,
                          object resultHi)
    : base (target)
    {
        // The bounds are read with the invariant culture, like RangeValParams, so the text "1,5"
        // is parsed the same way in every culture.
        RangeFrom = System.Convert.ToDouble(rangeFrom, System.Globalization.CultureInfo.InvariantCulture);
        RangeTo = System.Convert.ToDouble(rangeTo, System.Globalization.CultureInfo.InvariantCulture);
        // Each result may be a "@key" resource reference; a null result leaves that property
        // unset, so the converter returns null for that range.
        SetOrBindResult(ResultLoProperty, resultLo);
        SetOrBindResult(ResultInProperty, resultIn);
        SetOrBindResult(ResultHiProperty, resultHi);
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
    public object ResultLo
    {
        get => GetValue(ResultLoProperty);
        private set => SetValue(ResultLoProperty, value);
    }

    /// <summary>
    /// Gets den Rückgabewert im Bereich
    /// </summary>
    public object ResultIn
    {
        get => GetValue(ResultInProperty);
        private set => SetValue(ResultInProperty, value);
    }

    /// <summary>
    /// Gets den Rückgabewert über oberen Bereichs
    /// </summary>
    public object ResultHi
    {
        get => GetValue(ResultHiProperty);
        private set => SetValue(ResultHiProperty, value);
    }

    //--------------------------------------------------------------------------------------------+
}
