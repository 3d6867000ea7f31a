/*
 * A DxRadio variant whose only change is putting its check mark on the right, through the
 * inherited CheckAlignmentProperty.
 */
namespace IxmeFen.XamlControls
{
    using System;
    using System.Windows;
    using IxmeFen.Localizer;
    using IxmeFen.WpfControls;
    using IxmeFen.WpfFunc;

    /// <summary>Encapsulates a right-aligned RadioButton.</summary>
    public class DxRRadio : DxRadio
    {
        #region Construction

        static private readonly Type ThisType = typeof(DxRRadio);

        /// <summary>Initializes a new instance of this type.</summary>
        public DxRRadio()
        {
            // Stored as a local value at construction, so a CheckAlignment set in markup, which is
            // applied afterwards, still replaces it.
            SetValue(CheckAlignmentProperty, System.Windows.HorizontalAlignment.Right);
        }

        #endregion Construction
    }
}
