using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// The tool bar of a document editor: it names its editor (DxRichText), so commands that get
    /// the tool bar as parameter work on that editor's text.
    /// </summary>
    public class DxRichToolbar : ToolBar
    {
        public static readonly DependencyProperty DxRichTextProperty = DependencyProperty.Register(
            nameof(DxRichText), typeof(DxRichText), typeof(DxRichToolbar), new FrameworkPropertyMetadata(null));

        public DxRichText DxRichText
        {
            get { return (DxRichText)GetValue(DxRichTextProperty); }
            set { SetValue(DxRichTextProperty, value); }
        }
    }
}
