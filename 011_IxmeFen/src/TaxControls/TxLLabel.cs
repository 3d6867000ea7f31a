/*
 * Label that defaults to left-aligned text by overriding the inherited TextAlignment metadata for
 * this type only.
 */
using System;
using System.Windows;

namespace IxmeFen.TaxControls
{
    public class TxLLabel : TxLabel
    {
        private static readonly Type ThisType = typeof(TxLLabel);
        static TxLLabel()
        {
            TextAlignmentProperty.OverrideMetadata(
                ThisType, new FrameworkPropertyMetadata(TextAlignment.Left, FrameworkPropertyMetadataOptions.AffectsRender));
        }
    }
}
