using System.Windows.Controls;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// A box that shows or hides its ChildContent; its toggle carries PlaceholderMessage.
    /// </summary>
    public class HybridBox : Expander
    {
        private readonly Grid m_childContent = new Grid();

        public HybridBox()
        {
            Content = m_childContent;
            IsExpanded = true;
        }

        /// <summary>The elements the box shows, one over the other.</summary>
        public UIElementCollection ChildContent => m_childContent.Children;

        /// <summary>The toggle's text.</summary>
        public string PlaceholderMessage
        {
            get => Header as string;
            set => Header = value;
        }

        /// <summary>File name of the box's icon; no icon files ship, so it is not drawn.</summary>
        public string BoxIcon { get; set; }
    }
}
