/*
 * Keeps a FlowDocument's PagePadding pinned to DocPagePadding while the document is loaded.
 * Setting DocPagePadding copies it to PagePadding. During Loaded, BackupPadding is bound to the
 * document's own PagePadding, so any later PagePadding change reaches
 * OnBackupPaddingPropertyChanged, which writes DocPagePadding back.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Data;

namespace IxmeFen.TaxControls;

public class TxFlowDoc : FlowDocument
{
    private static readonly Type ThisType;
    public static readonly DependencyProperty DocPagePaddingProperty;
    public static readonly DependencyProperty BackupPaddingProperty;
    static TxFlowDoc()
    {
        ThisType = typeof(TxFlowDoc);
        // Defaults to a NaN thickness. The change callback runs only when the value actually
        // changes, so an unset DocPagePadding leaves PagePadding alone.
        DocPagePaddingProperty = DependencyProperty.Register("DocPagePadding",
                typeof(Thickness), ThisType,
                new UIPropertyMetadata(new Thickness(Double.NaN), OnDocPagePaddingChanged));
        BackupPaddingProperty = DependencyProperty.Register("BackupPadding",
                typeof(Thickness), ThisType,
                new UIPropertyMetadata(new Thickness(0), OnBackupPaddingPropertyChanged));
    }
    public TxFlowDoc()
    {
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // This binding makes BackupPadding mirror PagePadding while loaded; Unloaded removes it.
        SetBinding(BackupPaddingProperty, new Binding() { Source = this, Path = new PropertyPath(PagePaddingProperty) });
    }
    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        BindingOperations.ClearBinding(this, BackupPaddingProperty);
    }
    #region Public Properties
    public Thickness DocPagePadding
    {
        get { return (Thickness)GetValue(DocPagePaddingProperty); }
        set { SetValue(DocPagePaddingProperty, value); }
    }
    private static void OnDocPagePaddingChanged(DependencyObject obj,
                                                DependencyPropertyChangedEventArgs args)
    {
        TxFlowDoc? flowDoc = obj as TxFlowDoc;
        if (flowDoc != null)
            flowDoc.PagePadding = (Thickness)args.NewValue;
    }

    public Thickness BackupPadding
    {
        get { return (Thickness)GetValue(BackupPaddingProperty); }
        set { SetValue(BackupPaddingProperty, value); }
    }
    private static void OnBackupPaddingPropertyChanged(DependencyObject obj,
                                                       DependencyPropertyChangedEventArgs args)
    {
        TxFlowDoc? flowDoc = obj as TxFlowDoc;
        // Example: DocPagePadding is 20 and something sets PagePadding to 0. BackupPadding becomes
        // 0, which differs from 20, so PagePadding is reset to 20. The resulting BackupPadding of
        // 20 matches, which stops the loop.
        if (flowDoc != null && (Thickness)args.NewValue != flowDoc.DocPagePadding)
            flowDoc.SetValue(PagePaddingProperty, flowDoc.DocPagePadding);
    }
    #endregion //Public Properties
}
