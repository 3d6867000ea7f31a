using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using IxmeFen.Designer;
using IxmeFen.Mvvm;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;

namespace IxmeFen.WpfOutput
{
    /// <summary>
    /// Output of the document editor's letters: the stored document (FlowDocument XAML) with its
    /// merge fields filled, laid out on A4 pages within the letter margins, each page over its
    /// page design (the first page over drawings1, the others over drawings2).
    /// </summary>
    public static class RtfOutput
    {
        private static readonly Size cPageA4 = new Size(DxPaper.A4width, DxPaper.A4height);

        /// <summary>
        /// The document's pages (its XAML as DxRichText.PrepareDocOutput gives it), or null when
        /// the XAML can't be read. useStatic fills the merge fields with the provider's values as
        /// they are now; else the fields keep their text.
        /// </summary>
        public static FixedDocument GetPrintDocPage(IDxMergeAccessor mergeAccessor, Thickness docMargin, string docXaml,
            DesignItem_VM[] drawings1, DesignItem_VM[] drawings2, double scale, bool useStatic, WatermarkInfo waterMark = null)
        {
            FlowDocument flowDoc = GetFlowDoc(mergeAccessor, docXaml, useStatic);
            if (flowDoc is null)
                return null;

            flowDoc.PageWidth = cPageA4.Width;
            flowDoc.PageHeight = cPageA4.Height;
            flowDoc.PagePadding = docMargin;
            flowDoc.ColumnWidth = double.PositiveInfinity;

            DocumentPaginator paginator = ((IDocumentPaginatorSource)flowDoc).DocumentPaginator;
            paginator.PageSize = cPageA4;
            paginator.ComputePageCount();

            var fixedDoc = new FixedDocument();
            fixedDoc.DocumentPaginator.PageSize = cPageA4;
            for (int pageNo = 0; pageNo < paginator.PageCount; pageNo++)
            {
                var fixedPage = new FixedPage { Width = cPageA4.Width, Height = cPageA4.Height, Background = Brushes.White };
                fixedPage.Children.Add(new DxDrawingBox { Width = cPageA4.Width, Height = cPageA4.Height, IsOutputMode = true, ItemsSource = pageNo == 0 ? drawings1 : drawings2 });
                fixedPage.Children.Add(new PageVisualHost(paginator.GetPage(pageNo).Visual));
                if (waterMark?.IsActive == true)
                    fixedPage.Children.Add(waterMark.CreateVisual(cPageA4));
                if (scale != 100.0)
                {
                    // Shrunk (or grown) about the page's centre, as the form pages are.
                    double factor = scale / 100.0;
                    foreach (UIElement child in fixedPage.Children)
                        child.RenderTransform = new ScaleTransform(factor, factor, cPageA4.Width / 2.0, cPageA4.Height / 2.0);
                }
                fixedPage.Measure(cPageA4);
                fixedPage.Arrange(new Rect(cPageA4));
                fixedPage.UpdateLayout();

                var pageContent = new PageContent();
                ((IAddChild)pageContent).AddChild(fixedPage);
                fixedDoc.Pages.Add(pageContent);
            }
            return fixedDoc;
        }

        /// <summary>
        /// The document of the XAML (as DxRichText.PrepareDocOutput gives it), or null when it
        /// can't be read; useStatic fills its merge fields with the provider's values as they are now.
        /// </summary>
        internal static FlowDocument GetFlowDoc(IDxMergeAccessor mergeAccessor, string docXaml, bool useStatic)
        {
            FlowDocument flowDoc;
            try
            {
                flowDoc = XamlReader.Parse(docXaml) as FlowDocument;
            }
            catch (XamlParseException)
            {
                return null;
            }
            if (flowDoc != null && useStatic)
            {
                // The fields are listed before any is filled: a changed text ends the document's enumerators.
                var mergeProvider = mergeAccessor?.GetDxMergeProvider;
                foreach (var mergeField in UIHelper.FindLogicalChildren<DxMergeDataField>(flowDoc, field => true).ToArray())
                    mergeField.UpdateContent(mergeProvider);
            }
            return flowDoc;
        }

        /// <summary>Holds a laid-out page of the letter on a fixed page.</summary>
        private class PageVisualHost : FrameworkElement
        {
            private readonly Visual m_pageVisual;

            public PageVisualHost(Visual pageVisual)
            {
                m_pageVisual = pageVisual;
                AddVisualChild(pageVisual);
                Width = cPageA4.Width;
                Height = cPageA4.Height;
            }

            protected override int VisualChildrenCount => 1;

            protected override Visual GetVisualChild(int index) => m_pageVisual;
        }
    }
}
