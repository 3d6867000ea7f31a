using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// The document editor's rich text box: the selected text (TextSelection, bindable) and text
    /// put in its place; PrepareDocOutput gives a stored document in the form its output reads.
    /// </summary>
    public class DxRichText : RichTextBox
    {
        public static readonly DependencyProperty TextSelectionProperty = DependencyProperty.Register(
            nameof(TextSelection), typeof(string), typeof(DxRichText), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DxRichText()
        {
            SelectionChanged += (sender, e) => TextSelection = Selection.IsEmpty ? string.Empty : Selection.Text;
        }

        /// <summary>The selected text ("" when nothing is selected).</summary>
        public string TextSelection
        {
            get { return (string)GetValue(TextSelectionProperty); }
            set { SetValue(TextSelectionProperty, value); }
        }

        /// <summary>Puts the text in place of the selection (at the caret when nothing is selected).</summary>
        public void InsertTextAtSelection(string text)
        {
            Selection.Text = text ?? string.Empty;
            Selection.Select(Selection.End, Selection.End);
        }

        /// <summary>
        /// A stored document as a whole FlowDocument's XAML: the editor stores its content as XAML,
        /// a part of a document (a Section, as the box saves a selection) is put into one, and no
        /// content gives an empty document.
        /// </summary>
        public static string PrepareDocOutput(string docXaml)
        {
            const string cFLOWDOC = "<FlowDocument xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">{0}</FlowDocument>";
            if (string.IsNullOrWhiteSpace(docXaml))
                return string.Format(cFLOWDOC, string.Empty);
            return docXaml.TrimStart().StartsWith("<FlowDocument") ? docXaml : string.Format(cFLOWDOC, docXaml);
        }
    }
}
