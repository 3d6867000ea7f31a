/*
 * Label that defaults to right-aligned text by overriding the inherited TextAlignment metadata for
 * this type only.
 */
using System;
using System.Windows;

namespace IxmeFen.TaxControls
{
    public class TxRLabel : TxLabel
    {
        private static readonly Type ThisType = typeof(TxRLabel);
        static TxRLabel()
        {
            TextAlignmentProperty.OverrideMetadata(
                ThisType, new FrameworkPropertyMetadata(TextAlignment.Right, FrameworkPropertyMetadataOptions.AffectsRender));
        }
    }
}
