/*
 * A DxRadio variant whose only change is putting its check mark on the left, through the inherited
 * CheckAlignmentProperty.
 */
namespace IxmeFen.XamlControls
{
    using System;
    using System.Windows;
    using IxmeFen.Localizer;
    using IxmeFen.WpfControls;
    using IxmeFen.WpfFunc;

    /// <summary>Encapsulates a left-aligned RadioButton.</summary>
    public class DxLRadio : DxRadio
    {
        #region Construction

        static private readonly Type ThisType = typeof(DxLRadio);

        /// <summary>Initializes a new instance of this type.</summary>
        public DxLRadio()
        {
            // Stored as a local value at construction, so a CheckAlignment set in markup, which is
            // applied afterwards, still replaces it.
            SetValue(CheckAlignmentProperty, System.Windows.HorizontalAlignment.Left);
        }

        #endregion Construction
    }
}
