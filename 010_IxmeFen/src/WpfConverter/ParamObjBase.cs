/*
 * Serves as the base for converter parameter objects whose results are dependency properties that
 * can follow resources. The object is itself a collapsed FrameworkElement that remembers the
 * control and property it was created for. SetOrBindResult stores either a plain value or, for
 * text starting with "@", a resource reference; in the second case it adds the object once as a
 * child of the target control through IAddChild. OnResultChanged, registered as a change callback
 * by the derived classes, re-runs the target's active binding so the converter sees the new
 * result.
 */
#nullable disable
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Basisklasse für konfigurierbare Objektressourcen
/// </summary>
public class ParamObjBase : FrameworkElement
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                  ².
    //--------------------------------------------------------------------------------------------+

    private bool m_inVisualTree;

    //--------------------------------------------------------------------------------------------+
    // Constructors                                                                               ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Initialisiert eine neue Instanz der ParamObjBase
    /// </summary>
    public ParamObjBase(IProvideValueTarget target)
    {
        // Collapsed so that, once added as a child of the target control, it takes no space and is
        // not drawn.
        Visibility = Visibility.Collapsed;
        TargetControl = target.TargetObject as FrameworkElement;
        TargetProperty = target.TargetProperty as DependencyProperty;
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
    // Methodes ParamObjBase                                                                     ².
    //--------------------------------------------------------------------------------------------+

    internal static void OnResultChanged(object sender, DependencyPropertyChangedEventArgs eArgs)
    {
        ParamObjBase eParams = sender as ParamObjBase;
        if (eParams is not null &&
            eParams.TargetControl is not null &&
            eParams.TargetProperty is not null)
        {
            // UpdateTarget re-runs the converter with the new result; a missing or inactive
            // binding is left alone.
            BindingExpression bindingExpression =
                eParams.TargetControl.GetBindingExpression(eParams.TargetProperty);
            if (bindingExpression is not null &&
                bindingExpression.Status == BindingStatus.Active)
            { bindingExpression.UpdateTarget(); }
        }
    }

    internal void SetOrBindResult(DependencyProperty dp, object resultVal, object nullVal = null)
    {
        if (resultVal is not null)
        {
            string result = resultVal.ToString();
            // Any non-null value whose text starts with "@" names a resource, so "@AccentBrush"
            // references the key "AccentBrush".
            if (result.StartsWith("@"))
            {
                SetResourceReference(dp, result[1..]);
                if (!m_inVisualTree) 
                {
                    // The object is added once as a child of the target control, so the resource
                    // key is looked up from there. A target that does not implement IAddChild is
                    // refused with NotSupportedException, which fails the constructor.
                    if (TargetControl is IAddChild assist) 
                    {
                        assist.AddChild(this);
                        m_inVisualTree = true;
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
            }
            else
            {
                SetValue(dp, resultVal);
            }
        }
        else
        {
            // A null result uses nullVal when one is given and otherwise leaves the property at
            // its current value.
            if (nullVal is not null)
            { SetValue(dp, nullVal); }
        }
    }

    //--------------------------------------------------------------------------------------------+
}
