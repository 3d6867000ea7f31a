using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using IxmeFen.Defines;
using IxmeFen.Mvvm;

// The document editor stores its text as XAML in which the merge fields stand without a prefix
// (<DxMergeDataField DocDesignFld="..."> </DxMergeDataField>): the controls are read in the
// presentation namespace too.
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "IxmeFen.XamlControls")]

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// A merge field in a document's text: it keeps its field (DocDesignFld) and shows the value
    /// that the merge provider of the editor's view model (IDxMergeAccessor) gives for it.
    /// </summary>
    public class DxMergeDataField : Run
    {
        public static readonly DependencyProperty DocDesignFldProperty = DependencyProperty.Register(
            nameof(DocDesignFld), typeof(EDocDesignFld), typeof(DxMergeDataField), new FrameworkPropertyMetadata(EDocDesignFld.None));

        public DxMergeDataField()
        {
        }

        /// <summary>A new field at the position (a null text leaves the run empty until the field is set).</summary>
        public DxMergeDataField(string text, TextPointer insertionPosition)
            : base(text, insertionPosition)
        {
        }

        public EDocDesignFld DocDesignFld
        {
            get { return (EDocDesignFld)GetValue(DocDesignFldProperty); }
            set { SetValue(DocDesignFldProperty, value); }
        }

        /// <summary>Makes this the field designFld, showing its value from the editor's view model.</summary>
        public void SetDocDesignFld(DxRichText richText, EDocDesignFld designFld)
        {
            DocDesignFld = designFld;
            UpdateContent((richText?.DataContext as IDxMergeAccessor)?.GetDxMergeProvider);
        }

        /// <summary>
        /// Shows the provider's value (a field it has none for keeps its text); without a provider
        /// the field's name in brackets. An empty value shows as one space, as the stored
        /// templates keep their fields, so the field stays in the text.
        /// </summary>
        public void UpdateContent(IDxMergeProvider mergeProvider)
        {
            string content = mergeProvider is null ? "[" + DocDesignFld + "]" : mergeProvider.ProvideFldContent(DocDesignFld, Text);
            Text = string.IsNullOrEmpty(content) ? " " : content;
        }
    }
}
