using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// The text of a rich text box (DxRichText) as the XAML a document is stored in (the Section
    /// that TextRange writes, merge fields included): DocXaml binds both ways, so an edit gives the
    /// stored text and a new stored text is shown.
    /// </summary>
    public static class DxRichTextDoc
    {
        public static readonly DependencyProperty DocXamlProperty = DependencyProperty.RegisterAttached(
            "DocXaml", typeof(string), typeof(DxRichTextDoc), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDocXamlChanged));
        private static readonly DependencyProperty IsWritingProperty = DependencyProperty.RegisterAttached(
            "IsWriting", typeof(bool), typeof(DxRichTextDoc), new FrameworkPropertyMetadata(false));

        public static string GetDocXaml(DependencyObject obj) => (string)obj.GetValue(DocXamlProperty);
        public static void SetDocXaml(DependencyObject obj, string value) => obj.SetValue(DocXamlProperty, value);

        private static void OnDocXamlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not RichTextBox richText || (bool)richText.GetValue(IsWritingProperty))
                return;
            richText.TextChanged -= OnTextChanged;
            richText.Document = LoadDocument((string)e.NewValue);
            richText.TextChanged += OnTextChanged;
        }

        private static void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var richText = (RichTextBox)sender;
            richText.SetValue(IsWritingProperty, true);
            try
            {
                SetDocXaml(richText, SaveDocument(richText.Document));
            }
            finally
            {
                richText.SetValue(IsWritingProperty, false);
            }
        }

        /// <summary>The stored text as a document; an empty or unreadable one gives an empty document.</summary>
        public static FlowDocument LoadDocument(string docXaml)
        {
            var flowDoc = new FlowDocument();
            if (!string.IsNullOrWhiteSpace(docXaml))
            {
                try
                {
                    using var stream = new MemoryStream(Encoding.UTF8.GetBytes(docXaml));
                    new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd).Load(stream, DataFormats.Xaml);
                }
                catch (Exception ex) when (ex is ArgumentException || ex is System.Windows.Markup.XamlParseException)
                {
                }
            }
            return flowDoc;
        }

        public static string SaveDocument(FlowDocument flowDoc)
        {
            using var stream = new MemoryStream();
            new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd).Save(stream, DataFormats.Xaml);
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
