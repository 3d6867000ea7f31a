using System.Collections.Generic;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// One entry of an output's outline (the bookmarks of the PDF): the group, sub-group and title
    /// of a form page, document or annex; a print job's entry (not an outline entry) only carries
    /// the orientation of each page, which the document output fills in (ImgPortrait).
    /// </summary>
    public class OutlineInfo
    {
        public OutlineInfo(bool isOutline, string docGroup, string subGroup, string title)
        {
            IsOutline = isOutline;
            DocGroup = docGroup;
            SubGroup = subGroup;
            Title = title;
        }

        public bool IsOutline { get; }
        public string DocGroup { get; }
        public string SubGroup { get; }
        public string Title { get; }
        public List<bool> ImgPortrait { get; } = new List<bool>();
    }
}
